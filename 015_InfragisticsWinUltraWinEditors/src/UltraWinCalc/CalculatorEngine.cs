using System;
using System.Globalization;
using System.Collections;
using Microsoft.VisualBasic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// CalculatorEngine contains all the logic for calculations based on what has been input in the ultra calc.
	/// </summary>
	public class CalculatorEngine
	{
		/// <summary>
		/// Event fired before the button passed into the PushButton event is clicked
		/// </summary>
		public event BeforeButtonClickedEventHandler BeforeButtonClicked;

		/// <summary>
		/// Gets the format provider to use when parsing or formatting floating point numbers
		/// </summary>
		internal IFormatProvider FormatProvider
		{
			// Keys are stored and parsed with the invariant culture. This keeps arithmetic
			// independent of the user's decimal and group symbols.
			get { return CultureInfo.InvariantCulture; }
		}

		/// <summary>
		/// Event fired after a the PushButton event has completed enacting all operations
		/// </summary>
		public event EventHandler AfterCalculationComplete;

		/// <summary>
		/// Event fired before a value is going through a + - * / calculation
		/// </summary>
		public event BeforeCalculatePendingEventHandler BeforeCalculatePending;

		/// <summary>
		/// Event fired after a value is going through a + - * / calculation
		/// </summary>
		public event EventHandler AfterCalculatePending;

		/// <summary>
		/// Event fired before a value is going through a calculation
		/// </summary>
		public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate;

		/// <summary>
		/// Event fired after a value has gone through a calculation
		/// </summary>
		public event EventHandler AfterCalculateImmediate;

		/// <summary>
		/// Event fired before calculation fails.  The exception can be canceled in the event
		/// </summary>
		public event BeforeDefaultCalculationFailEventHandler DefaultCalculationFail;

		/// <summary>
		/// Event fired before the action button is pressed. The operation can be canceled
		/// </summary>
		public event BeforeCalculateImmediateEventHandler BeforeActionButtonPressed;

		/// <summary>
		/// Event fired after an action button has been pressed
		/// </summary>
		public event EventHandler AfterActionButtonPressed;

		/// <summary>
		/// Enables you to execute code after a calculator button has be clicked and its operations are complete.
		/// </summary>
		public event CalculatorButtonEventHandler AfterButtonClicked;

		#region Properties

		#region Private Variables

		private string decimalSymbol = ".";
		private bool autoDetectDecimalSymbol = true;
		private string groupSymbol = ",";
		private bool autoDetectGroupSymbol = true;
		private int groupSize = 3;
		private bool digitGrouping = true;
		/// <summary>
		/// These placeholder buttons have empty keys, so HasLastPendingOperators is false until '='
		/// stores real ones.
		/// </summary>
		private CalculatorButton lastUsedPendingCalculationOperator = new CalculatorButton("", CalculatorButtonType.Operator);
		private CalculatorButton lastPendingValue = new CalculatorButton("", CalculatorButtonType.Numeric);
		private string errorText = "";

		#endregion // Private Variables

		#region UI Related

		#region GroupSymbol

		/// <summary>
		/// Gets or sets the current symbol to use for the group symbol
		/// </summary>
		/// <remarks>
		/// <para class="body">This property allows you to set a group symbol if you are using a culture that requires a different one</para>
		/// <para class="body">This property should be set to the symbol that is unicode representitive of your group seperator</para>
		/// </remarks>
		public string GroupSymbol
		{
			get
			{
				if (this.autoDetectGroupSymbol)
				{
					// While auto-detect is on, the stored groupSymbol is ignored and the culture's
					// currency separator is used.
					return NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator;
				}

				return this.groupSymbol;
			}
			set
			{
				this.groupSymbol = value;
			}
		}

        /// <summary>
        /// Returns true/false indicating whether the AutoDetectGroupSymbol property needs to be serialized
        /// </summary>
        public bool ShouldSerializeAutoDetectGroupSymbol()
        {
            return !this.autoDetectGroupSymbol;
        }

        /// <summary>
        /// Resets the AutoDetectGroupSymbol to true.
        /// </summary>
        public void ResetAutoDetectGroupSymbol()
        {
            this.autoDetectGroupSymbol = true;
        }

		#endregion // GroupSymbol

		#region AutoDetectGroupSymbol

		/// <summary>
		/// Gets or sets whether the group symbol is taken from the current culture
		/// </summary>
		/// <remarks>
		/// <para class="body">When false, the value of the GroupSymbol property is used as the group symbol</para>
		/// </remarks>
		public bool AutoDetectGroupSymbol
		{
			get
			{
				return this.autoDetectGroupSymbol;
			}
			set
			{
				this.autoDetectGroupSymbol = value;
			}
		}

        /// <summary>
        /// Returns true/false indicating whether the DigitGrouping property needs to be serialized
        /// </summary>
        public bool ShouldSerializeDigitGrouping()
        {
            return !this.digitGrouping;
        }

		#endregion // AutoDetectGroupSymbol

		#region DecimalSymbol

		/// <summary>
		/// Gets or sets the current symbol to use for the decimal symbol
		/// </summary>
		/// <remarks>
		/// <para class="body">This property allows you to set a decimal symbol if you are using a culture that requires a different one</para>
		/// <para class="body">This property should be set to the symbol that is unicode representitive of your decimal seperator</para>
		/// </remarks>
		public string DecimalSymbol
		{
			get
			{
				if (this.autoDetectDecimalSymbol)
				{
					// While auto-detect is on, the stored decimalSymbol is ignored and the
					// culture's currency separator is used.
					return NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;
				}

				return this.decimalSymbol;
			}
			set
			{
				this.decimalSymbol = value;
			}
		}

        /// <summary>
        /// Returns true/false indicating whether the AutoDetectDecimalSymbol property needs to be serialized
        /// </summary>
        public bool ShouldSerializeAutoDetectDecimalSymbol()
        {
            return !this.autoDetectDecimalSymbol;
        }

        /// <summary>
        /// Returns true/false indicating whether the DecimalSymbol property needs to be serialized
        /// </summary>
        public bool ShouldSerializeDecimalSymbol()
        {
            // The symbol is serialized only when it is set manually and differs from the culture's
            // number separator.
            if (!this.autoDetectDecimalSymbol)
            {
                NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
                if (null != numberFormatInfo && this.decimalSymbol != numberFormatInfo.NumberDecimalSeparator)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true/false indicating whether the GroupSymbol property needs to be serialized
        /// </summary>
        public bool ShouldSerializeGroupSymbol()
        {
            if (!this.autoDetectGroupSymbol)
            {
                NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
                if (null != numberFormatInfo && this.groupSymbol != numberFormatInfo.NumberGroupSeparator)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Resets the DecimalSymbol to the decimal separator of the current culture.
        /// </summary>
        public void ResetDecimalSymbol()
        {
            NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
            this.decimalSymbol = null != numberFormatInfo ? numberFormatInfo.NumberDecimalSeparator : ".";
        }

        /// <summary>
        /// Resets the GroupSymbol to the group separator of the current culture.
        /// </summary>
        public void ResetGroupSymbol()
        {
            NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
            this.groupSymbol = null != numberFormatInfo ? numberFormatInfo.NumberGroupSeparator : ".";
        }

		#endregion // DecimalSymbol

		#region AutoDetectDecimalSymbol

		/// <summary>
		/// Gets or sets whether the decimal symbol is taken from the current culture
		/// </summary>
		/// <remarks>
		/// <para class="body">When false, the value of the DecimalSymbol property is used as the decimal symbol</para>
		/// </remarks>
		public bool AutoDetectDecimalSymbol
		{
			get
			{
                return this.autoDetectDecimalSymbol;
			}
			set
			{
				this.autoDetectDecimalSymbol = value;
			}
		}

        /// <summary>
        /// Resets the AutoDetectDecimalSymbol to true.
        /// </summary>
        public void ResetAutoDetectDecimalSymbol()
        {
            this.autoDetectDecimalSymbol = true;
        }
		#endregion // AutoDetectDecimalSymbol

		#region GroupSize

		/// <summary>
		/// Gets or sets the group size for the display of the ultra calc
		/// </summary>
		/// <remarks>
		/// <para class="body">This property allows you to set the group size if you are using a culture that requires a different one</para>
		/// </remarks>
		public int GroupSize
		{
			get
			{
				return this.groupSize;
			}
			set
			{
				// Zero is allowed and disables grouping in FormatDisplayString. Only negative
				// sizes are rejected.
				if(value < 0)
				{
					throw new ArgumentException(SR.GetString("LER_UltraWinCalculator_GroupSize_Exception"));
				}

				this.groupSize = value;
			}
		}

        /// <summary>
        /// Returns true/false indicating whether the GroupSize property needs to be serialized
        /// </summary>
        public bool ShouldSerializeGroupSize()
        {
            // 3 is the default group size. Only other values are serialized.
            return (this.groupSize != 3);
        }

        /// <summary>
        /// Resets the GroupSize to 3.
        /// </summary>
        public void ResetGroupSize()
        {
            this.groupSize = 3;
        }

		#endregion // GroupSize

		#region DisplayString

		/// <summary>
		/// Returns a formatted display string of the current button text
		/// </summary>
		public string DisplayString
		{
			get
			{
				// If there is an error, then the error text should be set to the ...
				// current button text
				if(this.errorHasOccured)
				{
					return this.errorText;
				}
				// This displays the first numeric button, which is index 0 while typing. After an
				// operator press it is the operand just entered.
				for(int i = 0; i < this.ButtonArrayList.Count; i ++)
				{
					if(((CalculatorButton) this.ButtonArrayList[i]).Type == CalculatorButtonType.Numeric)
					{
						return this.FormatDisplayString(((CalculatorButton) this.ButtonArrayList[i]).Key);
					}
				}
				// An empty engine shows "0" followed by the decimal symbol, for example "0.".
				return "0" + this.DecimalSymbol;
			}
		}

		#endregion // DisplayString

		#region DigitGrouping

		/// <summary>
		/// Gets or sets the digit grouping to be turned on or off
		/// </summary>
		/// <remarks>
		/// <para class="body">This property allows you to set the digit grouping if you are using a culture that requires a different one</para>
		/// </remarks>
		public bool DigitGrouping
		{
			get
			{
				return this.digitGrouping;
			}
			set
			{
				this.digitGrouping = value;
			}
		}

        /// <summary>
        /// Resets the DigitGrouping to true.
        /// </summary>
        public void ResetDigitGrouping()
        {
            this.digitGrouping = true;
        }

		#endregion // DigitGrouping

		#region DisplayValue

		/// <summary>
		/// Returns the decimal of the text of the current button
		/// </summary>
		public decimal DisplayValue
		{
			get
			{
				try
				{
					if(this.CurrentValue != null && this.CurrentValue.Key.Length > 0)
					{
						// A parse failure here raises the fail event, which puts the engine in the
						// error state unless a handler cancels.
						return decimal.Parse(this.CurrentValue.Key, this.FormatProvider);
					}
					return decimal.Zero;
				}
				catch
				{
					string val1 = (this.CurrentValue != null) ? this.CurrentValue.Key : string.Empty;
					string val2 = (this.PreviousValue != null) ? this.PreviousValue.Key : string.Empty;
					string op = (this.CurrentOperator != null) ? this.CurrentOperator.Key : string.Empty;
					this.FireCalculationFailEvent(SR.GetString("LDR_UltraCalculator_Exception_UnableToConvertToDecimal"), new string[]{val1, val2}, op);
					return decimal.Zero;
				}
			}
		}

		#endregion // DisplayValue

		#endregion // UI Related

		#region Calculator Related

		#region ButtonArrayList

		/// <summary>
		/// Returns an Array List of CalculatorButtons that represent all the items entered 'on the calculator'
		/// </summary>
		protected ArrayList ButtonArrayList
		{
			get
			{
				if(this.buttonArrayList == null)
				{
					// The capacity of 3 matches the list's maximum layout of value, operator,
					// value.
					this.buttonArrayList = new ArrayList(3);
				}
				return this.buttonArrayList;
			}
		}

		#endregion // ButtonArrayList

		#region CurrentValue

		/// <summary>
		/// Returns/sets the value that is currently on the display
		/// </summary>
		protected CalculatorButton CurrentValue
		{
			get
			{
				if(this.HasCurrentValue)
				{
					return (CalculatorButton) this.ButtonArrayList[0];
				}
				else
				{
					// With no current value, a new temporary button is returned each time. Setting
					// its Key changes nothing in the list.
					return new CalculatorButton("0", CalculatorButtonType.Numeric);
				}
			}
			set
			{
				if(this.HasCurrentValue)
				{
					this.ButtonArrayList[0] = value;
				}
				else
				{
					this.ButtonArrayList.Insert(0, value);
				}
			}
		}

		/// <summary>
		/// Determines if the current value is at it's max length.  If it is at it's max
		/// length, then no more characters may be added to it.
		/// </summary>
		internal bool IsCurrentValueAtMax
		{
			get
			{
				// We are storing using the floating point representation, which means that this length
				// may be greater than 29.  (For example, it could be 1E+027.)  The max floating point
				// numbers we can handle are of Length 32 or higher.
				if (this.CurrentValue.Key.Length >= 32)
				{
					return true;
				}
				return false;
			}
		}

		#endregion // CurrentValue

		#region CurrentOperator

		/// <summary>
		/// Returns/sets the value that was last put into the display
		/// </summary>
		protected CalculatorButton CurrentOperator
		{
			get
			{
				if(this.ListHasOperator)
				{
					// The operator is read from index 1, which relies on the value-operator-value
					// layout built by PushButton.
					return (CalculatorButton) this.ButtonArrayList[1];
				}
				return null;
			}
			set
			{
				if(this.ListHasOperator)
				{
					// The setter only replaces an existing operator and never adds one.
					for(int i = 0; i < this.ButtonArrayList.Count; i ++)
					{
						if(((CalculatorButton) this.ButtonArrayList[i]).Type == CalculatorButtonType.Operator)
						{
							this.ButtonArrayList[i] = value;
							break;
						}
					}
				}
			}
		}

		#endregion // CurrentOperator

		#region PreviousValue

		/// <summary>
		/// Returns/sets the previous value of currently displayed on the display
		/// </summary>
		protected CalculatorButton PreviousValue
		{
			get
			{
				if(this.HasPreviousValue)
				{
					return (CalculatorButton) this.ButtonArrayList[2];
				}
				else
				{
					// With fewer than two numeric entries, a temporary "0" is returned, so reading
					// Key gives "0" instead of throwing.
					return new CalculatorButton("0", CalculatorButtonType.Numeric);
				}
			}
			set
			{
				// If there is a current value of the array, we'll just replace it to
				// keep the arraylist small (3 max)
				if(this.HasCurrentValue)
				{
					this.ButtonArrayList[2] = value;
				}
				else
				{
					this.ButtonArrayList.Insert(2, value);
				}
			}
		}

		#endregion // PreviousValue

		#region HasCurrentValue

		/// <summary>
		/// Determines if there is a current value in the array list
		/// </summary>
		protected bool HasCurrentValue
		{
			get
			{
				if(this.ButtonArrayList.Count > 0 && ((CalculatorButton) this.ButtonArrayList[0]).Type == CalculatorButtonType.Numeric)
				{
					return true;
				}
				return false;
			}
		}

		#endregion // HasCurrentValue

		#region HasPreviousValue

		/// <summary>
		/// Determines if there is a previous value in the array list
		/// </summary>
		protected bool HasPreviousValue
		{
			get
			{
				int count = 0;
				// A second numeric entry anywhere in the list counts as the previous value.
				for(int i = 0; i < this.ButtonArrayList.Count; i ++)
				{
					if(((CalculatorButton) this.ButtonArrayList[i]).Type == CalculatorButtonType.Numeric)
					{
						count ++;
						if(count == 2)
						{
							return true;
						}
					}
				}
				return false;
			}
		}
		#endregion // HasPreviousValue		

		#region ListHasOperator

		/// <summary>
		/// Determines if there is a current operator in the array list
		/// </summary>
		protected bool ListHasOperator
		{
			get
			{
				for(int i = 0; i < this.ButtonArrayList.Count; i ++)
				{
					if(((CalculatorButton) this.ButtonArrayList[i]).Type == CalculatorButtonType.Operator)
					{
						return true;
					}
				}
				return false;
			}
		}
		#endregion // ListHasOperator

		#region MemoryValue

		/// <summary>
		/// Gets what the 'memory' value is
		/// </summary>
		/// <remarks>
		/// <para class="body">Gets/Sets a CalculatorButton that represents the numeric 'memory' item</para>
		/// </remarks>
		public CalculatorButton MemoryValue
		{
			get
			{
				return this.memoryValue;
			}
			set
			{
				this.memoryValue = value;
			}
		}

		/// <summary>
		/// Used to initially store the memoryValue from the key passed in
		/// </summary>
		/// <remarks>
		/// <para class="body">This field is a storage for the MemoryValue property and is initialized at declaration.</para>
		/// </remarks>
		private CalculatorButton memoryValue = new CalculatorButton("0", CalculatorButtonType.Numeric);

		#endregion // MemoryValue

		#region dummySignValue

		/// <summary>
		/// Used to initially store the last sign that was assigned to a value
		/// </summary>
		/// <remarks>
		/// <para class="body">Used to initially store the last sign that was assigned to a value.  Sign to 
		/// value is 'appears to be' glued together.</para>
		/// </remarks>
		private int dummySignValue = 1;

		#endregion // dummySignValue

		#region HasErrorOccured

		/// <summary>
		/// Has the calcualtor gotten into an 'error' state
		/// </summary>
		public bool HasErrorOccurred
		{
			get
			{
				return this.errorHasOccured;
			}
		}

		#endregion // HasErrorOccured

		#region HasMemoryValue

		/// <summary>
		/// Has a value been stored in memory
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns a true/false value as to whether a value has already been
		/// stored into memory</para>
		/// </remarks>
		public bool HasMemoryValue
		{
			get
			{
				string memVal = this.memoryValue != null ? this.memoryValue.Key : string.Empty;
				// Memory holding "0" counts as empty, because MemoryClear stores that same key.
				return !string.IsNullOrEmpty(memVal) && !string.Equals(this.memoryValue.Key, MemoryValueButtonKey);
			}
		}

		#endregion // HasMemoryValue

		#endregion // Calculator Related
		#endregion // Properties

		#region Methods

		#region Constructor/Destructors

		/// <summary>
		/// Constructor
		/// </summary>
		public CalculatorEngine()
		{
		}

		#endregion // Constructor/Destructors

		#region Utility Methods

		/// <summary>
		/// Returns true if the number is a valid number
		/// </summary>
		/// <param name="number">String number to test</param>
		/// <returns>Boolean indicating whether string is a valid number</returns>
		protected bool IsStringNumeric(string number)
		{
			for(int i = 0; i < number.Length; i ++)
			{
				// Only invariant-format characters are accepted: digits, '.', signs and 'E'.
				// Culture symbols or group separators make the check fail.
				if(!Char.IsNumber(number, i) && number[i] != '.' && number[i]!='-' && number[i] != '+' && number[i] != 'E')
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Formats the Display string based on the global properties
		/// </summary>
		/// <param name="displayText">Unformatted display string</param>
		/// <returns>Formatted display string</returns>
		protected virtual string FormatDisplayString(string displayText)
		{
			if(this.IsStringNumeric(displayText))
			{
				// Keys always use '.' because they are produced with the invariant culture. The
				// culture's symbols are applied only here, for display.
				int indexOfDecimal = displayText.IndexOf(".");
				if(displayText == "")
				{
					displayText = "0" + this.DecimalSymbol;
				}
				else if(indexOfDecimal == -1)
				{
					displayText += this.DecimalSymbol;
				}
				else if(indexOfDecimal == 0)
				{
					displayText = displayText.Insert(0, "0");
				}
				displayText = displayText.Replace(".", this.DecimalSymbol);
				indexOfDecimal = displayText.IndexOf(this.DecimalSymbol);
				// Grouping counts from the decimal symbol leftwards. For "1234567.5" with size 3,
				// inserts at 4 and then at 1 give "1,234,567.5". A group size of 0 turns grouping
				// off.
				if(this.GroupSize > 0)
				{
					if(this.DigitGrouping && displayText.Length > this.GroupSize + (displayText.Length - indexOfDecimal))
					{
						for(int i = displayText.Length - (displayText.Length - indexOfDecimal) - this.GroupSize; i > 0; i -= this.GroupSize)
						{
							displayText = displayText.Insert(i, this.GroupSymbol);
						}
					}
					// A sign followed by a group symbol is collapsed. For "-123456" grouping
					// yields "-,123,456." and this becomes "-123,456.".
					if(displayText.Length > 2)
					{
						if(displayText[0] == '+' || displayText[0] == '-')
						{
							if(displayText[1].ToString() == this.GroupSymbol)
							{
								displayText = displayText[0].ToString() + displayText.Substring(2);
							}
						}
					}
				}
				// When the pending sign is negative and the text has no minus sign, the sign is
				// added to both the display and the stored key. Reading DisplayString can
				// therefore change CurrentValue.Key.
				try
				{
					// If the first char of the display string is not the negative...
					string negSymbol = NumberFormatInfo.CurrentInfo.NegativeSign;
					// This parse only guards the sign step: a key that decimal cannot parse skips
					// it through the empty catch.
					decimal currValue = decimal.Parse(this.CurrentValue.Key, this.FormatProvider);
					if (this.dummySignValue < 1 && Strings.InStr(displayText, negSymbol, CompareMethod.Text) == 0)
					{
						displayText = negSymbol + displayText;

						// Make sure to set the key on the actual button as well as this value is
						// what is used the be converted for calculations.
						this.CurrentValue.Key = negSymbol + this.CurrentValue.Key;
					}
				}
				catch
				{
				}
			}
			return displayText;
	}

		/// <summary>
		/// Determines if there are no operators and current/previous values in the array list, so ...
		/// if a operator or numeric is inserted, the list should be cleared before proceeding to the
		/// switch.
		/// </summary>
		internal bool ShouldClearExistingText
		{
			get
			{
				if (null == this.lastButtonPushed)
					return false;

				// The memory buttons cause the same clear of all text in the display
				// as the equals and immediate operation buttons.
				switch (this.lastButtonPushed.Key)
				{
					case "=":
					case "M+":
					case "MS":
					case "MC":
					case "MR":
					case "%":
					case "sqrt":
					case "1/x":
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Fires the calculation fail event and returns whether the engine is now in an error state
		/// </summary>
		/// <param name="invalidText">Text that could not be parsed</param>
		/// <param name="errorMessage">Resulting error text</param>
		/// <returns>True if an error has occurred</returns>
		internal bool HandleParseError(string invalidText, out string errorMessage)
		{
			string val1 = (this.CurrentValue != null) ? this.CurrentValue.Key : string.Empty;
			string val2 = (this.PreviousValue != null) ? this.PreviousValue.Key : string.Empty;
			string op = (this.CurrentOperator != null) ? this.CurrentOperator.Key : string.Empty;
			this.FireCalculationFailEvent(SR.GetString("LDR_UltraCalculator_Exception_UnableToParse", invalidText), new string[]{val1, val2}, op);
			// The error text is only meaningful when this returns true, because a cancelled fail
			// event leaves errorText unchanged.
			errorMessage = this.errorText;
			return this.errorHasOccured;
		}

		/// <summary>
		/// Fires the calculation fail event off
		/// </summary>
		/// <param name="errorMessage"></param>
		/// <param name="values"></param>
		/// <param name="operation"></param>
		protected void FireCalculationFailEvent(string errorMessage, string[] values, string operation)
		{
			// The error has occurred
			this.errorHasOccured = true;

			// Set the results of the event onto this instance
			OnDefaultCalculationFailEventArgs eventArgs = new OnDefaultCalculationFailEventArgs(errorMessage, values, operation);
			this.OnDefaultCalculationFail(this, eventArgs);
			// Cancelling the fail event undoes the error state and keeps the previous error text.
			if(!eventArgs.Cancel)
			{
				this.errorText = eventArgs.ErrMsg;
			}
			else
			{
				this.errorHasOccured = false;
			}
		}

		/// <summary>
		/// Handles the action button pressed event
		/// </summary>
		/// <param name="button"></param>
		private void PerformActionButton(CalculatorButton button)
		{
			OnCalculateImmediateEventArgs immediateCalcEventArgs = new OnCalculateImmediateEventArgs(this.CurrentValue.Key, button.Key);
			// The handler may change the current value before the action runs. That value is
			// written back first.
			this.OnBeforeActionButtonPressed(this, immediateCalcEventArgs);
			if(!immediateCalcEventArgs.Cancel)
			{
				// Memory add and store are skipped while an error is shown, so the error text
				// never goes into memory. Recall, clear, backspace and C still run.
				if(!this.errorHasOccured)
				{
					// Changed this value to reflect the not cancelled value
					this.CurrentValue.Key = immediateCalcEventArgs.CurrentValue;
					if(button.Key == "M+")
					{
						this.MemoryAdd();
					}
					if(button.Key == "MS")
					{
						this.MemoryStore();
					}
				}
				if(button.Key == "MR")
				{
					this.MemoryRecall();
				}
				if(button.Key == "MC")
				{
					this.MemoryClear();
				}
				if(button.Key == "Backspace")
				{
					this.BackSpace();
				}
				if(button.Key == "C")
				{
					this.ClearAll();
				}
				if(button.Key == "CE")
				{
					this.ClearEntry();
				}
				
				this.OnAfterActionButtonPressed(this, new EventArgs());
			}
			else
			{
                // On cancel, a value changed by the handler is still written and the after event
                // fires.
                if (immediateCalcEventArgs.CurrentValue != this.CurrentValue.Key)
                {
                    this.CurrentValue.Key = immediateCalcEventArgs.CurrentValue;
                    this.OnAfterActionButtonPressed(this, new EventArgs());
                }
			}
		}

		/// <summary>
		/// Handles pending calculations (+ - * /)
		/// </summary>
		private void PerformPendingCalculations()
		{
			// The list is laid out by insertion at the front: index 0 is the value being typed, 1
			// the operator, 2 the earlier operand. For example 12 + 7 gives ["7", "+", "12"], and
			// the result is computed as index 2 (op) index 0.
			if(this.ListHasOperator && this.HasCurrentValue && this.HasPreviousValue)
			{
				// The calculation runs in decimal when both keys parse as decimal. It falls back
				// to double otherwise, for example when a key holds an exponent form such as
				// "1E+30" that decimal.Parse rejects with the invariant culture.
				bool isDecimal = true;
				try
				{
					decimal test1 = decimal.Parse(this.CurrentValue.Key, this.FormatProvider);
					decimal test2 = decimal.Parse(this.PreviousValue.Key, this.FormatProvider);
				}
				catch
				{
					isDecimal = false;
				}

				bool cancelCalculation = false;

				if(this.PreviousValue.Key == "")
				{
					this.PreviousValue.Key = "0";
				}
				if(this.CurrentValue.Key == "")
				{
					this.CurrentValue.Key = "0";
				}

				// Handlers may rewrite CurrentValue and PreviousValue in the event args. The
				// arithmetic uses those values, but isDecimal was decided from the keys before the
				// event.
				OnCalculatePendingEventArgs beforeCalcPendingEventArgs = new OnCalculatePendingEventArgs(this.CurrentValue.Key, this.PreviousValue.Key, this.CurrentOperator.Key);
				this.OnBeforeCalculatePending(this, beforeCalcPendingEventArgs);
				cancelCalculation = beforeCalcPendingEventArgs.Cancel;
				if(!cancelCalculation)
				{
					try
					{
						if(this.IsStringNumeric(beforeCalcPendingEventArgs.CurrentValue) 
							&& this.IsStringNumeric(beforeCalcPendingEventArgs.PreviousValue))
						{
							try
							{
								object currentValue = null;
								object previousValue = null;
								if(isDecimal)
								{
									currentValue = decimal.Parse(beforeCalcPendingEventArgs.CurrentValue, this.FormatProvider);
									previousValue = decimal.Parse(beforeCalcPendingEventArgs.PreviousValue, this.FormatProvider);
								}
								else
								{
									currentValue = double.Parse(beforeCalcPendingEventArgs.CurrentValue, this.FormatProvider);
									previousValue = double.Parse(
										beforeCalcPendingEventArgs.PreviousValue, 
										this.FormatProvider);
								}
								
								switch(this.CurrentOperator.Key)
								{
									case "/":
										if(isDecimal)
										{
											currentValue = (decimal) previousValue / (decimal) currentValue;
										}
										else
										{
											currentValue = (double) previousValue / (double) currentValue;
										}
										break;
									case "*":
										if(isDecimal)
										{
											currentValue = (decimal) previousValue * (decimal) currentValue;
										}
										else
										{
											currentValue = (double) previousValue * (double) currentValue;
										}
										break;
									case "-":
										if(isDecimal)
										{
											currentValue = (decimal) previousValue - (decimal) currentValue;
										}
										else
										{
											currentValue = (double) previousValue - (double) currentValue;
										}
										break;
									case "+":
										if(isDecimal)
										{
											currentValue = (decimal) previousValue + (decimal) currentValue;
										}
										else
										{
											currentValue = (double) previousValue + (double) currentValue;
										}
										break;
								}
								// If the operator key is not one of + - * /, currentValue passes
								// through unchanged and becomes the result.
								this.ButtonArrayList.Clear();
								string val = isDecimal ? ((decimal)currentValue).ToString(this.FormatProvider) : ((double)currentValue).ToString(this.FormatProvider);
								CalculatorButton button = new CalculatorButton(val, CalculatorButtonType.Numeric);
								this.ButtonArrayList.Insert(0, button);
								this.calculationPerformed = true;
								// Pending arithmetic collapses the list into one numeric button
								// holding the result. So after 2 + 3 the list is just ["5"], which
								// lets the next operator or digit start a fresh segment.
								this.OnAfterCalculatePending(this, new EventArgs());
							}
							catch(Exception error)
							{
								string val1 = (this.CurrentValue != null) ? this.CurrentValue.Key : string.Empty;
								string val2 = (this.PreviousValue != null) ? this.PreviousValue.Key : string.Empty;
								string op = (this.CurrentOperator != null) ? this.CurrentOperator.Key : string.Empty;
								this.FireCalculationFailEvent(error.Message, new string[]{val1, val2}, op);
							}
						}
					}
					catch
					{
						string val1 = (this.CurrentValue != null) ? this.CurrentValue.Key : string.Empty;
						string val2 = (this.PreviousValue != null) ? this.PreviousValue.Key : string.Empty;
						string op = (this.CurrentOperator != null) ? this.CurrentOperator.Key : string.Empty;
						this.FireCalculationFailEvent(SR.GetString("LDR_UltraCalculator_Exception_UnableToConvertToDecimal"), new string[]{val1, val2}, op);
					}
				}
				else if(beforeCalcPendingEventArgs.CurrentValue != this.CurrentValue.Key)
				{
					this.ButtonArrayList.Clear();
					CalculatorButton button = new CalculatorButton(beforeCalcPendingEventArgs.CurrentValue, CalculatorButtonType.Numeric);
					this.ButtonArrayList.Insert(0, button);
					this.calculationPerformed = true;
					this.OnAfterCalculatePending(this, new EventArgs());
				}
			}
		}
		/// <summary>
		/// Resets the last operators used for pending calculations, so ... the next calcButton the ...
		/// user presses after (2 + 4 = X) the last should be committed into the next button chosen, 
		/// but any calcButtons pressed afterwards only control the current calcButton and the 
		/// operations will be started over again.
		/// </summary>
		private void ResetLastPendingOperators()
		{
			// empty out the last value used in calculations
			this.lastPendingValue.Key = "";
			// empty out the last operator used to do pending calculations with
			this.lastUsedPendingCalculationOperator.Key = "";
		}
		/// <summary>
		/// Checks to see if there are last operators to be used in calculations
		/// </summary>
		private bool HasLastPendingOperators
		{
			get
			{
				// Both the operand and the operator must be present for '=' to replay.
				if(this.lastPendingValue.Key != "" && this.lastUsedPendingCalculationOperator.Key != "")
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Calculates the equation based on the previous input
		/// </summary>
		/// <param name="operation">Action to perform</param>
		private void PerformImmediateCalculation(string operation)
		{
			bool cancelRefresh = false;
			if(this.HasCurrentValue)
			{
				bool cancelCalculation = false;

				OnCalculateImmediateEventArgs beforeCalcImmediateEventArgs = new OnCalculateImmediateEventArgs(this.CurrentValue.Key, operation);
				this.OnBeforeCalculateImmediate(this, beforeCalcImmediateEventArgs);
				cancelCalculation = beforeCalcImmediateEventArgs.Cancel;
				if(!cancelCalculation)
				{
					bool isDecimal = true;
					string currentText = beforeCalcImmediateEventArgs.CurrentValue;

					// If the result is blanked out due to an error or other problem, the default value here should
					// be "0" so that we can safely parse to a paticular type in the actions below.
					if (currentText != null && (currentText.Trim() == this.DecimalSymbol || currentText.Trim() == "."))
						currentText = "0";

					// This probe decides the numeric type. A 1/x on zero throws
					// DivideByZeroException in decimal, which switches to double, where 1/0 gives
					// Infinity instead of an exception.
					try
					{
						decimal test1 = decimal.Parse(currentText, this.FormatProvider);
						if(operation == "1/x")
						{
							test1 = 1 / test1;
						}
					}
					catch(Exception ex)
					{
						isDecimal = false;
						if(ex is System.DivideByZeroException)
						{
							// This parses the raw key rather than the handler-supplied text, so a
							// handler change does not affect the zero check.
							double testValue = double.Parse(this.CurrentValue.Key, this.FormatProvider);
							if(testValue != 0)
							{
								isDecimal = false;
							}
						}
					}
					
					try
					{
						if(this.IsStringNumeric(beforeCalcImmediateEventArgs.CurrentValue))
						{
							object currentValue = null;
							if(isDecimal)
							{
								currentValue = decimal.Parse(currentText, this.FormatProvider);
							}
							else
							{
								currentValue = double.Parse(currentText, this.FormatProvider);
							}
							switch(operation)
							{
								case "sqrt":
									try
									{
										// The square root is always taken in double, then cast
										// back when in decimal mode. A negative input gives NaN,
										// and the cast throws OverflowException, which raises the
										// fail event.
										double temp = double.Parse(beforeCalcImmediateEventArgs.CurrentValue, this.FormatProvider);
										temp = Math.Sqrt(temp);
										if(isDecimal)
										{
											currentValue = (decimal) temp;
										}
										else
										{
											currentValue = temp;
										}
									}
									catch(Exception error)
									{
										string val1 = (this.CurrentValue != null) ? this.CurrentValue.Key : string.Empty;
										string val2 = (this.PreviousValue != null) ? this.PreviousValue.Key : string.Empty;
										string op = (this.CurrentOperator != null) ? this.CurrentOperator.Key : string.Empty;
										this.FireCalculationFailEvent(error.Message, new string[]{val1, val2}, op);
									}
									break;
								// Percent is taken of the earlier operand: previous * current /
								// 100. For 200 + 15 % this is 200 * 0.15 = 30. Without a previous
								// value, PreviousValue is "0", so the result is 0.
								case "%":
								if(isDecimal)
								{
									try
									{
										decimal prevValue = Convert.ToDecimal(this.PreviousValue.Key, this.FormatProvider);
										decimal currValue = (decimal) currentValue * (decimal)0.01;
										currentValue = prevValue * currValue;
									}
									catch
									{
										currentValue = (decimal) 0;
									}
								}
								else
								{
									try
									{
										double prevValue = Convert.ToDouble(this.PreviousValue.Key, this.FormatProvider);
										double currValue = (double) currentValue * 0.01;
										currentValue = prevValue * currValue;
									}
									catch
									{
										currentValue = (double) 0;
									}
								}
									break;
								// This is the invert case
								case "1/x":
									try
									{
										if(isDecimal)
										{
											currentValue = 1 / (decimal) currentValue;
										}
										else
										{
											currentValue = 1 / (double)currentValue;
										}
									}
									catch
									{
										isDecimal = false;
										currentValue = double.Parse(beforeCalcImmediateEventArgs.CurrentValue, this.FormatProvider);
										currentValue = 1/(double)currentValue;
									}
									break;
								// The sign is tracked separately in dummySignValue so that +/- on
								// a zero entry can still show a minus sign for the digits typed
								// next.
								case "+/-":
								this.dummySignValue = this.dummySignValue * -1;
								bool ValueIsZero = false;
								if(isDecimal)
								{
									ValueIsZero = (decimal) currentValue == 0;
								}
								else
								{
									ValueIsZero = (double)currentValue == 0;
								}
								// Negating zero changes no digits. Only the pending sign flips and
								// the key is not rewritten.
								if(ValueIsZero)
								{
									cancelRefresh = true;
								}

								if(isDecimal)
								{
									currentValue = (decimal) currentValue * -1;
								}
								else
								{
									currentValue = (double) currentValue * -1;
								}
								break;
							}
							if(!cancelRefresh)
							{
								if (isDecimal)
								{
									// If the current value after the operation was 0, reset the dummysign value
									// so that 0--0 does not return 0-0 again
									this.dummySignValue = ((decimal)currentValue == decimal.Zero) ? 1 : this.dummySignValue;
									CurrentValue.Key = ((decimal)currentValue).ToString(this.FormatProvider);
								}
								else
								{
									this.dummySignValue = ((double)currentValue == 0) ? 1 : this.dummySignValue;
									CurrentValue.Key = ((double)currentValue).ToString(this.FormatProvider);
								}
							}
							else if(this.dummySignValue > 0)
							{
								CurrentValue.Key = CurrentValue.Key.Replace("-", string.Empty);
							}
							this.calculationPerformed = true;
							this.OnAfterCalculateImmediate(this, new EventArgs());
						}
					}
					catch(Exception error)
					{
						string val1 = (this.CurrentValue != null) ? this.CurrentValue.Key : string.Empty;
						string val2 = (this.PreviousValue != null) ? this.PreviousValue.Key : string.Empty;
						string op = (this.CurrentOperator != null) ? this.CurrentOperator.Key : string.Empty;
						this.FireCalculationFailEvent(error.Message, new string[]{val1, val2}, op);
					}
				}
				else if(beforeCalcImmediateEventArgs.CurrentValue != this.CurrentValue.Key)
				{
					this.CurrentValue.Key = beforeCalcImmediateEventArgs.CurrentValue;
					this.calculationPerformed = true;
					this.OnAfterCalculateImmediate(this, new EventArgs());
				}
			}
		}
		#endregion // Utility Methods

		#region State Changing Methods

		/// <summary>
		/// Backspaces the last value off current display
		/// </summary>
		/// <remarks>
		/// <para class="body">Removes the last character added to the running total. Can be called
		/// by code in the interface to simulate a hard keyboard backspace or soft keyboard backspace</para>
		/// </remarks>
		public void BackSpace()
		{
			if(this.HasCurrentValue && this.CurrentValue.Key.Length > 0)
			{
				if(this.CurrentValue.Key.Length == 1)
				{
					this.CurrentValue.Key = "0";
				}
				else if(this.CurrentValue.Key[this.CurrentValue.Key.Length - 1] == '.')
				{
					// A trailing '.' removes two characters, the point and the digit before it, so
					// "12." becomes "1".
					this.CurrentValue.Key = this.CurrentValue.Key.Substring(0, this.CurrentValue.Key.Length - 2);
				}
				else
				{
					this.CurrentValue.Key = this.CurrentValue.Key.Substring(0, this.CurrentValue.Key.Length - 1);

					// If it appears that after the backspace the sign remains, reset the value
					if(this.CurrentValue.Key.Length == 1 && !Char.IsNumber(this.CurrentValue.Key, 0))
					{
						this.CurrentValue.Key = "0";
						this.dummySignValue = 1;
					}
				}
			}
		}

		/// <summary>
		/// Clears all
		/// </summary>
		/// <remarks>
		/// <para class="body">This method allows you to clear all calculation, and reset the calculator</para>
		/// </remarks>
		public void ClearAll()
		{
			this.errorHasOccured = false;
			this.ButtonArrayList.Clear();
			this.ResetLastPendingOperators();
			this.dummySignValue = 1;
		}


		/// <summary>
		/// Adds the current decimal value to the 'stored' summation
		/// </summary>
		/// <remarks>
		/// <para class="body">This method allows you to store an addition in the calculator that is
		/// invoked by the actual 'M+' on the interface</para>
		/// </remarks>
		public void MemoryAdd()
		{
			if(HasCurrentValue)
			{
				bool isDecimal = true;
				// Memory addition runs in decimal only when both keys parse. Otherwise it uses
				// double.
				try
				{
					decimal test1 = decimal.Parse(this.CurrentValue.Key, this.FormatProvider);
					decimal test2 = decimal.Parse(this.MemoryValue.Key, this.FormatProvider);
				}
				catch
				{
					isDecimal = false;
				}

				try
				{
					if(isDecimal)
					{
						decimal currentValue;
						currentValue = 0;
						if(this.CurrentValue != null && this.CurrentValue.Key != "")
						{
							currentValue = decimal.Parse(this.CurrentValue.Key, this.FormatProvider);
						}
						this.MemoryAdd(currentValue);
					}
					else
					{
						double actualVal = double.Parse(this.CurrentValue.Key, this.FormatProvider);
						double saveMemVal;
						if(this.MemoryValue.Key == null || this.MemoryValue.Key.Length == 0)					
						{
							saveMemVal = 0;
						}
						else
						{
							saveMemVal = double.Parse(this.MemoryValue.Key, this.FormatProvider);
						}
						saveMemVal = saveMemVal + actualVal;
						this.MemoryValue.Key = saveMemVal.ToString(this.FormatProvider);
					}
				}
				catch
				{
					string val1 = (this.CurrentValue != null) ? this.CurrentValue.Key : string.Empty;
					string val2 = (this.PreviousValue != null) ? this.PreviousValue.Key : string.Empty;
					string op = (this.CurrentOperator != null) ? this.CurrentOperator.Key : string.Empty;
					this.FireCalculationFailEvent(SR.GetString("LDR_UltraCalculator_Exception_UnableToConvertToDecimal"), new string[]{val1, val2}, op);
				}
			}
		}

		/// <summary>
		/// Adds a decimal value to the 'stored' summation
		/// </summary>
		/// <param name="number">Decimal number that needs to be added to stored summation</param>
		public void MemoryAdd(decimal number)
		{
			try
			{
				decimal saveMemVal;
				saveMemVal = 0;
				// An empty memory key is treated as 0 before adding.
				if(this.MemoryValue.Key != "")
				{
					saveMemVal = decimal.Parse(this.MemoryValue.Key, this.FormatProvider);
				}
				saveMemVal = saveMemVal + number;
				this.MemoryValue.Key = saveMemVal.ToString(this.FormatProvider);
			}
			catch
			{
				string val1 = (this.CurrentValue != null) ? this.CurrentValue.Key : string.Empty;
				string val2 = (this.PreviousValue != null) ? this.PreviousValue.Key : string.Empty;
				string op = (this.CurrentOperator != null) ? this.CurrentOperator.Key : string.Empty;
				this.FireCalculationFailEvent(SR.GetString("LDR_UltraCalculator_Exception_UnableToConvertToDecimal"), new string[]{val1, val2}, op);
			}
		}

		/// <summary>
		/// Clears the memory value out of being stored
		/// </summary>
		/// <remarks>
		/// <para class="body">Clears out a value that has been stored in memory</para>
		/// </remarks>
		public void MemoryClear()
		{
			// Clearing writes "0" into the existing button instead of replacing it, so references
			// to MemoryValue stay valid.
			this.memoryValue.Key = MemoryValueButtonKey;
		}

		/// <summary>
		/// Sets the memory value based on the numeric value stores in the supplied number
		/// </summary>
		/// <param name="number">Decimal number that should be stored into memory</param>
		public void MemoryStore(decimal number)
		{
			this.memoryValue.Key = number.ToString(this.FormatProvider);
		}

		/// <summary>
		/// Sets the memory value based on the supplied string
		/// </summary>
		/// <param name="stringValue">String representing a memory value</param>
		public void MemoryStore(string stringValue)
		{
			this.memoryValue.Key = stringValue;
		}

		/// <summary>
		/// Sets the memory value to the current contents of the calculator
		/// </summary>
		/// <remarks>
		/// <para class="body">Stores a value in memory that can be re-invoked at a later date</para>
		/// </remarks>
		public void MemoryStore()
		{
			if(this.HasCurrentValue)
			{
				// This is a no-op when index 0 is not a numeric button, for example right after an
				// operator.
				this.memoryValue.Key = (string)this.CurrentValue.Key.Clone();
			}
		}

		/// <summary>
		/// Recalls the value from memory to the current display
		/// </summary>
		/// <remarks>
		/// <para class="body">Called by the MR button or by the control code to recall a value
		/// that was stored in memory</para>
		/// </remarks>
		public void MemoryRecall()
		{
			if(this.HasCurrentValue)
			{
				// In the other path, recall only overwrites the key, so any pending operator and
				// operand are kept.
				this.CurrentValue.Key = (string)this.memoryValue.Key.Clone();
			}
			else
			{
				// With no current value, the recalled number is inserted at the front as a new
				// entry.
				this.CurrentValue = new CalculatorButton(this.memoryValue.Key, CalculatorButtonType.Numeric);
			}
		}

		/// <summary>
		/// Resets the calculator engine back to 0 "as if the settings were turned off"
		/// </summary>
		public void ClearEntry()
		{
			if(this.HasCurrentValue)
			{
				// If there is an error present, return the app to its default state if
				// the user chooses to clear the entry
				if(this.errorHasOccured)
					this.ClearAll();

				this.CurrentValue.Key = "0";
			}
			
			// If a 0 was entered the dummySignValue should be positive
			this.dummySignValue = 1;
		}

		/// <summary>
		/// Calculates based on whatever button was pressed (by the user or code)
		/// </summary>
		/// <param name="calcButton">Calculator button that should be used to update the calculation engine</param>
		public void PushButton(CalculatorButton calcButton)
		{
			// The calculatorButton that was passed in should be wrapped up into the event args
			OnBeforeButtonClickedEventArgs beforeButtonArgs = new OnBeforeButtonClickedEventArgs(calcButton);

			// The before event should be fired off
			this.OnBeforeButtonClicked(this, beforeButtonArgs);

			// If the cancel flag is hit, then exit where we are at
			if(beforeButtonArgs.Cancel)
			{
				// A cancelled press returns before the try block, so AfterButtonClicked is not
				// raised and lastButtonPushed keeps the previous button.
				return;
			}

			try
			{
				// Now that we are not canceled, use the passed in calculator button
				// to do the calcualtion.  It could have been changed withiin the ...
				// BeforeButtonClicked event.
				CalculatorButton button = new CalculatorButton(beforeButtonArgs.Button.Key, beforeButtonArgs.Button.Type);

				// If the error has occurred and the action button is not pressed,
				// then do not update the calculator (ie. HOME,BACKSPACE,ETC)
				if(this.errorHasOccured && button.Type != CalculatorButtonType.ActionButton)
				{
					return;
				}
				switch(button.Type)
				{
					case CalculatorButtonType.Numeric:
						// If this button follows an '=', then clear the current value along with the list so that
						// it isn't inadvertantly added to the last
						if (this.ShouldClearExistingText)
						{
							this.ResetLastPendingOperators();
							this.ButtonArrayList.Clear();
						}

						if ((this.IsStringNumeric(button.Key)) || button.Key == ".")
						{
							if(this.HasCurrentValue)
							{
								// Check to see if we have a preceeding 0 before any characters (excluding decimal symbol)
								if(this.CurrentValue.Key.Length > 1)
								{
									if(this.CurrentValue.Key[0].ToString() == "0" 
										&& Strings.InStr(this.CurrentValue.Key, ".", CompareMethod.Text) == 0)
									{
										this.CurrentValue.Key = this.CurrentValue.Key.Substring(1);
									}
								}

								// Can't use more than one digit symbol
								if(button.Key == "." && this.CurrentValue.Key.IndexOf(".") > -1)
								{
									return;
								}

								// Can't have a 0 then another 0
								if(button.Key == "0" 
									&& this.CurrentValue.Key.IndexOf("0") == 0
									&& this.CurrentValue.Key.IndexOf(".") == -1
									&& this.CurrentValue.Key.IndexOf("0") > -1)
								{
									return;
								}
								// Entry stops at 32 characters. The beep signals the rejected
								// digit.
								if(this.IsCurrentValueAtMax)
								{
									Interaction.Beep();
								}
								else
								{
									this.CurrentValue.Key += button.Key;
								}
							}
							else
							{
								// A digit arriving when index 0 is an operator or the list is
								// empty becomes the new current value at the front.
								this.ButtonArrayList.Insert(0, button);
							}
						}
						break;
					case CalculatorButtonType.ActionButton:
						this.PerformActionButton(button);
						break;
					case CalculatorButtonType.Operator:
						// The dummy sign value always gets set back to positive when an operator
						// Is inserted into the list.
						this.dummySignValue = 1;
						// With a full value-operator-value list, an operator press first resolves
						// it. For 2 + 3 *, the list becomes ["5"], and then "*" is inserted in
						// front of it.
						if(this.HasCurrentValue && this.ListHasOperator && this.HasPreviousValue)
						{
							this.PerformPendingCalculations();
						}
						// If we hit an operator button without a value in the edit...we should
						// mirror the last used operator.
						else if(this.ListHasOperator)
						{
							this.CurrentOperator = button;
							return;
						}

							// If there are no current values (and not operators yet specified) which means this
							// is the first segment in the calculation, then only store the '0' and not the
							// rest of the calcutor button data (which includes the Decimal Symbol)
						if(this.HasCurrentValue)
						{
							this.ButtonArrayList.Insert(0, button);
						}

						this.ResetLastPendingOperators();
						break;
					case CalculatorButtonType.OperatorImmediateAction:
						// Sometimes zero will be entered when the key is empty
						if(button != null)
						{
							if(button.Key == "")
							{
								button.Key = "0";
							}
							this.PerformImmediateCalculation(button.Key);
						}
						// clear the pending operator used for pending calculations 
						this.ResetLastPendingOperators();
						break;
					// This type runs the immediate operation on the typed value and then resolves
					// any pending operator. For 50 + 10 %, the percent turns 10 into 5 and then 50
					// + 5 = 55.
					case CalculatorButtonType.OperatorPerformImmediateThenPendingCalculations:
					{
						// Sometimes zero will be entered when the key is empty
						if(button != null)
						{
							if(button.Key == "")
							{
								button.Key = "0";
							}
							this.PerformImmediateCalculation(button.Key);
							if(this.ListHasOperator)
							{
								this.PerformPendingCalculations();
							}
						}

						// The last pending operator used to do pending calculations would not reset
						// when resolving a single square if we came from an = calc.
						this.ResetLastPendingOperators();

						break;
					}
					case CalculatorButtonType.OperatorPerformPendingCalculations:
						// The dummy sign value always gets set back to positive when an operator
						// Is inserted into the list.
						this.dummySignValue = 1;
						// Check if = was the last button pressed
						if(this.ListHasOperator)
						{
							// Check if there is a current value
							if(this.HasCurrentValue && IsStringNumeric(this.CurrentValue.Key) && this.ListHasOperator)
							{
								// save finishing operation and value that was finished with the first operation
								this.lastPendingValue = this.CurrentValue;
								this.lastUsedPendingCalculationOperator = this.CurrentOperator;
							}
							// do the calculations
							this.PerformPendingCalculations();
							
						}
							// Since in the UI we want = to act like it 
							// was the equals actually being pressed when no current action queue is being saved
							// such as - 2 + 3 = 5 = 5 ... it's really 5 + 3 rather than an immediate = 5
						else if(this.HasLastPendingOperators)
						{
							// add the last operator used from pending calculations
							this.ButtonArrayList.Insert(0, this.lastUsedPendingCalculationOperator);
							// add the last value used when the operator was used from pending calculations
							this.ButtonArrayList.Insert(0, this.lastPendingValue);
							this.PerformPendingCalculations();
						}
						break;
				}
				
				// Only if there has been a calculation on this control, should we ...
				// fire the calculation complete event - otherwise do nothing
				if(this.calculationPerformed)
				{
					this.OnAfterCalculationComplete(this, new EventArgs());
					this.calculationPerformed = false;
				}
			}
			finally
			{
				// save this button now that it has been processed, so that the next run through
				// it can be compared for specific actions
				this.lastButtonPushed = calcButton;

				// Fire this event last so that the control calculation process is all seen as completed
				this.OnAfterButtonClicked(new CalculatorButtonEventArgs(calcButton));
			}
		}
		#endregion // State Changing Methods

		#region Event related

		#region OnBeforeCalculatePending

		private void OnBeforeCalculatePending(object sender, OnCalculatePendingEventArgs e)
		{
			this.OnBeforeCalculatePending(e);
		}
		/// <summary>
		/// Fires off the BeforeCalculatePending event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeCalculatePending(
			OnCalculatePendingEventArgs e)
		{
			if( null != this.BeforeCalculatePending )
				this.BeforeCalculatePending( this, e );
		}
		#endregion OnBeforeCalculatePending

		#region OnAfterCalculatePending

		private void OnAfterCalculatePending(object sender, EventArgs e)
		{
			this.OnAfterCalculatePending(e);
		}
		/// <summary>
		/// Fires off the AfterCalculatePending event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterCalculatePending(EventArgs e)
		{
			if( null != this.AfterCalculatePending )
				this.AfterCalculatePending(this, e);
		}
		#endregion OnAfterCalculatePending

		#region OnBeforeCalculateImmediate

		private void OnBeforeCalculateImmediate(object sender, OnCalculateImmediateEventArgs e)
		{
			this.OnBeforeCalculateImmediate(e);
		}
		/// <summary>
		/// Fires off the BeforeCalculateImmediate event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeCalculateImmediate(OnCalculateImmediateEventArgs e)
		{
			if( null != this.BeforeCalculateImmediate )
				this.BeforeCalculateImmediate(this, e);
		}
		#endregion OnBeforeCalculateImmediate

		#region OnAfterCalculateImmediate

		private void OnAfterCalculateImmediate(object sender, EventArgs e)
		{
			this.OnAfterCalculateImmediate(e);
		}
		/// <summary>
		/// Fires off the AfterCalculateImmediate event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterCalculateImmediate(EventArgs e)
		{
			if( null != this.AfterCalculateImmediate )
				this.AfterCalculateImmediate(this, e);
		}
		#endregion OnAfterCalculateImmediate

		#region OnAfterCalculationComplete

		private void OnAfterCalculationComplete(object sender, EventArgs e)
		{
			this.OnAfterCalculationComplete(e);
		}
		/// <summary>
		/// Fires off the AfterCalculationComplete event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterCalculationComplete(EventArgs e)
		{
			if( null != this.AfterCalculationComplete )
				this.AfterCalculationComplete( this, e );
		}
		#endregion OnAfterCalculationComplete

		#region OnBeforeButtonClicked

		private void OnBeforeButtonClicked(object sender, OnBeforeButtonClickedEventArgs e)
		{
			this.OnBeforeButtonClicked(e);
		}
		/// <summary>
		/// Fires off the BeforeButtonClicked event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeButtonClicked(OnBeforeButtonClickedEventArgs e)
		{
			if (null != this.BeforeButtonClicked)
				this.BeforeButtonClicked(this, e);
		}
		#endregion OnBeforeButtonClicked

		#region OnBeforeActionButtonPressed

		private void OnBeforeActionButtonPressed(object sender, OnCalculateImmediateEventArgs e)
		{
			this.OnBeforeActionButtonPressed(e);
		}
		/// <summary>
		/// Fires off the BeforeActionButtonPressed event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeActionButtonPressed(OnCalculateImmediateEventArgs e)
		{
			if( null != this.BeforeActionButtonPressed )
				this.BeforeActionButtonPressed( this, e );
		}
		#endregion OnBeforeActionButtonPressed

		#region OnAfterActionButtonPressed

		private void OnAfterActionButtonPressed(object sender, EventArgs e)
		{
			this.OnAfterActionButtonPressed(e);
		}
		/// <summary>
		/// Fires off the AfterActionButtonPressed event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterActionButtonPressed(EventArgs e)
		{
			if(this.AfterActionButtonPressed != null)
				this.AfterActionButtonPressed(this, e);
		}
		#endregion OnAfterActionButtonPressed

		#region OnOnDefaultCalculationFail

		private void OnDefaultCalculationFail(object sender, OnDefaultCalculationFailEventArgs e)
		{
			this.OnDefaultCalculationFail(e);
		}
		/// <summary>
		/// Fires off the OnDefaultCalculationFail event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnDefaultCalculationFail(OnDefaultCalculationFailEventArgs e)
		{
			if( null != this.DefaultCalculationFail )
			{
				this.DefaultCalculationFail(this, e);
			}
		}
		#endregion OnOnDefaultCalculationFail

		#region OnAfterButtonClicked

		/// <summary>
		/// Called after the click logic of a calc button is performed.
		/// </summary>
		/// <param name="e">Clicked event arguments</param>
		protected virtual void OnAfterButtonClicked(CalculatorButtonEventArgs e)
		{
			if (this.AfterButtonClicked != null)
				this.AfterButtonClicked(this, e);
		}

		#endregion //OnAfterButtonClicked

		#endregion // Event Related

		#endregion // Methods

		#region Fields

		#region Private Vars

		private bool calculationPerformed = false;
		private System.Collections.ArrayList buttonArrayList;
		private bool errorHasOccured = false;
		/// <summary>
		/// This key marks cleared memory. A stored value of exactly "0" therefore also reads as no
		/// memory.
		/// </summary>
		private const string MemoryValueButtonKey = "0";

		/// <summary>
		/// Used to track the last calculator button pressed at a granular level.
		/// </summary>
		private CalculatorButton lastButtonPushed = null;

		#endregion // Private Vars

		#endregion // Fields
	}
}
