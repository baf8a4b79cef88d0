using System;
using System.Globalization;
using System.Drawing.Design;
using System.Resources;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region YearSection Class
	/// <summary>
	/// Section that represents the year portion of a date mask.
	/// </summary>
	public sealed class YearSection : NumberSection
	{
		private bool isFourDigits = true;
		private bool maskDisplaysEra;

		/// <summary>
		/// Constructs a year section.
		/// </summary>
		/// <param name="isFourDigits">true for a 4 year else a two digit year</param>
		public YearSection(bool isFourDigits) : base(isFourDigits ? 4 : 2)
		{
			this.isFourDigits = isFourDigits;

			this.MinValue = 0;
			this.MaxValue = 9999;
		}

		internal int GetYear()
		{
			bool wasAdjusted = false;
			return this.GetYear( out wasAdjusted );
		}

		internal int GetYear( out bool wasAdjusted )
		{
			wasAdjusted = false;

			int year = this.ToInt();
			int retYear = year;

			// If we don't have a MaskInfo then just pass in null, which indicates
			// that we use the default formatting.
			//
			IFormatProvider formatProvider = this.MaskInfo != null ? (IFormatProvider)this.MaskInfo.FormatProvider : null;

			// If this is a two digit year then don't convert it to a four digit
			// year since the calendar will be verifying the number of digits
			// in the year and return an erro for 00 in 00/00/00 format. This is 
			// to address this problem in the ui.
			//
			if ( this.isFourDigits )
			{
				// if first two chars are empty then wee need adjust the year since
				// the input is not length is not 4 digit number. we have 4 digit editbox
				// and we won't keep 0001.
				//
				if ( this.DisplayChars[0].Char == (char)0 && this.DisplayChars[1].Char == (char)0 )
				{
					// handles ym namely mm/yy inputs
					retYear = EditorWithMask.ConvertToFourYear( retYear, formatProvider );
				}
			}
			else
			{
				// handles y namely single year input between 1/100 and 9 
				//
				retYear = EditorWithMask.ConvertToFourYear( retYear, formatProvider );
			}

			// Pass out the wasAdjusted argument.
			//
			wasAdjusted = retYear > year;

			return retYear;
		}

		/// <summary>
		/// </summary>
		/// <param name="contentModificationsAllowed"></param>
		/// <returns></returns>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			// The base is called with false so it never alters the text; only the year expansion
			// below may change it.
			if ( !base.ValidateSection( false ) )
				return false;

			if ( contentModificationsAllowed )
			{
				try
				{
					if ( this.isFourDigits )
					{
						bool wasAdjusted = false;
						int year = this.GetYear( out wasAdjusted );
						
						// Set the text to four digit number if the year was adjusted.
						//
						if ( wasAdjusted )
						{
							// PadNumber writes the expanded year, e.g. 25 may become "2025"
							// depending on the calendar's two-digit year rule.
							this.SetText( PadNumber( year, 4 ) );
						}
					}
				}
				catch ( Exception )
				{
				}
			}

			return true;
		}

		/// <summary>
		/// </summary>
		/// <param name="up"></param>
		/// <param name="setLimit"></param>
		/// <returns></returns>
		internal override bool Spin( bool up, bool setLimit )
		{
			string str = this.GetText( MaskMode.Raw );

			// Check if the text is null or empty or not int then set the text to the current year
			// and return true.
			//
			if ( str == null || str.Length == 0 || !IsInt( str ) )
			{
				try
				{
					this.SetText( DateTime.Now.Year.ToString( ) );
					return true;
				}
				catch ( Exception )
				{
				}
			}

			// Call the private method to do the spinning.
			//
			decimal minValue = this.MinValue;
			decimal maxValue = this.MaxValue;
			// Can't assume the default calendar.
			//
			Calendar calendar = EditorWithMask.GetDateTimeFormatInfo( MaskInfo.FormatProvider ).Calendar;
			
			object editorMinValue = MaskInfo.Owner.GetMinValue( MaskInfo.OwnerContext );
			object editorMaxValue = MaskInfo.Owner.GetMaxValue( MaskInfo.OwnerContext );
				

			// With an era shown, years restart per era, so the editor limits only apply when both
			// fall in the same era; otherwise the section's own range is kept.
			if ( this.MaskDisplaysEraSection )
			{
				if ( editorMinValue is DateTime && editorMaxValue is DateTime )
				{
					DateTime minDate = (DateTime)editorMinValue;
					DateTime maxDate = (DateTime)editorMaxValue;

					if ( calendar.GetEra( minDate )
						== calendar.GetEra( maxDate ) )
					{
						minValue = calendar.GetYear( minDate );
						maxValue = calendar.GetYear( maxDate );
					}
				}
			}
			else
			{
				if ( editorMinValue != null )
				{
					try
					{
						if ( editorMinValue is DateTime )
						{
							minValue = ((DateTime)editorMinValue).Year;
						}
					}
					catch ( Exception )
					{
					}
				}
				if ( editorMaxValue != null )
				{
					try
					{
						if ( editorMaxValue is DateTime )
						{
							maxValue = ((DateTime)editorMaxValue).Year;
						}
					}
					catch ( Exception )
					{
					}
				}
			}
			
			
			decimal newVal;

			if ( setLimit )
			{
				// Spinning up jumps to the maximum and spinning down to the minimum.
				newVal = up ? maxValue : minValue;
			}
			else
			{
				try
				{
					// Steps from the expanded year, so a short "25" spins to the year after the
					// four-digit year and not to 26.
					newVal = this.GetYear( );

					// Since we are adjusting the year numbers we should be increment it 
					// by 1.
					//
					newVal = up ? newVal + 1 : newVal - 1;
				}
				catch
				{
					newVal = up ? minValue : maxValue;
				}
			}

			return base.Spin( up, setLimit, newVal, minValue, maxValue );
		}

		/// <summary>
		/// Sets the value of the section so that it is validated against the range of years defined by the DateTime.MinValue and DateTime.MaxValue
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
			// Left-pads with zeros to the section width, e.g. "7" becomes "0007" in a four-digit
			// section.
			base.SetText(text.PadLeft(NumberOfDigits, '0'));
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="sections"></param>
		/// <returns></returns>
		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			YearSection section = new YearSection( this.isFourDigits );
			this.InternalCopy( section );
			section.InitSectionsCollection( sections );
			
			// The era flag is copied through the field so the clone keeps the MinValue and
			// MaxValue already copied instead of resetting them.
			section.maskDisplaysEra = this.maskDisplaysEra;			

			return section;
		}

		internal bool MaskDisplaysEraSection
		{
			get
			{
				return this.maskDisplaysEra;
			}
			set
			{
				this.maskDisplaysEra = value;

				// Eras count years from 1, so zero is excluded; the maximum becomes the largest
				// number of NumberOfDigits digits, e.g. 99 for two.
				this.MinValue = value ? 1 : 0;
				this.MaxValue = Convert.ToDecimal( Math.Pow( 10, this.NumberOfDigits ) - 1 );
			}
		}
	}
	#endregion //YearSection

	#region HourSection Class
	/// <summary>
	/// 
	/// </summary>
	public sealed class HourSection : NumberSection
	{
		private bool isTimeSpanSameDay = false;

		/// <summary>
		/// Constructs a HourSection with the specified label, min and max ranges
		/// </summary>
		public HourSection() : base(2)
		{
			this.MinValue = 0;
			this.MaxValue = 23;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public override bool ValidateString(ref string str)
		{
			str = StripOutPadPromptCharacters(str, this);
			int num = -1;
			try
			{
				num = int.Parse(str, NumberStyles.None);
			}
			catch (Exception)
			{
				return false;
			}
			if (num >= this.MinValue && num <= this.MaxValue)
			{
				str = num.ToString();
				return true;
			}
			else
				return false;
		}


		/// <summary>
		/// Sets the value of the section zero bound to 2 digit values within the range of 0 and 23
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
			base.SetText(text.PadLeft(NumberOfDigits, '0'));
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="contentModificationsAllowed"></param>
		/// <returns></returns>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			if (!base.ValidateSection(contentModificationsAllowed))
				return false;

			decimal dec;
			if (!this.ParseToInt(out dec))
				return false;

			if (dec < this.MinValue || dec > this.MaxValue)
				return false;

			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="c"></param>
		/// <returns></returns>
		internal override bool CanInsertCharAt(int pos, char c)
		{
			// check base class for valid pos,type, and Match()
			if (!base.CanInsertCharAt(pos, c))
				return false;

			// Check thaat the complete value is valid.
			//
			char next = this.DisplayChars[1].Char;
			// A maximum above 12 means a 24-hour clock, limiting the first digit to 0 to 2 and
			// "2x" to 20 to 23; otherwise it is a 12-hour clock limited to 00 to 12.
			if (this.MaxValue > 12)
			{
				if (pos == 0)
				{
					// With the second digit above 3, a first digit above 1 would give 24 or more.
					if ( next > '3'		&& c > '1' )
						return false;
					if ( next != (char)0 && c > '2' )
						return false;
				}
				if (1 == pos)
				{
					// The first digit here is the one shifted right by the insert, so a value
					// above 2 there would exceed the hour range.
					if ( next > '2' )
						return false;
					if ( '2' == next && c > '3')
						return false;
				}
			}
			else
			{
				if (pos == 0)
				{
					if (next > '2' && c > '0')
						return false;
					if (next != (char)0 && c > '1')
						return false;
				}
				if (1 == pos)
				{
					if (next > '1')
						return false;
					if ('1' == next  && c > '2')
						return false;
				}
			}
			return true;
		}

		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			HourSection section = new HourSection();
			this.InternalCopy( section );
			section.InitSectionsCollection( sections );
			return section;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="up"></param>
		/// <param name="setLimit"></param>
		/// <returns></returns>
		internal override bool Spin(	bool up, bool setLimit )
		{
			string str = this.GetText( MaskMode.Raw );

			// Check if the text is null or empty or not int then set the text to mindate
			// and return true.
			//
			if ( str == null || str.Length == 0 || !IsInt( str ) )
			{
				try
				{
					this.SetText( this.MinValue.ToString() );
					return true;
				}
				catch (Exception)
				{
				}
			}

			// Call the private method to do the spinning.
			//
			decimal minValue = this.MinValue;
			decimal maxValue = this.MaxValue;

			decimal minMinVal = minValue;
			decimal maxMaxVal = maxValue;
			int minMonth = 1, maxMonth = 12;
			int minYear = 0, maxYear = 9999;
			int minDay = 1, maxDay = 31;

			// Get the min and max time values.
			//
			object minValObj = this.MaskInfo.Owner.GetMinValue( this.MaskInfo.OwnerContext );
			minValObj = this.MaskInfo.MaskEditor.ValueToDataValue( minValObj, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if ( minValObj is DateTime )
			{
				DateTime minTime = (DateTime)minValObj;
				minMinVal = minTime.Hour;
				minDay = minTime.Day;
				minMonth = minTime.Month;
				minYear = minTime.Year;
			}

			object maxValObj = this.MaskInfo.Owner.GetMaxValue( this.MaskInfo.OwnerContext );
			maxValObj = this.MaskInfo.MaskEditor.ValueToDataValue( maxValObj, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if ( maxValObj is DateTime )
			{
				DateTime maxTime = (DateTime)maxValObj;
				maxMaxVal = maxTime.Hour;
				maxDay = maxTime.Day;
				maxMonth = maxTime.Month;
				maxYear = maxTime.Year;
			}

			// It is same day if the months are same, years are same and the days are
			// the same.
			//
			if ( minYear == maxYear && minMonth == maxMonth && minDay == maxDay )
			{
				// The flag is restored in finally so a nested Spin or an exception cannot leave it
				// set.
				bool origIsTimeSpanSameDay = this.isTimeSpanSameDay;
				try
				{
					// Set the flag this.isTimeSpanSameDay to note the value to section.
					//
					this.isTimeSpanSameDay = true;

					return this.Spin( up, setLimit, minMinVal, maxMaxVal );
				}
				finally
				{
					this.isTimeSpanSameDay = origIsTimeSpanSameDay;
				}
			}
			else
			{				
				return this.Spin( up, setLimit, minValue, maxValue );
			}
		}

		internal override bool Spin( bool up, bool setLimit, decimal val, decimal minValue, decimal maxValue)
		{
			// The AM/PM narrowing applies only within one day and when MinValue is not zero, that
			// is, on a 12-hour clock.
			if ( this.isTimeSpanSameDay && ( this.MinValue != 0 ) )
			{
				bool pmFound = false;

				// Looks like they are aprox the same day, so restrict the range for the min
				//
				foreach ( SectionBase ss in this.Sections )
				{
					AMPMSection temp = ss as AMPMSection;

					if ( temp != null )
					{
						// Only the first AM/PM section found is checked.
						if ( !temp.IsPMValue )
							break;
						else
						{
							pmFound = true;
							break;
						}
					}
				}

				if ( pmFound )
				{
					// Adjust min and max to PM hours.
					//
					if (minValue < 12) minValue =  12;
				}
				else
				{
					// Adjust min and max to AM hours.
					//
					if ( maxValue > 11 ) maxValue = 11;
				}

				// Make sure all the values are in ranges
				//
				if ( maxValue < minValue )
				{
					minValue = this.MinValue;
					maxValue = this.MaxValue;
				}
				else
				{
					if ( pmFound )
					{
						// A PM value is moved to 24-hour form so it can be compared with the
						// 24-hour limits, e.g. 3 becomes 15.
						if ( val < 12 )
							val = val + 12;
					}
				}

				if ( up )
				{
					if ( ( val < minValue || val > maxValue ) && MaskedEdit.SpinWrappingAllowed )
					{
						val = minValue;
					}
					
				}
				else
				{
					if ( val < minValue || val > maxValue )
					{
						if ( MaskedEdit.SpinWrappingAllowed )
							val = maxValue;
					}
				}

				// The result is converted back to 12-hour form, e.g. 15 becomes 3; 12 stays 12.
				if ( val > 12 )
					val = Decimal.Remainder( val, 12 );

				// Save the text back
				//
				this.SetText( NumberSection.DecimalToString( val ) );
				return true;
			}
			else
			{
				return base.Spin( up, setLimit, val, minValue, maxValue );
			}
		}
	}
	#endregion // HourSection

	#region AMPMSection Class
	/// <summary>
	/// 
	/// </summary>
	public sealed class AMPMSection : DisplayCharsEditSection
	{
		private string amValue;
		private string pmValue;

		internal AMPMSection(string amValue, string pmValue)
		{
			if (amValue == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_85"), SR.GetString("LE_ArgumentNullException_86"));

			if (pmValue == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_87"), SR.GetString("LE_ArgumentNullException_88"));

			this.amValue = amValue;
			this.pmValue = pmValue;
			this.CreateDisplayChars();
		}

		internal string AMValue { get { return this.amValue; } }
		internal string PMValue { get { return this.pmValue; } }

		internal override bool SupportsSpinning
		{
			get
			{
				return true;
			}
		}
		internal override bool CanSpin(bool up)
		{
			return true;
		}
		internal override bool Spin(bool up, bool setLimit)
		{
			ToggleAMPM();
			return true;
		}

		internal bool IsPMValue
		{
			get 
			{
				string val = this.GetText( MaskMode.Raw );
				return ( 0 == String.Compare( val, this.pmValue, true, CultureInfo.CurrentCulture ) );
			}
		}

		internal void ToggleAMPM()
		{
			string val = this.GetText(MaskMode.Raw);

			if (0 == String.Compare(val, this.amValue, true, CultureInfo.CurrentCulture))
			{
				this.SetText( this.pmValue );
				return;
			}

			if (0 == String.Compare(val, this.pmValue, true, CultureInfo.CurrentCulture))
			{
				this.SetText( this.amValue );
				return;
			}

			// default to am value
			this.SetText( this.amValue );
		}

		internal override bool IsInputFull()
		{
			string val = this.GetText(MaskMode.Raw);

			if (0 == String.Compare(this.amValue, val, true, CultureInfo.CurrentCulture))
				return true;

			if ( 0 == String.Compare(this.pmValue, val, true, CultureInfo.CurrentCulture))
				return true;

			return false;
		}

		private void CreateDisplayChars()
		{
			// Sized to the longer marker so either string fits.
			int numChars = Math.Max(this.amValue.Length, this.pmValue.Length);
			for (int i = 0; i < numChars; i++)
				this.DisplayChars.Add(new CustomDisplayChar(this));
		}

		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			AMPMSection section = new AMPMSection( this.amValue, this.pmValue );
			this.InternalCopy( section );
			section.InitSectionsCollection( sections );
			return section;
		}

		/// <summary>
		/// Completes the input to the am or pm string when the typed characters
		/// match only one of them.
		/// </summary>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			if ( !base.ValidateSection( contentModificationsAllowed ) )
				return false;

			if ( contentModificationsAllowed )
			{
				StringBuilder sb = new StringBuilder();
				for ( int i = 0, count = this.DisplayChars.Count; i < count; i++ )
				{
                    DisplayCharBase ch =  this.DisplayChars[i];

					if ( null != ch )
					{
                        // If we don't check for IsCharEmpty, we end up inserting '\0' in the string.
                        // Which is problematic since ToLower() ends up throwing the exception since 
                        // that is out of bounds.
                        // 
						char dchar = ch.Char;
                        if ( !DisplayCharBase.IsCharEmpty( dchar ) )
                            sb.Append( dchar );
					}
				}
				string input = sb.ToString();
				if (input.Length > 0)
				{
					input = input.ToLower(CultureInfo.CurrentCulture);
					// Completes the typed prefix only when it matches just one marker; an
					// ambiguous or unmatched prefix is left as typed.
					bool foundAM = this.AMValue.ToLower(CultureInfo.CurrentCulture).StartsWith(input);
					bool foundPM = this.PMValue.ToLower(CultureInfo.CurrentCulture).StartsWith(input);

					if ( foundAM && ! foundPM )
					{
						this.SetText( this.AMValue );
					}
					else if ( foundPM && ! foundAM )
					{
						this.SetText( this.PMValue );
					}
				}
			}
			return true;
		}

		private sealed class CustomDisplayChar : DisplayCharBase
		{
			private char inputChar = '\0';

			internal CustomDisplayChar(AMPMSection section)
				: base(section)
			{
				if (section == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_90"), SR.GetString("LE_ArgumentNullException_89"));

				this.IncludeMethod = DisplayCharIncludeMethod.Always;
			}

			public override bool IsEditable
			{
				get
				{
					return true;
				}
			}

			public override bool MatchChar(char c)
			{
				AMPMSection section = (AMPMSection)this.Section;

				int index = this.Index;

				bool foundAM = false;
				bool foundPM = false;

				char lowerChar = Char.ToLower(c , CultureInfo.CurrentCulture);

				if (section.amValue.Length > index)
				{
					if (Char.ToLower(section.amValue[index], CultureInfo.CurrentCulture) == lowerChar)
						foundAM = true;
				}
				
				if (section.pmValue.Length > index)
				{
					if (Char.ToLower(section.pmValue[index], CultureInfo.CurrentCulture) == lowerChar)
						foundPM = true;
				}

				if (!foundAM && !foundPM)
					return false;

				// if index == 0 then no need to continue evaluation since there are no previous chars.
				//
				if (index == 0)
					return true;

				DisplayCharBase prevChar = this.PrevDisplayChar;

				// check the previous display char against the matching string value.
				//
				if (foundAM && prevChar.MatchChar(section.amValue[index - 1]))
					return true;

				if (foundPM && prevChar.MatchChar(section.pmValue[index - 1]))
					return true;

				return false;
			}

			public override char Char
			{
				get
				{
					// The stored character is checked again on read, so it reads as empty once the
					// characters before it no longer form a matching prefix.
					if ( !this.MatchChar(this.inputChar) )
						return '\0';

					return this.inputChar;
				}

				set
				{
					char convertedChar = value;
					if (!(value == (char)0) && !MatchChar(convertedChar))
						convertedChar = '\0';

					if (!(convertedChar == (char)0))
						convertedChar = this.Filter(convertedChar);

					if (!(convertedChar == this.inputChar))
						this.inputChar = convertedChar;
				}
			}

			internal override void InternalCopy( DisplayCharBase dest )
			{
				base.InternalCopy( dest );

				CustomDisplayChar copy = (CustomDisplayChar)dest;
				copy.inputChar = this.inputChar;
			}

			internal override DisplayCharBase InternalClone( SectionBase section )
			{
				CustomDisplayChar ch = new CustomDisplayChar( (AMPMSection)section );
				this.InternalCopy( ch );
				return ch;
			}
		}
	}
	#endregion // AMPMSection

    #region MinuteSection Class
	/// <summary>
	/// 
	/// </summary>
	public sealed class MinuteSection : NumberSection
	{
		/// <summary>
		/// Constructs a MinuteSection with the specified label, min and max ranges
		/// </summary>
		public MinuteSection() : base(2)
		{
			this.MinValue = 0;
			this.MaxValue = 59;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public override bool ValidateString(ref string str)
		{
			str = StripOutPadPromptCharacters(str, this);
			int num = -1;
			try
			{
				num = int.Parse(str, NumberStyles.None);
			}
			catch(Exception)
			{
				return false;
			}
			if (num >= 0 && num <= 59)
			{
				str = num.ToString();
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="contentModificationsAllowed"></param>
		/// <returns></returns>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			if ( !base.ValidateSection( contentModificationsAllowed ) )
				return false;

			decimal dec;
			if ( !this.ParseToInt( out dec ) || dec < 0 || dec >= 60 )
				return false;

			return true;
		}


		/// <summary>
		/// Sets the value of the section zero bound to 2 digit values within the range of 0 and 59
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
			base.SetText(text.PadLeft(NumberOfDigits, '0'));
		}


		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			MinuteSection section = new MinuteSection();
			this.InternalCopy( section );
			section.InitSectionsCollection( sections );
			return section;
		}

		internal override bool Spin( bool up, bool setLimit )
		{
			string str = this.GetText( MaskMode.Raw );

			// Check if the text is null or empty or not int then set the text to mindate
			// and return true.
			//
			if ( null == str || str.Length == 0 || !IsInt( str ) )
			{
				try
				{
					this.SetText( this.MinValue.ToString( ) );
					return true;
				}
				catch ( Exception )
				{
				}
			}

			// Call the private method to do the spinning.
			//
			decimal minValue = this.MinValue;
			decimal maxValue = this.MaxValue;

			decimal minMinVal = minValue;
			decimal maxMaxVal = maxValue;
			int minMonth = 1, maxMonth = 12;
			int minYear = 0, maxYear = 9999;
			int minDay = 1, maxDay = 31;
			int minHour = 0, maxHour = 23;

			object minValObj = this.MaskInfo.Owner.GetMinValue( this.MaskInfo.OwnerContext );
			minValObj = this.MaskInfo.MaskEditor.ValueToDataValue( minValObj, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if ( minValObj is DateTime )
			{
				DateTime minTime = (DateTime)minValObj;
				minMinVal = minTime.Minute;
				minHour = minTime.Hour;
				minDay = minTime.Day;
				minMonth = minTime.Month;
				minYear = minTime.Year;
			}

			object maxValObj = this.MaskInfo.Owner.GetMaxValue( this.MaskInfo.OwnerContext );
			maxValObj = this.MaskInfo.MaskEditor.ValueToDataValue( maxValObj, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if ( maxValObj is DateTime )
			{
				DateTime maxTime = (DateTime)maxValObj;
				maxMaxVal = maxTime.Minute;
				maxHour = maxTime.Hour;
				maxDay = maxTime.Day;
				maxMonth = maxTime.Month;
				maxYear = maxTime.Year;
			}

			// It is same hour if the years, months, days and hours are the same.
			//
			if ( minYear == maxYear && minMonth == maxMonth && minHour == maxHour && minDay == maxDay )
			{
				return this.Spin( up, setLimit, minMinVal, maxMaxVal );
			}
			else
			{
				return this.Spin( up, setLimit, minValue, maxValue );
			}
		}
	}
	#endregion // MinuteSection

    #region SecondSection Class
	/// <summary>
	/// 
	/// </summary>
	public sealed  class SecondSection : NumberSection
	{
		/// <summary>
		/// Constructs a SecondsSection with the specified label, min and max ranges
		/// </summary>
		public SecondSection() : base(2)
		{
			this.MinValue = 0;
			this.MaxValue = 59;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public override bool ValidateString(ref string str)
		{
			str = StripOutPadPromptCharacters(str, this);
			int num = -1;
			try
			{
				num = int.Parse(str, NumberStyles.None);
			}
			catch(Exception)
			{
				return false;
			}

			if (num >= 0 && num <= 59)
			{
				str = num.ToString();
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Sets the value of the section zero bound to 2 digit values within the range of 0 and 59
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
			base.SetText(text.PadLeft(NumberOfDigits, '0'));
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="contentModificationsAllowed"></param>
		/// <returns></returns>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			if (!base.ValidateSection(contentModificationsAllowed))
				return false;

			decimal dec;
			if ( !this.ParseToInt( out dec ) || dec < 0 || dec >= 60 )
				return false;

			return true;
		}

		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			SecondSection section = new SecondSection();
			this.InternalCopy( section );
			section.InitSectionsCollection( sections );
			return section;
		}

		internal override bool Spin(	bool up, bool setLimit )
		{
			string str = this.GetText( MaskMode.Raw );

			// Check if the text is null or empty or not int then set the text to mindate
			// and return true.
			//
			if ( null == str || str.Length == 0 || !IsInt( str ) )
			{
				try
				{
					this.SetText( this.MinValue.ToString( ) );
					return true;
				}
				catch ( Exception )
				{
				}
			}

			// Call the private method to do the spinning.
			//
			decimal minValue = this.MinValue;
			decimal maxValue = this.MaxValue;

			decimal minMinVal = minValue;
			decimal maxMaxVal = maxValue;
			int minMonth = 1, maxMonth = 12;
			int minYear = 0, maxYear = 9999;
			int minDay = 1, maxDay = 31;
			int minHour = 0, maxHour = 23;
			int minMinute = 0, maxMinute = 59;

			object minValObj = this.MaskInfo.Owner.GetMinValue( this.MaskInfo.OwnerContext );
			minValObj = this.MaskInfo.MaskEditor.ValueToDataValue( minValObj, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if ( minValObj is DateTime )
			{
				DateTime minTime = (DateTime)minValObj;
				minMinVal = minTime.Second;
				minMinute = minTime.Minute;
				minHour = minTime.Hour;
				minDay = minTime.Day;
				minMonth = minTime.Month;
				minYear = minTime.Year;
			}

			object maxValObj = this.MaskInfo.Owner.GetMaxValue( this.MaskInfo.OwnerContext );
			maxValObj = this.MaskInfo.MaskEditor.ValueToDataValue( maxValObj, this.MaskInfo.Owner, this.MaskInfo.OwnerContext );

			if ( maxValObj is DateTime )
			{
				DateTime maxTime = (DateTime)maxValObj;
				maxMaxVal = maxTime.Second;
				maxMinute = maxTime.Minute;
				maxHour = maxTime.Hour;
				maxDay = maxTime.Day;
				maxMonth = maxTime.Month;
				maxYear = maxTime.Year;
			}

			// It is same minute if the years, months, days, hours and minutes are the same.
			//
			if ( minYear == maxYear && minMonth == maxMonth && minHour == maxHour && minMinute == maxMinute && minDay == maxDay )
			{
				return this.Spin( up, setLimit, minMinVal, maxMaxVal );
			}
			else
			{
				return this.Spin( up, setLimit, minValue, maxValue );
			}
		}
	}
	#endregion // SecondSection

	#region FractionPart Class
	/// <summary>
	/// 
	/// </summary>
	public class FractionPart : EditSectionBase
	{
		private double	minValue;
		private double	maxValue;
		int digits = 2;

		internal FractionPart(int digits)
		{
			this.digits = digits;
			this.minValue	= 0.0;
			// The largest value the digits can show, e.g. 3 digits gives 0.999; DeltaValue is the
			// step of one unit in the last digit, 0.001 for 3 digits.
			this.maxValue = 1 - Math.Pow(10, -digits);
			CreateDisplayChars();
		}

		internal int NumberOfDigits 
		{
			get
			{
				return this.digits;
			}
		}

		internal double MinValue
		{
			get
			{
				return this.minValue;
			}

			set
			{
				this.minValue = value;
			}
		}

		internal double MaxValue
		{
			get
			{
				return this.maxValue;
			}
			set
			{
				this.maxValue = value;
			}
		}

		internal double DeltaValue 
		{
			get
			{
				double dv = Math.Pow( 10, - digits );
				return dv;
			}
		}

		internal virtual bool ContinuousEditing
		{
			get
			{
				return false;
			}
		}



		internal override bool CanInsertCharAt(int pos, char c)
		{
			if ( pos < 0 || pos >= this.DisplayChars.Count )
				return false;

			DisplayCharBase ch = this.DisplayChars[pos];

			if (null == ch )
				return false;
			
			if (!ch.IsEditable)
				return false;

			if (!ch.MatchChar(c))
				return false;

			// Insertion shifts characters right, so it is only allowed while the last position is
			// empty or '0', otherwise a significant trailing digit would be pushed out.
			char lastChar = this.LastDisplayChar.Char;
			if ( !DisplayCharBase.IsCharEmpty( lastChar ) && '0' != lastChar )
				return false;

			return true;
		}

		internal override bool InsertCharAt(int pos, char c)
		{
			if ( c == '\0' ) return false;

			if (this.CanInsertCharAt(pos, c))
			{
				// Shifts the characters right of pos one place to make room; the last character is
				// dropped.
				for ( int i = this.DisplayChars.Count - 1; i > pos; i-- )
					this.DisplayChars[i].Char = this.DisplayChars[i - 1].Char;

				this.DisplayChars[pos].Char = c;

				return true;
			}
			return false;
		}

		internal override bool DeleteCharAndShift(int pos)
		{
			return this.DeleteCharsAndShift( pos, 1 );
		}

		internal override bool DeleteCharsAndShift( int pos, int count )
		{
			int numDisplayChars = this.DisplayChars.Count;

			if ( pos < 0 || pos >= numDisplayChars )
				return false;
			
			for ( int i = pos; i < numDisplayChars; i++ )
			{
				char ch = '\0';
				// Pulls each character `count` places to the left; positions with no source become
				// empty.
				if ( count + i < numDisplayChars )
					ch = this.DisplayChars[count + i].Char;						

				this.DisplayChars[i].Char = ch;
			}

			// Erase all the chars starting at position count from the end.
			//
			for ( int i = 0; i < count; i++ )
				this.DisplayChars[ numDisplayChars - i - 1 ].Char = '\0';

			return true;
		}

		#region SetText

		/// <summary>
		/// 
		/// </summary>
		/// <param name="text"></param>
		public override void SetText(string text)
		{
			int j = 0;
			for (int i = 0, cnt = this.DisplayChars.Count; i < cnt; i++)
			{
				DisplayCharBase dispChar = this.DisplayChars[i];
				if ( ! dispChar.IsEditable )
					continue;

				char chr = '\0';

				// Non-editable characters are skipped without consuming text, and positions past
				// the end of the text are cleared.
				if (j >= 0 && j < text.Length)
					chr = text[j++];

				dispChar.Char = chr;
			}
		}

		#endregion //SetText

		#region IsInputFull
		
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		internal override bool IsInputFull()
		{
			if (base.IsInputFull())
				return true;

			char lastChar = this.LastDisplayChar.Char;

			// A trailing '0' is treated as not full because inserting shifts it out without
			// changing the value.
			if ( DisplayCharBase.IsCharEmpty( lastChar ) || '0' == lastChar )
				return false;

			return true;
		}
		#endregion //IsInputFull
		

		#region EraseChars
		/// <summary>
		/// 
		/// </summary>
		/// <param name="startIndex"></param>
		/// <param name="endIndex"></param>
		internal override void EraseChars(int startIndex, int endIndex)
		{
			if (startIndex > endIndex)
			{
				int temp;
                
				temp = startIndex;
				startIndex = endIndex;
				endIndex = temp;
			}

			// find the number of characters to erase
			//
			int number = 1 + endIndex - startIndex;

			// Shifts later characters left over the erased range; positions with no source become
			// empty.
			for (int i = startIndex, cnt = this.DisplayChars.Count; i < cnt; i++)
			{
				if (i >= this.DisplayChars.Count)
					continue;

				char chr = '\0';
				if (i + number < this.DisplayChars.Count)
				{
					chr = this.DisplayChars[i + number].Char;
				}

				if (this.DisplayChars[i].IsEditable)
					this.DisplayChars[i].Char = chr;
			}
		}
		#endregion //EraseChars

		private char NumberDecimalSeparator
		{
			get
			{
				return (char)EditorWithMask.GetCultureChar( '.', this.MaskInfo.FormatProvider, false );
			}
		}

		internal double GetFractionValue() 
		{

			// Builds "0" + separator + digits + "0" so the parse always sees a well-formed decimal
			// even when no digit has been typed yet, e.g. digits "25" give "0.250" and none give
			// "0.0".
			StringBuilder str = new StringBuilder("0" + this.DecimalSeperatorChar, 5 + this.DisplayChars.Count);

			for (int i = 0, cnt = this.DisplayChars.Count; i < cnt; i++)
			{
				char c = this.DisplayChars[i].Char;

				// When ContinuousEditing is set, empty positions count as zero so gaps keep later
				// digits in place; otherwise they are skipped and later digits shift left.
				if (c == (char)0 && this.ContinuousEditing)
				{
					c = '0';
				}

				if (c != (char)0)
				{
					bool digit = Char.IsDigit(c);

					if (digit)
						str.Append(c);
				}
			}
			str.Append('0');

			return Double.Parse( str.ToString( ), this.MaskInfo != null ? (IFormatProvider)this.MaskInfo.FormatProvider : null );
		}
        


		internal override bool CanShiftRight(int from, int positionsToShift)
		{
			return false;
		}

		internal override bool CanShiftLeft(int from, int positionsToShift)
		{
			return false;
		}

		internal override bool ShiftLeft(int from, int positionsToShift)
		{
			return false;
		}
		internal override bool ShiftRight(int from, int positionsToShift)
		{
			return false;
		}
        
		internal override bool DeleteCharWithNoShift( int pos )
		{
			return false;
		}

		/// <summary>
		/// </summary>
		/// <param name="contentModificationsAllowed"></param>
		/// <returns></returns>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			if ( contentModificationsAllowed )
			{
				// delete all the empty chars that are followed by a filled char
				//
				for (int i = this.DisplayChars.Count, j = 0; j < i; j++)
				{
					DisplayCharBase ch = this.DisplayChars[j];
					if (ch.IsEmpty)
					{
						DisplayCharBase lastChar = this.LastFilledChar;

						// if there is no filled char after the current char then
						// break from the loop.
						//
						if ( null == lastChar || ch.Index >= lastChar.Index  )
							break;
						this.DeleteCharAndShift(j);
						// Re-examines the same index because the delete shifted the next character
						// into it.
						j--;
					}
				}
			}
			return true;
		}
        /// <summary>
        /// Fills only the trailing run of empty characters with '0', stopping at the last filled
        /// one, e.g. "5__" becomes "500".
        /// </summary>
        internal virtual void PadWithZero()
        {
            int count = this.DisplayChars.Count;
            for (int i = count - 1; i >= 0; i--)
            {
				DisplayCharBase ch = this.DisplayChars[i];
                if (null != ch)
                {
                    if (!ch.IsEmpty)
                        break;

                    ch.Char = '0';
                }
            }
        }


		/// <summary>
		/// 
		/// </summary>
		public override Orientation Orientation
		{
			get
			{
				return Orientation.LeftToRight;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public override bool ValidateString(ref string str)
		{
			str = StripOutPadPromptCharacters(str, this);
			for (int i = 0; i < str.Length; i++)
			{
				if (!Char.IsDigit(str, i))
					return false;
			}

			// check that the string is not greater than the number of digits
			//  that it represents, if it is then cut it off at the digit bound
			//
			if (str.Length > this.DisplayChars.Count)
				str = str.Substring(0, this.DisplayChars.Count);

			return true;
		}



		private void CreateDisplayChars()
		{
			this.DisplayChars.Clear();
			for (int i = 0; i < digits; i++)
				this.DisplayChars.Add(new DigitChar(this));
		}

		internal override bool SupportsSpinning
		{
			get
			{
				return true;
			}
		}

		internal override bool CanSpin(bool up)
		{
			string str = this.GetText( MaskMode.Raw );

			// An empty section can always spin up, and can spin down only when wrapping is
			// allowed.
			if ( up || this.MaskInfo.MaskEditor.SpinWrappingAllowed )
			{
				if ( null == str || str.Length == 0 )
					return true;
			}

			double val;
			try
			{
				val = GetFractionValue();
			}
			catch (Exception)
			{
				return false;
			}


			if (this.MaskInfo.MaskEditor.SpinWrappingAllowed)
				return true;

			if (up)
			{
				// Math.Round only allows up to 15 fractional digits, hence the unrounded
				// comparison for longer fractions.
				if ( this.digits <= 15 )
				{
					double v = Math.Round( this.DeltaValue + val, this.digits );

					return v <= this.MaxValue;
				}
				else
					return ( this.DeltaValue + val ) <= this.MaxValue;
			}
			else
			{
				if ( this.digits <= 15 )
				{
					double v = Math.Round( val - this.DeltaValue, this.digits );

					return v >= this.MinValue;
				}
				else
					return ( val - this.DeltaValue ) >= this.MinValue;
			}

		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fractionValue"></param>
        internal void SetFractionValue(double fractionValue) 
        {
            // Only the part after the decimal point is kept, so 1.25 and 0.25 set the same digits;
            // negative input also lands in [0, 1), e.g. -0.25 becomes 0.75.
            fractionValue -= Math.Floor(fractionValue);

            try
            {
                    // Scales the fraction to an integer of `digits` places, e.g. 0.375 with 2
                    // digits gives 37.5, rounded to 38 and written as "38"; a value that rounds up
                    // to a whole unit (0.996 with 2 digits gives 100) produces more digits than
                    // the section holds.
                    long v = (long)Math.Round( fractionValue * Math.Pow( 10,(double)digits ), 0);
                    this.SetText( NumberSection.PadNumber( v, this.digits ) );
            }
            catch(Exception)
            {
            }

        }

		internal NumberSection NumberSection
		{
			get
			{
				return this.PrevEditSection as NumberSection;
			}
		}

        internal override bool Spin(bool up, bool setLimit)
        {
            try
            {
                double newVal;
                if (setLimit)
                {
                    newVal = up ? this.MaxValue : this.MinValue;
                }
                else
                {
                    string str = this.GetText( MaskMode.Raw );

                    if (up && (null == str || 0 == str.Length))
                        newVal = this.MinValue;
                    else
					{
						if ( null != str && str.Length > 0 && this.IsInt( str ) )
						{
							newVal = Double.Parse("0" + this.NumberDecimalSeparator + str, this.MaskInfo.FormatProvider);
						}
						else
						{
							// Text that is not an integer starts one whole unit outside the range,
							// so after the delta step below it stays out of range and either wraps
							// to the opposite limit or fails the range check.
							newVal = up ? this.MinValue - 1 : this.MaxValue + 1;
						} 

						// Rounding to `digits` places removes binary floating point error from
						// adding 10^-digits; Math.Round accepts at most 15 decimals, so longer
						// fractions step without rounding.
						if ( this.digits <= 15 )
							newVal = up ? Math.Round( this.DeltaValue + newVal, this.digits ) : Math.Round( newVal - this.DeltaValue, this.digits );
						else
							newVal = up ? newVal + this.DeltaValue : newVal - this.DeltaValue;
					}
                }

                if ( MaskedEdit.SpinWrappingAllowed )
				{
					// Stepping past an end wraps to the opposite limit; without wrapping,
					// out-of-range values are rejected and false is returned.
					if (up)
					{
						if (newVal <= this.MaxValue)
							this.SetFractionValue(newVal);
						else if (newVal > this.MaxValue)
							this.SetFractionValue(this.MinValue);
					}
					else
					{
						if (newVal >= this.MinValue)
							this.SetFractionValue(newVal);
						else if (newVal < this.MinValue)
							this.SetFractionValue(this.MaxValue);
					}

					return true;
				}
				else
				{
                
					if (newVal >= this.MinValue && newVal <= this.MaxValue)
					{
						this.SetFractionValue(newVal);
						return true;
					}
				}
            }
            catch (Exception)
            {
            }

            return false;
        }

		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			FractionPart section = new FractionPart(this.digits);
			this.InternalCopy( section );
			section.InitSectionsCollection( sections );
			return section;
		}

		internal override void InternalCopy( SectionBase dest )
		{
			base.InternalCopy( dest );
		}
	}
	#endregion // FractionPart
}
