using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// The editing state of a masked editor while it is in edit mode: caret, selection, insert
	/// mode and horizontal scrolling over the sections of the mask, and the operations on them
	/// (typing, deleting, clipboard, spinning, key actions and mouse selection).
	/// </summary>
	/// <remarks>
	/// Positions count display characters across all sections, literals included, from 0 to
	/// <see cref="GetTotalNumberOfDisplayChars"/>; the last value is the position after the last
	/// character.
	/// </remarks>
	public class EditInfo : IDisposable
	{
		#region Private Members

		private MaskInfo maskInfo;
		private EditorWithMaskEmbeddableUIElement element;

		private int caretPosition;
		private int pivotPosition;
		private int selectionStart;
		private int selectionLength;
		private bool insertMode = true;
		private bool caretShown;
		private bool disposed;
		private bool mouseSelecting;

		/// <summary>
		/// Horizontal scroll of the edit area in pixels; zero or negative (scrolled left).
		/// </summary>
		internal int editAreaElementOffset;

		/// <summary>
		/// Set when a numeric-keypad decimal key was handled as a key action, so its KeyPress is
		/// not typed again.
		/// </summary>
		internal bool skipNextDecimalKeyPress;

		#endregion Private Members

		#region Constructor

		internal EditInfo( MaskInfo maskInfo, EditorWithMaskEmbeddableUIElement element )
		{
			if ( maskInfo == null )
				throw new ArgumentNullException( "maskInfo" );

			this.maskInfo = maskInfo;
			this.element = element;
		}

		#endregion Constructor

		#region Basic properties

		internal MaskInfo MaskInfo
		{
			get { return this.maskInfo; }
		}

		internal SectionsCollection Sections
		{
			get { return this.maskInfo.Sections; }
		}

		private EditorWithMask Editor
		{
			get { return this.maskInfo.MaskEditor; }
		}

		/// <summary>
		/// True while the edit info has sections to edit.
		/// </summary>
		internal bool IsInitialized
		{
			get
			{
				SectionsCollection sections = this.disposed ? null : this.Sections;
				return sections != null && sections.Count > 0;
			}
		}

		/// <summary>
		/// True when the owner does not allow changes.
		/// </summary>
		internal bool ReadOnly
		{
			get
			{
				EmbeddableEditorOwnerBase owner = this.maskInfo.Owner;
				return owner != null && owner.IsReadOnly( this.maskInfo.OwnerContext );
			}
		}

		/// <summary>
		/// True when the owner accepts an empty (null) value.
		/// </summary>
		internal bool Nullable
		{
			get
			{
				EmbeddableEditorOwnerBase owner = this.maskInfo.Owner;
				return owner == null || owner.IsNullable( this.maskInfo.OwnerContext );
			}
		}

		/// <summary>
		/// True when typing inserts; false when it overwrites.
		/// </summary>
		internal bool InsertMode
		{
			get { return this.insertMode; }
			set
			{
				if ( this.insertMode == value )
					return;

				this.insertMode = value;
				this.InvalidateCaret();
			}
		}

		internal void ToggleInsertMode()
		{
			this.InsertMode = !this.insertMode;
		}

		#endregion Basic properties

		#region Positions and selection

		internal int GetTotalNumberOfDisplayChars()
		{
			return EditorWithMask.GetTotalNumberOfDisplayChars( this.Sections );
		}

		internal DisplayCharBase GetDisplayCharAtPosition( int position )
		{
			return EditorWithMask.GetDisplayCharAtPosition( this.Sections, position );
		}

		private int ClampPosition( int position )
		{
			return Math.Max( 0, Math.Min( this.GetTotalNumberOfDisplayChars(), position ) );
		}

		/// <summary>
		/// The caret position; setting it clears the selection and moves the pivot along.
		/// </summary>
		internal int CaretPosition
		{
			get { return this.caretPosition; }
			set
			{
				value = this.ClampPosition( value );
				this.caretPosition = value;
				this.pivotPosition = value;
				this.SetSelection( value, 0 );
				this.ScrollCaretIntoView( false );
			}
		}

		/// <summary>
		/// The fixed end of a selection extended with the keyboard or the mouse.
		/// </summary>
		internal int PivotPosition
		{
			get { return this.pivotPosition; }
			set { this.pivotPosition = this.ClampPosition( value ); }
		}

		internal int SelectionStart
		{
			get { return this.selectionStart; }
			set { this.Select( value, 0 ); }
		}

		internal int SelectionLength
		{
			get { return this.selectionLength; }
			set { this.SetSelection( this.selectionStart, value ); }
		}

		internal bool IsAnyTextSelected
		{
			get { return this.selectionLength > 0; }
		}

		/// <summary>
		/// Selects <paramref name="length"/> characters from <paramref name="start"/> and puts the
		/// caret at the start.
		/// </summary>
		internal void Select( int start, int length )
		{
			start = this.ClampPosition( start );
			this.caretPosition = start;
			this.pivotPosition = start;
			this.SetSelection( start, length );
		}

		internal void SelectAll()
		{
			this.Select( 0, this.GetTotalNumberOfDisplayChars() );
		}

		private void SetSelection( int start, int length )
		{
			int total = this.GetTotalNumberOfDisplayChars();
			start = Math.Max( 0, Math.Min( total, start ) );
			length = Math.Max( 0, Math.Min( total - start, length ) );

			if ( start == this.selectionStart && length == this.selectionLength )
				return;

			this.selectionStart = start;
			this.selectionLength = length;

			this.Invalidate();
			this.Editor.RaiseSelectionChangedEvent();
		}

		/// <summary>
		/// Extends the selection from the pivot to <paramref name="position"/>, where the caret goes.
		/// </summary>
		private void ExtendSelectionTo( int position )
		{
			position = this.ClampPosition( position );
			int pivot = this.pivotPosition;

			this.caretPosition = position;
			this.SetSelection( Math.Min( pivot, position ), Math.Abs( position - pivot ) );
			this.ScrollCaretIntoView( false );
		}

		/// <summary>
		/// The selected characters as shown in the clip mode; setting it replaces the selection.
		/// </summary>
		internal string SelectedText
		{
			get { return this.GetText( this.selectionStart, this.selectionLength, this.maskInfo.ClipMode ); }
			set
			{
				if ( this.ReadOnly )
					return;

				this.DeleteSelection();
				this.TypeString( value ?? string.Empty );
			}
		}

		#endregion Positions and selection

		#region Sections and characters

		/// <summary>
		/// The section of the character at the caret; at the end, the last section.
		/// </summary>
		internal SectionBase CurrentSection
		{
			get
			{
				DisplayCharBase dc = this.GetDisplayCharAtPosition( this.caretPosition );

				if ( dc != null )
					return dc.Section;

				SectionsCollection sections = this.Sections;
				return sections != null && sections.Count > 0 ? sections[sections.Count - 1] : null;
			}
		}

		internal EditSectionBase LastEditSection
		{
			get
			{
				SectionsCollection sections = this.Sections;

				for ( int i = sections == null ? -1 : sections.Count - 1; i >= 0; i-- )
				{
					EditSectionBase section = sections[i] as EditSectionBase;

					if ( section != null )
						return section;
				}

				return null;
			}
		}

		internal InputCharBase FirstFilledDisplayChar
		{
			get
			{
				for ( int i = 0, n = this.GetTotalNumberOfDisplayChars(); i < n; i++ )
				{
					InputCharBase dc = this.GetDisplayCharAtPosition( i ) as InputCharBase;

					if ( dc != null && dc.IsEditable && !dc.IsEmpty )
						return dc;
				}

				return null;
			}
		}

		internal InputCharBase LastFilledDisplayChar
		{
			get
			{
				for ( int i = this.GetTotalNumberOfDisplayChars() - 1; i >= 0; i-- )
				{
					InputCharBase dc = this.GetDisplayCharAtPosition( i ) as InputCharBase;

					if ( dc != null && dc.IsEditable && !dc.IsEmpty )
						return dc;
				}

				return null;
			}
		}

		/// <summary>
		/// The state the key action mappings are matched against.
		/// </summary>
		internal MaskedEditState CurrentState
		{
			get
			{
				if ( !this.IsInitialized )
					return MaskedEditState.UnInitialized;

				MaskedEditState state = MaskedEditState.None;
				int total = this.GetTotalNumberOfDisplayChars();

				if ( this.selectionLength > 0 )
					state |= MaskedEditState.Selected;

				if ( this.caretPosition >= total )
					state |= MaskedEditState.AfterLastCharacter;
				else
					state |= MaskedEditState.Character;

				if ( this.caretPosition == 0 )
					state |= MaskedEditState.FirstCharacter;

				SectionBase section = this.CurrentSection;
				EditSectionBase editSection = section as EditSectionBase ?? ( section != null ? section.NextEditSection : null );

				if ( editSection != null )
				{
					if ( editSection.PrevEditSection == null )
						state |= MaskedEditState.FirstSection;

					EditSectionBase next = editSection.NextEditSection;

					if ( next == null )
						state |= MaskedEditState.LastSection;
					else if ( next is FractionPart )
						state |= MaskedEditState.NextSectionFraction;
				}
				else
					state |= MaskedEditState.LastSection;

				return state;
			}
		}

		#endregion Sections and characters

		#region Text and value

		internal string GetText( MaskMode maskMode )
		{
			return EditorWithMask.GetText( this.Sections, maskMode, this.maskInfo );
		}

		private string GetText( int start, int length, MaskMode maskMode )
		{
			StringBuilder sb = new StringBuilder( length );
			char prompt = this.maskInfo.PromptChar;
			char pad = this.maskInfo.PadChar;

			for ( int i = start; i < start + length; i++ )
			{
				DisplayCharBase dc = this.GetDisplayCharAtPosition( i );

				if ( dc == null )
					break;

				char c = dc.GetChar( maskMode, prompt, pad );

				if ( c != '\0' )
					sb.Append( c );
			}

			return sb.ToString();
		}

		/// <summary>
		/// Replaces the contents with <paramref name="text"/>, matched against the mask.
		/// </summary>
		internal void SetText( string text )
		{
			EditorWithMask.SetText( this.Sections, text ?? string.Empty, this.maskInfo );
			this.AfterContentsChanged();
		}

		/// <summary>
		/// The value of the contents in the owner's data type; setting it rewrites the sections.
		/// </summary>
		internal object Value
		{
			get { return EditorWithMask.GetDataValue( this.maskInfo ); }
			set
			{
				EditorWithMask.SetDataValue( this.Sections, this.maskInfo.DataType, value, this.maskInfo );
				this.AfterContentsChanged();
			}
		}

		/// <summary>
		/// True when no edit position holds a character.
		/// </summary>
		internal bool IsInputNull()
		{
			SectionsCollection sections = this.Sections;

			for ( int i = 0, n = sections == null ? 0 : sections.Count; i < n; i++ )
			{
				EditSectionBase section = sections[i] as EditSectionBase;

				if ( section != null && !section.IsEmpty )
				{
					// A lone sign is no value.
					NumberSection number = section as NumberSection;
					string raw = number != null ? number.GetText( MaskMode.Raw ) : null;

					if ( number != null && raw != null && raw.Length == 1 &&
						( raw[0] == number.MinusSignChar || raw[0] == number.PlusSignChar ) )
						continue;

					return false;
				}
			}

			return true;
		}

		internal bool ValidateAllSections()
		{
			return this.ValidateAllSections( false );
		}

		/// <summary>
		/// Validates every edit section, letting them tidy their contents (e.g. close the gaps of
		/// a number, expand a two digit year). <paramref name="losingFocus"/> also fills empty date
		/// parts as the editor's auto-fill settings ask.
		/// </summary>
		internal bool ValidateAllSections( bool losingFocus )
		{
			bool valid = EditorWithMask.ValidateAllSections( this.Sections, losingFocus );
			this.Invalidate();
			return valid;
		}

		/// <summary>
		/// Scrolls back so no empty space is left at the right of the edit area.
		/// </summary>
		internal void EnsureMaskEditAreaFilled()
		{
			if ( this.editAreaElementOffset == 0 )
				return;

			this.editAreaElementOffset = 0;
			this.ScrollCaretIntoView( false );
			this.DirtyElement();
		}

		/// <summary>
		/// Applies the owner's minimum to the number section (a negative minimum lets it take a
		/// sign) and puts the caret at the end of an empty number, where digits are typed.
		/// </summary>
		internal void EnsureNumberSectionState()
		{
			NumberSection number = EditorWithMask.GetSection( this.Sections, typeof( NumberSection ) ) as NumberSection;

			if ( number == null )
				return;

			object min = this.CalculateTrueMinValue();

			try
			{
				if ( min != null && !( min is DateTime ) )
				{
					decimal minValue = Convert.ToDecimal( min, CultureInfo.InvariantCulture );
					number.lastConvertedMinValWithFractionPart = minValue;
				}
			}
			catch ( Exception )
			{
			}

			if ( number.IsEmpty && number.NextEditSection is FractionPart == false && this.selectionLength == 0 )
			{
				DisplayCharBase last = number.LastDisplayChar;

				if ( last != null && this.caretPosition <= last.OverallIndexInEdit )
					this.CaretPosition = last.OverallIndexInEdit + 1;
			}
		}

		/// <summary>
		/// The owner's minimum, with an exclusive minimum turned into the first value above it.
		/// </summary>
		internal object CalculateTrueMinValue()
		{
			object min = this.maskInfo.MinValue;

			if ( min != null )
				return min;

			return StepPast( this.maskInfo.MinExclusive, true );
		}

		/// <summary>
		/// The owner's maximum, with an exclusive maximum turned into the last value below it.
		/// </summary>
		internal object CalculateTrueMaxValue()
		{
			object max = this.maskInfo.MaxValue;

			if ( max != null )
				return max;

			return StepPast( this.maskInfo.MaxExclusive, false );
		}

		private static object StepPast( object value, bool up )
		{
			if ( value == null )
				return null;

			int step = up ? 1 : -1;

			if ( value is DateTime )
				return ( (DateTime)value ).AddDays( step );
			if ( value is int )
				return (int)value + step;
			if ( value is long )
				return (long)value + step;
			if ( value is decimal )
				return (decimal)value + step;
			if ( value is double )
				return (double)value + step;

			return value;
		}

		#endregion Text and value

		#region Typing

		/// <summary>
		/// Types the character of a key press at the caret. Returns true when the key was used.
		/// </summary>
		internal bool ProcessKeyPress( KeyPressEventArgs e )
		{
			char c = e.KeyChar;

			if ( this.skipNextDecimalKeyPress )
			{
				this.skipNextDecimalKeyPress = false;

				if ( c == this.maskInfo.DecimalSeperatorChar || c == '.' || c == ',' )
					return true;
			}

			// Control characters come through the key actions.
			if ( char.IsControl( c ) || !this.IsInitialized )
				return false;

			if ( this.ReadOnly )
			{
				this.Editor.IllegalOperation( SR.GetString( "LE_InvalidOperationException_54" ) );
				return true;
			}

			this.TypeChar( c, true );
			return true;
		}

		private void TypeString( string text )
		{
			foreach ( char c in text )
				this.TypeChar( c, false );
		}

		/// <summary>
		/// Puts <paramref name="c"/> at the caret: a typed literal or decimal separator moves the
		/// caret past it, anything else goes into the next edit position.
		/// </summary>
		private bool TypeChar( char c, bool reportInvalid )
		{
			if ( this.selectionLength > 0 )
				this.DeleteSelection();

			int total = this.GetTotalNumberOfDisplayChars();
			int pos = this.caretPosition;

			// The decimal separator jumps to the fraction.
			if ( c == this.maskInfo.DecimalSeperatorChar )
			{
				for ( int i = pos; i < total; i++ )
				{
					DisplayCharBase dc = this.GetDisplayCharAtPosition( i );

					if ( dc is DecimalSeperatorChar )
					{
						this.CaretPosition = i + 1;
						return true;
					}
				}
			}

			// A typed literal steps over the matching literal.
			DisplayCharBase atCaret = this.GetDisplayCharAtPosition( pos );

			if ( atCaret != null && !atCaret.IsEditable && atCaret.MatchChar( c ) )
			{
				this.CaretPosition = pos + 1;
				return true;
			}

			// Right after the digits of a number (before its decimal separator or at the end),
			// a character still goes into that number, calculator style.
			DisplayCharBase before = pos > 0 ? this.GetDisplayCharAtPosition( pos - 1 ) : null;

			if ( before != null && before.Section is NumberSection &&
				( atCaret == null || atCaret.Section != before.Section ) )
			{
				EditSectionBase numberSection = (EditSectionBase)before.Section;
				int last = numberSection.DisplayChars.Count - 1;

				if ( numberSection.InsertCharAt( last, c ) )
				{
					this.CaretPosition = numberSection.DisplayChars[last].OverallIndexInEdit + 1;
					this.AfterContentsChanged();
					return true;
				}
			}

			while ( pos < total )
			{
				DisplayCharBase dc = this.GetDisplayCharAtPosition( pos );

				if ( dc != null && dc.IsEditable )
					break;

				pos++;
			}

			DisplayCharBase target = this.GetDisplayCharAtPosition( pos );

			// At the end, a number section before the caret takes the digit (calculator style).
			if ( target == null )
			{
				DisplayCharBase last = this.GetDisplayCharAtPosition( total - 1 );

				if ( last != null && last.Section is NumberSection )
					target = last;
			}

			if ( target == null )
			{
				if ( reportInvalid )
					this.ReportInvalidChar( c, null );

				return false;
			}

			EditSectionBase section = target.Section as EditSectionBase;
			int index = target.Index;
			bool done;

			if ( section is NumberSection )
			{
				// Numbers fill from the right: the digit goes just before the character at the
				// caret, pushing the digits before it to the left; in front of an empty number it
				// goes to the right end, in front of a gap next to the first digit.
				index = GetNumberInsertIndex( section, target, pos >= total );

				if ( index < 0 )
				{
					if ( reportInvalid )
						this.ReportInvalidChar( c, target );

					return false;
				}

				target = section.DisplayChars[index];
				done = section.InsertCharAt( index, c );
			}
			else if ( this.insertMode )
				done = section.InsertCharAt( index, c ) || ( target.IsEmpty && section.ReplaceCharAt( index, c ) );
			else
				done = section.ReplaceCharAt( index, c );

			if ( !done )
			{
				if ( reportInvalid )
					this.ReportInvalidChar( c, target );

				return false;
			}

			int newPos = target.OverallIndexInEdit + 1;

			this.CaretPosition = newPos;
			this.AfterContentsChanged();
			return true;
		}

		/// <summary>
		/// The index in a number section where a typed character lands (see TypeChar); -1 when
		/// there is no room before the caret.
		/// </summary>
		private static int GetNumberInsertIndex( EditSectionBase section, DisplayCharBase caretChar, bool atEnd )
		{
			int count = section.DisplayChars.Count;
			int p = caretChar.Index;

			if ( atEnd || caretChar.Section != section )
				return count - 1;

			if ( !caretChar.IsEmpty )
				return p - 1;

			DisplayCharBase firstFilled = section.FirstFilledChar;

			if ( firstFilled == null )
				return count - 1;

			return firstFilled.Index > p ? firstFilled.Index - 1 : p;
		}

		private void ReportInvalidChar( char c, DisplayCharBase dc )
		{
			InvalidCharEventArgs e = new InvalidCharEventArgs( c, dc );
			this.Editor.OnInvalidChar( e );

			if ( e.Beep )
				this.Editor.Beep();
		}

		#endregion Typing

		#region Deleting and clipboard

		/// <summary>
		/// Deletes the selection, or the character at the caret. Returns false when nothing was
		/// deleted.
		/// </summary>
		internal bool Delete()
		{
			if ( this.ReadOnly || !this.IsInitialized )
				return false;

			if ( this.selectionLength > 0 )
			{
				this.DeleteSelection();
				return true;
			}

			return this.DeleteAt( this.caretPosition );
		}

		private bool DeleteAt( int pos )
		{
			DisplayCharBase dc = this.GetDisplayCharAtPosition( pos );

			if ( dc == null || !dc.IsEditable )
				return false;

			EditSectionBase section = dc.Section as EditSectionBase;

			if ( section == null || !section.DeleteCharAndShift( dc.Index ) )
			{
				if ( section == null || !section.DeleteCharWithNoShift( dc.Index ) )
					return false;
			}

			this.AfterContentsChanged();
			return true;
		}

		private bool Backspace()
		{
			if ( this.ReadOnly || !this.IsInitialized )
				return false;

			if ( this.selectionLength > 0 )
			{
				this.DeleteSelection();
				return true;
			}

			int pos = this.caretPosition - 1;

			// Literals are stepped over backwards.
			while ( pos >= 0 )
			{
				DisplayCharBase dc = this.GetDisplayCharAtPosition( pos );

				if ( dc != null && dc.IsEditable )
					break;

				pos--;
			}

			if ( pos < 0 )
				return false;

			this.CaretPosition = pos;
			return this.DeleteAt( pos );
		}

		/// <summary>
		/// Clears the selected edit positions, section by section, and puts the caret at the
		/// start of the selection.
		/// </summary>
		private void DeleteSelection()
		{
			int start = this.selectionStart;
			int end = start + this.selectionLength - 1;

			if ( this.selectionLength <= 0 )
				return;

			SectionsCollection sections = this.Sections;
			int offset = 0;

			for ( int i = 0, n = sections.Count; i < n; i++ )
			{
				SectionBase section = sections[i];
				int count = section.DisplayChars.Count;
				int from = Math.Max( start, offset );
				int to = Math.Min( end, offset + count - 1 );

				EditSectionBase edit = section as EditSectionBase;

				if ( edit != null && from <= to )
				{
					if ( edit is NumberSection || ( from == offset && to == offset + count - 1 ) )
						edit.EraseChars( from - offset, to - offset );
					else if ( !edit.DeleteCharsAndShift( from - offset, to - from + 1 ) )
						edit.EraseChars( from - offset, to - offset );
				}

				offset += count;
			}

			this.CaretPosition = start;
			this.AfterContentsChanged();
		}

		internal void Copy()
		{
			if ( this.selectionLength <= 0 )
				return;

			string text = this.SelectedText;

			try
			{
				if ( text.Length > 0 )
					Clipboard.SetDataObject( text, true );
			}
			catch ( Exception )
			{
			}
		}

		internal void Cut()
		{
			if ( this.ReadOnly || this.selectionLength <= 0 )
				return;

			this.Copy();
			this.DeleteSelection();
		}

		/// <summary>
		/// Types the text of the clipboard at the caret, replacing the selection; a paste of the
		/// whole contents is matched against the mask as a whole.
		/// </summary>
		internal void Paste()
		{
			if ( this.ReadOnly || !this.IsInitialized )
				return;

			string text = null;

			try
			{
				IDataObject data = Clipboard.GetDataObject();

				if ( data != null && data.GetDataPresent( DataFormats.UnicodeText ) )
					text = data.GetData( DataFormats.UnicodeText ) as string;
				else if ( data != null && data.GetDataPresent( DataFormats.Text ) )
					text = data.GetData( DataFormats.Text ) as string;
			}
			catch ( Exception )
			{
			}

			if ( string.IsNullOrEmpty( text ) )
				return;

			if ( this.selectionStart == 0 && this.selectionLength == this.GetTotalNumberOfDisplayChars() )
			{
				this.SetText( text );
				this.CaretPosition = this.GetTotalNumberOfDisplayChars();
				return;
			}

			this.DeleteSelection();
			this.TypeString( text );
		}

		#endregion Deleting and clipboard

		#region Key actions

		/// <summary>
		/// Carries out a key action. <paramref name="shift"/> extends the selection for the caret
		/// moves; <paramref name="control"/> moves by section instead of by character.
		/// </summary>
		internal bool PerformAction( MaskedEditAction action, bool shift, bool control )
		{
			if ( !this.IsInitialized )
				return false;

			int total = this.GetTotalNumberOfDisplayChars();

			switch ( action )
			{
				case MaskedEditAction.SetPivot:
					this.pivotPosition = this.caretPosition;
					return true;

				case MaskedEditAction.FirstCharacter:
					return this.MoveCaret( 0, shift );

				case MaskedEditAction.AfterLastCharacter:
					return this.MoveCaret( total, shift );

				case MaskedEditAction.NextCharacter:
					if ( !shift && this.selectionLength > 0 )
						return this.MoveCaret( this.selectionStart + this.selectionLength, false );
					return this.MoveCaret( control ? this.GetNextSectionStart( this.caretPosition ) : this.caretPosition + 1, shift );

				case MaskedEditAction.PrevCharacter:
					if ( !shift && this.selectionLength > 0 )
						return this.MoveCaret( this.selectionStart, false );
					return this.MoveCaret( control ? this.GetPrevSectionStart( this.caretPosition ) : this.caretPosition - 1, shift );

				case MaskedEditAction.NextSection:
				{
					int next = this.GetNextSectionStart( this.caretPosition );
					return next < total && this.SelectSectionAt( next );
				}

				case MaskedEditAction.PrevSection:
				{
					int prev = this.GetPrevSectionStart( this.caretPosition );
					return this.SelectSectionAt( prev );
				}

				case MaskedEditAction.SelectSection:
					return this.SelectSectionAt( this.caretPosition );

				case MaskedEditAction.Backspace:
					return this.Backspace();

				case MaskedEditAction.Delete:
					return this.Delete();

				case MaskedEditAction.Copy:
					this.Copy();
					return true;

				case MaskedEditAction.Cut:
					this.Cut();
					return true;

				case MaskedEditAction.Paste:
					this.Paste();
					return true;

				case MaskedEditAction.ToggleInsertionMode:
					this.ToggleInsertMode();
					return true;

				case MaskedEditAction.UpKeyAction:
					return this.Spin( true, true, true );

				case MaskedEditAction.DownKeyAction:
					return this.Spin( false, true, true );
			}

			return false;
		}

		private bool MoveCaret( int position, bool extendSelection )
		{
			position = this.ClampPosition( position );

			if ( extendSelection )
				this.ExtendSelectionTo( position );
			else
				this.CaretPosition = position;

			return true;
		}

		/// <summary>
		/// The position of the first character of the edit section after the one at
		/// <paramref name="position"/>; the end when there is none.
		/// </summary>
		private int GetNextSectionStart( int position )
		{
			DisplayCharBase dc = this.GetDisplayCharAtPosition( position );

			if ( dc == null )
				return this.GetTotalNumberOfDisplayChars();

			EditSectionBase next = dc.Section.NextEditSection;

			if ( next == null || next.FirstDisplayChar == null )
				return this.GetTotalNumberOfDisplayChars();

			return next.FirstDisplayChar.OverallIndexInEdit;
		}

		/// <summary>
		/// The position of the first character of the edit section before the caret's; the
		/// current one's start when the caret is inside it past its first character.
		/// </summary>
		private int GetPrevSectionStart( int position )
		{
			DisplayCharBase dc = this.GetDisplayCharAtPosition( Math.Max( 0, position - 1 ) );

			if ( dc == null )
				return 0;

			SectionBase section = dc.Section;
			EditSectionBase edit = section as EditSectionBase ?? section.PrevEditSection;

			if ( edit == null || edit.FirstDisplayChar == null )
				return 0;

			int start = edit.FirstDisplayChar.OverallIndexInEdit;

			if ( start < position - 1 || edit != section )
				return start;

			EditSectionBase prev = edit.PrevEditSection;
			return prev != null && prev.FirstDisplayChar != null ? prev.FirstDisplayChar.OverallIndexInEdit : 0;
		}

		/// <summary>
		/// Selects the edit section at <paramref name="position"/> (or the next one after a literal).
		/// </summary>
		private bool SelectSectionAt( int position )
		{
			DisplayCharBase dc = this.GetDisplayCharAtPosition( position );

			if ( dc == null )
				return false;

			EditSectionBase edit = dc.Section as EditSectionBase ?? dc.Section.NextEditSection;

			if ( edit == null || edit.FirstDisplayChar == null )
				return false;

			int start = edit.FirstDisplayChar.OverallIndexInEdit;
			this.Select( start, edit.DisplayChars.Count );
			this.ScrollCaretIntoView( false );
			return true;
		}

		#endregion Key actions

		#region Spinning

		/// <summary>
		/// True when spinning in the direction can change the value.
		/// </summary>
		internal bool CanSpin( bool up )
		{
			if ( !this.IsInitialized || this.ReadOnly )
				return false;

			if ( this.Editor.HasSpinIncrement )
				return true;

			EditSectionBase section = this.GetSpinSection();
			return section != null && section.SupportsSpinning && section.CanSpin( up );
		}

		/// <summary>
		/// Spins the value: by the editor's spin increment when it has one, else the section at the
		/// caret one step. <paramref name="spinFromKey"/> tells a key from a spin button;
		/// <paramref name="selectSection"/> selects the spun section afterwards.
		/// </summary>
		internal bool Spin( bool up, bool spinFromKey, bool selectSection )
		{
			if ( !this.IsInitialized || this.ReadOnly )
				return false;

			bool spun = this.Editor.HasSpinIncrement ? this.SpinByIncrement( up ) : this.SpinSection( up );

			if ( !spun )
				return false;

			this.AfterContentsChanged();

			if ( selectSection && !this.Editor.HasSpinIncrement )
			{
				EditSectionBase section = this.GetSpinSection();

				if ( section != null && section.FirstDisplayChar != null )
					this.Select( section.FirstDisplayChar.OverallIndexInEdit, section.DisplayChars.Count );
			}

			return true;
		}

		private bool SpinSection( bool up )
		{
			EditSectionBase section = this.GetSpinSection();

			if ( section == null || !section.SupportsSpinning || !section.CanSpin( up ) )
				return false;

			return section.Spin( up, false );
		}

		private bool SpinByIncrement( bool up )
		{
			object increment = this.Editor.SpinIncrementResolved;
			object value = this.Value;
			object result = null;

			try
			{
				DateTimeIncrement dateIncrement = increment as DateTimeIncrement;

				if ( dateIncrement != null )
				{
					DateTime date = value is DateTime ? (DateTime)value : DateTime.Today;
					result = dateIncrement.AdjustDateTime( up, date );
				}
				else if ( increment != null )
				{
					decimal step = Convert.ToDecimal( increment, CultureInfo.InvariantCulture );
					decimal current = value == null || value is DBNull ? 0m : Convert.ToDecimal( value, CultureInfo.InvariantCulture );
					decimal next = up ? current + step : current - step;

					object min = this.CalculateTrueMinValue();
					object max = this.CalculateTrueMaxValue();

					if ( min != null && !( min is DateTime ) && next < Convert.ToDecimal( min, CultureInfo.InvariantCulture ) )
						return false;

					if ( max != null && !( max is DateTime ) && next > Convert.ToDecimal( max, CultureInfo.InvariantCulture ) )
						return false;

					result = next;
				}
			}
			catch ( Exception )
			{
				return false;
			}

			if ( result == null )
				return false;

			if ( result is DateTime )
			{
				object min = this.CalculateTrueMinValue();
				object max = this.CalculateTrueMaxValue();
				DateTime date = (DateTime)result;

				if ( ( min is DateTime && date < (DateTime)min ) || ( max is DateTime && date > (DateTime)max ) )
					return false;
			}

			try
			{
				EditorWithMask.SetDataValue( this.Sections, this.maskInfo.DataType, result, this.maskInfo );
				return true;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		/// <summary>
		/// The section a spin acts on: the one at the caret, or the edit section before a literal
		/// or the end.
		/// </summary>
		private EditSectionBase GetSpinSection()
		{
			SectionBase section = this.CurrentSection;

			if ( section == null )
				return null;

			if ( this.caretPosition >= this.GetTotalNumberOfDisplayChars() )
				return section as EditSectionBase ?? section.PrevEditSection;

			return section as EditSectionBase ?? section.PrevEditSection ?? section.NextEditSection;
		}

		#endregion Spinning

		#region Mouse

		/// <summary>
		/// Puts the caret at the character under <paramref name="point"/> (client coordinates of
		/// the control); with Shift down, extends the selection to it.
		/// </summary>
		internal void MaskedEditUIElementClicked( Point point )
		{
			int position = this.PositionFromPoint( point );

			if ( position < 0 )
				return;

			if ( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
				this.ExtendSelectionTo( position );
			else
				this.CaretPosition = position;

			this.mouseSelecting = true;
		}

		/// <summary>
		/// Extends the selection to the character under <paramref name="point"/> while the mouse
		/// is dragged.
		/// </summary>
		internal void MouseDragged( Point point )
		{
			if ( !this.mouseSelecting )
				return;

			int position = this.PositionFromPoint( point );

			if ( position >= 0 )
				this.ExtendSelectionTo( position );
		}

		internal void MaskedEditUIElementMouseUp( Point point )
		{
			if ( this.mouseSelecting )
				this.MouseDragged( point );

			this.mouseSelecting = false;
		}

		/// <summary>
		/// The caret position nearest to <paramref name="point"/>: before a character when the
		/// point is on its left half, after it on its right half. -1 without characters on screen.
		/// </summary>
		private int PositionFromPoint( Point point )
		{
			int total = this.GetTotalNumberOfDisplayChars();
			int best = -1;
			int bestDistance = int.MaxValue;

			for ( int i = 0; i < total; i++ )
			{
				Rectangle r = this.GetDisplayCharRect( i );

				if ( r.IsEmpty )
					continue;

				int mid = r.Left + r.Width / 2;

				if ( point.X >= r.Left && point.X < r.Right )
					return point.X < mid ? i : i + 1;

				int distance = Math.Min( Math.Abs( point.X - r.Left ), Math.Abs( point.X - r.Right ) );

				if ( distance < bestDistance )
				{
					bestDistance = distance;
					best = point.X < r.Left ? i : i + 1;
				}
			}

			return best;
		}

		#endregion Mouse

		#region Scrolling

		private MaskedEditUIElement MaskedEditElement
		{
			get
			{
				return this.element == null ? null
					: this.element.GetDescendant( typeof( MaskedEditUIElement ) ) as MaskedEditUIElement;
			}
		}

		private Rectangle GetDisplayCharRect( int position )
		{
			DisplayCharBase dc = this.GetDisplayCharAtPosition( position );

			if ( dc == null || this.element == null )
				return Rectangle.Empty;

			UIElement charElement = this.element.GetDescendant( typeof( DisplayCharUIElement ), dc );
			return charElement != null ? charElement.Rect : Rectangle.Empty;
		}

		/// <summary>
		/// Scrolls the edit area so the caret is visible; <paramref name="center"/> puts it in the
		/// middle instead of at the nearest edge.
		/// </summary>
		internal void ScrollCaretIntoView( bool center )
		{
			int total = this.GetTotalNumberOfDisplayChars();
			int pos = Math.Min( this.caretPosition, total - 1 );

			if ( pos < 0 )
				return;

			this.ScrollDisplayCharIntoView( pos, center );
		}

		internal void ScrollDisplayCharIntoView( int position )
		{
			this.ScrollDisplayCharIntoView( position, false );
		}

		private void ScrollDisplayCharIntoView( int position, bool center )
		{
			MaskedEditUIElement area = this.MaskedEditElement;
			Rectangle r = this.GetDisplayCharRect( position );

			if ( area == null || r.IsEmpty )
				return;

			Rectangle visible = area.RectInsideBorders;
			int offset = this.editAreaElementOffset;

			if ( center )
				offset += visible.Left + visible.Width / 2 - ( r.Left + r.Width / 2 );
			else if ( r.Left < visible.Left )
				offset += visible.Left - r.Left;
			else if ( r.Right > visible.Right )
				offset -= r.Right - visible.Right;

			offset = Math.Min( 0, offset );

			if ( offset != this.editAreaElementOffset )
			{
				this.editAreaElementOffset = offset;
				this.DirtyElement();
			}
		}

		/// <summary>
		/// Scrolls as far right as the contents allow, so the end of the mask is visible.
		/// </summary>
		internal void ScrollAllTheWayRightHelper()
		{
			int total = this.GetTotalNumberOfDisplayChars();

			if ( total > 0 )
				this.ScrollDisplayCharIntoView( total - 1, false );
		}

		#endregion Scrolling

		#region Caret

		internal void ShowCaret()
		{
			if ( this.caretShown )
				return;

			this.caretShown = true;
			this.InvalidateCaret();
		}

		internal void HideCaret()
		{
			if ( !this.caretShown )
				return;

			this.caretShown = false;
			this.InvalidateCaret();
		}

		/// <summary>
		/// The caret's rectangle: a thin bar before the character at the caret, or the whole
		/// character in overwrite mode.
		/// </summary>
		private Rectangle GetCaretRect()
		{
			int total = this.GetTotalNumberOfDisplayChars();

			if ( total == 0 )
				return Rectangle.Empty;

			bool atEnd = this.caretPosition >= total;
			Rectangle r = this.GetDisplayCharRect( atEnd ? total - 1 : this.caretPosition );

			if ( r.IsEmpty )
				return Rectangle.Empty;

			if ( !this.insertMode && !atEnd )
				return r;

			int width = EditorWithMask.DEFAULT_CARET_WIDTH_IN_INSERT_MODE;
			return new Rectangle( atEnd ? r.Right : r.Left, r.Top, width, r.Height );
		}

		/// <summary>
		/// Draws the caret over the painted contents while it is shown and nothing is selected.
		/// </summary>
		internal void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			if ( !this.caretShown || this.selectionLength > 0 || !this.maskInfo.IsBeingEditedAndFocused )
				return;

			Rectangle caret = this.GetCaretRect();

			if ( caret.IsEmpty )
				return;

			MaskedEditUIElement area = this.MaskedEditElement;

			if ( area != null )
				caret.Intersect( area.RectInsideBorders );

			if ( caret.IsEmpty )
				return;

			Color color = drawParams.AppearanceData.ForeColor;

			if ( color.IsEmpty )
				color = SystemColors.WindowText;

			// In overwrite mode the block covers the character, so it is drawn see-through.
			if ( !this.insertMode )
				color = Color.FromArgb( 96, color );

			using ( SolidBrush brush = new SolidBrush( color ) )
				drawParams.Graphics.FillRectangle( brush, caret );
		}

		private void InvalidateCaret()
		{
			Rectangle caret = this.GetCaretRect();

			if ( caret.IsEmpty || this.element == null )
			{
				this.Invalidate();
				return;
			}

			caret.Inflate( 1, 1 );

			Control control = this.element.Control;

			if ( control != null )
				control.Invalidate( caret );
			else
				this.element.Invalidate();
		}

		#endregion Caret

		#region Helpers

		private void Invalidate()
		{
			if ( this.element != null )
				this.element.Invalidate();
		}

		private void DirtyElement()
		{
			MaskedEditUIElement area = this.MaskedEditElement;

			if ( area != null )
				area.DirtyChildElements();
			else if ( this.element != null )
				this.element.DirtyChildElements();
		}

		private void AfterContentsChanged()
		{
			this.maskInfo.DirtyCachedValue();
			this.DirtyElement();
			this.Invalidate();
			this.Editor.RaiseValueChangedEvent();
		}

		#endregion Helpers

		#region IDisposable

		/// <summary>
		/// Releases the edit info; it no longer edits once disposed.
		/// </summary>
		public void Dispose()
		{
			if ( this.disposed )
				return;

			this.disposed = true;
			this.caretShown = false;
			this.mouseSelecting = false;
			this.element = null;
		}

		#endregion IDisposable
	}
}
