using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;


namespace Infragistics.Win.FormattedLinkLabel
{
	#region ParsedFormattedTextValue

	/// <summary>
	/// Represents a class capable of parsing the the FormattedLinkLabel 
	/// tag into a raw text and into a graurally more structured tree of nodes.
	/// </summary>
	/// <remarks>
    /// <p class="body">
	/// The <see cref="ParsedFormattedTextValue"/> class is used to parse (during 
	/// Constructor call) a string containing raw text as well as control tags/or 
	/// well formed XML that could contain the following:
	/// <item><b>a</b> - HTML anchor tags. The only attributes that are supported 
	/// are <c>href</c> and <c>target</c>. These have standard meanings. The default 
	/// <c>target</c> value depends on the current runtime environment. For 
	/// <see cref="UltraFormattedLinkLabel"/> it is "_self" while for 
	/// <see cref="UltraWinEmbeddableFormattedLinkLabel"/> and <see cref="WebFormattedLinkLabel"/> 
	/// it is "_blank".</item>
	/// <item><b>img</b> - HTML image tags. The supported attributes are 
	/// <c>src</c>, <c>width</c>, <c>height</c>, <c>alt</c>, <c>title</c> and <c>vspace</c>. 
	/// The src attribute is required and is used to resolve the location of the 
    /// image. The width and height attributes, if specified, may be used to control 
    /// the size of the image. The vspace attribute can be used to adjust the location 
    /// of the image vertically on the line. If there is not enough room for the image 
    /// the vertical space is increased. The title and alt attributes are only used 
    /// for images in the formatted text as tool tip text, however these can be 
    /// overriden by nested anchor tags.</item>
	/// <item><b>u</b> - HTML underline tag</item>
	/// <item><b>s</b> - HTML strikeout tag</item>
	/// <item><b>br</b> - HTML break line tag</item>
	/// <item><b>p</b> - HTML paragraph tag</item>
	/// <item><b>pre</b> - HTML pre-formatted tag</item>
	/// <item><b>div</b> - HTML div tag</item>
	/// <item><b>sub</b> - HTML subscript tag</item>
	/// <item><b>sup</b> - HTML superscript tag</item>
    /// </p>
	/// </remarks>
	/// <version>6.2</version>
	[ System.ComponentModel.TypeConverter( typeof(ParsedFormattedTextValue.TypeConverter) ) ]
	public class ParsedFormattedTextValue
	{
		private NodeRoot rootNode;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ParsedFormattedTextValue"/> class. 
		/// </summary>
		/// <param name="formattedText">The <see cref="System.String"/> value that is to be parsed.</param>
		public ParsedFormattedTextValue( string formattedText )
		{
			// Parser.Parse signals failure by returning null, and this constructor turns that into
			// an ArgumentException. A constructed instance always has a non-null root.
			this.rootNode = Parser.Parse( formattedText );

			if ( this.rootNode == null )
				throw new ArgumentException( "Specified formatted text is not in correct format.", "formattedText" );
		}

		/// <summary>
		/// Private constructor
		/// </summary>
		private ParsedFormattedTextValue( NodeRoot rootNode )
		{
			// Every instance keeps a non-null root. RootNode, GetText, IsLink and CalcSize use it
			// without checking.
			if ( rootNode == null )
				throw new ArgumentNullException();

			this.rootNode = rootNode;
		}

		/// <summary>
		/// Returns the ParsedFormattedTextValue.ValueType equivalent of the TreatValueAs enum.
		/// </summary>
		internal static ParsedFormattedTextValue.ValueType ToValueType( TreatValueAs treatValueAs )
		{
			switch ( treatValueAs )
			{
				case TreatValueAs.FormattedText:
					return ParsedFormattedTextValue.ValueType.FormattedText;
				case TreatValueAs.URL:
					return ParsedFormattedTextValue.ValueType.URL;
				default:
					return ParsedFormattedTextValue.ValueType.AutoDetect;
			}
		}

		private static ParsedFormattedTextValue AutoDetectAndParse( object value, ParsedFormattedTextValue.ValueType valueType, out Exception error )
		{
			error = null;

			ParsedFormattedTextValue tmp = value as ParsedFormattedTextValue;
			// An already parsed value is returned as the same instance, not a copy, whatever
			// valueType says.
			if ( tmp != null )
				return tmp;

            // Uri instance?
            if (ValueType.AutoDetect == valueType || ValueType.URL == valueType)
            {
                // uri
                if (value is Uri)
                {
                    Uri u = (Uri)value;
                    // A Uri object is re-entered as a string with URL forced, so it always becomes
                    // an anchor and is never probed for markup.
                    return AutoDetectAndParse(u.ToString(), ValueType.URL, out error);
                }
            }

            // A null value becomes a null string. It skips every check and falls through to
            // ParseRawText, which produces an empty root.
            string formattedText = value != null ? value.ToString() : null;

            if (!string.IsNullOrEmpty(formattedText))
            {
                // formatted text?
                if (ValueType.AutoDetect == valueType || ValueType.FormattedText == valueType)
                {
                    bool isFormattedText = (ValueType.FormattedText == valueType);

                    if (ValueType.AutoDetect == valueType)
                    {
                        // Do a quick test for tags or known entities

                        StringBuilder pattern = new StringBuilder(@"(\<[a-zA-Z].*\>)|");
                        for (int i = 0; i < Parser.Entities.Length; i += 2)
                        {
                            pattern.Append(@"(&");
                            pattern.Append(Parser.Entities[i]);
                            pattern.Append(@";)|");
                        }
                        // Remove the last |
                        pattern.Remove(pattern.Length - 1, 1);

                        // Singleline lets ".*" cross line breaks, so a tag opened on one line and
                        // closed on a later one still counts as markup.
                        System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern.ToString(), System.Text.RegularExpressions.RegexOptions.Singleline);
                        if (r.IsMatch(formattedText))
                            isFormattedText = true;
                    }

                    if (isFormattedText)
                    {
                        ParsedFormattedTextValue val = ParseFormattedText(formattedText, out error);
                        // A parse error is returned (as null with error set) rather than falling
                        // back to URL or raw text. Only the case with no result and no error,
                        // which ParseFormattedText never produces, would fall through.
                        if (null != val || error != null)
                            return val;
                    }
                }

                // url?
                if (ValueType.AutoDetect == valueType || ValueType.URL == valueType)
                {
                    bool isURL = (ValueType.URL == valueType);

                    if (ValueType.AutoDetect == valueType)
                    {
                        Uri uri;
                        // In auto mode only absolute URIs become links. Relative paths such as
                        // "page.htm" are kept as raw text.
                        isURL = Uri.TryCreate(formattedText, UriKind.Absolute, out uri);
                    }

                    if (isURL)
                    {
                        // The anchor's href and its visible text are the same string, exactly as
                        // given, with no trimming or escaping.
                        NodeAnchor anchor = new NodeAnchor();
                        anchor.HRef = formattedText;
                        anchor.AddChildNode(new NodeText(formattedText));

                        NodeRoot root = new NodeRoot();
                        root.AddChildNode(anchor);
                        return new ParsedFormattedTextValue(root);
                    }
                }
            }

			// Fallback on parsing as raw string. Line breaks become break line nodes.
			return ParseRawText( formattedText );
		}

		internal static ParsedFormattedTextValue ParseRawText( string str )
		{
			NodeRoot rootNode = new NodeRoot();
			ParsedFormattedTextValue.ParseRawTextHelper( rootNode, str );
			return new ParsedFormattedTextValue( rootNode );
		}

		internal static void ParseRawTextHelper( NodeBase parentNode, string str )
		{
			// Null or empty input adds no children, so the parent keeps what it already had.
			if ( str != null && str.Length > 0 )
			{
				string split = "\n";
				string[] parts = Parser.SplitString( str, split );
				// A null result from SplitString means there is no separator in the text, and the
				// whole string becomes one text node.
				if ( null == parts )
				{
					NodeText node = new NodeText( str );
					parentNode.AddChildNode( node );
					FormattedTextEditInfo.NormalizeTextNodeForConsecutiveSpaces( node );
					return;
				}

				// Step through each of the parts, and handle newline chars and general text.
				// Add each of these parts as children of the parent node passed in.
				NodeBase lastNode = parentNode.LastChildNode;
				for ( int i = 0; i < parts.Length; i++ )
				{
					string text = parts[i];

					// Handle line breaks (\n)
					if ( split == text )
					{
						NodeBreakLine lineBreak = new NodeBreakLine();
						parentNode.InsertChildNode( lastNode, lineBreak );
						lastNode = lineBreak;
					}
					else
					{                           
						// Lines may be delimited by CR+LF. Ignore any CRs around the text so
						// that they don't end up as unexpected blank lines.
						// 
						text = text.Trim( '\r' );

						if( false == string.IsNullOrEmpty( text ) )
						{
							NodeText textNode = new NodeText( text );
							parentNode.InsertChildNode( lastNode, textNode );
							// NormalizeTextNodeForConsecutiveSpaces returns the last node inserted 
							// which could be different node than the one passed in.
							//
							lastNode = FormattedTextEditInfo.NormalizeTextNodeForConsecutiveSpaces( textNode );
						}
					}
				}
			}

		}

		internal static ParsedFormattedTextValue ParseFormattedText( string formattedText, out Exception error )
		{
			error = null;
			// Attempt to parse the tag
			try
			{
				// Exceptions thrown by the parser are caught and returned through error, so this
				// method never throws to the caller.
				NodeRoot root = Parser.Parse( formattedText );

				if ( null != root )
					return new ParsedFormattedTextValue( root );

				// Provide an error message.
				// 
				error = new Exception( "Unknown error." );
			}
			catch ( Exception ex )
			{
				error = ex;
			}

			return null;
		}

		/// <summary>
		/// Static method for parsing the specified <paramref name="value"/>.
		/// </summary>
		/// <param name="value">Value to be parsed.</param>
		/// <param name="valueType">Specifies how the <paramref name="value"/> object is to be treated.</param>
		/// <param name="error">Receives the error if there was an error parsing the <paramref name="value"/>.</param>
		/// <returns>A <see cref="ParsedFormattedTextValue"/> if the value could be parsed properly.</returns>
		public static ParsedFormattedTextValue Parse( object value, ParsedFormattedTextValue.ValueType valueType, out Exception error )
		{
			return AutoDetectAndParse( value, valueType, out error );
		}

		/// <summary>
		/// Retrieves the text from the members of the collection.
		/// </summary>
		/// <param name="withoutFormatting">True if the formatting should be ignored</param>
		/// <returns>The formatted text</returns>
		public string GetText( bool withoutFormatting )
		{
			return this.RootNode.GetText( withoutFormatting );
		}

		#region RootNode

		internal NodeRoot RootNode
		{
			get { return rootNode; }
		}

		#endregion // RootNode
        
		#endregion // Constructor

		#region Base Overrides

		/// <summary>
		/// Returns the string equivalent of this class.
		/// </summary>
		/// <returns>A <see cref="System.String"/> containing the text from all 
		/// nodes in the collection.</returns>
		public override string ToString()
		{
			return this.GetText( false );
		}
		#endregion // Base Overrides

		#region Public Methods

		#region Clone

		internal ParsedFormattedTextValue Clone()
		{
			// The subtree is deep-copied so that edits to the clone's nodes do not reach this
			// instance.
			NodeRoot root = (NodeRoot)this.RootNode.CloneSubtree();

			return new ParsedFormattedTextValue( root );
		}
		#endregion // Clone

		#region ImageFromURI

		/// <summary>
		/// Returns an image from the specified URI.
		/// </summary>
		/// <param name="imageURI">A <see cref="System.String"/> containing the URI of the image.</param>
		/// <param name="error">Receives an <see cref="System.Exception"/>if there is an error.</param>
		/// <returns>An <see cref="System.Drawing.Image"/> or null.</returns>
		public static Image ImageFromURI( string imageURI, out Exception error )
		{
            return FormattedTextUtils.ImageFromURI(imageURI, out error, null);
		}
		#endregion // ImageFromURI
        
		#region CalcSize

		/// <summary>
		/// Returns the rectangle that contains the text.
		/// </summary>
		/// <param name="graphics">Graphics object used to measure the text.</param>
		/// <param name="baseFont">Base font used to render the formatted text.</param>
		/// <param name="defaultAppearance">The default appearance from the owner of this object or from the <see paramref="control"/></param>
		/// <param name="widthConstraint">For <c>int.MaxValue</c> no wrapping is performed. For any other value passed in the text is wrapped to fit within this width constraint.</param>
		/// <param name="gdiDrawStringFlags">Specifies how the owner's control draws its text.</param>
		/// <returns>The clip bounds of the formatted text</returns>
		public Size CalcSize( Graphics graphics, Font baseFont, ref AppearanceData defaultAppearance, int widthConstraint, GdiDrawStringFlags gdiDrawStringFlags )
		{
			return this.CalcSize( graphics, baseFont, ref defaultAppearance, widthConstraint, DefaultableBoolean.Default, gdiDrawStringFlags );
		}


		/// <summary>
		/// Returns the rectangle that contains the text.
		/// </summary>
		/// <param name="graphics">Graphics object used to measure the text.</param>
		/// <param name="baseFont">Base font used to render the formatted text.</param>
		/// <param name="defaultAppearance">The default appearance from the owner of this object or from the <see cref="Control"/></param>
		/// <param name="widthConstraint">For <c>int.MaxValue</c> no wrapping is performed. For any other value passed in the text is wrapped to fit within this width constraint.</param>
		/// <param name="wrapText">Whether text is wrapped or not.</param>
		/// <param name="gdiDrawStringFlags">Specifies how the owner's control draws its text.</param>
		/// <returns>The clip bounds of the formatted text</returns>
		public Size CalcSize( Graphics graphics, Font baseFont, ref AppearanceData defaultAppearance, int widthConstraint, DefaultableBoolean wrapText, GdiDrawStringFlags gdiDrawStringFlags )
		{
			// A lightweight owner provides font, appearance and flags, so the tree can be measured
			// with no control attached.
			IFormattedLinkLabelOwner owner = new CalcSizeOwner( baseFont, ref defaultAppearance, gdiDrawStringFlags, wrapText );
			return this.RootNode.CalcSize( owner, graphics, widthConstraint );
		}


		// Overload that takes in shouldIncludeSpaceAfterParagraph.
		//
		internal Size CalcSize( Graphics graphics, Font baseFont, ref AppearanceData defaultAppearance, int widthConstraint, DefaultableBoolean wrapText, GdiDrawStringFlags gdiDrawStringFlags, bool shouldIncludeSpaceAfterParagraph )
		{
			IFormattedLinkLabelOwner owner = new CalcSizeOwner( baseFont, ref defaultAppearance, gdiDrawStringFlags, wrapText, shouldIncludeSpaceAfterParagraph );
			return this.RootNode.CalcSize( owner, graphics, widthConstraint );
		}


		/// <summary>
		/// Returns the rectangle that contains the text.
		/// </summary>
		/// <param name="control">Control to derive the various measurement properties from for the text rendering.</param>
		/// <param name="defaultAppearance">The default appearance from the owner of this object or from the <see cref="Control"/></param>
		/// <param name="widthConstraint">For <c>int.MaxValue</c> no wrapping is performed. For any other value passed in the text is wrapped to fit within this width constraint.</param>
		/// <returns>The clip bounds of the formatted text</returns>
		public Size CalcSize( Control control, ref AppearanceData defaultAppearance, int widthConstraint )
		{
			return this.CalcSize( control, ref defaultAppearance, widthConstraint, DefaultableBoolean.Default );
		}


		/// <summary>
		/// Returns the rectangle that contains the text.
		/// </summary>
		/// <param name="control">Control to derive the various measurement properties from for the text rendering.</param>
		/// <param name="defaultAppearance">The default appearance from the owner of this object or from the <see cref="Control"/></param>
		/// <param name="widthConstraint">For <c>int.MaxValue</c> no wrapping is performed. For any other value passed in the text is wrapped to fit within this width constraint.</param>
		/// <param name="wrapText">Whether text is wrapped or not.</param>
		/// <returns>The clip bounds of the formatted text</returns>
		public Size CalcSize( System.Windows.Forms.Control control, ref AppearanceData defaultAppearance, int widthConstraint, DefaultableBoolean wrapText )
		{
			// The cached graphics must always be released, even if measuring throws, so the
			// release sits in finally.
			Graphics graphics = DrawUtility.GetCachedGraphics( control );
			try
			{
				return this.CalcSize( graphics, control.Font, ref defaultAppearance, widthConstraint, wrapText, DrawUtility.GetGdiDrawStringFlags( control ) );
			}
			finally
			{
				DrawUtility.ReleaseCachedGraphics( graphics );
			}
		}
		#endregion // CalcSize

        #region IsLink

        /// <summary>
        /// Returns true if the parsed value is a single link.
        /// </summary>
        public bool IsLink
        {
            get
            {
                NodeBase node = this.RootNode;

                // The walk descends only through formatting or block nodes that each have a single
                // child. Text beside an anchor, or a non-formatting wrapper, makes the result
                // false.
                while (node.IsFormattingNode || node is NodeBlock)
                {
                    if (node is NodeAnchor)
                        return true;

                    if (!node.HasSingleChild)
                        return false;

                    node = node.FirstChildNode;
                }

                return false;
            }
        }
        #endregion //IsLink

        #region ContainsLink

        /// <summary>
        /// Returns true if there are any links in the content.
        /// </summary>
        public bool ContainsLink
        {
            get { return this.GetLinkCount( this.RootNode ) > 0; }
        }

        /// <summary>
        /// This counts every anchor in the subtree, nested ones included. ContainsLink only tests
        /// whether the count is above zero.
        /// </summary>
        private int GetLinkCount(NodeBase n)
        {
            int count = 0;

            if (n is NodeAnchor)
                count++;

            if (n.HasChildNodes)
            {
                foreach (NodeBase child in n.ChildNodes)
                {
                    count += this.GetLinkCount(child);
                }
            }

            return count;
        }
        #endregion //ContainsLink

        #region Utility Functions

		/// <summary>
		/// Escapes any xml text
		/// </summary>
		public static string EscapeXML( string text )
		{
			return Parser.EscapeText( text );
		}

        #endregion //Utility Functions

		#endregion // Public Methods

		#region TypeConverter Class

		/// <summary>
		/// Custom TypeConverter for the ParsedFormattedTextValue object
		/// </summary>
		/// <seealso cref="ParsedFormattedTextValue"/>
		public class TypeConverter : System.ComponentModel.TypeConverter
		{
			#region CanConvertTo

			public override bool CanConvertTo( System.ComponentModel.ITypeDescriptorContext context, Type destinationType )
			{
				if ( typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) == destinationType ||
						typeof(string) == destinationType )
					return true;

				return base.CanConvertTo( context, destinationType );
			}
			#endregion // CanConvertTo

			#region ConvertTo

			public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( null == destinationType )
					throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_173" ) );

				if ( value is ParsedFormattedTextValue )
				{
					ParsedFormattedTextValue val = value as ParsedFormattedTextValue;
					
					if ( typeof( string ) == destinationType )
						return val.ToString();

					// The designer serializes the value as a call to the string constructor,
					// passing the formatted text from ToString, so reloading parses that text
					// again.
					if ( typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) == destinationType )
					{
						// Use the constructor that takes in a string as its only argument.
						//
						System.Reflection.ConstructorInfo cInfo = typeof( ParsedFormattedTextValue )
							.GetConstructor( new Type[] { typeof(string) } );

						if ( null != cInfo )
						{
							return new System.ComponentModel.Design.Serialization.InstanceDescriptor( 
								cInfo, new object[] { val.ToString() }, true );
						}
					}
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
			#endregion // ConvertTo

			#region CanConvertFrom
			public override bool CanConvertFrom( System.ComponentModel.ITypeDescriptorContext context, Type sourceType )
			{
				if ( typeof(string) == sourceType )
					return true;

				return base.CanConvertFrom( context, sourceType );
			}
			#endregion // CanConvertFrom

			#region ConvertFrom

			public override object ConvertFrom( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
			{
				if ( value is string )
					return new ParsedFormattedTextValue( value as string );

				if ( null == value )
					return new ParsedFormattedTextValue( string.Empty );

				return base.ConvertFrom( context, culture, value );
			}
			#endregion // ConvertFrom
		}
		#endregion // TypeConverter Class

		#region LinkLabelOwnerAdapter class

		/// <summary>
		/// Abstract adapter class used to implement the <see cref="IFormattedLinkLabelOwner"/>
		/// interface.
		/// </summary>
		/// <seealso cref="CalcSizeOwner"/>
		internal abstract class LinkLabelOwnerAdapter : IFormattedLinkLabelOwner
		{
			public abstract Font BaseFont { get; }
			/// <summary>
			/// The defaults describe an owner that is enabled, does not support links, has no image
			/// cache, has no base URL and has no visited links. Subclasses override only what they
			/// need.
			/// </summary>
			public virtual void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info) { }
			public virtual void OnLinkClicked(NodeAnchor node, MouseButtons mouseButtons) { }
			public virtual bool IsLinkVisited(NodeAnchor node) { return false; }
			public virtual bool IsEnabled { get { return true; } }
			public virtual bool AreLinksSupported { get { return false; } }
			public virtual ImageCache ImageCache { get { return null; } }
			public virtual DefaultableBoolean WrapText { get { return DefaultableBoolean.Default; } }
			public virtual string BaseURL { get { return null; } }
			public abstract GdiDrawStringFlags GdiDrawStringFlags { get; }


			public abstract bool ShouldIncludeSpaceAfterParagraph{ get; }
		}
		#endregion //LinkLabelOwnerAdapter class
    
		#region CalcSizeOwner class

		/// <summary>
		/// Class implementing the <see cref="IFormattedLinkLabelOwner"/>
		/// interface used when the owner is simply the <see cref="ParsedFormattedTextValue"/>
		/// object.
		/// </summary>
		/// <seealso cref="LinkLabelOwnerAdapter"/>
		internal class CalcSizeOwner : LinkLabelOwnerAdapter
		{
			#region Member Variables
			private Font baseFont;
			private AppearanceData defaultAppearance;
			private DefaultableBoolean wrapText;
			private GdiDrawStringFlags gdiDrawStringFlags;

			/// <summary>
			/// Space after paragraphs defaults to true. Only the five-argument constructor can turn
			/// it off.
			/// </summary>
			private bool shouldIncludeSpaceAfterParagraph = true;
			#endregion // Member Variables

			#region Constructor
			internal CalcSizeOwner( Font baseFont, ref AppearanceData defaultAppearance, GdiDrawStringFlags gdiDrawStringFlags, DefaultableBoolean wrapText )
			{
				this.gdiDrawStringFlags = gdiDrawStringFlags;
				this.defaultAppearance = defaultAppearance;
				this.baseFont = baseFont;
				this.wrapText = wrapText;
			}


			/// <summary>
			/// Constructor that takes in the shouldIncludeSpaceAfterParagraph parameter.
			/// </summary>
			internal CalcSizeOwner( 
				Font baseFont, 
				ref AppearanceData defaultAppearance, 
				GdiDrawStringFlags gdiDrawStringFlags, 
				DefaultableBoolean wrapText, 
				bool shouldIncludeSpaceAfterParagraph ) : this( baseFont, ref defaultAppearance, gdiDrawStringFlags, wrapText )
			{
				this.shouldIncludeSpaceAfterParagraph = shouldIncludeSpaceAfterParagraph;
			}
			#endregion // Constructor

			#region Base Class Overrides
			public override Font BaseFont { get { return this.baseFont; } }

			public override void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
			{
				// The default appearance is merged only in the base (None) context. The link
				// contexts resolve from the nodes alone.
				if (ResolveAppearanceContext.Context.None == info.context)
				{
					// Merge fills only the properties still flagged and clears the flags it sets.
					// This keeps values already resolved by the nodes.
					AppearanceData.Merge(ref appData, ref this.defaultAppearance, ref info.flags);
				}
			}

			public override GdiDrawStringFlags GdiDrawStringFlags { get { return gdiDrawStringFlags; } }

			public override DefaultableBoolean WrapText { get { return this.wrapText; } }

			public override bool ShouldIncludeSpaceAfterParagraph
			{
				get { return this.shouldIncludeSpaceAfterParagraph; }
			}
			#endregion // Base Class Overrides
		}
		#endregion // CalcSizeOwner class  
        
        #region ValueType enum
        /// <summary>
        /// Enumeration passed to the <see cref="ParsedFormattedTextValue.Parse"/> 
        /// method to specify how the value is to be parsed.
        /// </summary>
        /// <seealso cref="ParsedFormattedTextValue"/>
        public enum ValueType
        {
            /// <summary>
            /// The value type is to be automatically determined at run-time
            /// based on the actual value passed in.
            /// </summary>
            AutoDetect,

            /// <summary>
            /// The value is to be treated as raw text and no formatting tags
            /// will be honored.
            /// </summary>
            Raw,

            /// <summary>
            /// The value is to treated as a target <b>URL</b> and links will
            /// be created.
            /// </summary>
            URL,

            /// <summary>
            /// The value is to be treated as formatted text.
            /// </summary>
            FormattedText,
        }
        #endregion //ValueType enum
	}
    #endregion // ParsedFormattedTextValue
}
