using System;
using Infragistics.Shared;
using System.Text;
using System.Security.Permissions;
using System.Drawing;
using System.ComponentModel; 
namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// Abstract base class for all editor sections.
    /// </summary>
    [StrongNameIdentityPermissionAttribute( SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1" ) ]
	public abstract class SectionBase: SubObjectBase
    {
        private SectionsCollection          sections                = null; // reference to the parent collection
        private DisplayCharsCollection      displayChars            = null; // reference to characters collection, representing how this section is displayed. Is null for literal sections.
        private AppearanceHolder            appearanceHolder        = null;
        private bool                        isDateSeperatorSection  = false;
        private MeasureCharCache            measureCharCache        = null;

        internal SectionBase()
        {        
        }
        internal void InitSectionsCollection( SectionsCollection sections )
        {
            if (null == sections)
			{
                throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_ArgumentNullException_69"));
			}

            this.sections  = sections;
        }
        /// <summary>
        /// If CanModifySections method of the editor returns true, this method checks if the given string is valid according the section mask specs.
        /// For literal section this method validates that string is the same as the literal char this section is created from.
        /// </summary>
        public abstract bool ValidateString(ref string str);
        
        /// <summary>
        /// Reference to the collection of sections this section belong to.
        /// </summary>
		public SectionsCollection Sections { get { return this.sections; } }

        internal virtual void SetFilterToAllChars(FilterType filter)
        {
            for (int i = 0, count = this.DisplayChars.Count; i < count; i++)            
                this.DisplayChars[i].FilterType = filter;
        }
        /// <summary>
        /// Characters collection, representing how this section is displayed. Is null for literal sections.
        /// </summary>
		public DisplayCharsCollection DisplayChars
        {
            get
            {
                // Created lazily, and hooked up so that changes to the characters bubble up as a
                // DisplayChars property change on this section.
                if ( null == this.displayChars )
                {
                    this.displayChars = new DisplayCharsCollection( );
                    this.displayChars.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                }

				return this.displayChars;
			}
		}
        private int index = -1; // cached. access via Index
        internal int Index
        {
            // The cached index is trusted only while it is in range and still points at this
            // instance. Otherwise it is looked up again, which costs a linear IndexOf after
            // sections are inserted or removed.
            get
            {
                SectionsCollection sections = this.Sections;
                int countSections = sections.Count;

                // Check if the cached value is in range and is actually pointing to this instance
                if (
                    0 <= this.index
                    &&
                    this.index < countSections
                    &&
                    this == sections[this.index]
                   )
                     return this.index;

                // Either the cached value is invalid or the sections 
                // has changed since the time this cached
                this.index = this.Sections.IndexOf(this);
                return this.index;
            }
        }
        /// <summary>
        /// Reference to the previous section or null if this section is the first one.
        /// </summary>
		public virtual SectionBase PrevSection
		{
			get
			{
                int index = this.Index;
                if ( index <= 0 )
                    return null;
                return this.Sections[index - 1];
			}
		}
        /// <summary>
        /// Reference to the previous literal section, or null if there is no any before this section.
        /// </summary>
        public virtual LiteralSection PrevLiteralSection
        {
            get
            {
                SectionBase prevSection = this.PrevSection;
                if ( null == prevSection )
                    return null;
                if ( prevSection is LiteralSection )
                    return prevSection as LiteralSection;
                // Walks back one section at a time through any edit sections until a literal
                // section or the start of the collection is reached.
                return prevSection.PrevLiteralSection;
            }
        }
        /// <summary>
        /// Reference to the next section, or null if this is the last section in the collection.
        /// </summary>
		public virtual SectionBase NextSection
		{
			get
			{
                int index = this.Index;
                if ( 1 + index < this.Sections.Count )
                    return this.Sections[1 + index];
                return null;
			}
		}
        /// <summary>
        /// Reference to the previous edit section or null if there is no any before this section.
        /// </summary>
        public virtual EditSectionBase PrevEditSection
        {
            get
            {
                SectionBase prevSection = this.PrevSection;
                if ( null == prevSection )
                    return null;
                if ( prevSection is EditSectionBase )
                    return prevSection as EditSectionBase;
                return prevSection.PrevEditSection;
            }
        }
        internal DisplayCharBase FirstDisplayChar
        {
            get
            {
                if ( this.DisplayChars.Count <= 0 )
                    return null;
                return this.DisplayChars[0];
            }
        }
        internal DisplayCharBase LastDisplayChar
        {
            get
            {
                if ( this.DisplayChars.Count <= 0 )
                    return null;
                return this.DisplayChars[this.DisplayChars.Count - 1];
            }
        }

        /// <summary>
        /// Reference to the next edit section or null if there is no any after this section.
        /// </summary>
        public virtual EditSectionBase NextEditSection
        {
            get
            {
                SectionBase nextSection = this.NextSection;
                if ( null == nextSection )
                    return null;
                if ( nextSection is EditSectionBase )
                    return nextSection as EditSectionBase;
                return nextSection.NextEditSection;
            }
        }
        /// <summary>
        /// Reference to the next literal section, or null if there is no any after this section.
        /// </summary>
        public virtual LiteralSection NextLiteralSection
        {
            get
            {
                SectionBase nextSection = this.NextSection;
                if ( null == nextSection )
                    return null;
                if ( nextSection is LiteralSection )
                    return nextSection as LiteralSection;
                return nextSection.NextLiteralSection;
            }
        }

        internal EditorWithMask MaskedEdit
        {
            get
            {
                return this.Sections.MaskedEdit;
            }
        }
        internal MaskInfo MaskInfo
        {
            get
            {
                return this.Sections.MaskInfo;
            }
        }
        internal char DecimalSeperatorChar
        {
            get
            {
                MaskInfo maskInfo = this.MaskInfo;
                // With no mask info the culture char is looked up each time. With mask info, its
                // cached culture char is used.
                return ( null == maskInfo ) ? EditorWithMask.GetCultureChar('.', maskInfo) : maskInfo.GetCachedCultureChar('.');
            }
        }
        internal char PlusSignChar
        {
            get
            {
                MaskInfo maskInfo = this.MaskInfo;
                return ( null == maskInfo ) ? EditorWithMask.GetCultureChar('+', maskInfo) : maskInfo.GetCachedCultureChar('+');
            }
        }
        internal char MinusSignChar
        {
            get
            {
                
                MaskInfo maskInfo = this.MaskInfo;
                return ( null == maskInfo ) ? EditorWithMask.GetCultureChar('-', maskInfo) : maskInfo.GetCachedCultureChar('-');
            }
        }

        internal bool IsAllSpaces()
        {
            int count = this.DisplayChars.Count;
            for ( int i = 0; i < count; i++ )
            {
                if ( ' ' != this.DisplayChars[i].Char )
                    return false;
            }
            return true;
        }

        internal char CommaChar
        {
            get
            {
                MaskInfo maskInfo = this.MaskInfo;
                return ( null == maskInfo ) ? EditorWithMask.GetCultureChar(',', maskInfo) : maskInfo.GetCachedCultureChar(',');
            }
        }

        /// <summary>
        /// Returns the text representation of the section.
        /// </summary>
        public string GetText()
        {
            string ret = this.GetText(MaskMode.IncludeLiterals);
            // Null from the mode-specific overload becomes an empty string, so public callers
            // never get null.
            return null == ret ? "" : ret;
        }
        /// <summary>
        /// Returns null for a section with no display chars. Chars that come out as '\0' in the
        /// given mask mode are left out of the string.
        /// </summary>
        internal virtual string GetText(MaskMode maskMode)
        {
            if (null == DisplayChars || DisplayChars.Count <= 0)
                return null;

            int len = this.DisplayChars.Count;
            StringBuilder sb = new StringBuilder(1 + len);
            for (int c = 0; c < len; c++)
            {
                DisplayCharBase displayChar = this.DisplayChars[c];
                if (null != displayChar)
                {
                    char ch = displayChar.GetChar(maskMode);
                    if (ch != 0)
                        sb.Append(ch);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Appearance for this section. Should call the HasAppearance property to determine whether an appearance object has actually been created
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>Use the <see cref="HasAppearance"/> property to determine whether an appearance object has actually been created.</para>
        /// </remarks>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]	
		public AppearanceBase Appearance
		{
			get
			{
                // No appearance holder is created while the section is not attached to an editor,
                // and the getter then returns null.
                if ( null == this.appearanceHolder )
                {
                    if ( null == this.MaskedEdit )
                        return null;
                    
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

				return this.appearanceHolder.Appearance;
			}

			set
			{
                // Assignment is skipped only when the same appearance object is already held,
                // which avoids a needless change notification.
                if( null == this.appearanceHolder || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance) 
				{
					if( null == this.appearanceHolder ) 
					{
						this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;
                    this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}
        /// <summary>
        /// Indicates whether the appearance object has been created for this control element.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]	
        [ Browsable( false ) ]
        public bool HasAppearance
        {
            get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
        }
		private bool ShouldSerializeAppearance()
		{
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default state.
		/// </summary>
		private void ResetAppearance()
		{
            if ( this.HasAppearance )
			{
                this.appearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
        #region OnSubObjectPropChanged
        
        /// <summary>
        /// SubObjectPropChanged notification
        /// </summary>
        protected override void OnSubObjectPropChanged( PropChangeInfo info )
        {
            // Appearance changes are forwarded only while the holder actually has an appearance
            // and the source is its root appearance.
            if ( info.Source == this.DisplayChars )
                this.NotifyPropChange( PropertyIds.DisplayChars, info );
            else
                if ( this.HasAppearance && info.Source == this.appearanceHolder.RootAppearance )
                    this.NotifyPropChange( PropertyIds.Appearance, info );
        }


		/// <summary>
		/// Performs the necessary cleanup for when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
            // Dispose our appearance
            //
            if ( null != this.appearanceHolder )
            {
                // The handler is unhooked before the reset, so resetting does not raise
                // notifications on a section that is being disposed.
                this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearanceHolder.Reset();
                this.appearanceHolder = null;
            }
            
            base.OnDispose();
		}

        #endregion //OnSubObjectPropChanged

        internal MeasureCharCache MeasureCharCache
        {
            get
            {
                if ( null == this.measureCharCache )
                    this.measureCharCache = new MeasureCharCache();
                return this.measureCharCache;
            }
        }

        internal void MeasureChar( Graphics gr, DisplayCharBase dc, out Size sizeWithoutOverhangs, out Size sizeWithOverhangs, out int commaWidth, MaskInfo maskInfo )
        {
            commaWidth = 0;
            char drawChar = dc.GetDrawChar();

            // Size is empty when there is no graphics, no display char, or the char draws as '\0'.
            // The out parameters are always assigned.
            if ( gr != null && null != dc && 0 != drawChar )
            {
                // Get base font
                //
                Font selFont = null;
                Font baseFont;
                baseFont = EditorWithMask.GetBaseFont( maskInfo.Owner, maskInfo.OwnerContext );

                AppearancePropFlags flags = AppearancePropFlags.FontData;
				AppearanceData appData = new AppearanceData();

                this.ResolveAppearance( ref appData, ref flags, maskInfo.Owner, maskInfo.OwnerContext, false );
                if ( appData.HasFontData )
                    selFont = appData.CreateFont( baseFont );

                if ( null != selFont )
                    baseFont = selFont;
            

				// measure the character
				StringFormat sf = new StringFormat();
				
				// Every digit is measured as '0', so all digits get one width and the numbers line
				// up in columns whatever the value.
				if (char.IsDigit(drawChar))
					drawChar = '0';

				string measureChar = new string(drawChar, 1);

				sf.Alignment = StringAlignment.Near;
				sf.FormatFlags = StringFormatFlags.FitBlackBox;
				SizeF wW = DrawUtility.MeasureString( gr, "WW", baseFont, Point.Empty, sf);

		        sf.FormatFlags = 0;
				// measure using full overhang
		        SizeF measureCharSize = DrawUtility.MeasureString( gr, "W" + measureChar + "W", baseFont, Point.Empty, sf);

		        // calculate based on overhang
		        measureCharSize.Width = (int)Math.Ceiling( measureCharSize.Width ) - (int)Math.Floor( wW.Width );

				// The prompt char gets one extra pixel on top of its measured width.
				if (drawChar == this.MaskInfo.PromptChar)
				{
					measureCharSize.Width += 1;
				}
		                                
				// A char that draws a thousands separator after it takes the comma's width as
				// well, so the char and its comma share one cell.
				if ( dc.DrawComma )
				{
					// floor the width of the "xWx" and subtract this from the ceiling of the
					// comma size to account for any left overhang on the root rendering
					measureChar = new string(this.MaskInfo.CommaChar, 1);

					sf.Alignment = StringAlignment.Near;
					sf.FormatFlags = StringFormatFlags.FitBlackBox;
					SizeF wWWithCommaSize = DrawUtility.MeasureString( gr, "WW", baseFont, Point.Empty, sf);

					sf.FormatFlags = 0;
					
					SizeF commaSize = DrawUtility.MeasureString( gr, "W" + measureChar + "W", baseFont, Point.Empty, sf); // measure using full overhang

					// the "WxW" width - the "WW" width should reduce the comma width to the 
					// size of the root rendering
					commaWidth = (int)Math.Ceiling(Math.Ceiling(commaSize.Width) - Math.Floor(wWWithCommaSize.Width));

					// now floor the "WxW" width - "WW" width - this is what a root rendering will
					// be. The difference between this and the comma width represents how much the 
					// comma needs to be clipped so that it fits the root
					int floorCommaWidth = (int)Math.Floor(Math.Floor(commaSize.Width) - 
						Math.Ceiling(wWWithCommaSize.Width));

					// if the floored difference is smaller than our width the comma needs to be clipped
					if (floorCommaWidth < commaWidth)
						commaWidth--;

					// add the overhang clipped comma size to the character size to get the total of the character and comma
					measureCharSize.Width += commaWidth;
				}

                // Set sizes
                sizeWithoutOverhangs = new Size((int)Math.Ceiling(measureCharSize.Width), (int)Math.Ceiling(measureCharSize.Height));
                // Both sizes are the same value. The overhang is already folded into the width
                // above.
                sizeWithOverhangs = sizeWithoutOverhangs;

                // cleanup
                if ( null != selFont )
                    selFont.Dispose( );
                selFont = null;
            }
            else
            {
                sizeWithoutOverhangs = Size.Empty;
                sizeWithOverhangs = Size.Empty;
			}
        }

        internal Rectangle[] CalcCharRegions()
        {
            return this.MaskInfo.GetDisplayCharRegions( this );
        }
        internal Size CalcSize()
        {
            Rectangle[] rects = this.CalcCharRegions();
            if (null == rects || 0 == rects.Length )
                return Size.Empty;

            // Width runs from the left of the first char region to the right of the last one, so
            // any gaps between regions count too. Height is the tallest region, but never less
            // than the font height below.
            int width  = rects[rects.Length - 1].Right - rects[0].Left;
            int height = rects[0].Height;
            for ( int i = 1; i < rects.Length; i++)
            {
                if ( height < rects[i].Height )
                    height = rects[i].Height;
            }

            MaskInfo maskInfo = this.MaskInfo;
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.FontData;

            this.ResolveAppearance( ref appData, ref flags, maskInfo.Owner, maskInfo.OwnerContext, false );
            Font selFont = null;
            Font baseFont = EditorWithMask.GetBaseFont( maskInfo.Owner, maskInfo.OwnerContext );

            // The CreateFont result is checked for null and used in place of the base font. When
            // it is not null it is disposed of at the end of this method.
            selFont = appData.CreateFont( baseFont );

            if ( null != selFont )
                baseFont = selFont;

            if ( null != baseFont )
            {
                if ( height < baseFont.Height )
                    height = baseFont.Height;
            }

            if ( null != selFont )
                selFont.Dispose();
            return new Size(width, height);
        }
           
		/// <summary>
		/// Resolve this section's appearance.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, 
								              ref AppearancePropFlags requestedProps,
                                              EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement,
                                              bool forceLiterals)
		{
            this.ResolveAppearance( ref appData, ref requestedProps, maskedEditEmbeddableElement.Owner, maskedEditEmbeddableElement.OwnerContext, forceLiterals );
		}
        internal void ResolveAppearance( ref AppearanceData appData, 
								              ref AppearancePropFlags requestedProps,
                                              EmbeddableEditorOwnerBase owner, object ownerContext,
                                              bool forceLiterals)
		{
			// control level appearances can be turned off by the AppStyling framework
			Infragistics.Win.AppStyling.ResolutionOrderInfo resInfo = Infragistics.Win.AppStyling.StyleUtilities.GetResolutionOrder( owner, ownerContext );
			// Only a section appearance that actually exists is merged, and only when app styling
			// lets control-level appearances apply.
			if ( this.HasAppearance && resInfo.UseControlInfo )
			{
				this.Appearance.MergeData( ref appData, ref requestedProps );

				// Once the section appearance has filled every requested property, the literal and
				// editor levels are not consulted.
				if ( 0 == (long)requestedProps )
					return;
			}
				
            if ( this is LiteralSection || forceLiterals )
            {
                this.MaskedEdit.ResolveMaskLiteralsAppearance( ref appData, ref requestedProps, owner, ownerContext );
            }

            // Font properties are taken off the request before the editor-wide resolve, so font
            // settings can only come from the section appearance or the literal appearance.
            requestedProps &= ~(AppearancePropFlags.FontName | AppearancePropFlags.FontSize | AppearancePropFlags.FontSizeDelta | AppearancePropFlags.FontBold | AppearancePropFlags.FontUnderline |AppearancePropFlags.FontItalic | AppearancePropFlags.FontStrikeout);

            EditorWithMask.ResolveAppearance( ref appData, ref requestedProps, owner, ownerContext);
		}
        internal virtual void InternalCopy( SectionBase dest )
        {
            // Copying between different section types is rejected, because the display chars and
            // the derived state are type specific.
            if ( this.GetType() != dest.GetType( ) )
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_145"), Infragistics.Shared.SR.GetString("LE_ArgumentException_145"));

            // The destination's measure cache is dropped, since its measurements may not fit the
            // copied appearance.
            dest.measureCharCache = null;

            if ( this.HasAppearance )
                dest.Appearance = this.Appearance;
            else 
                if ( dest.HasAppearance )
                    dest.ResetAppearance();

            // Display chars are cloned only when the destination has none yet, and the clone is
            // bound to the destination section. Display chars that already exist are kept.
            if (null == dest.displayChars)
                dest.displayChars = this.displayChars.InternalClone( dest );
        }

        internal bool IsDateTimeSeperatorSection
        {
            get
            {
                return this.isDateSeperatorSection;
            }
            set
            {
                this.isDateSeperatorSection = value;
            }
        }

        internal bool IsDateSection
        {
            get
            {
                return this is DaySection ||
                       this is MonthSection ||
                       this is YearSection ||
                       this is EraSection;
            }
        }

        internal bool IsTimeSection
        {
            get
            {
                return this is SecondSection ||
                       this is MinuteSection ||
                       this is HourSection ||
                       this is AMPMSection;
            }
        }
        internal abstract SectionBase InternalClone( SectionsCollection sections );
    }

    public sealed class LiteralSection: SectionBase
    {
        public LiteralSection() : base() {}

        internal override void SetFilterToAllChars(FilterType filter)
        {
            // does nothing
            return;
        }
        /// <summary>
        /// If CanModifySections method of the editor returns true, this method checks if the given string is valid according the section mask specs.
        /// For literal section this method validates that string is the same as the literal char this section is created from.
        /// </summary>
        public override bool ValidateString( ref string str )
        {
            if ( null == str || this.DisplayChars.Count != str.Length ) 
                return false;

            int len = this.DisplayChars.Count;
            for ( int i = 0; i < len; i++ )
            {
                DisplayCharBase ch = this.DisplayChars[i];
                if ( !ch.MatchChar( str[i] ) )
                    return false;
            }
            return true;
        }
        internal override SectionBase InternalClone( SectionsCollection sections )
        {
            LiteralSection retVal = new LiteralSection();
            this.InternalCopy( retVal );
            retVal.InitSectionsCollection( sections );
            return retVal;
        }
    }

    /// <summary>
    /// Base abstract class for all editor sections holding edit chars, such as edit and spin sections
    /// </summary>
    [StrongNameIdentityPermissionAttribute( SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1" ) ]
	public abstract class EditSectionBase: SectionBase
    {
        internal EditSectionBase() : base()
        {
        }

        /// <summary>
        /// Orientation of the section.
        /// </summary>
        public abstract Orientation Orientation
        {
            get;
        }

		/// <summary>
		/// Returns the specified DisplayChar or null if out of range.
		/// </summary>
		protected DisplayCharBase SafeDisplayCharAt(int index)
		{
			if ( index < 0 || index >= this.DisplayChars.Count)
				return null;
			return this.DisplayChars[index];
		}
        
        /// <summary>
        /// Common helper subroutine for public and internal facing canShiftXXXX subroutines
        /// </summary>
        /// <param name="from">Index of the first identity to shift</param>
        /// <param name="positionsToShift">number of positions to shift the editChars</param>
        /// <param name="left">Shift to the left if true, false indicates shift to the right</param>
        /// <returns>Returns false if the operation is not possible </returns>
        private bool CanShift( int from, int positionsToShift, bool left)
        {   
            int length = this.DisplayChars.Count;

            // Rejects a start outside the chars, a negative distance, or a distance that runs past
            // the end. A zero distance is allowed, and then every char is only checked against its
            // own value.
            if ( from < 0 || from >= length )
                return false;

            if (positionsToShift < 0)  
                return false;

            if ( from + positionsToShift > length )
                return false;

            bool canShift = true;;

            if (left)
            {
                // Dry run of a left shift: each editable target takes the next editable char found
                // positionsToShift or more places to its right. Non-editable chars such as
                // literals are skipped as targets and stepped over as sources.
                for ( int i = from, count = this.DisplayChars.Count; i < count; i++ )
                {
                    DisplayCharBase targetChar = SafeDisplayCharAt( i );
                    DisplayCharBase sourceChar = SafeDisplayCharAt( i + positionsToShift );
                    if ( null != targetChar && !targetChar.IsEditable)
                        continue;
                        
                    if (sourceChar != null && !sourceChar.IsEditable)
                    {
                        int k = positionsToShift + 1;
                        while(sourceChar != null && !sourceChar.IsEditable)
                        {
                            sourceChar = SafeDisplayCharAt(i + k);
                            k++;
                        }
                    }
                    
                    // treat null source char the same as an empty source char
                    char sourceCharChar = (null != sourceChar)? sourceChar.Char : '\0';
                    // An empty source always fits, so chars shifted in past the end become blank.
                    // A non-empty source that the target's mask rejects makes the whole shift
                    // impossible.
                    if (null == targetChar || !targetChar.MatchChar(sourceCharChar))
                    {
                        if ( 0 == sourceCharChar ) // valid for an empty source char which is not a problem
                            continue;

                        canShift = false;
                        break;

                    }
                    // we don't actually do a shift here since Char is a property,
                    // so we just check if the shift would succeed and return the result
                } // for (  ; i < ..; )
          

            } // if (left)
            else
            {
                // Right shift runs from the end backwards, so each source is read before it is
                // overwritten. Sources left of from count as empty, so the positions that open up
                // are blanked.
                for ( int i = this.DisplayChars.Count - 1; i >= from; i-- )
                {
                    DisplayCharBase targetChar = SafeDisplayCharAt( i );
                    DisplayCharBase sourceChar = null;
                    if ( i - positionsToShift >= from )
                        sourceChar = SafeDisplayCharAt( i - positionsToShift );

                    if ( null!= targetChar && !targetChar.IsEditable)
                        continue;
                        
                    if (null != sourceChar && !sourceChar.IsEditable)
                    {
                        int k = positionsToShift + 1;
                        while(null != sourceChar && !sourceChar.IsEditable)
                        {
                            sourceChar = SafeDisplayCharAt(i - k);
                            k++;
                        }
                    }
                    
                    // treat null source char the same as an empty source char
                    char sourceCharChar = (null != sourceChar)? sourceChar.Char : '\0';
                    if ( null == targetChar || !targetChar.MatchChar(sourceCharChar))
                    {
                        if ( 0 == sourceCharChar ) // valid for an empty source char which is not a problem
                            continue;

                        canShift = false;
                        break;

                    }
                    // we don't actually do a shift here since Char is a property,
                    // so we just check if the shift would succeed and return the result


                } // for (  ; i < ..; )
            } // else
           
            return canShift;
        }       

        /// <summary>
        /// Common helper subroutine for public and internal facing ShiftXXXX subroutines
        /// </summary>
        /// <param name="from">Index of the first editChar to shift</param>
        /// <param name="positionsToShift">number of positions to shift the editChars</param>
        /// <param name="left">Shift to the left if true, false indicates shift to the right</param>
        /// <returns>Returns false if the operation is not possible </returns>

        private bool Shift( int from, int positionsToShift, bool left)
        {
            // Everything is checked before any char is written, so a failed shift leaves the
            // section unchanged.
            if (! CanShift(from, positionsToShift, left) )  // place this here so we don't duplicate the parameter validation logic
                    return false;
        
            int length = this.DisplayChars.Count;

            if ( from < 0 || from >= length )
                return false;

            if (positionsToShift < 0)  
                return false;

            if ( from + positionsToShift > length )
                return false;

            bool shiftWasSuccessfull = true;

            if (left)
            {
                for ( int i = from, count = this.DisplayChars.Count; i < count; i++ )
                {
                    DisplayCharBase targetChar = SafeDisplayCharAt( i );
                    DisplayCharBase sourceChar = SafeDisplayCharAt( i + positionsToShift );
                    if ( null != targetChar && !targetChar.IsEditable)
                        continue;
                        
                    if (sourceChar != null && !sourceChar.IsEditable)
                    {
                        int k = positionsToShift + 1;
                        while(sourceChar != null && !sourceChar.IsEditable)
                        {
                            sourceChar = SafeDisplayCharAt(i + k);
                            k++;
                        }
                    }
                    
                    // treat null source char the same as an empty source char
                    char sourceCharChar = (null != sourceChar)? sourceChar.Char : '\0';
                    if ( null != targetChar )
                    {
                        if ( 0 == sourceCharChar || targetChar.MatchChar( sourceCharChar ) )
                        {
                            targetChar.Char = sourceCharChar;
                            continue;
                        }
                    }
                    // Reached only when a target is null or rejects the source. CanShift has
                    // already ruled out a rejected source, so this flags an inconsistent state.
                    shiftWasSuccessfull = false;
                } // for (  ; i < ..; )
            } // if (left)
            else
            {
                for ( int i = this.DisplayChars.Count - 1; i >= from; i-- )
                {
                    DisplayCharBase targetChar = SafeDisplayCharAt( i );
                    DisplayCharBase sourceChar = null;
                    if ( i - positionsToShift >= from )
                        sourceChar = SafeDisplayCharAt( i - positionsToShift );

                    if (null != targetChar && !targetChar.IsEditable)
                        continue;
                    
                    if (null != sourceChar && !sourceChar.IsEditable)
                    {
                        int k = positionsToShift + 1;
                        while(null != sourceChar && !sourceChar.IsEditable)
                        {
                            sourceChar = SafeDisplayCharAt(i - k);
                            k++;
                        }
                    }

                    // treat null source char the same as an empty source char
                    char sourceCharChar = (null != sourceChar)? sourceChar.Char : '\0';
                    if ( null != targetChar )
                    {
                        if ( 0 == sourceCharChar || targetChar.MatchChar( sourceCharChar ) )
                        {
                            targetChar.Char = sourceCharChar;
                            continue;
                        }
                     }
                     shiftWasSuccessfull = false;
                  } 
            }           
            return shiftWasSuccessfull;
        }
        
      
        /// <summary>
        /// Returns <paramref name="str"/> without the editor's prompt and pad characters, so a
        /// string typed into the section ("_5" with '_' as prompt) can be read as its value ("5").
        /// A null string gives an empty one.
        /// </summary>
        internal static string StripOutPadPromptCharacters( string str, SectionBase section )
        {
            if ( str == null )
                return string.Empty;

            MaskInfo maskInfo = section != null ? section.MaskInfo : null;

            if ( maskInfo == null )
                return str;

            char prompt = maskInfo.PromptChar;
            char pad = maskInfo.PadChar;

            System.Text.StringBuilder sb = new System.Text.StringBuilder( str.Length );

            for ( int i = 0; i < str.Length; i++ )
            {
                char c = str[i];

                if ( c != prompt && c != pad && c != '\0' )
                    sb.Append( c );
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns true if the given string consists of an optional sign followed by digits only.
        /// </summary>

        internal bool IsInt( string str )
        {
            if ( 0 == str.Length)
                return false;
        
            int i = 0;
            // One leading plus or minus is allowed. A string that is only a sign gives true,
            // because the loop finds nothing more to check. An empty string gives false, and a
            // null string throws.
            if ( this.PlusSignChar == str[i] || this.MinusSignChar == str[i])
                i++;

            while ( i < str.Length && char.IsDigit( str, i ) )
                i++;

            return ( i >= str.Length );
        }
        
        internal virtual bool IsInputFull()
        {
            for ( int i = 0, count = this.DisplayChars.Count; i < count; i++ )
            {
                DisplayCharBase ch = this.DisplayChars[i];
                // The input is full when every editable char is filled. Literal chars are ignored,
                // and a section with no chars counts as full.
                if ( ch.IsEditable && ch.IsEmpty )
                    return false;
            }
            return true;
        }
        internal virtual bool CanShiftRight( int from, int positionsToShift)
        {           
            return CanShift( from, positionsToShift, false);
        }
         
      
        internal virtual bool CanShiftLeft( int from, int positionsToShift)
        {   
            return CanShift( from, positionsToShift, true);
        }
        internal virtual bool ShiftLeft( int from, int positionsToShift)
        {   
            return Shift( from, positionsToShift, true);
        }
        internal virtual bool ShiftRight( int from, int positionsToShift)
        {           
            return Shift( from, positionsToShift, false);
        }
        internal virtual bool DeleteCharWithNoShift( int pos)
        {
            if ( pos < 0 || pos >= this.DisplayChars.Count )
                return false;

            // Only this position is blanked. The chars that follow keep their places.
            this.DisplayChars[pos].Char = '\0';
            return true;
        }
      
        internal virtual bool DeleteCharsAndShift( int pos, int count)
        {   
            if ( pos < 0 || pos >= this.DisplayChars.Count )
                return false;

            // Deletes count chars at pos by pulling later editable chars left. Nothing is changed
            // when any char that would move fails the mask at its new place.
            if ( this.CanShiftLeft( pos, count) )
            {
                this.ShiftLeft(pos, count);
                return true;
            }
            return false;
        }

        internal virtual bool DeleteCharAndShift( int pos)
        {   
            if ( pos < 0 || pos >= this.DisplayChars.Count )
                return false;

            if ( this.CanShiftLeft( pos, 1) )
            {
                this.ShiftLeft(pos, 1);
                return true;
            }
            return false;
        }

        internal virtual bool ReplaceCharAt( int pos, char c)
        {           
            
            // pos equal to Count gets past this check, and the indexer then decides what happens.
            if ( pos < 0 || pos > this.DisplayChars.Count )
                return false;
            
            DisplayCharBase ch = this.DisplayChars[pos];
            if ( null == ch)
                return false;

            if ( !ch.IsEditable )
                return false;

            if ( !ch.MatchChar( c ) )
                return false;
            
            ch.Char = c;
            return true;
        }

        /// <summary>
        /// Sets the contents of the edit section to the given text.
        /// </summary>
        public abstract void SetText(string text);
        
        internal virtual bool CanInsertCharAt( int pos, char c)
        {   
            if ( pos < 0 || pos > this.DisplayChars.Count )
                return false;
            
            DisplayCharBase ch = this.DisplayChars[pos];
            if ( null == ch)
                return false;

            if ( !ch.IsEditable )
                return false;
            
            if ( !ch.MatchChar( c ) )
                return false;

            // The last char must be blank. If not we would lose information
            // by the shift operation
            if ( !this.LastDisplayChar.IsEmpty )
                return false;
            
            if ( !this.CanShiftRight( pos , 1) )
				return false;

            return true;
        }
        
        internal virtual bool InsertCharAt( int pos, char c)
        {   
            if ( this.CanInsertCharAt( pos, c ) )
            {
                // The right shift blanks pos, and the new char is then written there.
                // CanInsertCharAt has already checked that c matches the char at pos.
                this.Shift( pos, 1, false);
                DisplayCharBase ch = this.SafeDisplayCharAt( pos );
                ch.Char = c;
                return true;
            }
            return false;
        }

        internal virtual void EraseChars( int startIndex, int endIndex )
        {
            // The bounds may come in either order. The end is clamped to the last char, while a
            // negative start is not clamped.
            if (startIndex > endIndex)
            {
                int i = startIndex;
                startIndex = endIndex;
                endIndex = i;
            }

            if (endIndex >= this.DisplayChars.Count)
                endIndex = this.DisplayChars.Count - 1;

            for ( int i = startIndex; i <= endIndex; i++ )
            {
                DisplayCharBase ch = this.DisplayChars[i];
                if ( ch.IsEditable )
                    ch.Char = '\0';
            }

        }
      
        internal void EraseAllChars()
        {   
            this.EraseChars( 0, this.DisplayChars.Count - 1) ;
        }

        
        internal DisplayCharBase FirstFilledChar
        {
            get
            {
                for ( int i = 0, count = this.DisplayChars.Count; i < count; i++ )
                {
                    DisplayCharBase ch = this.DisplayChars[i];
                    if ( ch.IsEditable && '\0' != ch.Char )
                        return ch;
                }
                return null;
            }
        }
      
        internal bool IsEmpty 
        {
            get
            {
                return ( null == this.FirstFilledChar );
            }
        }      
        internal DisplayCharBase LastFilledChar
        {
            get
            {
                for ( int i = this.DisplayChars.Count - 1; i >= 0; i-- )
                {
                    DisplayCharBase ch = this.DisplayChars[i];
                    if ( ch.IsEditable && '\0' != ch.Char )
                        return ch;
                }
                return null;
            }
        }

        #region ValidateSection

        /// <summary>
        /// Validates that this is edit section contents is valid according to the section mask and 
        /// the contents modificastion constraints defined in the section mask.
        /// </summary>
        public bool ValidateSection()
        {
            return this.ValidateSection( true );
        }
        /// <summary>
        /// Validates that this is edit section contents is valid according to the section mask and 
        /// the contents modificastion constraints defined in the section mask (if honorContentModificationsSetting is set to true)
        /// </summary>
        public abstract bool ValidateSection( bool contentModificationsAllowed );

        #endregion //ValidateSection

        internal virtual bool SupportsSpinning
        {
            get { return false; }
        }

        internal virtual bool CanSpin( bool up )
        {
            return false;
        }

        internal virtual bool Spin( bool up, bool setLimit )
        {
            return false;
        }
    
    }    

    /// <summary>
    ///    Edit section, which contents can be defined as an array of edit chars.
    /// </summary>
    [StrongNameIdentityPermissionAttribute( SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1" ) ]
	public class DisplayCharsEditSection: EditSectionBase
    {
        public DisplayCharsEditSection() : base() { }

        /// <summary>
        /// Returns the orientation of the section, which is always left to right.
        /// </summary>
        public override Orientation Orientation
        {
            get
            {
                return Orientation.LeftToRight;
            }
        }
        /// <summary>
        /// Sets the contents of the edit section to the given text without considering channged section contents definitions. 
        /// Used to set the initial value of the section on editor initialization.
        /// </summary>
        public override void SetText( string text )
        {
            int index = 0;
            for (   int i = 0, count = this.DisplayChars.Count; i < count; i++ )
            {
                // we don't validate anything but the chars ability to
                // accept a character in this context
                DisplayCharBase ch = this.DisplayChars[i];
                if ( ch.IsEditable )
                {
                    char c = '\0';
                    // Text chars fill the editable positions in order, and literal positions use
                    // up no text. Leftover editable positions are blanked, extra text is ignored,
                    // and there is no mask check.
                    if ( index < text.Length )
                        c = text[index++];

                    ch.Char = c;
                }
            }
        }
        
        /// <summary>
        /// If CanModifySections method of the editor returns true, this method checks if the given string is valid according the section mask specs.
        /// For edit section this method checks if all characters of the given string match to all characters defined to this section.
        /// </summary>
        public override bool ValidateString( ref string str )
        {
            if ( null == str || this.DisplayChars.Count != str.Length) 
                return false;

            char padChar = null != this.Sections.MaskInfo ? this.Sections.MaskInfo.PadChar : ' ';
            char promptChar = null != this.Sections.MaskInfo ? this.Sections.MaskInfo.PromptChar : '_';
            
            int len = this.DisplayChars.Count;
            for ( int i = 0; i < len; i++ )
            {
                DisplayCharBase ch = this.DisplayChars[i];
                if ( !ch.MatchChar( str[i] ) )
                {
                    // If we couldn't match the pad or prompt char then try to match it against a required char
                    if ( (padChar != str[i] && promptChar != str[i]) || ( !ch.IsEditable || ch.Required) )
                        return false;
                }
            }
            return true;
        }

        #region ValidateSection
        
        /// <summary>
        /// Validates that this is edit section contents is valid according to the section mask and 
        /// the contents modificastion constraints defined in the section mask (if contentModificationsAllowed is set to true)
        /// </summary>
        public override bool ValidateSection( bool contentModificationsAllowed)
        {
            // Stops at the first char that belongs to another section. Filled chars must match
            // their mask, and blank chars fail only when they are required.
            for ( int i = 0; i < this.DisplayChars.Count && this == this.DisplayChars[i].Section; i++ ) 
            {
                DisplayCharBase ch = this.DisplayChars[i];
                
                if ( null == ch )
                    continue;

                char c = ch.Char;
                if ( '\0' != c ) // not empty at all
                {
                    if ( !ch.MatchChar(c))
                        return false;
                }
                else
                    if ( ch.Required )
                        return false;
            }
            return true;  
        }
        
        #endregion //ValidateSection

        internal override SectionBase InternalClone( SectionsCollection sections )
        {
            DisplayCharsEditSection retVal = new DisplayCharsEditSection();
            this.InternalCopy( retVal );
            retVal.InitSectionsCollection( sections );
            return retVal;
        }
    }
}
