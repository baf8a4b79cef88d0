using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.Design;
using System.Windows.Forms;
using System.Text;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// This PageSectionType provides a section for the header and the footer of the print document.
    /// </summary>
    [Serializable]
    public class HeaderFooterPageSection : PageSection
    {
        private string textLeft;
        private string textCenter;
        private string textRight;
        private bool reverseTextOnEvenPages;
        private bool isHeader;

        /// <summary>
        /// -1 means the height is computed from the text. Any other value, including 0 (which hides
        /// the section), is used as a fixed height. ShouldSerialize, GetObjectData and the
        /// DefaultValue attribute all compare against this constant, so changing it alters which
        /// heights get saved.
        /// </summary>
        private const int SectionHeightDefault = -1;
        private int height = SectionHeightDefault;

        /// <summary>
        /// Initializes a new <see cref="HeaderFooterPageSection"/>
        /// </summary>
        /// <param name="document">The owner document.</param>
        /// <param name="isHeader">Indicates if this <see cref="HeaderFooterPageSection"/> is a header.</param>
        public HeaderFooterPageSection(UltraPrintDocument document, bool isHeader)
            : base(document)
        {
            this.isHeader = isHeader;
        }

        /// <summary>
        /// Deserialization constructor for <see cref="HeaderFooterPageSection"/>.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/></param>
        /// <param name="context"><see cref="StreamingContext"/></param>
        protected HeaderFooterPageSection( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            // Only entries that are present overwrite the field defaults, and unrecognised names
            // are ignored. Data written by GetObjectData, which omits default values, therefore
            // restores those defaults.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while( enumerator.MoveNext() )
            {
                SerializationEntry entry = enumerator.Current;

                switch( entry.Name )
                {
                    case "ReverseTextOnEvenPages":
                        this.reverseTextOnEvenPages = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.reverseTextOnEvenPages );
                        break;
                    case "TextLeft":
                        this.textLeft = (string)Utils.DeserializeProperty( entry, typeof( string ), this.textLeft );
                        break;
                    case "TextRight":
                        this.textRight = (string)Utils.DeserializeProperty(entry, typeof(string), this.textRight);
                        break;
                    case "TextCenter":
                        this.textCenter = (string)Utils.DeserializeProperty(entry, typeof(string), this.textCenter);
                        break;
                    case "Height":
                        this.height = (int)Utils.DeserializeProperty(entry, typeof(int), this.height);
                        break;
                }
            }
        }

        /// <summary>
        /// Indicates that the <see cref="HeaderFooterPageSection.TextLeft"/> and the <see cref="HeaderFooterPageSection.TextRight"/>
        /// will be swapped on even pages.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This can be useful for duplex printing, where the left/right texts mirror one another on the even
        /// and odd pages. For example, text or a page number that is right-justified on odd pages and left-
        /// justified on the even pages.
        /// </para>
        /// <para class="body">
        /// Note: this does not affect the <see cref="HeaderFooterPageSection.TextCenter"/>.
        /// </para>
        /// </remarks>
        /// <seealso cref="HeaderFooterPageSection.TextLeft"/>
        /// <seealso cref="HeaderFooterPageSection.TextRight"/>
        /// <seealso cref="HeaderFooterPageSection.TextCenter"/>
        [DefaultValue(false)]
        [LocalizedDescription("LD_HeaderFooterPageSection_P_ReverseTextOnEvenPages")]
        [LocalizedCategory("LC_Appearance")]
        public bool ReverseTextOnEvenPages
        {
            // Setting the same value again returns early, so no property change notification is
            // raised.
            get { return this.reverseTextOnEvenPages; }
            set
            {
                if (value == this.reverseTextOnEvenPages)
                    return;

                this.reverseTextOnEvenPages = value;
                this.NotifyPropChange(UltraPrintDocumentPropertyIds.ReverseTextOnEvenPages);
            }
        }

        /// <summary>
        /// Gets or sets the string that appears in the left side of the header or footer.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The following tokens can be used in the string to represent info about the page, the
        /// document or the print job:
        /// </para>
        /// <UL>
        /// <LI><see cref="UltraPrintDocument.PageNumberToken"/></LI>
        /// <LI><see cref="UltraPrintDocument.DatePrintedToken"/></LI>
        /// <LI><see cref="UltraPrintDocument.TotalPagesToken"/></LI>
        /// <LI><see cref="UltraPrintDocument.UserNameToken"/></LI>
        /// <LI><see cref="UltraPrintDocument.TimePrintedToken"/></LI>
        /// </UL>
        /// <para class="body">
        /// Token names are case sensitive. Unrecognized tokens are ignored.
        /// </para>
        /// </remarks>
        [DefaultValue(null)]
        [Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
        [LocalizedDescription("LD_HeaderFooterPageSection_P_TextLeft")]
        [LocalizedCategory("LC_Appearance")]
        public string TextLeft
        {
            get
            {
                return this.textLeft;
            }

            set
            {
                // Comparing with == on strings checks content, so assigning an equal string does
                // not notify.
                if ( value == this.textLeft )
                    return;

                this.textLeft = value;
                this.NotifyPropChange(UltraPrintDocumentPropertyIds.TextLeft);
            }
        }

        /// <summary>
        /// A null string and an empty string both count as no text, so an empty side is skipped
        /// when printing.
        /// </summary>
        private bool HasTextLeft
        {
            get
            {
                return this.textLeft != null && this.textLeft.Length > 0;
            }
        }

        /// <summary>
        /// Gets or sets the string that appears in the middle of the header or footer.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The following tokens can be used in the string to represent info about the page, the
        /// document or the print job:
        /// </para>
        /// <UL>
        ///     <LI><see cref="UltraPrintDocument.PageNumberToken"/></LI>
        ///     <LI><see cref="UltraPrintDocument.DatePrintedToken"/></LI>
        ///     <LI><see cref="UltraPrintDocument.TotalPagesToken"/></LI>
        ///     <LI><see cref="UltraPrintDocument.UserNameToken"/></LI>
        ///     <LI><see cref="UltraPrintDocument.TimePrintedToken"/></LI>
        /// </UL>
        /// <para class="body">
        /// Token names are case sensitive. Unrecognized tokens are ignored.
        /// </para>
        /// </remarks>
        [DefaultValue(null)]
        [Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
        [LocalizedDescription("LD_HeaderFooterPageSection_P_TextCenter")]
        [LocalizedCategory("LC_Appearance")]
        public string TextCenter
        {
            get
            {
                return this.textCenter;
            }

            set
            {
                if (value == this.textCenter)
                    return;

                this.textCenter = value;
                this.NotifyPropChange(UltraPrintDocumentPropertyIds.TextCenter);
            }
        }

        private bool HasTextCenter
        {
            get
            {
                return this.textCenter != null && this.textCenter.Length > 0;
            }
        }

        /// <summary>
        /// Gets or sets the string that appears in the right side of the header or footer.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The following tokens can be used in the string to represent info about the page, the
        /// document or the print job:
        /// </para>
        /// <UL>
        ///     <LI><see cref="UltraPrintDocument.PageNumberToken"/></LI>
        ///     <LI><see cref="UltraPrintDocument.DatePrintedToken"/></LI>
        ///     <LI><see cref="UltraPrintDocument.TotalPagesToken"/></LI>
        ///     <LI><see cref="UltraPrintDocument.UserNameToken"/></LI>
        ///     <LI><see cref="UltraPrintDocument.TimePrintedToken"/></LI>
        /// </UL>
        /// <para class="body">
        /// Token names are case sensitive. Unrecognized tokens are ignored.
        /// </para>
        /// </remarks>
        [DefaultValue(null)]
        [Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
        [LocalizedDescription("LD_HeaderFooterPageSection_P_TextRight")]
        [LocalizedCategory("LC_Appearance")]
        public string TextRight
        {
            get
            {
                return this.textRight;
            }

            set
            {
                if (value == this.textRight)
                    return;

                this.textRight = value;
                this.NotifyPropChange(UltraPrintDocumentPropertyIds.TextRight);
            }
        }

        private bool HasTextRight
        {
            get
            {
                return this.textRight != null && this.textRight.Length > 0;
            }
        }

        /// <summary>
        /// True when at least one of the three strings is non-empty. When false,
        /// CalculateTextHeight returns 0 without measuring.
        /// </summary>
        private bool HasText
        {
            get
            {
                return this.HasTextLeft || this.HasTextCenter || this.HasTextRight;
            }
        }

        /// <summary>
        /// Gets or sets the height of the <see cref="HeaderFooterPageSection"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Height can be set to 0 to hide the header or footer for this section. 
        /// When -1 is set, the height is ignored and the height of the section is dynamically calculated based off the text in the header or footer.
        /// </p>
        /// <p class="note">
        /// <b>Note:</b> Once the document has been printed, the Height cannot be changed.
        /// If attempted an InvaldOperationException would be thrown.
        /// </p>
        /// </remarks>
        /// <seealso cref="PageSection.Reset"/>
        /// <seealso cref="PageSection.HeightHint"/>
        /// <seealso cref="HeaderFooterPageSection.TextCenter"/>
        /// <seealso cref="HeaderFooterPageSection.TextLeft"/>
        /// <seealso cref="HeaderFooterPageSection.TextRight"/>
        [DefaultValue(SectionHeightDefault)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_HeaderFooterPageSection_P_Height")]
        public int Height
        {
            get { return this.height; }
            set
            {
                // The document check runs only when the value actually changes and a document is
                // attached. Reset sets Height through this setter, so it can reach the same check.
                if (this.Document != null && this.height != value)
                    this.Document.VerifyPageSectionSizeChangeSupported();

                this.height = value;
            }
        }

        /// <summary>
        /// Indicates if properties on this Object have values that may require serialization.
        /// </summary>
        /// <seealso cref="PageSection.ShouldSerialize"/>
        public override bool ShouldSerialize()
        {
            // These conditions must match the ones in GetObjectData so that ShouldSerialize
            // reports exactly the values that will be written.
            return base.ShouldSerialize() ||
                   this.reverseTextOnEvenPages != false ||
                   this.textLeft != null ||
                   this.textCenter != null ||
                   this.height != SectionHeightDefault ||
                   this.textRight != null;
        }

        /// <summary>
        /// Resets this class to its default settings.
        /// </summary>
        /// <seealso cref="PageSection.Reset"/>
        public override void Reset()
        {
            // The setters are used here rather than the fields so that each changed value raises
            // its notification. base.Reset runs last, after this class's values are cleared.
            this.TextLeft = null;
            this.TextRight = null;
            this.TextCenter = null;
            this.ReverseTextOnEvenPages = false;
            this.Height = SectionHeightDefault;

            base.Reset();
        }

        /// <summary>
        /// Prints the header or footer.
        /// </summary>
        /// <param name="g">The Graphics used for this print operation. The page unit is set to GraphicsUnit.Pixel.</param>
        /// <param name="sectionRect">The designated area for this section.</param>
        /// <param name="clientRect">The designated area for the client area (body).</param>
        /// <seealso cref="PageSection.PrintSection"/>
        public override void PrintSection( Graphics g, Rectangle sectionRect, Rectangle clientRect )
        {
            // A height of 0 skips base.PrintSection as well, so nothing from the base print step
            // is drawn for a hidden section.
            if ( this.Height == 0 )
                return;

            base.PrintSection( g, sectionRect, clientRect );

            if ( this.Document == null )
                return;

            Rectangle workRect			= this.GetSectionArea( sectionRect, PageSectionArea.WithinPadding );

            // we weren't able to fit the section width and given gutters so don't draw anything
            //
            if (workRect.Width <= 0 || workRect.Height <= 0)
            {
                return;
            }

            // The base font is Control.DefaultFont, which is shared. It is only read and is never
            // disposed here.
            Font sourceFont             = HeaderFooterPageSection.BaseFont;
            Font renderFont             = sourceFont;
            AppearanceData sectionAppearance = new AppearanceData();
            AppearancePropFlags requestProps = AppearancePropFlags.AllRender;

            this.ResolveAppearance(ref sectionAppearance, ref requestProps);

            Color sectionForeColor = Color.Empty;
            
            // CreateFont can return null when the appearance specifies no font changes. In that
            // case the base font is used directly.
            renderFont = sectionAppearance.CreateFont( sourceFont );

            if (renderFont == null)
                renderFont = sourceFont;

            sectionForeColor = sectionAppearance.ForeColor;

            // An empty fore colour falls back to ControlText. A system colour is then converted to
            // a fixed ARGB value before AdjustColor applies the document's PrintColorStyle.
            if ( sectionForeColor.IsEmpty )
                sectionForeColor = SystemColors.ControlText;

            if ( sectionForeColor.IsSystemColor )
                sectionForeColor = Color.FromArgb(sectionForeColor.ToArgb());

            sectionForeColor = DrawUtility.AdjustColor(sectionForeColor, this.Document.PrintColorStyle, false);

            StringFormat stringFormat = null;
            SolidBrush sectionBrush = null;

            try
            {
                // One StringFormat is shared by all three texts. Each block below sets Alignment
                // before drawing so that the previous text's alignment does not carry over.
                stringFormat = HeaderFooterPageSection.CreateStringFormat(ref sectionAppearance);
                sectionBrush = new SolidBrush(sectionForeColor);

                // Reversal applies only when the option is on and the current page number is even.
                // For example, on page 4 the left text is aligned far (right) and the right text
                // near (left), while on page 5 they are normal. The centre text is never affected.
                bool reverse = ( this.reverseTextOnEvenPages && this.Document.PageNumber%2 == 0 );

                if ( this.HasTextLeft )
                {
                    if ( stringFormat != null )
                        stringFormat.Alignment = reverse ? StringAlignment.Far : StringAlignment.Near;

                    string finalText = this.Document != null
                       ? this.Document.GetFormattedHeaderFooterString(this, this.textLeft)
                       : this.GetFormattedString( this.textLeft );

                    HeaderFooterPageSection.PrintText( g, this.GetFormattedString( finalText ), renderFont, sectionBrush, workRect, stringFormat );
                }

                if ( this.HasTextCenter )
                {
                    if ( stringFormat != null )
                        stringFormat.Alignment = StringAlignment.Center;

                    string finalText = this.Document != null
                        ? this.Document.GetFormattedHeaderFooterString(this, this.textCenter)
                        : this.GetFormattedString( this.textCenter );

                    HeaderFooterPageSection.PrintText( g, finalText, renderFont, sectionBrush, workRect, stringFormat );
                }

                if ( this.HasTextRight )
                {
                    if ( stringFormat != null )
                        stringFormat.Alignment = reverse ? StringAlignment.Near : StringAlignment.Far;

                    string finalText = this.Document != null
                        ? this.Document.GetFormattedHeaderFooterString(this, this.textRight)
                        : this.GetFormattedString( this.textRight );

                    HeaderFooterPageSection.PrintText( g, finalText, renderFont, sectionBrush, workRect, stringFormat );
                }
            }
            finally
            {
                // The render font is disposed only when CreateFont produced a new instance. The
                // shared base font must stay alive for later pages.
                if (renderFont != sourceFont)
                    renderFont.Dispose();

                if (sectionBrush != null )
                    sectionBrush.Dispose();

                if ( stringFormat != null )
                    stringFormat.Dispose();
            }
        }

        /// <summary>
        /// Gets the serialization data for this object.
        /// </summary>
        /// <param name="info">SerializationInfo instance.</param>
        /// <param name="context">StreamingContext instance.</param>
        [SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter = true )]
        protected override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // Only non-default values are written, so a section left at its defaults adds nothing
            // beyond what the base class writes.
            if ( this.ReverseTextOnEvenPages != false )
                Utils.SerializeProperty( info, "ReverseTextOnEvenPages", this.ReverseTextOnEvenPages );

            if ( this.TextLeft != null )
                Utils.SerializeProperty( info, "TextLeft", this.TextLeft);

            if ( this.TextRight != null )
                Utils.SerializeProperty( info, "TextRight", this.TextRight );

            if ( this.TextCenter != null )
                Utils.SerializeProperty( info, "TextCenter", this.TextCenter );

            if (this.Height != SectionHeightDefault)
                Utils.SerializeProperty(info, "Height", this.Height);        

            // The base class data is added after this class's entries, into the same
            // SerializationInfo.
            base.GetObjectData( info, context );
        }

        /// <summary>
        /// Initializes this object from another instance.
        /// </summary>
        /// <param name="source">Another instance from which to initialize.</param>
        /// <seealso cref="PageSection.Reset"/>
        public override void InitializeFrom(PageSection source)
        {
            // This copies the fields directly, so no change notifications are raised and the
            // Height verification is bypassed. When the source is not a HeaderFooterPageSection,
            // only the base settings are copied.
            base.InitializeFrom(source);

            HeaderFooterPageSection sourceHF = source as HeaderFooterPageSection;

            if (sourceHF == null)
                return;

            this.textCenter = sourceHF.textCenter;
            this.textLeft = sourceHF.textLeft;
            this.textRight = sourceHF.textRight;
            this.reverseTextOnEvenPages = sourceHF.reverseTextOnEvenPages;
            this.height = sourceHF.height;
        }

        /// <summary>
        /// Formats a string by replacing any tokens.
        /// </summary>
        /// <param name="original">The string to be modified.</param>
        /// <returns>A new string with any tokens replaced</returns>
        /// <seealso cref="HeaderFooterPageSection.TextCenter"/>
        /// <seealso cref="HeaderFooterPageSection.TextLeft"/>
        /// <seealso cref="HeaderFooterPageSection.TextRight"/>
        internal string GetFormattedString( string original )
        {
            // A null or empty string, or a section with no document, is returned unchanged without
            // any token replacement.
            if ( original == null || this.Document == null || original.Length == 0 )
                return original;

            StringBuilder sb = new StringBuilder( original );

            // "<#>" is accepted as a short form of the page number token, and "<##>" below as a
            // short form of the total pages token.
            sb.Replace(UltraPrintDocument.PageNumberToken, this.Document.PageNumber.ToString());
            sb.Replace("<#>", this.Document.PageNumber.ToString());

            // The date and time come from the print start time, so every page shows the same
            // value. "d" and "t" are the short date and short time patterns of the current
            // culture.
            sb.Replace(UltraPrintDocument.DatePrintedToken, this.Document.PrintStartTime.ToString("d"));
            sb.Replace(UltraPrintDocument.UserNameToken, Environment.UserName);
            sb.Replace(UltraPrintDocument.TimePrintedToken, this.Document.PrintStartTime.ToString("t"));

            // When the total page count is unknown, the total pages tokens are left in the text as
            // literal characters.
            Nullable<int> total = this.Document.TotalNumberOfPagesInternal;
            if ( total != null )
            {
                sb.Replace( UltraPrintDocument.TotalPagesToken, total.Value.ToString() );
                sb.Replace("<##>", total.Value.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// This returns the tallest of the three texts, each measured as wrapped to maxWidth and
        /// rounded to whole pixels. For example, measured heights of 14.4, 28.6 and 0 give 29.
        /// </summary>
        private int CalculateTextHeight( Graphics g, int maxWidth )
        {
            if ( !this.HasText )
                return 0;

            double max = 0;
            Font sourceFont             = HeaderFooterPageSection.BaseFont;
            Font renderFont             = sourceFont;
            StringFormat stringFormat   = null;

            AppearanceData sectionAppearance = new AppearanceData();
            AppearancePropFlags requestProps = AppearancePropFlags.AllRender;
            this.ResolveAppearance( ref sectionAppearance, ref requestProps );

            try
            {
                renderFont = sectionAppearance.CreateFont( sourceFont );

                if ( renderFont == null )
                    renderFont = sourceFont;

                stringFormat = HeaderFooterPageSection.CreateStringFormat( ref sectionAppearance );

                // These checks are for null only, so an empty string is still measured. It
                // contributes whatever height MeasureString returns for it.
                if ( this.textLeft != null )
                    max = System.Math.Max( max, System.Math.Round( DrawUtility.MeasureString( g, this.textLeft,   renderFont, maxWidth, stringFormat, GdiDrawStringFlags.IsPrinting ).Height ) );

                if ( this.textCenter != null )
                    max = System.Math.Max( max, System.Math.Round( DrawUtility.MeasureString( g, this.textCenter, renderFont, maxWidth, stringFormat, GdiDrawStringFlags.IsPrinting ).Height ) );

                if ( this.textRight != null )
                    max = System.Math.Max( max, System.Math.Round( DrawUtility.MeasureString( g, this.textRight,  renderFont, maxWidth, stringFormat, GdiDrawStringFlags.IsPrinting ).Height ) );
            }
            finally
            {
                if ( renderFont != sourceFont )
                    renderFont.Dispose();

                if ( stringFormat != null )
                    stringFormat.Dispose();
            }

            return ( int ) System.Math.Round( max );
        }

        private static Font BaseFont
        {
            get
            {
                return Control.DefaultFont;
            }
        }

        /// <summary>
        /// FitBlackBox is always set. LineLimit is added only when the appearance's trimming calls
        /// for it, and character trimming is the fallback.
        /// </summary>
        private static StringFormat CreateStringFormat( ref AppearanceData appearance )
        {
            StringFormatFlags sff = StringFormatFlags.FitBlackBox;
            StringTrimming sfTrim = Utilities.TextToStringTrimming(appearance.TextTrimming, StringTrimming.Character);

            bool lineLimit = Utilities.IsLineLimit(appearance.TextTrimming);

            if ( lineLimit )
                sff |= StringFormatFlags.LineLimit;

            StringFormat sf = new StringFormat( sff );
            sf.Trimming = sfTrim;

            switch ( appearance.TextVAlign )
            {
                // Default is treated the same as Top.
                case VAlign.Default:
                case VAlign.Top:
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case VAlign.Middle:
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case VAlign.Bottom:
                    sf.LineAlignment = StringAlignment.Far;
                    break;
            }

            return sf;
        }

        internal Rectangle CalculateSectionRect( Rectangle availableRect, Graphics g )
        {
            int height;

            // A fixed height, including 0, is used as is. Only -1 triggers text measurement.
            if( this.Height != SectionHeightDefault )
            {
                height = this.Height;
            }
            else
            {
                Rectangle workRect = GetSectionArea( availableRect, PageSectionArea.WithinPadding );

                height = CalculateTextHeight( g, workRect.Width );
                // The result covers the whole section, not just the text area. For example, with
                // an available height of 100 and a work-area height of 90, a text height of 20
                // becomes a section height of 30.
                height += availableRect.Height - workRect.Height; // add in any space above the work area for the whole section
            }

            Rectangle rect = new Rectangle( availableRect.X, availableRect.Y, availableRect.Width, height );

            // Headers start at the top of the available area. Footers are moved so that their
            // bottom edge meets the bottom of the available area.
            if ( !this.isHeader )
                DrawUtility.AdjustVAlign(VAlign.Bottom, ref rect, availableRect);

            return rect;
        }

        /// <summary>
        /// This holds one wrapped line of text together with its size, rounded up to whole pixels
        /// by Size.Ceiling.
        /// </summary>
        private struct LineInfo
        {
            private string text;
            private Size size;

            internal LineInfo( string text, SizeF size )
            {
                this.text = text;
                this.size = Size.Ceiling( size );
            }

            public Size Size
            {
                get { return this.size; }
            }

            public string Text
            {
                get { return this.text; }
            }
        }

        private static void PrintText( Graphics g, string text, Font font, SolidBrush brush, Rectangle workRect, StringFormat sf )
        {
            SizeF sizeF = g.MeasureString( text, font, PointF.Empty, sf );
            Size size = Size.Ceiling( sizeF );

            // Text that fits the work area's width is drawn once, at an anchor point. Otherwise it
            // is split into lines and drawn in the else branch.
            if ( size.Width < workRect.Width )
            {
                // Center the text manually because centering in a rectangle
                // results in a non centered string, probably due to rounding errors
                //
                Point textLocation;
                if ( sf == null )
                    textLocation = workRect.Location;
                else
                {
                    textLocation = GetHeaderFooterTextPoint(workRect, sf);
                }

                g.DrawString( text, font, brush, textLocation, sf );
            }
            else
            {
                // Because the shared StringFormat is cloned, NoWrap and word trimming affect only
                // this measurement and the caller's format stays unchanged.
                StringFormat sfClone = new StringFormat( sf );
                sfClone.FormatFlags |= StringFormatFlags.NoWrap;
                sfClone.Trimming = StringTrimming.Word;

                int linesFilled = int.MaxValue;
                int charactersFitted;

                List<LineInfo> wrapped = new List<LineInfo>();
                sizeF = g.MeasureString( text, font, workRect.Size, sfClone, out linesFilled, out charactersFitted );

                // The loop stops once the measurement reports zero for the remaining text.
                while ( linesFilled > 0 )
                {
                    string lineStr = text.Substring( 0, linesFilled );
                    wrapped.Add( new LineInfo( lineStr, size ) );

                    text = text.Substring( linesFilled );
                    sizeF = g.MeasureString( text, font, workRect.Size, sfClone, out linesFilled, out charactersFitted );
                }

                // All wrapped lines use the same horizontal anchor, so left, centre or right
                // alignment applies to each line.
                Point loc = HeaderFooterPageSection.GetHeaderFooterTextPoint(workRect, sf);
                
                foreach ( LineInfo line in wrapped )
                {
                    g.DrawString( line.Text, font, brush, loc, sf );
                    // The lines are spaced evenly over the full work-area height. For example, 3
                    // lines in a 60 pixel area are drawn 20 pixels apart.
                    loc.Y += workRect.Height / wrapped.Count;
                }
            }
        }

        /// <summary>
        /// DrawString is called with a point, so the alignment is applied relative to this point.
        /// The point is therefore the left edge, the horizontal centre or the right edge of the
        /// work area, always at its top. Vertical alignment comes only from the LineAlignment of
        /// the StringFormat.
        /// </summary>
        private static Point GetHeaderFooterTextPoint(Rectangle workRect, StringFormat sf)
        {
            Point textLocation;
            switch (sf.Alignment)
            {
                case StringAlignment.Near:
                    textLocation = workRect.Location;
                    break;
                case StringAlignment.Center:
                    textLocation = new Point(workRect.Left + workRect.Width / 2, workRect.Top);
                    break;
                case StringAlignment.Far:
                    textLocation = new Point(workRect.Right, workRect.Top);
                    break;
                default:
                    textLocation = workRect.Location;
                    break;
            }

            return textLocation;
        }
    }
}
