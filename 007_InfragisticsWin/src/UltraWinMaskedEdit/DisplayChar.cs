namespace Infragistics.Win.UltraWinMaskedEdit
{
	using Infragistics.Shared;
	using Infragistics.Win.AppStyling;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Reflection;
	using System.Security.Permissions;
	using System.Globalization;
	using Infragistics.Win.Layout;



	/// <summary>
	/// A <see cref="DisplayCharBase"/> represents the characters in a section, what characters they represent
	/// and how to format them in their sections.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// See the description of individual display char types for a description of
	/// what they represent.
	/// </p>
	/// </remarks>
	[StrongNameIdentityPermission( SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1" )]
    public abstract class DisplayCharBase : SubObjectBase
	{
		#region Private Members

		private FilterType				filterType;
		private DisplayCharIncludeMethod includeMethod;
		private SectionBase				section;
		
		private bool					required;
		
		AppearanceHolder						appearanceHolder;

		int index = -1;

		#endregion Private Members
		
		#region Constructor
		
		internal DisplayCharBase( )
		{
		}

		internal DisplayCharBase( SectionBase section )
		{
			this.Initialize( section) ;
		}
        #endregion Constructor

		#region Methods
		#region Public Methods
		/// <summary>
		/// Test to see if the specified char can be assigned to the <see cref="DisplayCharBase"/>.
		/// </summary>
		/// <param name="c">character to test</param>
		/// <returns>Returns true if the character passed in is valid for inclusion into the display char.</returns>
		/// <remarks>
		/// This method is useful to validate a character before it is assigned to the Char property.
		/// </remarks>
		public abstract bool MatchChar( char c );
		#endregion Public Methods
		#region Internal Methods

		internal void Initialize( SectionBase section )
		{
			this.section = section;
		}

		internal static bool IsCharEmpty( char charValue ) { return charValue == '\0'; }

        /// <summary>
        /// Gets a value indicating if 
        /// the Display char will draw "selected" using the SelectedTextBackColor (and perhaps a different forecolor). 
        /// </summary>
        internal bool DrawSelected
		{
			get
			{
				return this.IsSelected && 
					this.MaskInfo.IsBeingEditedAndFocused;
			}
		}

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement, bool forceLiterals )
		{
			// Font data is not taken from the display char's own appearance.
			//
			bool resolveFontData = 0 != ( requestedProps & AppearancePropFlags.FontData );
			// Font flags are removed before merging the char's own appearance and added back only
			// for the section pass, so a font set on a display char is never applied.
			requestedProps &= ~AppearancePropFlags.FontData;

			ResolutionOrderInfo order = StyleUtilities.GetResolutionOrder( maskedEditEmbeddableElement );

			// The char's own appearance takes precedence over the prompt and section appearances,
			// which only fill what it leaves unresolved.
			if ( this.HasAppearance && order.UseControlInfo )
			{
				this.Appearance.MergeData( ref appData, ref requestedProps );

				// Stop early only when both the char's appearance satisfied every requested
				// property and no font data is still needed.
				if ( 0 == requestedProps && ! resolveFontData )
					return;
			}

			// Image and gradient settings are not resolved for individual display chars.
			//
			AppearancePropFlags excludedProps = AppearancePropFlags.Image | AppearancePropFlags.ImageBackground 
				| AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorDisabled2 
				| AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackgroundDisabled;
			requestedProps &= ~excludedProps;

			// Prompt appearance is applied before the section so empty positions get prompt
			// colours in preference to section colours.
			if ( this.IsEmpty )
				this.MaskedEdit.ResolvePromptCharAppearance( ref appData, ref requestedProps, maskedEditEmbeddableElement );

			if ( resolveFontData )
				requestedProps |= AppearancePropFlags.FontData;

			this.Section.ResolveAppearance( ref appData, ref requestedProps, maskedEditEmbeddableElement, forceLiterals );

			// The selection back colour is forced after the section pass so it overrides any back
			// colour resolved earlier.
			if ( this.DrawSelected )
			{
				appData.BackColor = this.MaskInfo.SelectedTextBackColorResolved;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// The excluded flags are restored so the caller still sees them as requested and can
			// resolve them elsewhere.
			requestedProps |= excludedProps;
		}

		internal char Filter( char c )
		{
			switch ( this.filterType )
			{
				case FilterType.UpperCase :
					// Case conversion uses the current culture, so results for some letters depend
					// on the thread culture.
					c = char.ToUpper( c, CultureInfo.CurrentCulture );
					break;
				case FilterType.LowerCase :
					c = char.ToLower( c, CultureInfo.CurrentCulture );
					break;
				case FilterType.Unchanged :
					break;
			}

			return c;
		}

		internal char GetChar( MaskMode maskMode, char promptChar, char padChar )
		{
			char c = this.Char;

			DisplayCharIncludeMethod method = this.IncludeMethod;

			if ( DisplayCharIncludeMethod.Never == method )
				return '\0';

			if ( DisplayCharIncludeMethod.Always == method )
			{
				// Don't include the char if it's followed by a fraction part that has no chars.
				//
				DisplayCharBase nextChar = this.NextDisplayChar;

				// A separator placed immediately before a fraction part is dropped when none of
				// the fraction's chars produce any output, so "12." is rendered as "12".
				if ( null != nextChar && nextChar.Section is FractionPart )
				{
					FractionPart fractionPart = (FractionPart)nextChar.Section;
					bool fractionPartEmpty = true;

					for ( int i = 0, count = fractionPart.DisplayChars.Count; i < count; i++ )
					{
						DisplayCharBase displayChar = fractionPart.DisplayChars[i];

						// Each fraction char is resolved with the same mode and fill chars, so a
						// fraction that would print prompt or pad chars counts as non-empty.
						if ( null != displayChar && '\0' != displayChar.GetChar( maskMode, promptChar, padChar ) )
						{
							fractionPartEmpty = false;
							break;
						}
					}

					if ( fractionPartEmpty )
						return '\0';
				}

				// An Always char with a value skips the mask mode rules; an empty Always char
				// falls through to them like any other char.
				if ( '\0' != c )
					return c;
			}

			char retVal = '\0';

			switch ( maskMode )
			{
				// Raw mode keeps only editable chars, so literals yield '\0' and are left out of
				// the text.
				case MaskMode.Raw :
					if ( this.IsEditable )
						retVal = c;
					break;
				case MaskMode.IncludeLiterals :
					retVal = c;
					break;
				// Prompt chars replace only empty editable positions; literals are dropped in this
				// mode.
				case MaskMode.IncludePromptChars :
					if ( this.IsEditable )
					{
						retVal = c;
						if ( '\0' == retVal )
							retVal = promptChar;
					}
					break;
				case MaskMode.IncludeBoth :
					retVal = c;
					if ( '\0' == retVal )
						retVal = promptChar;
					break;
				// Padding replaces empty chars with padChar instead of promptChar, for example
				// "12__" with pad '0' gives "1200".
				case MaskMode.IncludeLiteralsWithPadding :
					retVal = c;
					if ( '\0' == retVal )
						retVal = padChar;
					break;
			}

			return retVal;
		}

		internal char GetChar( MaskMode maskMode )
		{
			MaskInfo maskInfo = this.MaskInfo;

			if ( null == maskInfo )
				return this.Char;

			return this.GetChar( maskMode, maskInfo.PromptChar, maskInfo.PadChar );
		}

		internal virtual char GetDrawChar()
		{
			MaskInfo maskInfo = this.MaskInfo;

			if ( null == maskInfo )
				return this.Char;

			if ( maskInfo.IsBeingEditedAndFocused )
				return this.GetChar( MaskMode.IncludeBoth );

			return this.GetChar( maskInfo.DisplayMode );
		}

		internal void EraseChar()
		{
			if ( this.IsEditable )
				this.Char = '\0';
		}

		internal virtual void InternalCopy( DisplayCharBase dest )
		{
			// Copying needs matching concrete types because subclasses cast dest to their own type
			// after calling this.
			if ( this.GetType() != dest.GetType() )
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_143"), Shared.SR.GetString("LE_ArgumentException_144") );

			// The destination appearance is cleared when the source has none so a copy never keeps
			// stale colours.
			if ( this.HasAppearance )
				dest.Appearance = this.Appearance;
			else if ( dest.HasAppearance )
				dest.ResetAppearance();

			dest.filterType = this.filterType;
			dest.includeMethod = this.includeMethod;
			dest.required = this.required;
		}

		#endregion Internal Methods
		#region Protected Methods

		protected override void OnSubObjectPropChanged( PropChangeInfo info )
		{
			// Only changes coming from this char's own appearance are forwarded, and they are
			// reported through the owning section's collection.
			if ( this.HasAppearance && info.Source == this.appearanceHolder.RootAppearance )
				this.Section.DisplayChars.NotifyPropChange( PropertyIds.Appearance );
		}

		protected override void OnDispose()
		{
			if ( null != this.appearanceHolder )
			{
				// Unhook before resetting so the reset does not raise change notifications on a
				// disposed char.
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion Protected Methods
        #endregion Methods

		#region Properties

		#region Public Properties

		#region Appearance
		
		/// <summary>
		/// Determines the appearance of the display char.
		/// </summary>
		/// <seealso cref="HasAppearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{ 
					this.appearanceHolder = new Infragistics.Win.AppearanceHolder(  );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			
			set
			{	
				// A change is raised only when the holder is new, empty, or given a different
				// appearance object.
				if (this.appearanceHolder == null || this.HasAppearance == false || value != this.appearanceHolder.Appearance)
				{					
					if ( null == this.appearanceHolder )
					{ 
						this.appearanceHolder = new Infragistics.Win.AppearanceHolder(  );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;					
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}
		
		/// <summary>
		/// Indicates if the control has an instance of <see cref="Appearance"/> object.
		/// </summary>
		/// <seealso cref="Appearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder &&
					this.appearanceHolder.HasAppearance;
			}
		}
		
		private bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		private void ResetAppearance( ) 
		{ 
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion Appearance

		#region IncludeMethod

		/// <summary>
		/// Determines whether the display char is included in the text.
		/// </summary>
		public DisplayCharIncludeMethod IncludeMethod
		{
			get
			{
				return this.includeMethod;
			}
			set
			{
				// Undefined enum values are rejected so GetChar never meets an unknown include
				// method.
				if ( !Enum.IsDefined( typeof( DisplayCharIncludeMethod ), value ) )
					throw new ArgumentOutOfRangeException( Shared.SR.GetString("LER_ArgumentException_139"), value, Shared.SR.GetString("LER_ArgumentException_140") );

				this.includeMethod = value;
			}
		}

		#endregion IncludeMethod

		#endregion Public Properties

        #region Internal Properties

		internal FilterType FilterType
		{
			get
			{
				return this.filterType;
			}
			set
			{
				this.filterType = value;
			}
		}
				
		internal SectionBase Section
		{
			get
			{
				return this.section;
			}
		}

		internal int Index
		{
			get
			{
				DisplayCharsCollection displayChars = this.Section.DisplayChars;

				// The cached index is reused only while it still points at this char; otherwise it
				// is looked up again, giving -1 when the char is not in the collection.
				if ( this.index >= 0 && this.index < displayChars.Count && this == displayChars[ this.index ] )
					return this.index;

				this.index = displayChars.IndexOf( this );
		
				return index;
			}
		}

		/// <summary>
		/// Recurses back through the previous sections; an empty previous section contributes 0 and
		/// restarts the count at this char's index.
		/// </summary>
		internal int OverallIndexInEdit
		{
			get
			{
				int sectionIndex = this.Section.Index;

				if (sectionIndex  < 0)
					return -1;

				if (sectionIndex == 0)
					// If the display char's section is the first section in the edit, then the overall edit index corresponds
					// to the display char's index.
					return this.Index;

				int overallIndexInEdit;
				
                //
				// Otherwise the overall edit index is the edit index of the last display char in the previous section plus
				// the index of this display char.
				SectionBase prevSection = this.Section.PrevSection;
							
				if (prevSection == null)
				{
					overallIndexInEdit = this.Index;
				}
				else
				{
                    DisplayCharBase prevSectionLastDisplayChar = prevSection.LastDisplayChar;

					overallIndexInEdit = ((prevSectionLastDisplayChar != null) ? 
						prevSectionLastDisplayChar.OverallIndexInEdit + 1 : 0) + 
						this.Index ;
				}

				return overallIndexInEdit;
			}
		}

		internal bool IsEmpty
		{
			get
			{
				return DisplayCharBase.IsCharEmpty( this.Char );
			}
		}

		internal bool IsSelected
		{
			get
			{
				EditorWithMask maskedEdit = this.MaskedEdit;

				if ( null != maskedEdit )
				{
					// Only use the element being edited if it belongs to this display char's mask info.
					//
					EditorWithMaskEmbeddableUIElement elementBeingEdited = maskedEdit.MaskedEditElementBeingEdited;
					if ( null != elementBeingEdited && elementBeingEdited.MaskInfo == this.MaskInfo )
					{
						// To avoid generating embeddable element collection, cache the edit info.
						//
						EditInfo editInfo = elementBeingEdited.EditInfo;

						if ( null != editInfo )
						{
							int index = OverallIndexInEdit;
							int selStart = editInfo.SelectionStart;
					
							// The selection range is end-exclusive: start 2 with length 3 selects
							// positions 2, 3 and 4.
							return index >= selStart && index < selStart + editInfo.SelectionLength;
						}
					}
				}

				return false;
			}
		}

		internal DisplayCharBase PrevDisplayChar
		{
			get
			{
				if ( null == this.Section )
					return null;

				DisplayCharsCollection displayChars = this.Section.DisplayChars;

				if ( null == displayChars )
					return null;

				int index = this.Index;

				if ( index - 1 >= 0 )
					return displayChars[ index - 1 ];

				SectionBase prevSection = this.Section.PrevSection;

				if ( null == prevSection )
					return null;

				return prevSection.LastDisplayChar;
			}
		}

		internal DisplayCharBase NextDisplayChar
		{
			get
			{
				if ( null == this.Section )
					return null;

				DisplayCharsCollection displayChars = this.Section.DisplayChars;

				if ( null == displayChars )
					return null;

				int index = this.Index;

				if ( 1 + index < displayChars.Count )
					return displayChars[ 1 + index ];

				SectionBase nextSection = this.Section.NextSection;

				if ( null == nextSection )
					return null;

				return nextSection.FirstDisplayChar;
			}
		}

		internal DisplayCharBase NextEditableDisplayChar
		{
			get
			{
				if ( null == this.Section )
					return null;

				DisplayCharsCollection displayChars = this.Section.DisplayChars;

				if ( null == displayChars )
					return null;

				// Searches the rest of this section first, then continues from the first char of
				// the next editable section.
				for ( int i = 1 + this.Index, count = displayChars.Count; i < count; i++ )
				{
					DisplayCharBase displayChar = displayChars[i];

					if ( null != displayChar && displayChar.IsEditable )
						return displayChar;
				}

				EditSectionBase nextEditSection = this.Section.NextEditSection;

				if ( null != nextEditSection )
				{
					DisplayCharBase firstChar = nextEditSection.FirstDisplayChar;

					if ( firstChar.IsEditable )
						return firstChar;

					// When the first char of the next editable section is not editable, the search
					// recurses from it and can move on through further sections.
					return firstChar.NextEditableDisplayChar;
				}

				return null;
			}
		}

		internal DisplayCharBase NextFilledEditableDisplayChar
		{
			get
			{
				DisplayCharBase displayChar = this;

				// Skips empty editable chars; returns null when no filled editable char follows.
				do
				{
					displayChar = displayChar.NextEditableDisplayChar;
				}
				while ( null != displayChar && displayChar.IsEmpty );

				return displayChar;
			}
		}

		internal virtual bool DrawComma
		{
			get
			{
				return false;
			}
		}

		internal EditorWithMask MaskedEdit
		{
			get
			{
				return null == this.Section ? null : this.Section.MaskedEdit;
			}
		}

		internal MaskInfo MaskInfo
		{
			get
			{
				return this.Section.MaskInfo;
			}
		}

		/// <summary>
		/// Property to indicate whether the display char is required
		/// </summary>
		internal bool Required
		{
			get
			{
				return this.required;
			}
			set
			{
				this.required = value;
			}
		}
		#endregion Internal Properties
		#endregion Properties
		
		#region Abstract Properties
		/// <summary>
		/// Indicates whether the display char accepts input.
		/// </summary>
		public abstract bool IsEditable
		{
			get;
		}

		/// <summary>
		/// Char in the display char.
		/// </summary>
		public abstract char Char
		{
			get;
			set;
		}
		#endregion Abstract Properties
		
		#region Abstract Methods

		internal abstract DisplayCharBase InternalClone( SectionBase section );
		#endregion Abstract Methods
	}

	/// <summary>
	/// A class representing a display char that accepts input.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// For more information about the types of input, see <see cref="AlphaChar"/>,
	/// <see cref="AlphaNumericChar"/>, <see cref="KeyboardAndForeignChar"/> and <see cref="DigitChar"/>
	/// </p>
	/// </remarks>
	public abstract class InputCharBase : DisplayCharBase
	{
		#region Private Members
		
		private char	inputChar;
		
		#endregion Private Members
		#region Constructor
		
		internal InputCharBase( )
		{
		}

		internal InputCharBase( SectionBase section ) : base ( section )
		{
		}
		#endregion Constructor
		#region Properties

		#region Public Properties

		/// <summary>
		/// Property indicating if the InputChar field accepts input
		/// </summary>
		public override bool IsEditable
		{
			get { return true; }
		}

		/// <summary>
		/// Property that provides access to the char stored in the field
		/// </summary>
		public override char Char
		{
			get
			{
				return this.inputChar;
			}
			set
			{
				// '\0' is always accepted and means the position is cleared; any other char must
				// pass MatchChar or the set throws.
				if ( value != '\0' && false == this.MatchChar( value ) )
					throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_47") ); // unable to match char

				if ( value != inputChar )
				{
					// The stored char is the filtered one, so with an upper-case filter typing 'a'
					// stores 'A'.
					this.inputChar = this.Filter( value );
				}
			}
		}
		#endregion Properties

		#endregion Properties

		#region Internal Methods

		internal override char GetDrawChar()
		{
			char drawChar = base.GetDrawChar();

            // An empty position directly before the first filled char of a ShowAlways non-negative
            // number draws the plus sign there, for example "_+12" instead of "__12".
            if ( this.Char == '\0' )
			{
				NumberSection n = this.Section as NumberSection;

				if ( n != null )
				{
					if ( SignDisplayType.ShowAlways == n.SignType && n.IsNegative == false )
					{ 
						DisplayCharBase d = n.FirstFilledChar;
                        DisplayCharBase prevChar = d != null ? d.PrevDisplayChar : null;

						if ( this == prevChar )
							drawChar = n.PlusSignChar;
					}
				}
			}

			return drawChar;
		}

		internal override void InternalCopy( DisplayCharBase dest )
		{
			base.InternalCopy( dest );
			InputCharBase input = (InputCharBase)dest;
			input.inputChar = this.inputChar;
		}

		#endregion Internal Methods
        
	}

	/// <summary>
	/// A class representing a display char that is literal and not editable
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// Examples are, spaces, comma's in strings, decimals in numbers.
	/// Any text that doesn't represent a digit or alpha mask character.
	/// </p>
	/// </remarks>
	internal class LiteralChar : InputCharBase
	{

		#region Private Members

		/// <summary>
		/// Character to represnet the literal
		/// </summary>
		protected char literal;
		#endregion Private Members

		#region Constructor
		internal LiteralChar( char literal ) 
		{ 
			this.literal = literal;
		}
		
		internal LiteralChar( char literal, SectionBase section ) : base( section ) 
		{ 
			this.literal = literal;
		}

		#endregion Constructor
		#region Methods

		#region Public Methods

		/// <summary>
		/// Test to see if the specified char matches the literal.
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override bool MatchChar( char c )
		{
			// Both sides are filtered so that, under a case filter, 'x' matches a literal 'X'.
			return this.Filter( c ) == this.Filter( literal ); 
		}
		#endregion Public Methods

		#endregion Methods

		#region Properties

		#region Public Properties
		/// <summary>
		/// Returns false because literals are not editable
		/// </summary>
		public override bool IsEditable
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the literal
		/// </summary>
		public override char Char
		{
			get
			{
				return this.literal;
			}
			set
			{
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_48") ); // trying to modify a literal
			}
		}

		#endregion Public Properties
		#endregion Properties

		#region Methods
		#region Internal Methods

		internal override void InternalCopy( DisplayCharBase dest )
		{
			base.InternalCopy( dest );
			LiteralChar l = (LiteralChar)dest;
			l.literal = this.literal;
		}
		#endregion Internal Methods
		#endregion Methods

		#region Overridden
		#region Internal Methods

		#region InternalClone

		internal override DisplayCharBase InternalClone( SectionBase section )
		{
			LiteralChar clone = new LiteralChar( this.literal, section );

			this.InternalCopy( clone );

			return clone;
		}

		#endregion // InternalClone

		#endregion // Internal Methods

		#endregion // Overridden
	}

	/// <summary>
	/// A class representing a literal that is a decimal seperator in a string or number.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// LiteralChar represents a char other than 
	/// <see cref="AlphaChar"/>, <see cref="AlphaNumericChar"/>, <see cref="KeyboardAndForeignChar"/> or <see cref="DigitChar"/>
	/// that is read-only is editorWithMask.
	/// </p>
	/// </remarks>
	internal sealed class DecimalSeperatorChar : LiteralChar
	{
		#region Constructor
		internal DecimalSeperatorChar( char decimalSeperatorChar ) : base( decimalSeperatorChar ) { }
		#endregion Constructor
		#region Override

		#region Properties
		/// <summary>
		/// Returns the decimal seperator from the NumberSection
		/// </summary>
		public override char Char
		{
			get
			{
				// Reads the separator from the section so it follows the section's current value;
				// the stored literal is only used before a section is assigned.
				return this.Section != null ? this.Section.DecimalSeperatorChar : base.Char;
			}
			set
			{
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_48") ); // trying to modify a literal
			}
		}
		#endregion Properties

		#region Methods

		#region Public Methods
		/// <summary>
		/// Match characters against the decimal seperator
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override bool MatchChar( char c )
		{
			// The section's separator is accepted even when it differs from the literal stored at
			// creation.
			if ( c == this.Section.DecimalSeperatorChar )
				return true;

			return base.MatchChar( c );
		}
		#endregion Public Methods
		#region Internal Methods

		internal override DisplayCharBase InternalClone( SectionBase section )
		{
			// Created without a section and attached afterwards with Initialize, unlike the other
			// clones.
			DecimalSeperatorChar clone = new DecimalSeperatorChar( this.literal );

			this.InternalCopy( clone );

			clone.Initialize( section );

			return clone;
		}

		#endregion Internal Methods
		#endregion Methods
		#endregion Override
    
	}

	/// <summary>
	/// DisplayCharBase derived class that represents a digit
	/// </summary>
	public class DigitChar : InputCharBase
	{
		#region Private Members
		private bool hasComma;
		#endregion Private Members
		#region Constructor
		internal DigitChar( ){ }

		internal DigitChar( SectionBase section) : base ( section) { }
		#endregion Constructor

		#region Methods
		#region Public Methods
        /// <summary>
        /// Returns a boolean value indicating whether or not the character passed is a match
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public override bool MatchChar( char c )
		{
			NumberSection section = this.Section as NumberSection;

			if ( section != null ) 
			{
				// Sign characters are only accepted when the section can hold negative values;
				// otherwise only plain digits match.
				if ( section.MinValue < 0m || section.lastConvertedMinValWithFractionPart < 0m )
				{
					// Digit can also match the sign characters if this display char is the
					// first char of the number sign section.
					//
					char plusChar = section.PlusSignChar;
					char minusChar = section.MinusSignChar;
				
					if ( plusChar == c || minusChar == c )
					{
						if ( !section.IgnoreStrictSignChecking )
						{
							// Walk from the start of the section up to and including this char; a
							// sign can only be typed where every filled char before it is itself a
							// sign, so "-5" cannot become "-5-".
							for ( int i = 0; i < section.DisplayChars.Count; i++ )
							{
								DisplayCharBase displayChar = section.DisplayChars[i];

								char drawnChar = displayChar.Char;

								if ( !IsCharEmpty( drawnChar ) )
								{
									// If the there is a selection among leading sign chars, then
									// allow the users to type new sign chars.
									//
									if ( displayChar.IsSelected )
										return true;

									if ( plusChar != drawnChar && minusChar != drawnChar )
										return false;
								}

								if ( this == displayChar )
									break;
							}
						}

						return true;
					}
					else if ( char.IsDigit( c ) )
					{
						if ( !section.IgnoreStrictSignChecking )
						{
							int index = this.Index;

							// Disallow digits if there is a sign char somewhere in the sign section after
							// the First char.
							//
							if ( index >= 0 )
							{
								int n = section.DisplayChars.Count;
							
								// If this check is being made during a selection, then disallow digits only
								// if the selection exists after this digit.
								//
								bool isInEditMode	= this.MaskedEdit.IsInEditMode | this.MaskedEdit.IsEnteringEditMode;

                                int selStart, selEnd;

                                if ( isInEditMode && this.MaskedEdit.HasEditInfo )
                                {
                                    selStart = this.MaskedEdit.SelectionStart;
                                    // selEnd is the inclusive last selected index, so a
                                    // zero-length selection gives selEnd one below selStart and
                                    // the selection check below is skipped.
                                    selEnd = selStart + this.MaskedEdit.SelectionLength - 1;
                                }
                                else
                                {
                                    selStart = selEnd = 0;
                                }

                                // When not editing, selStart and selEnd are both zero, so the
                                // check stays on and only index 0 counts as selected.
                                bool doSelectionCheck = selStart <= selEnd;

                                for ( int i = index + 1; i < n; i++ )
								{
									DisplayCharBase displayChar = section.DisplayChars[i];

									if ( null != displayChar )
									{
										char drawnChar = displayChar.Char;

										if ( !IsCharEmpty( drawnChar ) )
										{
											if ( plusChar == drawnChar || minusChar == drawnChar )
											{
												// A sign char after this digit rejects the digit
												// unless that sign char lies inside the current
												// selection and so will be overwritten by the
												// typing.
												if ( !doSelectionCheck 
													|| i < selStart || i > selEnd )
													return false;
											}
										}
									}
								}
			
								//
								// If this char is the first char of the sign section and if the char is non-empty, and the
								// char is the same as the plus/minus char then don't accept digits. In other words there
								// can't be two different signs.
								//
								if ( 0 == index )
								{
									if ( minusChar == Char || plusChar == Char )
										return false;
								}

							}

						}

						return true;
					}
				}
			}

			// Reached for non-number sections, for sections that cannot go negative, and for
			// sign-capable sections when c is neither a sign nor a digit, in which case this
			// returns false for sign-like input.
			return char.IsDigit( this.Filter( c ) ); 
		}

		#endregion Public Methods
		#region Internal Methods

		internal virtual bool ShouldIncludeComma( MaskMode maskMode )
		{
			// A thousands separator is drawn only after a filled digit that is not a sign and only
			// in modes that include literals.
			if ( !this.HasComma )
				return false;

			NumberSection section = this.Section as NumberSection;

			// Ignore comma if it's not part of the number section.
			//
			if ( null == section )
				return false;

			char drawnChar = this.Char;

			// Ignore comma if char is empty.
			//
			if ( '\0' == drawnChar )
				return false;
			
			// Ignore comma if char is sign char.
			//
			if ( section.MinusSignChar == drawnChar || section.PlusSignChar == drawnChar )
				return false;

			switch ( maskMode )
			{
				case MaskMode.IncludeLiterals :
				case MaskMode.IncludeBoth :
				case MaskMode.IncludeLiteralsWithPadding :
					return true;
				default :
					return false;
			}
		}

		internal override bool DrawComma
		{
			get
			{
				if ( null == this.MaskInfo )
					return false;

				// While focused and editing, commas follow IncludeBoth regardless of the display
				// mode.
				return this.ShouldIncludeComma( 
					this.MaskInfo.IsBeingEditedAndFocused ? MaskMode.IncludeBoth : this.MaskInfo.DisplayMode );
			}
		}
		#endregion Internal Methods
		#endregion Methods

		#region Properties
		/// <summary>
		/// Property to indicate whether to showup the comma for this digit ( applicable only for integer and 
		/// the left section in exponent sections )
		/// </summary>
		internal bool HasComma 
		{ 
			get 
			{
			    return this.hasComma; 
			} 
			
			set
			{
			    this.hasComma = value;
			} 
		}
		#endregion Properties


		#region Overridden
		#region Internal Methods

		#region InternalCopy

		internal override void InternalCopy( DisplayCharBase dest )
		{
			base.InternalCopy( dest );

			DigitChar digit = (DigitChar)dest;
			digit.hasComma = this.hasComma;
		}

		#endregion // InternalCopy

		#region InternalClone

		internal override DisplayCharBase InternalClone( SectionBase section )
		{
			DigitChar clone = new DigitChar( section );

			this.InternalCopy( clone );

			return clone;
		}

		#endregion // InternalClone

		#endregion // Internal Methods

		#endregion // Overridden
	}

	/// <summary>
	/// DisplayCharBase derived class that represents an alpha character
	/// </summary>
	public sealed class AlphaChar : InputCharBase
	{
		#region Constructor
		internal AlphaChar( ){}

		internal AlphaChar( SectionBase section ) : base ( section ){}
		#endregion Constructor

		#region Methods
		#region Public Methods
		/// <summary>
		/// Returns a boolean value indicating whether or not the character passed is a match
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override bool MatchChar( char c )
		{ 
			char filteredChar = Filter( c );
			return char.IsLetter( filteredChar ) ; }
		#endregion Public Methods

		#endregion Methods

		#region Overridden
		#region Internal Methods

		#region InternalClone

		internal override DisplayCharBase InternalClone( SectionBase section )
		{
			AlphaChar clone = new AlphaChar( section );

			this.InternalCopy( clone );

			return clone;
		}

		#endregion // InternalClone

		#endregion // Internal Methods

		#endregion // Overridden
	}

	/// <summary>
	/// DisplayCharBase derived class that represents an alphanumeric character
	/// </summary>
	public sealed class AlphaNumericChar : InputCharBase
	{
		#region Constructor
		
		internal AlphaNumericChar( ){}

		internal AlphaNumericChar( SectionBase section) : base ( section ) { }
		#endregion Constructor

		#region Methods
		#region Public methods
		/// <summary>
		/// Returns a boolean value indicating whether or not the character passed is a match
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override bool MatchChar( char c )
		{ 
			char filteredChar = Filter( c );
			return char.IsLetterOrDigit( filteredChar ) ; 
		}
		#endregion Public methods

		#endregion Methods

		#region Overridden
		#region Internal Methods

		#region InternalClone

		internal override DisplayCharBase InternalClone( SectionBase section )
		{
			AlphaNumericChar clone = new AlphaNumericChar( section );

			this.InternalCopy( clone );

			return clone;
		}

		#endregion // InternalClone

		#endregion // Internal Methods

		#endregion // Overridden
	}

	/// <summary>
	/// DisplayCharBase derived class that represents a choice of keyboard and foreign characters
	/// </summary>
	internal sealed class KeyboardAndForeignChar : InputCharBase
	{
		#region Constructor
		internal KeyboardAndForeignChar( ){}

		internal KeyboardAndForeignChar( SectionBase section) : base ( section) { }

		#endregion Constructor

		#region Methods
		#region Public methods
		/// <summary>
		/// Returns a boolean value indicating whether or not the character passed is a match
		/// </summary>
		/// <param name="c">Character to validate against this char</param>
		/// <returns>
		/// Returns a boolean value indicating whether or not the character passed is a match
		/// </returns>
		public override bool MatchChar( char c )
		{ 
			char filteredChar = Filter( c );

			int charCode = (int)filteredChar;

			// All characters are considered keyboard and foreign characters as long as they are not
			// control codes (below the space character) or the delete character.
			//
			return charCode > 31 && ( charCode != 127 );
		}
		#endregion Public methods

		#endregion Methods

		#region Overridden
		#region Internal Methods

		#region InternalClone

		internal override DisplayCharBase InternalClone( SectionBase section )
		{
			KeyboardAndForeignChar clone = new KeyboardAndForeignChar( section );

			this.InternalCopy( clone );

			return clone;
		}

		#endregion // InternalClone

		#endregion // Internal Methods

		#endregion // Overridden
	}

	/// <summary>
	/// Collection of display chars
	/// </summary>
	public class DisplayCharsCollection : SubObjectsCollectionBase
	{
		
		#region Private Members

        private DisplayCharBase[] cachedArray;

		private SectionBase section;

		#endregion Private Members

		#region Constructor
		internal DisplayCharsCollection( ){}

		internal DisplayCharsCollection( SectionBase section )
		{
			this.section = section;
		}
		#endregion Constructor

		#region Base class overrides
		#region InitialCapacity
		protected override int InitialCapacity
		{
			get
			{
				return 5;
			}
		}
		#endregion InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Returns whether the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true; // Make the collection read-only so users can't mess with it
			}
		}
		#endregion IsReadOnly
		#endregion Base class overrides

		#region Methods
        #region Internal Methods

		internal void Add(DisplayCharBase displayChar)
		{
            // The cached array is dropped on every change so the indexer and Count rebuild it from
            // the list.
            this.cachedArray = null;

			this.InternalAdd(displayChar);
			displayChar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
        #endregion Internal Methods
		#endregion Methods



		#region Properties
		#region Public Properties

		/// <summary>
		/// Indexer for DisplayChar
		/// </summary>
		/// <param name="index">Index for indexer.</param>
		/// <returns>DisplayChar at the specified index.</returns>
        public DisplayCharBase this[int index]
        {
			get
			{
                // Cache the items in an array so the list doesn't have to be accessed every time.
                //
                if ( this.cachedArray == null )
                    this.cachedArray = (DisplayCharBase[])this.List.ToArray( typeof( DisplayCharBase ) );

                // Once the cache exists, Count returns its length, so both stay consistent until
                // the next Add or Clear.
                return this.cachedArray[ index ];
			}
        }

		protected override void OnSubObjectPropChanged( PropChangeInfo info )
		{
			if ( info.Source is DisplayCharBase && 
				null != this.section )
			{
				// Changes from any char are reported as a single DisplayChar change on the owning
				// section's collection.
				this.section.DisplayChars.NotifyPropChange( PropertyIds.DisplayChar );
			}
		}
		#endregion Public Properties

		#endregion Properties
		
		#region Internal Methods
		
		internal void Clear()
		{
            this.cachedArray = null;

			// Handlers are removed before the list is cleared because the indexer needs the items
			// to reach them.
			for ( int i = 0, count = this.Count; i < count; i++ )
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();
            this.cachedArray = null;
		}		
       
        protected override void OnDispose()
		{
            this.Clear();

			base.OnDispose();
		}

		internal DisplayCharsCollection InternalClone( SectionBase section )
		{
			DisplayCharsCollection clone = new DisplayCharsCollection( section );

			// Each clone is built for the new section, so the copied collection never shares chars
			// with this one.
			for ( int i = 0, count = this.Count; i < count; i++ )
				clone.Add( this[i].InternalClone( section ) ); 

			return clone;
		}
		#endregion Internal Methods
		
		
		#region Overridden
		#region Public Methods

		#region CopyTo

		/// <summary>
		/// Copies the display chars into the specified array starting at the specified index.
		/// </summary>
		/// <param name="array">Array to copy the display chars into.</param>
		/// <param name="arrayIndex">Index in the array at which to start copying.</param>
		public void CopyTo( DisplayCharBase[] array, int arrayIndex )
		{
			base.CopyTo( array, arrayIndex );
		}

		#endregion CopyTo

		#region Count

		#region Public Count

		/// <summary>
		/// Returns the number of display chars in the collection.
		/// </summary>
		public override int Count
		{
			get
			{
				if ( null != this.cachedArray )
					return this.cachedArray.Length;

				return base.Count;
			}
		}

		#endregion Public Count

		#endregion Count

		#endregion Public Methods

		#endregion Overridden
    
	}
}
