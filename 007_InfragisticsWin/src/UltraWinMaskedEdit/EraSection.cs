/*
 * Holds an editable mask section whose text is an era name from the calendar of the current format
 * provider. The constructor creates one EraDisplayChar for each letter of the longest era name in
 * the list it is given, using abbreviated or full names as the section is set. Each character
 * checks itself live against the era names that EraSupportUtils returns for the current
 * DateTimeFormatInfo. Spinning, IsInputFull and ValidateSection all read or replace the section's
 * whole text through those same helpers, so the text is always compared with names in the same
 * form, abbreviated or full.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Represents an era section of a formatted input string.
	/// </summary>
	public sealed class EraSection : DisplayCharsEditSection
	{
		#region Nested Types

		/// <summary>
		/// One character position of the era section; it keeps the last accepted character in
		/// inputChar and checks it against the era names again every time Char is read.
		/// </summary>
		private sealed class EraDisplayChar : DisplayCharBase
		{
			private char inputChar;

			internal EraDisplayChar(EraSection section)
				: base(section)
			{
				if (section == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_90"), SR.GetString("LE_ArgumentNullException_89"));

				this.IncludeMethod = DisplayCharIncludeMethod.Always;
			}

			public override bool IsEditable
			{
				get { return true; }
			}

			/// <summary>
			/// Matches case-insensitively against the letter at this position in every era name,
			/// and beyond the first position also requires the preceding character to equal that
			/// name's preceding letter; e.g. with names "Alpha" and "Beta", an 'e' at index 1
			/// passes only if index 0 holds 'b', because "Alpha" has 'l' there.
			/// </summary>
			public override bool MatchChar(char c)
			{
				// '\0' marks an empty position, so it never counts as a match.
				if (c == '\0')
					return false;

				EraSection section = (EraSection)Section;
				// This position is used as the offset into each era name, so names shorter than it
				// cannot match.
				int index = this.Index;
				char inputChar = Char.ToLower(c, CultureInfo.CurrentCulture);

				DateTimeFormatInfo formatInfo = EditorWithMask.GetDateTimeFormatInfo(MaskInfo.FormatProvider);

				foreach (int eraNumber in formatInfo.Calendar.Eras)
				{
					string eraName = EraSupportUtils.GetEraName(section, formatInfo, eraNumber);
					if (eraName.Length > index && Char.ToLower(eraName[index], CultureInfo.CurrentCulture) == inputChar)
					{
						if (index == 0)
							return true;
						else
						{
							DisplayCharBase prevChar = this.PrevDisplayChar;
							if (Char.ToLower(prevChar.Char, CultureInfo.CurrentCulture) == Char.ToLower(eraName[index - 1], CultureInfo.CurrentCulture))
								return true;
						}
					}
				}

				return false;
			}

			public override char Char
			{
				get
				{
					// Because the stored character is checked again here, a character that stops
					// fitting, e.g. after the previous position changes, reads back as empty
					// without being cleared.
					return MatchChar(inputChar) ? inputChar : '\0';
				}

				set
				{
					char toSetChar = value;
					// A value that matches no era name is stored as '\0'; a matching one goes
					// through Filter first, and the field is written only when the result differs.
					if (value != '\0' && !MatchChar(toSetChar))
						toSetChar = '\0';

					if (toSetChar != '\0')
						toSetChar = Filter(toSetChar);

					if (toSetChar != this.inputChar)
						this.inputChar = toSetChar;
				}
			}

			/// <summary>
			/// The destination must be an EraDisplayChar, or the cast throws InvalidCastException.
			/// </summary>
			internal override void InternalCopy(DisplayCharBase dest)
			{
				base.InternalCopy(dest);
				EraDisplayChar dest2 = (EraDisplayChar)dest;
				dest2.inputChar = inputChar;
			}

			internal override DisplayCharBase InternalClone(SectionBase section)
			{
				EraDisplayChar tempia = new EraDisplayChar((EraSection)section);
				this.InternalCopy(tempia);
				return tempia;
			}
		}

		/// <summary>
		/// Describes one era as a read-only record. Convert.ToChar(string) needs a one-character
		/// string, so an era number of 10 or more makes this constructor throw FormatException.
		/// </summary>
		internal class EraInfo
		{
			internal EraInfo(string name, int eraNumber, string abbreviation, string abbreviatedEnglish, DateTime eraMinDate, DateTime eraMaxDate)
			{
				this.Name = name;
				this.EraNumber = eraNumber;
				this.EraNumberAsChar = Convert.ToChar(eraNumber.ToString());
				this.AbbreviatedName = abbreviation;
				this.AbbreviatedEnglishName = abbreviatedEnglish;
				this.EraMinDate = eraMinDate;
				this.EraMaxDate = eraMaxDate;
			}

			internal string Name
			{
				get;
				private set;
			}

			internal int EraNumber
			{
				get;
				private set;
			}

			internal char EraNumberAsChar
			{
				get;
				private set;
			}

			internal String AbbreviatedName
			{
				get;
				private set;
			}

			internal String AbbreviatedEnglishName
			{
				get;
				private set;
			}

			internal DateTime EraMinDate
			{
				get;
				private set;
			}

			internal DateTime EraMaxDate
			{
				get;
				private set;
			}
		}

		#endregion Nested Types

		#region Member Variables

		private List<EraInfo> eras;
		private Type erasCalendarType;
		private bool isAbreviated;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// The display characters are built right away from the eras list, so the list must not be
		/// null here.
		/// </summary>
		internal EraSection(List<EraInfo> eras, Type erasCalendarType, bool isAbreviated)
		{
			this.eras = eras;
			this.erasCalendarType = erasCalendarType;
			this.isAbreviated = isAbreviated;

			this.CreateDisplayChars();
		}

		#endregion Constructor

		#region Base Class Overrides

		internal override bool SupportsSpinning
		{
			get
			{
				return true;
			}
		}

		internal override bool CanSpin(bool up)
		{
			return this.SpinHelper(up, true, false);
		}

		internal override bool Spin(bool up, bool setLimit)
		{
			return this.SpinHelper(up, setLimit, true);
		}

		/// <summary>
		/// CanSpin passes setLimit true with performSpin false, so it always returns true and
		/// leaves the text unchanged. With setLimit, "up" jumps to the last entry of Calendar.Eras
		/// and "down" to the first. Otherwise the current text is turned into an era number and
		/// moved to its neighbour in Calendar.Eras, where "up" means the lower index. It returns
		/// false when the text is no era or already at that end.
		/// </summary>
		private bool SpinHelper(bool up, bool setLimit, bool performSpin)
		{
			DateTimeFormatInfo formatInfo = EditorWithMask.GetDateTimeFormatInfo(MaskInfo.FormatProvider);
			if (setLimit)
			{
				if (performSpin)
					this.SetText(EraSupportUtils.GetEraName(this, formatInfo, up ? EraSupportUtils.GetLastEra(formatInfo) : EraSupportUtils.GetFirstEra(formatInfo)));

				return true;
			}
			else
			{
				int newEraNumber;
				string eraName = this.GetText(MaskMode.Raw);
				// An unrecognised name gives -1 here, which GetRelatedEra then rejects.
				int era = EraSupportUtils.GetEra(formatInfo, eraName);

				bool retVal = EraSupportUtils.GetRelatedEra(formatInfo, era, up, out newEraNumber);
				if (retVal)
				{
					// TryGetEraName only checks that the era has a name; the text set is the name
					// in this section's own form, abbreviated or full.
					if (performSpin && EraSupportUtils.TryGetEraName(formatInfo, newEraNumber, out eraName))
						this.SetText(EraSupportUtils.GetEraName(this, formatInfo, newEraNumber));

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The input is full only when the raw text equals a whole era name, ignoring case; a
		/// matching prefix alone is not enough.
		/// </summary>
		internal override bool IsInputFull()
		{
			string text = this.GetText(MaskMode.Raw);

			DateTimeFormatInfo formatInfo = EditorWithMask.GetDateTimeFormatInfo(MaskInfo.FormatProvider);
			foreach (int eraNumber in formatInfo.Calendar.Eras)
			{
				string eraName = EraSupportUtils.GetEraName(this, formatInfo, eraNumber);
				if (String.Compare(eraName, text, true, CultureInfo.CurrentCulture) == 0)
					return true;
			}

			return false;
		}

		/// <summary>
		/// The width is the longest name; e.g. names of 3 and 5 letters give 5 positions. An empty
		/// eras list gives no positions.
		/// </summary>
		private void CreateDisplayChars()
		{
			int length = 0;
			foreach (EraInfo era in eras)
			{
				if (this.isAbreviated)
					length = Math.Max(length, era.AbbreviatedName.Length);
				else
					length = Math.Max(length, era.Name.Length);
			}


			for (int i = 0; i < length; i++)
				this.DisplayChars.Add(new EraDisplayChar(this));
		}

		/// <summary>
		/// The clone shares the same eras list object and copies this section's state before it
		/// joins the target collection.
		/// </summary>
		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			EraSection section = new EraSection(eras, this.erasCalendarType, this.isAbreviated);
			this.InternalCopy(section);

			section.InitSectionsCollection(sections);

			return section;
		}

		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			if (!base.ValidateSection(contentModificationsAllowed))
				return false;

			if (contentModificationsAllowed)
			{
				StringBuilder builder = new StringBuilder();
				// Empty positions are skipped, so the gathered text has no gaps.
				for (int i = 0, count = this.DisplayChars.Count; i < count; i++)
				{
					DisplayCharBase pch = this.DisplayChars[i];
					if (pch != null)
					{
						char ch = pch.Char;
						if (!DisplayCharBase.IsCharEmpty(ch))
							builder.Append(ch);
					}
				}

				string realText = builder.ToString();
				string match;
				DateTimeFormatInfo formatInfo = EditorWithMask.GetDateTimeFormatInfo(this.MaskInfo.FormatProvider);

				// The typed text, or an era number typed as digits, is replaced by the era name,
				// abbreviated or full as the section is, when one matches.
				if (realText.Length > 0 && EraSupportUtils.TryGetEraName(formatInfo, realText, out match))
					this.SetText(EraSupportUtils.GetEraName(this, formatInfo, formatInfo.GetEra(match)));
			}

			return true;
		}

		#endregion Base Class Overrides

		#region EraSection Specific

		/// <summary>
		/// Reloads the era list whenever none is cached or the current calendar's type differs from
		/// the type the cached list was built for.
		/// </summary>
		private List<EraInfo> Eras
		{
			get
			{
				if (this.eras == null || this.erasCalendarType != EditorWithMask.GetDateTimeFormatInfo(MaskInfo.FormatProvider).Calendar.GetType())
					this.eras = EditorWithMask.GetCultureEras(this.MaskInfo.FormatProvider, out this.erasCalendarType);

				return this.eras;
			}
		}

		internal bool IsAbreviated
		{
			get 
			{
				return this.isAbreviated;
			}
		}

		#endregion EraSection Specific
	}
}
