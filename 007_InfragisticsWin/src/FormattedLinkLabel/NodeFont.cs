/*
 * An inline node for the "font" element. It holds a face name, colour and size read from
 * attributes and applies them to the appearance of its contents. When written back out, the colour
 * is converted to a string an XML reader can parse. It can also be turned into an equivalent span
 * style, or have attributes cleared by CSS-like names.
 */
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Text;
using System;

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class NodeFont : NodeInline
    {
        #region Private Vars

        /// <summary>
        /// Empty means no colour was given, and the value is then skipped in ResolveSelfAppearance.
        /// </summary>
        private Color color = Color.Empty;
        private string faceName;
        /// <summary>
        /// Stays null until a size attribute parses or the FontSize getter creates an empty
        /// instance.
        /// </summary>
        private StyleInfo.FontSizeInfo fontSize;

        #endregion // Private Vars

        #region XML

        public new const string XML_ELEMENT_NAME = "font";
        internal const string ATTRIBUTE_COLOR = "color";
        internal const string ATTRIBUTE_FACE = "face";
        internal const string ATTRIBUTE_SIZE = "size";

        public override string XmlElementName { get { return NodeFont.XML_ELEMENT_NAME; } }

        #endregion // XML

        #region Base Class Overrides
        public override bool IsFormattingNode { get { return true; } }
        #endregion //Base Class Overrides

        #region XML Support

        public override void GetAttributes(StringBuilder sb)
        {
            base.GetAttributes(sb);
            // Face and colour are passed to AppendAttribute even when they are null.
            Parser.AppendAttribute(sb, ATTRIBUTE_FACE, faceName);

            if (fontSize != null && !fontSize.IsDefault)
                Parser.AppendAttribute(sb, ATTRIBUTE_SIZE, fontSize.GetAttributeValueAsString());

            Parser.AppendAttribute(sb, ATTRIBUTE_COLOR, NodeFont.ConvertToString(this.Color) );
        }

        /// <summary>
        /// Returns null for Empty. For an opaque unnamed colour, the alpha byte is masked off, so
        /// (255,128,0) becomes 0xFF8000 and then "#ff8000". A translucent colour keeps its alpha
        /// through ColorConverter instead.
        /// </summary>
        internal static string ConvertToString(Color color)
        {
			// Color's ToString produces comma separated rgb triplets which cannot
			// be rendered as part of the XML. So convert the color to a named color, otherwise
			// produce a hex value, e.g. "#0a141e".
			//
            string typeConverterCompatibleStr = null;

			if ( ! color.IsEmpty )
			{
				if ( color.IsNamedColor )
					typeConverterCompatibleStr = color.Name;
				else if ( color.A < 255 )
				{
					typeConverterCompatibleStr = new ColorConverter().ConvertToString( null, Parser.CultureInfo, color );
				}
				else
				{
					int colorInt = color.ToArgb( );
					colorInt &= 0x00FFFFFF;
					typeConverterCompatibleStr = "#" + colorInt.ToString( "x6", Parser.CultureInfo );
				}
			}

			return typeConverterCompatibleStr;
        }
        public Color Color { get { return this.color; } set { this.color = value; } }
        public string FaceName { get { return this.faceName; } set { this.faceName = value; } }

        // StyleInfo.FontSizeInfo fontSize is created when one of the attributes that
        // affects size are found - FontSizeInfo holds results of attribute parsing in the reader
        public StyleInfo.FontSizeInfo FontSize
        {
            get
            {
                // Creates the size holder on first access, so reading this property makes fontSize
                // non-null.
                if (this.fontSize == null)
                    this.fontSize = new StyleInfo.FontSizeInfo();
                return this.fontSize;
            }
        }

        #region ResolveAppearance

        /// <summary>
        /// Each property is set only while its flag is still set and is then cleared, so this
        /// node's face, colour and size win over inherited styles. An empty face name or an Empty
        /// colour is skipped.
        /// </summary>
        protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            if (this.FaceName != null && this.FaceName.Length > 0 && (info.flags & AppearancePropFlags.FontName) != 0)
            {
                appData.FontData.Name = this.FaceName;
                info.flags = info.flags ^ AppearancePropFlags.FontName;
            }

            if (Color.Empty != this.color && (info.flags & AppearancePropFlags.ForeColor) != 0)
            {
                appData.ForeColor = this.color;
                info.flags = info.flags ^ AppearancePropFlags.ForeColor;
            }

            if (fontSize != null)
                fontSize.ResolveAppearance(ref appData, ref info);

            base.ResolveSelfAppearance(ref appData, ref info);
        }

        #endregion // ResolveAppearance

        /// <summary>
        /// An empty or null value counts as success with an Empty colour. Only text that the
        /// converter rejects returns false, again with Empty.
        /// </summary>
        internal static bool ParseColor(string attributeValue, out Color color)
        {
            try
            {
                if (attributeValue != null && attributeValue.Length > 0)
                    color = (Color)(new ColorConverter()).ConvertFromString(null, Parser.CultureInfo, attributeValue);
                else 
                    color = Color.Empty;
                return true;
            }
            catch
            {
                color = Color.Empty;  
                return false;         
            }
        }

        public override bool ReadAttribute(ref AttributeNameValue nv)
        {
            if (nv.HasValue)
            {
                switch (nv.NameLower /*Resolved*/)
                {
                    case ATTRIBUTE_FACE:
                        this.FaceName = nv.Value;
                        return true;
                    case ATTRIBUTE_COLOR:
                        // The parsed result is written straight into the colour field and also
                        // becomes the return value.
                        return ParseColor(nv.Value, out this.color);
                    case ATTRIBUTE_SIZE:
                        // A value that fails to parse leaves fontSize null, so the attribute is
                        // reported as not handled.
                        this.fontSize = StyleInfo.FontSizeInfo.ParseNoException(nv.Value);
                        return this.fontSize != null;
                }
            }
            return base.ReadAttribute(ref nv);
        }

        #endregion // XML Support

        #region Base Class Overrides

        protected override StyleInfo GetNodeSpanEquivalent()
        {
            StyleInfo st = new StyleInfo();

            st.Appearance.ForeColor = this.Color;
            st.SetAttribute("font-family", faceName);
            // Clones the size so the span style and this node do not share one object.
            st.FontSize = this.fontSize != null ? (StyleInfo.FontSizeInfo)this.fontSize.Clone() : null;

            return st;
        }

        /// <summary>
        /// The names checked mix CSS names ("font-family", "font-size") with the "color" attribute
        /// name. This node's own values are cleared in place before the base is called.
        /// </summary>
        public override NodeBase GetEquivalentNodeAfterClearingAttributes(string[] attributesToClear)
        {
            if ( Array.IndexOf( attributesToClear, "font-family") >= 0)
                this.FaceName = null;

            if ( Array.IndexOf( attributesToClear, ATTRIBUTE_COLOR) >= 0)
                this.Color = Color.Empty;

            if ( Array.IndexOf( attributesToClear, "font-size") >= 0)
                this.fontSize = null;

            return base.GetEquivalentNodeAfterClearingAttributes(attributesToClear);
        }

        #endregion //Base Class Overrides
    }
}
