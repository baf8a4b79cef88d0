namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// A section used to specify months.
    /// </summary>
    public sealed class MonthSection : NumberSection
    {		
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
        public MonthSection() : base( 2 )
		{
			// The range is fixed at 1 to 12. Spin narrows it only when both editor bounds fall in
			// one year.
			this.MinValue = 1;
			this.MaxValue = 12;
		}
		#endregion Constructor
        
		#region ValidateString
		/// <summary>
		/// Checks to see if the input string contains a valid month number specification.
		/// </summary>
		/// <param name="str">The string whose month value will be validated.  It may have prompt characters in it.</param>
		/// <returns>True if the string represents a valid month number, false otherwise.</returns>
		public override bool ValidateString( ref  string str )
		{
			// first remove any prompt characters
			// remove any padding characters, in case someone calls this routine directly with
			// such characters in the input
			str = StripOutPadPromptCharacters( str, this );

			int intVal = -1;
			try
			{
				// NumberStyles.None rejects signs, spaces and separators. An empty string throws
				// and returns false.
				intVal = int.Parse( str, System.Globalization.NumberStyles.None );
			}
			catch ( System.Exception )
			{
				// not an int... ignore exception and return false
				return false;
			}

			if ( intVal >= 1 && intVal <= 12 )
			{
				// to make sure there's nothing funny in the string, we'll (re)set the 
				// output string to the int representation of the value
				str = intVal.ToString();
				return true;
			}

			return false;
		}
		#endregion ValidateString
        
		#region ValidateSection
		/// <summary>
		/// Returns true if this section is valid
		/// </summary>
		/// <param name="contentModificationsAllowed">Indicates whether the element or editor containing this section allows for content modifications.</param>
		/// <returns>True if the section is valid, false otherwise.</returns>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			// first have our base validate, and if this section is required make sure it 
			// has some content.
			if ( !base.ValidateSection( contentModificationsAllowed ) )
				return false;

			decimal intVal;
			if ( !this.ParseToInt( out intVal ) )
				return false;

			if ( intVal < 1 || intVal > 12 )
				return false;

			return true;
		}
		#endregion ValidateSection

		#region SetText
		/// <summary>
		/// Sets the text for this section.
		/// </summary>
		/// <param name="text">The new value to set this section to.</param>        
		public override void SetText( string text )
		{
			// If we don't pass in exactly the specified number of digits, we should left-pad it to make
			// sure that it is.
			base.SetText( text.PadLeft( this.NumberOfDigits, '0' ) );
			
		}
		#endregion SetText

		#region CanInsertCharAt
		/// <summary>
		/// determines if the character c can be inserted into position pos in the section
		/// </summary>
		/// <param name="pos">The pos.</param>
		/// <param name="c">The c.</param>
		/// <returns>True if character can be inserted, false otherwise.</returns>
		internal override bool CanInsertCharAt(int pos, char c)
		{
			if (!base.CanInsertCharAt(pos, c))
				return false;

			// The second digit's slot holds '\0' while it is empty, and that is what the
			// comparisons below test for.
			char currentVal2=this.DisplayChars[1].Char;
			
			if (pos == 0)
			{
				// A second digit of 3 to 9 forces a leading '0', as in 03 to 09.
				if (currentVal2>'2' && c>'0')
					return false;
				else
				{
					// Any other filled second digit allows only a first digit below 2, as in 10,
					// 11 or 12. While the second slot is empty, the base alone decides.
					if (currentVal2 != 0 && c >= '2')
						return false;
				}			
			}

			if (1 == pos)
			{
				if (currentVal2>'1')
					return false;

				if ('1'==currentVal2 && c>'2')
					return false;
			}

			return true;
		}
		#endregion CanInsertCharAt

		#region Spin
		/// <summary>
		/// Called to increment or decrement the current value associated with this section.
		/// </summary>
		/// <param name="up">Indicates whether to increment or decrement the current value.</param>
		/// <param name="setLimit">Indicates whether to set the value to the maximum or minimum, as specified by the up false boolean value.</param>
		/// <returns>Whether the oepration succeeded or failed</returns>
		internal override bool Spin( bool up, bool setLimit ) 
		{
			// if there is no value in the month section, initialize
			// it with the current month before spinning
			string str = this.GetText( MaskMode.Raw );
			// An empty or non-numeric section is set to the current month and not stepped on this
			// spin. A failed SetText falls through to normal stepping.
			if ( str == null || str.Length == 0 || !this.IsInt( str ) )
			{
				try
				{
					this.SetText( System.DateTime.Now.Month.ToString() );
					return true;
				}
				catch ( System.Exception )
				{
					// if we couldn't set the month number into the section, do the
					// default spinning
				}
			}

			decimal min = this.MinValue;
			decimal max = this.MaxValue;

			decimal minMonth = min;
			decimal maxMonth = max;
			// The default years differ, so the full 1 to 12 range applies unless both bounds are
			// DateTime values in the same year.
			int minYear = 0;
			int maxYear = 9999;

			object minValue = this.MaskInfo.Owner.GetMinValue( this.MaskInfo.OwnerContext );
			minValue = this.MaskInfo.MaskEditor.ValueToDataValue( minValue, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if ( minValue != null && minValue is System.DateTime )
			{
				System.DateTime minDate = (System.DateTime)minValue;
				minMonth = minDate.Month;
				minYear = minDate.Year;
			}

			object maxValue = this.MaskInfo.Owner.GetMaxValue( this.MaskInfo.OwnerContext );
			maxValue = this.MaskInfo.MaskEditor.ValueToDataValue( maxValue, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if ( maxValue != null && maxValue is System.DateTime )
			{
				System.DateTime maxDate = (System.DateTime)maxValue;
				maxMonth = maxDate.Month;
				maxYear = maxDate.Year;
			}

			// With both bounds in one year, stepping stays between their months. A minimum in
			// March and a maximum in October spin within 3 to 10.
			if ( minYear == maxYear )
				return base.Spin( up, setLimit, minMonth, maxMonth );
			
			return base.Spin( up, setLimit, min, max );
		}
		#endregion Spin

        /// <summary>
        /// The new section starts from the constructor's 1 to 12 range. It is then given this
        /// section's state and bound to the given collection.
        /// </summary>
        internal override SectionBase InternalClone(SectionsCollection sections)
		{
		
			MonthSection clone = new MonthSection();
			
			this.InternalCopy(clone);

			clone.InitSectionsCollection(sections);
			return clone;
		}
	}
}
