namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// Represents a section which supports a day value.
    /// </summary>
    public sealed class DaySection : NumberSection
    {
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public DaySection( ) : base( 2 )
		{
			// The range is fixed at 1 to 31 for every month. Spin narrows it only when the
			// editor's bounds fall in a single month.
			this.MinValue = 1;
			this.MaxValue = 31;
		}
		#endregion Constructor
        
		#region ValidateString
		/// <summary>
		/// Checks to see if the input string contains a valid day number specification.
		/// </summary>
		/// <param name="str">The string whose day value will be validated.  It may have prompt characters in it.</param>
		/// <returns>True if the string represents a valid day number, false otherwise.</returns>
		public override bool ValidateString( ref  string str )
		{
			// remove any padding characters, in case someone calls this routine directly with
			// such characters in the input
			str = StripOutPadPromptCharacters( str, this );

			int intVal = -1;
			try
			{
				// NumberStyles.None rejects signs, spaces and separators, so "-1" or " 5" fail
				// here. An empty string throws and ends up as false.
				intVal = int.Parse( str, System.Globalization.NumberStyles.None );
			}
			catch ( System.Exception )
			{
				// not an int... ignore exception and return false
				return false;
			}
            
			// This does not depend on the month, so "31" passes even where the month has fewer
			// days.
			if ( intVal >= 1 && intVal <= 31 )
			{
				// to make sure there's nothing funny in the string, we'll (re)set the 
				// output string to the int representation of the value
				str = intVal.ToString();
				return true;
			}
            
			return false;
		}
		#endregion ValidateString
        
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

			// The second digit's slot holds '\0' while it is empty. The comparison below checks
			// for that null character, not for '0'.
			char currentVal2 = this.DisplayChars[1].Char;

			if (pos == 0)
			{
				// With the second digit still empty, any first digit the base accepts is allowed.
				if (currentVal2 != 0)
				{
					//if the current value for the second digit is less than or equal to 1, then
					//the first digit can be anything from 0-3.
					if (currentVal2 <= '1')
					{
						// A second digit of 0 or 1 allows a first digit up to 3, which covers 30
						// and 31.
						if (c>'3')
							return false;
					}
					else  //if it is greater than 1, then any number greater than 2 in the first digit is invalid
					{
						// A higher second digit caps the first at 2, so 29 is allowed and 39 is
						// not.
						if (c>'2')
							return false;
					}
				}
			}

			if (1 == pos)
			{
				if (currentVal2>'3')
					return false;

				if (currentVal2>'2' && c>'1')
					return false;
			}

			return true;
		}
		#endregion CanInsertCharAt

		#region ValidateSection
		/// <summary>
		/// Returns true if this section is valid
		/// </summary>
		/// <param name="contentModificationsAllowed">Whether the editor or element containing this section allows for content modifications.</param>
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

			if ( intVal < 1 || intVal > 31 )
				return false;

			return true;
		}
		#endregion ValidateSection

		#region Spin
		/// <summary>
		/// Called to increment or decrement the current value associated with this section.
		/// </summary>
		/// <param name="up">Indicates whether to increment or decrement the current value.</param>
		/// <param name="setLimit">Indicates whether to set the value to the maximum or minimum, as specified by the up false boolean value.</param>
		/// <returns>Whether the oepration succeeded or failed</returns>
		internal override bool Spin( bool up, bool setLimit ) 
		{
			string str = this.GetText( MaskMode.Raw );
			
			// if there is no value in the day section, initialize
			// it with the current day before spinning
			if ( str == null || str.Length == 0
				|| !this.IsInt( str ) )
			{
				try
				{
					// If SetText throws, control falls through to the normal stepping below.
					this.SetText( System.DateTime.Now.Day.ToString() );
					return true;
				}
				catch ( System.Exception )
				{
					// if we couldn't set the day number into the section, do the
					// default spinning
				}
			}

			decimal min = this.MinValue;
			decimal max = this.MaxValue;
			decimal minDay = min;
			decimal maxDay = max;
			// The defaults put the years 0 and 9999 apart, so the full 1 to 31 range applies
			// unless both bounds convert to a DateTime.
			int minMonth = 1;
			int maxMonth = 12;
			int minYear = 0;
			int maxYear = 9999;
			
			// The bound is converted to the data value, and only a DateTime result narrows the
			// range.
			object minValue = this.MaskInfo.Owner.GetMinValue( this.MaskInfo.OwnerContext );
			minValue = this.MaskInfo.MaskEditor.ValueToDataValue( minValue, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if ( minValue != null && minValue is System.DateTime )
			{
				System.DateTime minDate = (System.DateTime)minValue;
				minDay = minDate.Day;
				minMonth = minDate.Month;
				minYear = minDate.Year;
			}

			object maxValue = this.MaskInfo.Owner.GetMaxValue( this.MaskInfo.OwnerContext );
			maxValue = this.MaskInfo.MaskEditor.ValueToDataValue( maxValue, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if ( maxValue != null && maxValue is System.DateTime )
			{
				System.DateTime maxDate = (System.DateTime)maxValue;
				maxDay = maxDate.Day;
				maxMonth = maxDate.Month;
				maxYear = maxDate.Year;
			}

			// When both bounds fall in the same month, stepping stays between their days. With a
			// minimum on the 5th and a maximum on the 20th, values spin within 5 to 20.
			if ( minYear == maxYear && minMonth == maxMonth )
				return base.Spin( up, setLimit, minDay, maxDay );
			
			return base.Spin( up, setLimit, min, max );
		}
		#endregion Spin
		
		#region InternalClone
		/// <summary>
		/// The constructor restores the 1 to 31 range. InternalCopy then copies state onto the
		/// clone, which is attached to the given collection.
		/// </summary>
		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			DaySection clone = new DaySection();
			this.InternalCopy(clone);
			clone.InitSectionsCollection(sections);
			return clone;
		}
		#endregion InternalClone
	}
}
