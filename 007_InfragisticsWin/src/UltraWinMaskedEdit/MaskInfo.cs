#region Using directives

using System;
using System.IO;

using System.ComponentModel;
using Infragistics.Shared;

using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Text;
using Stream = System.IO.Stream;
using Infragistics.Win;
using System.Collections.Generic;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	internal class MaskInfo : Infragistics.Shared.SubObjectBase
	{
		internal const int ITALIC_CHAR_SLACK = 2;

		[ThreadStatic]
		private static Dictionary<MaskMode, bool> verifiedMaskModes;	

		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;

		private EditorWithMask maskEditor;

		private string inputMask;
		private Type dataType;
		private MaskMode displayMode = EditorWithMask.DEFAULT_DISPLAY_MODE;
		private MaskMode dataMode = EditorWithMask.DEFAULT_DATA_MODE;
		private MaskMode clipMode = EditorWithMask.DEFAULT_CLIP_MODE;
		private string format;
		private IFormatProvider formatProvider;

		private SectionsCollection sections;
		private string lastParsedInputMask;

		
		internal bool transitingIntoEditModeInMouseDown;
		internal System.Drawing.Point transitingIntoEditModeInMouseDownMousePoint = System.Drawing.Point.Empty;

		private object			cached_minValue;
		private object			cached_maxValue;

		private object			cached_minExclusive;
		private object			cached_maxExclusive;

		private bool			is_cached_minValue_Valid;
		private bool			is_cached_maxValue_Valid;

		private bool			is_cached_minExclusive_Valid;
		private bool			is_cached_maxExclusive_Valid;

		private object internalRefreshValue_lastSetValue;
		private SectionsCollection internalRefreshValue_lastSections;

		internal MaskInfo( EditorWithMask maskEditor, 
							EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( maskEditor == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_65"), SR.GetString("LE_ArgumentNullException_66"));

			if ( owner == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_67"), SR.GetString("LE_ArgumentNullException_68"));

			this.maskEditor = maskEditor;
			this.owner = owner;
			this.ownerContext = ownerContext;

			// The editor's ExpectedType takes priority, and the owner's data type is the fallback.
			this.dataType = this.MaskEditor.ExpectedType;

			if ( this.dataType == null )
				this.dataType = this.Owner.GetDataType( this.OwnerContext );

			this.Owner.GetMaskInfo( ownerContext,
									out this.inputMask,
									out this.dataMode,
									out this.displayMode,
									out this.clipMode );

			// All three modes must be defined enum values; an invalid one from the owner fails
			// fast here.
			if ( !MaskInfo.IsMaskModeDefined( this.dataMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_ArgumentException_58"), (int)this.dataMode, typeof(MaskMode) );

			if ( !MaskInfo.IsMaskModeDefined( this.clipMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_ArgumentException_59"), (int)this.clipMode, typeof(MaskMode) );

			if ( !MaskInfo.IsMaskModeDefined( this.displayMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_ArgumentException_60"), (int)this.displayMode, typeof(MaskMode) );

			if ( null == this.dataType )
				throw new Exception( SR.GetString("LE_Exception_56") );

			if ( !EditorWithMask.SupportsDataType( this.dataType ) )
			{
				StringBuilder sb = new StringBuilder( SR.GetString("LE_Exception_57") );

				// The extra hint is added only when a DataFilter is set without an ExpectedType.
				if ( this.MaskEditor.DataFilter != null && this.MaskEditor.ExpectedType == null )
				{
					sb.Append( " ");
					sb.Append( SR.GetString("LE_Exception_ExpectedType_AddOn") );
				}

				throw new Exception( sb.ToString() );
			}

			this.Owner.GetFormatInfo( this.OwnerContext,
										out this.format,
										out this.formatProvider );
		}

		internal void ClearCachedMinMaxValues()
		{
			this.cached_minValue = null;
			this.cached_maxValue = null;
			this.cached_minExclusive = null;
			this.cached_maxExclusive = null;

			this.is_cached_minValue_Valid = false;
			this.is_cached_maxValue_Valid = false;
			this.is_cached_minExclusive_Valid = false;
			this.is_cached_maxExclusive_Valid = false;
		}

		internal void Initialize( EmbeddableEditorOwnerBase owner,
								  object ownerContext,
								  MaskMode displayMode,
								  MaskMode clipMode,
								  MaskMode dataMode,
								  Type dataType,
								  string format )
		{
			this.owner = owner;
			this.ownerContext = ownerContext;
			this.dataType = dataType;
			this.displayMode = displayMode;
			this.clipMode = clipMode;
			this.dataMode = dataMode;
			this.format = format;

			// force this to be regenrated
			//
			this.cultureChars = null;
		}

		
		internal static bool IsMaskModeDefined( MaskMode mode )
		{
			bool isDefined;

			// Checked results are memoized per thread, because the dictionary is thread-static and
			// Enum.IsDefined is slow.
			if (!MaskInfo.VerifiedMaskModes.TryGetValue(mode, out isDefined))
			{
				isDefined = Enum.IsDefined(typeof(MaskMode), mode);
				MaskInfo.VerifiedMaskModes.Add(mode, isDefined);
			}

			return isDefined;
		}

		
		internal bool ShouldDisplayAsNullText()
		{
			Control ctrl = this.Owner.GetControl( this.OwnerContext );
			bool isBeingEdited = this.IsBeingEdited;

			// While editing, null text is shown only if DisplayNullTextWhenNotFocused is set, the
			// control exists, and it does not have focus.
			if ( isBeingEdited )
			{
				// the MaskEditor's DisplayNullText can be used to 
				// control whether the control should display in null
				// text mode which is the default behavior
				//
				if ( this.MaskEditor.DisplayNullTextWhenNotFocused == false ||
					 ctrl == null ||
					 ctrl.Focused == true )
				{
					return false;
				}
			}

			string nullText = "";
			bool hasNullText = this.Owner.GetNullText( this.ownerContext,
														out nullText );

			if ( hasNullText )
			{
				if ( isBeingEdited )
				{
					// in raw mode, strip out the past mask, format
					// and all input text
					//
					string rawText = this.MaskEditor.GetText( MaskMode.Raw );

					// While editing, null text stands in only for an empty raw text. A null raw
					// text does not count as empty.
					if ( rawText != null &&
						rawText.Length <= 0 )
						return true;
				}
				else
				{
					object curDataVal = this.OwnerDataValue;

					// Outside editing, the value checked is the last value set through
					// InternalRefreshValue, not the editor's current value.
					if ( curDataVal == null ||
                         curDataVal is DBNull )
					{
                        // If we're in designmode, then display 
                        // as regular. Otherwise we'll want
                        // the NullText displayed.
                        //
                        if (this.DesignMode)
                            return false;

						return true;
					}
				}
			}

			return false;
		}

		
		
		internal Color SelectedTextBackColorResolved
		{
			get
			{
				object resolvedValue;

				if (!this.MaskEditor.StylePropertyCache.GetCachedProperty(this.Owner, this.OwnerContext, (int)EditorWithMask.CachedStyleProperties.SelectedTextBackColor, out resolvedValue))
				{
					resolvedValue = this.MaskEditor.StylePropertyCache.CachePropertyValue(this.Owner, this.OwnerContext, (int)EditorWithMask.CachedStyleProperties.SelectedTextBackColor,
																		this.MaskEditor.SelectedTextBackColor,
																		Color.Empty,
																		SystemColors.Highlight);
				}
				
				
				return (Color)resolvedValue; 

			}
		}

		internal Color SelectedTextForeColorResolved
		{
			
			get
			{
				object resolvedValue;

				if (!this.MaskEditor.StylePropertyCache.GetCachedProperty(this.Owner, this.OwnerContext, (int)EditorWithMask.CachedStyleProperties.SelectedTextForeColor, out resolvedValue))
				{
					resolvedValue = this.MaskEditor.StylePropertyCache.CachePropertyValue(this.Owner, this.OwnerContext, (int)EditorWithMask.CachedStyleProperties.SelectedTextForeColor,
																		this.MaskEditor.SelectedTextForeColor,
																		Color.Empty,
																		SystemColors.HighlightText);
				}

				
				return (Color)resolvedValue;
			
			}
		}

		
		internal void DirtyCachedValue()
		{
			this.internalRefreshValue_lastSections = null;
			this.internalRefreshValue_lastSetValue = null;
		}

		
		internal bool InternalRefreshValue( object dataValue )
		{
			// this shouldn't ever happen, but just to be safe
			//
			if ( this.Sections == null )
				return false;

			object newValue = dataValue;

			// The min/max caches are cleared before the early return, so limits are re-read from
			// the owner on every refresh, even when the value itself is unchanged.
			this.ClearCachedMinMaxValues();

			// A repeat of the same value into the same sections collection is skipped, so a
			// refresh does not wipe the user's partial input. A null value is never treated as a
			// repeat.
			if ( this.internalRefreshValue_lastSections == this.Sections  &&
				 this.internalRefreshValue_lastSetValue != null &&
				 this.internalRefreshValue_lastSetValue.Equals( newValue ) )
			{
				return false;
			}

			this.internalRefreshValue_lastSections = this.Sections;
			this.internalRefreshValue_lastSetValue = newValue;

			string oldText = EditorWithMask.GetText( this.Sections, 
														MaskMode.IncludeBoth, 
														this );

			if ( newValue != null )
			{
				try
				{
					// If the value cannot be put into the sections, all characters are erased
					// instead, so a failed conversion shows as empty rather than as stale text.
					EditorWithMask.SetDataValue( this.Sections, this.DataType, newValue, this );
				}
				catch ( Exception )
				{
					this.EraseAllChars();
				}
			}
			else
			{
				// this is like a null value
				//
				this.EraseAllChars();
			}

			string newText = EditorWithMask.GetText( this.Sections, 
														MaskMode.IncludeBoth, 
														this );

			// Returns true only when the IncludeBoth text actually changed, compared
			// case-sensitively under the current culture.
			if ( ( oldText == null && newText == null ) ||
				 String.Compare( newText, oldText, 
					false, System.Globalization.CultureInfo.CurrentCulture ) == 0 )
				return false;

			return true;
		}

		internal EditorWithMask MaskEditor { get { return this.maskEditor; } }

		internal EmbeddableEditorOwnerBase Owner { get { return this.owner; } }

		internal object OwnerContext { get { return this.ownerContext; } }

		internal void ResolveMaskLiteralsAppearance( ref AppearanceData appData,
														ref AppearancePropFlags propFlags )
		{
			this.MaskEditor.ResolveMaskLiteralsAppearance( ref appData,
															ref propFlags,
															this.Owner,
															this.OwnerContext );
		}
		internal void ResolveMaskLiteralsAppearance( ref AppearanceData appData,
														ref AppearancePropFlags propFlags,
														out bool hasRoleorElementSpecificAppearance )
		{
			this.MaskEditor.ResolveMaskLiteralsAppearance( ref appData,
															ref propFlags,
															this.Owner,
															this.OwnerContext,
															out hasRoleorElementSpecificAppearance);
		}

		internal void ResolvePromptCharAppearance( ref AppearanceData appData,
													ref AppearancePropFlags propFlags )
		{
			this.MaskEditor.ResolvePromptCharAppearance( ref appData,
														 ref propFlags,
														 this.Owner,
														 this.OwnerContext );
		}

		internal void ResolvePromptCharAppearance( ref AppearanceData appData,
													ref AppearancePropFlags propFlags,
													out bool hasRoleorElementSpecificAppearance )
		{
			this.MaskEditor.ResolvePromptCharAppearance( ref appData,
														 ref propFlags,
														 this.Owner,
														 this.OwnerContext,
														 out hasRoleorElementSpecificAppearance );
		}


		internal void ResolveAppearance( ref AppearanceData appData,
											ref AppearancePropFlags requestedProps )
		{
			EditorWithMask.ResolveAppearance( ref appData, ref requestedProps, 
												this.Owner, this.OwnerContext );
		}

		internal string InputMask { get { return this.inputMask; } }

		internal Type DataType { get { return this.dataType; } }

		// DataValue that we last set, not to be confused with the value we got back.
		//
		internal object OwnerDataValue { get { return internalRefreshValue_lastSetValue; } }
		
		internal IFormatProvider FormatProvider
		{
			get
			{
				return this.formatProvider;
			}
		}

		internal string Format { get { return this.format; } }
		internal bool HasFormat { get { return this.format != null && this.format.Length > 0; } }

		internal MaskMode DataMode { get { return this.dataMode; } }
		internal MaskMode ClipMode { get { return this.clipMode; } }

		internal MaskMode DisplayMode
		{
			get
			{
				if ( this.DesignMode )
					return MaskMode.IncludeBoth;
				return this.displayMode;
			}
		}

		internal object MinValue
		{
			get
			{
				// Each limit is fetched from the owner once, including a null result, until
				// ClearCachedMinMaxValues resets it.
				if ( this.is_cached_minValue_Valid == true )
					return this.cached_minValue;

				this.is_cached_minValue_Valid = true;
				return this.cached_minValue = this.Owner.GetMinValue( this.OwnerContext );
			}
		}
		
		internal object MaxValue
		{
			get
			{
				if ( this.is_cached_maxValue_Valid == true )
					return this.cached_maxValue;

				this.is_cached_maxValue_Valid = true;
				return this.cached_maxValue = this.Owner.GetMaxValue( this.OwnerContext );
			}
		}
		
		internal object MinExclusive
		{
			get
			{
				if ( this.is_cached_minExclusive_Valid == true )
					return this.cached_minExclusive;

				this.is_cached_minExclusive_Valid = true;

				ValueConstraint vc = this.Owner.GetConstraints( this.OwnerContext );

				return this.cached_minExclusive = vc == null ? null : vc.MinExclusive;
			}
		}
		
		internal object MaxExclusive
		{
			get
			{
				if ( this.is_cached_maxExclusive_Valid == true )
					return this.cached_maxExclusive;

				this.is_cached_maxExclusive_Valid = true;

				ValueConstraint vc = this.Owner.GetConstraints( this.OwnerContext );

				return this.cached_maxExclusive = vc == null ? null : vc.MaxExclusive;
			}
		}

		
		internal bool IsBeingEditedAndFocused
		{
			get 
			{
				// transitingIntoEditModeInMouseDown counts as not focused, so a mouse-down entry
				// into edit mode is not yet treated as focused editing.
				return this.IsBeingEdited &&
					   this.Owner.GetControl( this.OwnerContext ).Focused && 
					   !this.transitingIntoEditModeInMouseDown;
			}
		}

		
		internal bool IsBeingEdited
		{
			get 
			{
				EditorWithMaskEmbeddableUIElement elem = this.MaskEditor.MaskedEditElementBeingEdited;

				// Editing means the editor's active element belongs to this exact owner, context
				// and editor.
				return elem != null &&
						elem.Owner == this.Owner &&
						elem.OwnerContext == this.OwnerContext &&
						elem.Editor == this.MaskEditor;
			}
		}

		private static Dictionary<MaskMode, bool> VerifiedMaskModes
		{
			get
			{
				if (MaskInfo.verifiedMaskModes == null)
					MaskInfo.verifiedMaskModes = new Dictionary<MaskMode, bool>();

				return MaskInfo.verifiedMaskModes;
			}
		}

		#region Culture-specific chars

		internal char CommaChar
		{
			get
			{
				return GetCultureChar( ',' );
			}
		}

		internal char DecimalSeperatorChar
		{
			get
			{
				char c = GetCultureChar( '.' );
				// A zero culture char falls back to the invariant symbol.
				if ( c == 0 )
					c = '.';

				return c;
			}
		}

		internal char PlusSignChar
		{
			get
			{
				char c = GetCultureChar( '+' );
				if ( c == 0 )
					c = '+';

				return c;
			}
		}

		internal char MinusSignChar
		{
			get
			{
				char c = GetCultureChar( '-' );
				if ( c == 0 )
					c = '-';

				return c;
			}
		}

		internal char GetCultureChar( char c )
		{
			return EditorWithMask.GetCultureChar( c, this );
		}
		#endregion


		internal void EraseAllChars()
		{
			EditorWithMask.EraseAllChars( this.Sections );
		}
		

		internal string ResolvedInputMask
		{
			get
			{
				// Fallback order: the owner's mask, then the editor's default mask, then a mask
				// derived from the data type.
				string result = this.inputMask;
				if (result == null || result.Length == 0)
				{
					// Let the EditorWithMask provide a default input mask.
					//
					string defaultInputMask = this.MaskEditor.GetDefaultInputMask(this.FormatProvider);
					if (defaultInputMask != null && defaultInputMask.Length > 0)
						result = defaultInputMask;
				}

				if (result == null || result.Length == 0)
				{
					// If it'll let us get it, use the type of the underlying object to figure it out.
					//
					result = this.MaskEditor.GetMaskForType(this.DataType, this.FormatProvider);
				}

				return result;
			}
		}

		
		private bool CreateSections()
		{
			string mask			=  this.ResolvedInputMask;

			// The mask is reparsed only when the resolved mask text changes. When it is the same
			// as lastParsedInputMask and sections exist, the existing sections are kept as they
			// are.
			if ( mask != null && mask.Length > 0 &&
				 this.lastParsedInputMask != null &&
				 this.sections != null &&
				 (mask).Equals( this.lastParsedInputMask ) )
			{
				return true;
			}
              
			// With no resolved mask, the old sections are detached and false is returned.
			if ( mask == null || mask.Length == 0 )
			{
				if ( this.sections != null )
					this.InternalClearSections();

				return false;
			}

			CreateSections( mask );
			this.lastParsedInputMask = mask;

			// An integer data type caps the number section's MaxValue at that type's maximum. For
			// example, a mask section that could hold 99999 bound to a short is capped at 32767,
			// so entry cannot overflow the type.
			if ( this.sections != null )
			{
				// we need to check the section, if it exists,
				// to see if the type is an integer type and
				// the section is less than int64.max - we 
				// set the max value to one less than the max
				// of the input mask if this is a valid case
				//
				if ( typeof(byte) == this.DataType ||
					typeof(sbyte) == this.DataType ||
					typeof(short) == this.DataType ||
					typeof(ushort) == this.DataType ||
					typeof(int) == this.DataType ||
					typeof(uint) == this.DataType ||
					typeof(long) == this.DataType ||
					typeof(ulong) == this.DataType )
				{
					NumberSection section = (NumberSection)EditorWithMask.GetSection( this.sections, typeof(NumberSection) );

					if ( section != null &&
						 section.GetType() == typeof(NumberSection) &&
						 section.DisplayChars.Count > 2 )
					{
						decimal maxInputMaskNumber = 0;

						

						if ( typeof(byte) == this.DataType )
							maxInputMaskNumber = System.Byte.MaxValue;
						else if ( typeof(sbyte) == this.DataType )
							maxInputMaskNumber = System.SByte.MaxValue;
						else if ( typeof(short) == this.DataType )
							maxInputMaskNumber = System.Int16.MaxValue;
						else if ( typeof(ushort) == this.DataType )
							maxInputMaskNumber = System.UInt16.MaxValue;
						else if ( typeof(int) == this.DataType )
							maxInputMaskNumber = System.Int32.MaxValue;
						else if ( typeof(uint) == this.DataType )
							maxInputMaskNumber = System.UInt32.MaxValue;
						else if ( typeof(long) == this.DataType )
							maxInputMaskNumber = System.Int64.MaxValue;
						else if ( typeof(ulong) == this.DataType )
							maxInputMaskNumber = System.UInt64.MaxValue;

						// maxInputMaskNumber stays zero when no integer type matched, and zero
						// means "do not cap".
						if ( Decimal.Zero != maxInputMaskNumber &&
							 section.MaxValue > maxInputMaskNumber )
						{
							section.MaxValue = maxInputMaskNumber;
						}
					}
				}
			}
			
			return true;
		}

		private void CreateSections( string mask )
		{
			this.InternalClearSections();

            // verify that the mask is not null and has a length
            //
			if ( string.IsNullOrEmpty( mask ) )
				return;

			EditorWithMask.MaskCache parsedMaskCacheKey = new EditorWithMask.MaskCache( mask, this.FormatProvider );

			if ( this.MaskEditor.ParsedMaskCache.ContainsKey( parsedMaskCacheKey ) )
			{
				// Cached sections are cloned with this MaskInfo as owner, so input typed here
				// never changes the shared cached copy.
				this.sections = this.MaskEditor.ParsedMaskCache[ parsedMaskCacheKey ].InternalClone( this );
			}
			else
			{
				InputMaskParser.Parse( mask, out this.sections, this.FormatProvider );

                // If the parse failed, we shouldn't try and initialize it.
                //
                if (this.sections == null)
                    return;

				this.sections.Initialize( this );

				// The cache stores a clone with no owner, so the cached entry holds no reference
				// to this MaskInfo.
				this.MaskEditor.ParsedMaskCache[ parsedMaskCacheKey ] = this.sections.InternalClone( null );

				// The parsed-mask cache is trimmed to 200 entries once it goes past that. The
				// first 200 keys in enumeration order are kept and every later key is removed.
				if ( this.MaskEditor.ParsedMaskCache.Count > 200 )
				{
					// Removing keys while enumerating the same dictionary throws on the next step.
					// The empty catch swallows that, so a pass may stop after removing only one
					// extra key, and the cache can stay above 200 until later parses trim it
					// further.
					try
					{
						int nNumItems = 0;
						foreach ( EditorWithMask.MaskCache key in this.MaskEditor.ParsedMaskCache.Keys )
						{
							if ( nNumItems != 200 )
							{
								nNumItems++;
							}
							else
							{
								this.MaskEditor.ParsedMaskCache.Remove( key );
							}
						}
					}
					catch ( System.Exception )
					{
					}
				}
			}

            // This handler is removed in InternalClearSections, which CreateSections(mask) calls
            // first; that order keeps a handler from being attached twice to the same collection.
            this.sections.SubObjectPropChanged += this.SubObjectPropChangeHandler;

		}

		
		internal char PromptChar
		{
			get
			{
				char promptChar = '\0';
				this.Owner.GetPromptChar( this.OwnerContext, out promptChar );

				// A '\0' from the owner means "not set", and the default prompt char is used.
				if ( promptChar == '\0')
					promptChar = EditorWithMask.DEFAULT_PROMPT_CHAR;

				return promptChar;
			}
		}

		
		internal char PadChar
		{
			get
			{
				char padChar = '\0';
				this.Owner.GetPadChar( this.OwnerContext, out padChar );

				if ( padChar == '\0' )
					padChar = EditorWithMask.DEFAULT_PAD_CHAR;

				return padChar;
			}
		}

		
		internal Size Padding
		{
			get
			{
				Size padding;

				if (false == this.Owner.GetPadding( this.OwnerContext, out padding ))
					padding = new Size( EditorWithMask.DEFAULT_PADDING, EditorWithMask.DEFAULT_PADDING );
				
				return padding;
			}
		}

		internal SectionsCollection Sections
		{
			get
			{
				if (this.sections == null)
					CreateSections();

				return this.sections;
			}
		}

		internal void InternalClearSections()
		{
			if (this.sections != null)
				this.sections.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
		}

		
		internal bool DesignMode { get { return this.Owner.DesignMode; } }

		#region DisplayCharLocations methods

		// Cached location computations.
		//
		List<Rectangle> rects;
		bool rectsDirty = true;

		
		internal void DirtyDisplayCharLocations()
		{
			this.rectsDirty = true;
		}

		/// <summary>
		/// Returns an array of rectangles indicating the bounds of the display chars within the section.
		/// </summary>
		/// <param name="section">Section for which to get the rectangles</param>
		/// <returns>Array of rectangles</returns>
		internal Rectangle[] GetDisplayCharRegions(SectionBase section)
		{
			int sectionIndex = section.Index;
			// Comparing with Count rather than Count - 1 lets an index equal to Count through. The
			// rectangles are rebuilt only when they are missing or were marked dirty.
			if ( sectionIndex < 0 || sectionIndex > this.Sections.Count )
				return null;

			if ( this.rects == null || this.rectsDirty )
				this.CalcDisplayCharRegions();

			this.rectsDirty = false;

			int offset = 0;

			Rectangle[] rects = new Rectangle[section.MeasureCharCache.length];

			int j = 0;
			// Rectangles are returned relative to the section's first char. For example, absolute
			// Xs of 40, 48 and 55 come back as 0, 8 and 15.
			for ( int i = section.MeasureCharCache.indexInRects; 
				i < section.MeasureCharCache.indexInRects + section.MeasureCharCache.length;
				i++ )
			{
				Rectangle rect = this.rects[i];

				if ( i == section.MeasureCharCache.indexInRects )
					offset = rect.X;

				rect.X -= offset;
				rects[j++] = rect;
			}

			return rects;
		}

		
		private void GetDrawStringHelper( SectionBase section,
											List<CharacterRange> characterRangesList,
											StringBuilder sb )
		{
			int start = 0;
			for ( int j = 0, end = section.DisplayChars.Count; j < end; j++ )
			{
				DisplayCharBase displayChar = section.DisplayChars[j];

				char cdraw = displayChar.GetDrawChar();

				if ( cdraw != '\0' )
				{
					// An empty display char drawn as a space is measured as '_', so it gets a real
					// width instead of collapsing.
					if ( ' ' == cdraw && displayChar.IsEmpty )
						cdraw = '_';

					start = sb.Length;
					sb.Append( cdraw );

					// A comma drawn after a digit shares that digit's range, so each display char
					// maps to exactly one rectangle.
					if ( displayChar.DrawComma )
						sb.Append( this.CommaChar );

					characterRangesList.Add( new CharacterRange( start, sb.Length - start ) );
				}
			}
		}

		
		private void SafeMeasureCharacterRanges( List<Rectangle> rects, Graphics gr, Font font,
												StringBuilder sb, List<CharacterRange> characterRanges, 
												ref int offset )
		{
            TextRenderingMode textRenderingMode = this.Owner.GetTextRenderingMode(this.OwnerContext);

            // In the GDI path each range is measured on its own and the rectangles are laid edge
            // to edge from the running offset.
            if (textRenderingMode == TextRenderingMode.GDI || (textRenderingMode == TextRenderingMode.Default && !DrawUtility.UseGDIPlusTextRendering))
            {
                string displayString = sb.ToString();

                int right = offset;

                for (int i = 0; i < characterRanges.Count; i++)
                {
                    CharacterRange cr = characterRanges[i];

					// Make sure the right string is sent to TextRenderer for measuring if 
					// displayString has a length less than the CharacterRanges.  
					if (cr.First + cr.Length <= displayString.Length)
					{
						string str = displayString.Substring(cr.First, cr.Length);

						Size sz = TextRenderer.MeasureText(gr, str, font, Size.Empty, 
							TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);

						Rectangle r = new Rectangle(right, 0, sz.Width, sz.Height);

						rects.Add(r);

						right = r.Right;
					}
                }

				// The offset is taken from this.rects, which is the same list
				// CalcDisplayCharRegions passes in. The next font run therefore starts where this
				// one ended.
				if (rects.Count - 1 >= 0)
					offset = this.rects[this.rects.Count - 1].Right;

                return;
            }

			using ( StringFormat sf = (StringFormat)StringFormat.GenericDefault.Clone() )
			{
				sf.FormatFlags &= ~StringFormatFlags.FitBlackBox;
				sf.FormatFlags |= StringFormatFlags.NoClip;
				// This flag will cause measure chars to include
				// any trailing spaces.
				//
				sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

				string displayString = sb.ToString();

				// GDI+ doesn't seem to return a unique character range region every space which
				// means the spaces take up the space of the next non-space character.  To resolve
				// this, we will add a non-space character to the end of the displaystring if it ends
				// with any spaces.
				if (displayString.EndsWith(" "))
					displayString += "M";
				
				// Per GDI+ doc - Number of CharacterRanges in array can't be greater than 32.
				// so we need to break up the characterRanges array into chunks with a max of 32.
				int i = 0;
				while (true)
				{
					// Each pass measures at most 32 ranges; for example, 70 ranges are measured as
					// 32, 32 and 6.
					int numRanges = Math.Min(32, characterRanges.Count - i);

					if (numRanges <= 0)
						break;

					CharacterRange[] chRange = characterRanges.GetRange(i, numRanges).ToArray();
					sf.SetMeasurableCharacterRanges(chRange);

				
					// MeasureCharacterRanges doesn't appear to return the correct region if the width
					// passed in is too small(the correct region extends beyond it) So use a really large width.
					Region[] regions = gr.MeasureCharacterRanges( displayString, font, 
																	new Rectangle( offset, 0, 10000, 100 ), 
																	sf );

					Rectangle lastrect = Rectangle.Empty;

					for ( int j = 0; j < regions.Length; j++ )
					{
						Region			region  = regions[j];
						Rectangle		rect	= Rectangle.Ceiling( region.GetBounds( gr ) );

						// After the first region, each rectangle is butted against the previous
						// one's right edge, so gaps and overlaps from GDI+ bounds are removed.
						if ( j > 0 )
							rect.X = lastrect.Right;
                        
						lastrect = rect;

						rects.Add( rect );
						region.Dispose();
					}

					for ( int j = 0; j < regions.Length; j++ )
						regions[j].Dispose();

					i += numRanges;
				}

				if (rects.Count - 1 >= 0)
					offset = this.rects[this.rects.Count - 1].Right;
			}
		}

		private bool HasSameFont( SectionBase section1, SectionBase section2, Font baseFont )
		{
			AppearanceData appData1 = new AppearanceData();
			AppearanceData appData2 = new AppearanceData();

			AppearancePropFlags propFlags = AppearancePropFlags.FontData;

			section1.ResolveAppearance( ref appData1, ref propFlags, this.Owner, this.OwnerContext, false );

			propFlags = AppearancePropFlags.FontData;

			section2.ResolveAppearance( ref appData2, ref propFlags, this.Owner, this.OwnerContext, false );

			return appData1.IsSameFont( baseFont, ref appData2 );
		}

		
		private void CalcDisplayCharRegions()
		{
			if ( this.rects == null )
				this.rects = new List<Rectangle>();

			this.rects.Clear();

			if ( this.Sections == null )
				return;

            List<CharacterRange> characterRanges = new List<CharacterRange>();


			SectionsCollection sections = this.Sections;
			Graphics			gr			= owner.GetCachedGraphics(ownerContext);
		    StringBuilder		sb			= new StringBuilder();

			int charOffset = 0, offset = 0;

			Font baseFont = EditorWithMask.GetBaseFont(this.Owner, this.OwnerContext);
			
			// Text accumulates across consecutive sections with the same font and is measured in
			// one batch when the font changes or at the last section. The rects list therefore
			// stays in section order, and indexInRects points into it.
			for ( int i = 0, end = sections.Count; i < end; i++ )
			{
				SectionBase section = sections[i];
				SectionBase nextSection = 1 + i < sections.Count ? sections[1 + i] : null;

				// indexInRects and length are recorded before measuring, so each section knows its
				// slice of the shared rects list.
				section.MeasureCharCache.indexInRects = charOffset;
				int measureCharCacheLengthStart = characterRanges.Count;

				GetDrawStringHelper( section, characterRanges, sb );

				section.MeasureCharCache.length = characterRanges.Count - 
															measureCharCacheLengthStart;

				charOffset = section.MeasureCharCache.indexInRects + 
							 section.MeasureCharCache.length;

                // The font is not accounted for when doing the measureing
                // so we must detect fonts and measure the string with the fonts
                // as the fonts change.
                //
                if ( nextSection == null ||
					 !this.HasSameFont( section, nextSection, baseFont) )
				{
					AppearancePropFlags propFlags = AppearancePropFlags.FontData;
					AppearanceData sectionAppData = new AppearanceData();
					section.ResolveAppearance( ref sectionAppData, ref propFlags,
												this.Owner, this.OwnerContext, false );

					Font fontToUse = baseFont;
						
					// if the pointer has stayed the same then we
					// don't want to dispose of the font
					Font font = sectionAppData.CreateFont( baseFont );

					if ( font != null )
						fontToUse = font;

					if ( sb.Length != 0 )
					{
						SafeMeasureCharacterRanges( this.rects, gr, fontToUse, sb,
                                                    characterRanges, ref offset );
					}

					sb.Remove( 0, sb.Length );
					characterRanges.Clear();

					// Only a font created here is disposed. The base font belongs to the caller.
					if ( font != null )
						font.Dispose();
					font = null;
				}
			}

		    // The cached Graphics is released back to the owner.
		    owner.ReleaseCachedGraphics(gr);
		}

		#endregion // DisplayCharLocations methods


		internal string GetDisplayText()
		{
			if ( this.ShouldDisplayAsNullText() )
			{
				string nullText = "";
				this.Owner.GetNullText( this.ownerContext, out nullText );

				return nullText;
			}

			string displayText = null;
			
			if ( this.MaskEditor != null && this.HasFormat )
			{
				object val = this.OwnerDataValue;
				
				bool isBeingEdited = this.IsBeingEdited;
				
				// A format is applied while editing only when the editor's value is valid.
				// Otherwise this falls through to the mask text below.
				if ( isBeingEdited == false || this.MaskEditor.IsValid )
				{
					if ( isBeingEdited )
						val = this.MaskEditor.Value;

					// We want the display text based on the OwnerDataValue
					// rather than the current Value.
					//
					displayText = this.MaskEditor.InternalBaseDataValueToText( val, this.Owner, this.OwnerContext );
				}

				// If there was a problem converting
				// through the format, just go w/ the 
				// raw conversion...
				//
				// NOTE: the GetText method will format
				// as it goes.
				if (displayText != null &&
					this.Format != null &&
					this.Format.Length > 0)
				{
					return displayText;
				}
			}

			// The focused editor always renders IncludeBoth so prompts and literals stay visible
			// while typing; otherwise the owner's DisplayMode is used.
			MaskMode renderMode = this.IsBeingEditedAndFocused ? MaskMode.IncludeBoth : this.DisplayMode;
			displayText = EditorWithMask.GetText( this.Sections, renderMode, this );

			// GetText may return null; callers always get an empty string instead.
			if ( displayText == null )
				return "";
			return displayText;
		}

		Dictionary<char, char> cultureChars;
		internal char GetCachedCultureChar(char value)
		{
			if (this.cultureChars == null)
				this.cultureChars = new Dictionary<char, char>();

			char result;
			if (!this.cultureChars.TryGetValue(value, out result) )
			{
				result = EditorWithMask.GetCultureChar(value, this);
				this.cultureChars.Add(value, result);
			}				

			return result;
		}
	}

	#region MaskEmbeddableOwner

	
	internal class MaskEmbeddableOwner : EmbeddableEditorOwnerBase
	{
		private string inputMask;
		private IFormatProvider formatProvider;

		internal MaskEmbeddableOwner( string inputMask, IFormatProvider formatProvider )
		{
			this.inputMask = inputMask;
			this.formatProvider = formatProvider;
		}

		#region MaskInfo

		private static void Assert()
		{
		}

		// this returns information about the desired Mask...
		
		public override bool GetMaskInfo( object ownerContext,
										   out string mask, 
										   out MaskMode dataMode,
										   out MaskMode displayMode,
										   out MaskMode clipMode )
		{
			mask = this.inputMask;
			// Every mode is IncludeBoth, so ParsedMask sees both literals and prompts.
			clipMode = 
            dataMode = 
            displayMode = MaskMode.IncludeBoth;
			return true;
		}

		// This is how to find the format information, if it exists
		public override void GetFormatInfo( object ownerContext,
											 out string format,
											 out IFormatProvider provider )
		{
			format = null;
			provider = this.formatProvider;
		}

		// this returns true if we are in design mode
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool DesignMode
		{
			get
			{
				Assert();
				return false;
			}
		}
        #endregion // MaskInfo

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override object GetValue( object ownerContext )
		{
			Assert();
			return null;
		}
        
		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			Assert();
			return null;
		}

		/// <summary>
		/// String typing lets any mask be parsed without checking the value type.
		/// </summary>
		public override System.Type GetDataType( object ownerContext )
		{
			// Hard code the data type to a string for this case where
			// we are only going to use it for parsing a mask.
			//
			return typeof(string);
		}

		

        
		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			Assert();
			return null;
		}
	}
	#endregion // MaskEmbeddableOwner

	/// <summary>
	/// Class for creating a MaskMode.IncludeBoth string given an input mask.
	/// </summary>
	/// <remarks>
	/// <para>The behavior when applying a mask to an input string closely parallels
	/// <see cref="System.Windows.Forms.MaskedTextBox"/>.</para>
	/// <para>E.g. "(999) 000-0000"</para>
	/// <p class="body">Refer to <see cref="System.Windows.Forms.MaskedTextProvider"/> for applicable input mask syntax.</p>
	/// </remarks>
	public class ParsedMask
	{
		private string mask;
		private IFormatProvider formatProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="ParsedMask"/> class using the specified mask.
		/// </summary>
		/// <param name="mask">The mask to apply when formatted</param>
		public ParsedMask( string mask )
		{
			this.mask = mask;
		}

		/// <summary>
		/// Initializes a new instance of the ParsedMask class using the specified mask and format provider.
		/// </summary>
		/// <param name="mask">The mask to apply when formatted.</param>
		/// <param name="formatProvider">The format provider that holds the culture-specific characters.</param>
		public ParsedMask( string mask, IFormatProvider formatProvider )
		{
			this.mask = mask;
			this.formatProvider = formatProvider;
		}

		/// <summary>
		/// Gets the mask.
		/// </summary>
		public string Mask { get { return this.mask; } }

		/// <summary>
		/// Applies the current mask to the specified string.
		/// </summary>
		/// <param name="str">String to which we apply the mask.</param>
		/// <param name="maskMode">Indicates the mask format to return the result in</param>
		/// <param name="promptChar">The character to use for prompt characters in the input (underscore character by default).</param>
		/// <param name="padChar">The character to use for unmatched required characters in the input (space character by default).</param>
		/// <returns>Formatted input string that conforms to the current mask format.</returns>
		public string ApplyMask( string str, MaskMode maskMode, char promptChar, char padChar )
		{
			Int32 unusedNumberOfCharsMatched;
			return this.ApplyMask(str, maskMode, promptChar, padChar, out unusedNumberOfCharsMatched);
		}

		/// <summary>
		/// Applies the current mask to the specified string.
		/// </summary>
		/// <param name="str">String to which we apply the mask.</param>
		/// <param name="maskMode">Indicates the mask format to return the result in</param>
		/// <param name="promptChar">The character to use for prompt characters in the input (underscore character by default).</param>
		/// <param name="padChar">The character to use for unmatched required characters in the input (space character by default).</param>
		/// <param name="numberOfCharsMatched">outputs number of chars matched with string to format</param>
		/// <returns>Formatted input string that conforms to the current mask format.</returns>
		public string ApplyMask( string str, MaskMode maskMode, char promptChar, char padChar, out int numberOfCharsMatched )
		{
			// Each call builds a fresh MaskInfo over a private EditorWithMask and a string-typed
			// owner, so one call's entered text never reaches another call or any live editor.
			MaskInfo mi = new MaskInfo( new EditorWithMask(), new MaskEmbeddableOwner(this.mask, this.formatProvider), null );

			// SetText has to fill the sections before GetText reads them back; its result is the
			// count of input characters the mask accepted.
			numberOfCharsMatched = EditorWithMask.SetText( mi.Sections, str, promptChar, padChar );
			return EditorWithMask.GetText(mi.Sections, maskMode, promptChar, padChar);
		}
	}

	/// <summary>
	/// Class to hold start and length values, indexInRects is also part of this 
	/// as an optimization to non-lineraly lookup the rects.
	/// </summary>
	class MeasureCharCache
	{
		internal int length;
		/// <summary>
		/// -1 marks a section whose rectangles have not been computed yet.
		/// </summary>
		internal int indexInRects = -1;

		internal MeasureCharCache()
		{
			this.indexInRects = -1;
			this.length = 0;
		}


	}
}
