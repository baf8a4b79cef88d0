/*
 * Holds an element's inline style for formatted text. Colors, font and text decoration live in an
 * appearance object, while borders, sizes, margins, padding, float and alignment sit in fields.
 * Parse and SetAttribute read semicolon-separated name:value declarations, and GetStyleString
 * writes them back; ToString, Equals, GetHashCode and ShouldSerialize all build on that string.
 * IsAttributeSet, HasSameValueHelper and CopyValueHelper switch on the same attribute-name
 * constants. The merge, copy, subset and difference routines loop over InheritedAttributes or
 * AllAttributes, as ResolveStyle does up a node's parent chain. Nested MarginsInfo, DimensionInfo
 * and FontSizeInfo parse, print and compare compound values and size layout boxes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Information about the element defintion.
	/// </summary>
	public class StyleInfo
	{
        #region Private Vars

        // for the inheritable atts
        private static string[] INHERITED_ATTRIBUTES;

        // for all atts
        private static string[] ALL_ATTRIBUTES;

        /// <summary>
        /// Created on the first read of Appearance. HasAppearance tests this field directly, so
        /// checks such as IsAttributeSet and ClearUnderlineStyle can look at it without creating
        /// one.
        /// </summary>
        private AppearanceBase appearance;
        /// <summary>
        /// Null and a FontSizeInfo whose size is still the DEFAULT_SIZE sentinel both count as
        /// unset. The FontSize getter fills in such a default instance.
        /// </summary>
        private FontSizeInfo fontSize;
        /// <summary>
        /// For minWidth, width and height, null or the shared DimensionInfo.Auto instance means
        /// unset. Their public getters report Auto for null without storing it.
        /// </summary>
        private DimensionInfo minWidth;
        /// <summary>
        /// The enum-valued fields below count as set only when they differ from their Default
        /// member, which is what IsAttributeSet and GetStyleString test.
        /// </summary>
        private UIElementBorderStyle borderStyle;
        /// <summary>
        /// Given Default explicitly so that a new style reports border-sides as unset.
        /// </summary>
        private BorderSides borderSides = BorderSides.Default;
        /// <summary>
        /// Counts as set only when greater than zero. Zero and the -1 fallback passed to
        /// Parser.ParseInt both read as unset.
        /// </summary>
        private int solidBorderWidth;
        /// <summary>
        /// The shorthand attributes replace margins and padding whole, and the per-side attributes
        /// edit one side at a time. Each counts as set only when some side is not Auto.
        /// </summary>
        private MarginsInfo margins;
        private MarginsInfo padding;
        private DimensionInfo width;
        private DimensionInfo height;
        private FloatType floatType;
        private ClearFloatingElements clearFloatingElements;
        private VerticalAlignment verticalAlignment;
        private LineAlignment lineAlignment;
        private TextSmoothingMode textSmoothingMode;
        /// <summary>
        /// Not part of the style string or of either attribute list. Equals compares it separately,
        /// after the style strings.
        /// </summary>
        private IMETextStyle imeTextStyle;
        /// <summary>
        /// Raw text from the spreadsheet-color-data attribute, kept without parsing. Null or empty
        /// means unset, and setting color clears it.
        /// </summary>
        private string spreadsheet_ColorData;
        /// <summary>
        /// Carries underline styles that a DefaultableBoolean underline flag cannot express, such
        /// as Double or the accounting styles. The text-decoration code keeps it in step with
        /// FontData.Underline.
        /// </summary>
        private UnderlineStyle underlineStyle;

        #endregion //Private Vars

        #region Constructor
        
        /// <summary>
		/// Creates a new instance of <see cref="StyleInfo"/>.
		/// </summary>
		public StyleInfo()
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="StyleInfo"/> from an inline style string.
		/// </summary>
		/// <param name="styleString">The inline style string to parse.</param>
		public StyleInfo(string styleString)
		{
			// Parses into this instance rather than a new one. A null string sets nothing, and
			// declarations that do not split into exactly one name and one value are skipped.
			StyleInfo.Parse(styleString, this);
		}

        #endregion //Constructor

        #region Product Specific Code

        /// <summary>
        /// Parse splits a style string on the first separator into declarations, and each
        /// declaration on the second into a name and a value, e.g. "color: red; width: 50%".
        /// </summary>
        internal const char STYLE_ELEMS_SEPARATOR = ';';
        internal const char STYLE_NAME_VALUE_SEPARATOR = ':';
        
        /// <summary>
        /// Attribute names are lowercase and are matched exactly by the switches in SetAttribute,
        /// IsAttributeSet, HasSameValueHelper and CopyValueHelper. SetAttribute accepts the
        /// per-side margin and padding names, but neither attribute list includes them. List-driven
        /// code therefore handles margins and padding only through the shorthand names.
        /// </summary>
        internal const string ATTRIBUTE_COLOR = "color";
        internal const string ATTRIBUTE_BACK_COLOR = "background-color";
        internal const string ATTRIBUTE_FONT_FAMILY = "font-family";
        internal const string ATTRIBUTE_FONT_STYLE = "font-style";
        internal const string ATTRIBUTE_FONT_WEIGHT = "font-weight";
        internal const string ATTRIBUTE_FONT_SIZE = "font-size";        
        internal const string ATTRIBUTE_TEXT_DECORATION = "text-decoration";        
        internal const string ATTRIBUTE_MIN_WIDTH = "min-width";
        internal const string ATTRIBUTE_BACK_COLOR2 = "background-color2";
        internal const string ATTRIBUTE_BORDER_COLOR = "border-color";
        internal const string ATTRIBUTE_BORDER_COLOR_3D_BASE = "border-color-3d-base";
        internal const string ATTRIBUTE_BACK_GRADIENT_STYLE = "background-gradient-style";
        internal const string ATTRIBUTE_TEXT_SMOOTHING_MODE = "text-smoothing-mode";
        internal const string ATTRIBUTE_BORDER_STYLE = "border-style";
        internal const string ATTRIBUTE_BORDER_SIDES = "border-sides";        
        internal const string ATTRIBUTE_SOLID_BORDER_WIDTH = "solid-border-width";
        internal const string ATTRIBUTE_MARGIN = "margin";
        internal const string ATTRIBUTE_MARGIN_LEFT = "margin-left";
        internal const string ATTRIBUTE_MARGIN_RIGHT = "margin-right";
        internal const string ATTRIBUTE_MARGIN_TOP = "margin-top";
        internal const string ATTRIBUTE_MARGIN_BOTTOM = "margin-bottom";
        internal const string ATTRIBUTE_PADDING = "padding";
        internal const string ATTRIBUTE_PADDING_LEFT = "padding-left";
        internal const string ATTRIBUTE_PADDING_RIGHT= "padding-right";
        internal const string ATTRIBUTE_PADDING_TOP = "padding-top";
        internal const string ATTRIBUTE_PADDING_BOTTOM = "padding-bottom";
        internal const string ATTRIBUTE_WIDTH = "width";
        internal const string ATTRIBUTE_HEIGHT = "height";
        internal const string ATTRIBUTE_FLOAT = "float";
        internal const string ATTRIBUTE_CLEAR_FLOAT = "clear";
        internal const string ATTRIBUTE_VERTICAL_ALIGNMENT = "vertical-align";
        internal const string ATTRIBUTE_LINE_ALIGNMENT = "text-align";
        internal const string ATTRIBUTE_SPREADSHEET_COLORDATA = "spreadsheet-color-data";
        internal const int DEFAULT_SOLID_BORDER_WIDTH = 0;



        /// <summary>
        /// Value keywords, compared against lowered values in SetAttribute and written back by
        /// GetStyleString and by the border-sides and dimension formatters.
        /// </summary>
        internal const string VALUE_BOLD = "bold";
        internal const string VALUE_UNDERLINE = "underline";
        internal const string VALUE_ITALIC  = "italic"; 
        internal const string VALUE_NORMAL = "normal";
        internal const string VALUE_TOP = "top";
        internal const string VALUE_RIGHT = "right";
        internal const string VALUE_BOTTOM = "bottom";
        internal const string VALUE_LEFT = "left";
        internal const string VALUE_CENTER = "center";
        internal const string VALUE_MIDDLE = "middle";
        internal const string VALUE_JUSTIFY = "justify";
		internal const string VALUE_DISTRIBUTED = "distributed";
        internal const string VALUE_TRUE = "true";
        internal const string VALUE_FALSE = "false";
        internal const string VALUE_ALL = "all";
        internal const string VALUE_NONE = "none";
		internal const string VALUE_AUTO = "auto";
        internal const string VALUE_BOTH = "both";
        internal const string VALUE_BASELINE = "baseline";
        /// <summary>
        /// The text-decoration token that turns strikeout on. It can share the value with an
        /// underline token, as in "underline line-through".
        /// </summary>
        internal const string VALUE_STRIKEOUT = "line-through";
        internal const string VALUE_SUB = "sub";
        internal const string VALUE_SUPER = "super";

        /// <summary>
        /// Extra text-decoration tokens, mapped to UnderlineStyle.Double, DoubleAccounting and
        /// SingleAccounting. Only underlineStyle records them, while SetAttribute sets the font's
        /// underline flag False.
        /// </summary>
        internal const string VALUE_DOUBLE = "double";
        internal const string VALUE_DOUBLE_ACCT = "double-acct";
        internal const string VALUE_SINGLE_ACCT = "single-acct";
    

        /// <summary>
        /// Built on first access and cached in the static field. Lists the attributes that
        /// ResolveStyle carries from ancestors down and that ClearInheritedAttributes removes:
        /// colors, font, decoration, gradient, smoothing, both alignments and spreadsheet color
        /// data. It excludes border style, border sides, border width, sizes, margins, padding and
        /// float settings.
        /// </summary>
        internal static string[] InheritedAttributes
        {
            get
            {
                if (INHERITED_ATTRIBUTES == null)
                {
                    INHERITED_ATTRIBUTES = new string[] {
                                                            ATTRIBUTE_COLOR
                                                            , ATTRIBUTE_BACK_COLOR
                                                            , ATTRIBUTE_BACK_COLOR2
                                                            , ATTRIBUTE_FONT_FAMILY
                                                            , ATTRIBUTE_FONT_STYLE
                                                            , ATTRIBUTE_FONT_WEIGHT
                                                            , ATTRIBUTE_FONT_SIZE
                                                            , ATTRIBUTE_TEXT_DECORATION
                                                            , ATTRIBUTE_BORDER_COLOR
                                                            , ATTRIBUTE_BORDER_COLOR_3D_BASE
                                                            , ATTRIBUTE_BACK_GRADIENT_STYLE
                                                            , ATTRIBUTE_TEXT_SMOOTHING_MODE
                                                            , ATTRIBUTE_VERTICAL_ALIGNMENT
                                                            , ATTRIBUTE_LINE_ALIGNMENT
                                                            , ATTRIBUTE_SPREADSHEET_COLORDATA
                                                        } ;
                }
                return INHERITED_ATTRIBUTES;
            }
        }

        /// <summary>
        /// Every attribute that the loops over styles know about, also built once and cached.
        /// Margins and padding appear only as the shorthand names, so merging, copying, comparing
        /// and GetSetAttributes treat each as one unit of four sides.
        /// </summary>
        internal static string[] AllAttributes
        {
            get
            {
                if (ALL_ATTRIBUTES == null)
                {
                    ALL_ATTRIBUTES = new string[] {
                                                        ATTRIBUTE_COLOR
                                        , ATTRIBUTE_BACK_COLOR
                                        , ATTRIBUTE_FONT_FAMILY
                                        , ATTRIBUTE_FONT_STYLE
                                        , ATTRIBUTE_FONT_WEIGHT
                                        , ATTRIBUTE_FONT_SIZE
                                        , ATTRIBUTE_TEXT_DECORATION
                                        , ATTRIBUTE_MIN_WIDTH
                                        , ATTRIBUTE_BACK_COLOR2
                                        , ATTRIBUTE_BORDER_COLOR
                                        , ATTRIBUTE_BORDER_COLOR_3D_BASE
                                        , ATTRIBUTE_BACK_GRADIENT_STYLE
                    
                                        , ATTRIBUTE_TEXT_SMOOTHING_MODE
                                        , ATTRIBUTE_BORDER_STYLE
                                        , ATTRIBUTE_BORDER_SIDES
                                        , ATTRIBUTE_SOLID_BORDER_WIDTH
                                        , ATTRIBUTE_MARGIN
                                        , ATTRIBUTE_PADDING
                                        , ATTRIBUTE_WIDTH
                                        , ATTRIBUTE_HEIGHT
                                        , ATTRIBUTE_FLOAT
                                        , ATTRIBUTE_CLEAR_FLOAT
                                        , ATTRIBUTE_VERTICAL_ALIGNMENT
                                        , ATTRIBUTE_LINE_ALIGNMENT
                                        , ATTRIBUTE_SPREADSHEET_COLORDATA
                                                        };
                }
                return ALL_ATTRIBUTES;
            }
        }

        /// <summary>
        /// Reports whether this style carries its own value for the attribute. The name must
        /// already be lowercase, and unknown names return false. Attributes held in the appearance
        /// ask HasPropertyBeenSet, so an appearance that exists but was never given a value does
        /// not count.
        /// </summary>
        internal bool IsAttributeSet(string attributeNameLowered)
        {
            switch (attributeNameLowered)
            {
                case ATTRIBUTE_COLOR:
                    return HasAppearance && appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor);
                case ATTRIBUTE_BACK_COLOR:
                    return HasAppearance && appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor);
                case ATTRIBUTE_BACK_COLOR2:
                    return HasAppearance && appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2);
                case ATTRIBUTE_BACK_GRADIENT_STYLE:
                    return HasAppearance && appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle);
                case ATTRIBUTE_BORDER_COLOR:
                    return HasAppearance && appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor);
                case ATTRIBUTE_BORDER_COLOR_3D_BASE:
                    return HasAppearance && appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase);
                case ATTRIBUTE_FONT_FAMILY:
                    return HasAppearance && appearance.HasPropertyBeenSet(AppearancePropFlags.FontName);
                case ATTRIBUTE_FONT_STYLE:
                    return HasAppearance && appearance.HasPropertyBeenSet(AppearancePropFlags.FontItalic);
                case ATTRIBUTE_FONT_WEIGHT:
                    return HasAppearance && appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold);
                case ATTRIBUTE_TEXT_DECORATION:
                    // An explicit underline style is enough, even with no appearance at all.
                    // Otherwise, either font flag being set counts.
                    if (UnderlineStyle.Default != this.underlineStyle)
                        return true;

                    return HasAppearance && (appearance.HasPropertyBeenSet(AppearancePropFlags.FontUnderline)
                                            || appearance.HasPropertyBeenSet(AppearancePropFlags.FontStrikeout));
                case ATTRIBUTE_FONT_SIZE:
                    return IsFontSizeSet;
                case ATTRIBUTE_MIN_WIDTH:
                    return IsMinWidthSet;
				case ATTRIBUTE_WIDTH:
					return IsWidthSet;
				case ATTRIBUTE_HEIGHT:
					return IsHeightSet;
                case ATTRIBUTE_TEXT_SMOOTHING_MODE:
                    return IsTextSmoothingModeSet;
                case ATTRIBUTE_BORDER_STYLE:
                    return IsBorderStyleSet;
                case ATTRIBUTE_BORDER_SIDES:
                    return IsBorderSidesSet;
                case ATTRIBUTE_SOLID_BORDER_WIDTH:
                    return IsSolidBorderWidthSet;
                    
			    // Every per-side name reports on the whole margins object, so margin-top reads as
			    // set when only the left side holds a value.
			    case ATTRIBUTE_MARGIN_LEFT:
			    case ATTRIBUTE_MARGIN_TOP:
			    case ATTRIBUTE_MARGIN_RIGHT:
			    case ATTRIBUTE_MARGIN_BOTTOM:
			    case ATTRIBUTE_MARGIN:
				    return IsMarginsSet;

			    case ATTRIBUTE_PADDING_LEFT:
			    case ATTRIBUTE_PADDING_TOP:
			    case ATTRIBUTE_PADDING_RIGHT:
			    case ATTRIBUTE_PADDING_BOTTOM:
			    case ATTRIBUTE_PADDING:
				    return IsPaddingSet;

                case ATTRIBUTE_FLOAT:
                    return IsFloatTypeSet;
                case ATTRIBUTE_CLEAR_FLOAT:
                    return IsClearFloatingElementsSet;
                case ATTRIBUTE_VERTICAL_ALIGNMENT:
                    return IsVerticalAlignmentSet;
                case ATTRIBUTE_LINE_ALIGNMENT:
                    return IsLineAlignmentSet;

                // Set means a non-empty string; see IsSpreadsheet_ColorDataSet.
                case ATTRIBUTE_SPREADSHEET_COLORDATA:
                    return this.IsSpreadsheet_ColorDataSet;
                                           
                default:
                    return false;
            }
        }

        /// <summary>
        /// Removes attribtues that are on the passed in Style and inherited attribute if they are already set.
        /// </summary>
        /// <param name="ancestorStyle">The ancestor style.</param>
        internal void ClearInheritedAttributes(StyleInfo ancestorStyle)
        {
            
            // Drops from this style every inheritable attribute that the ancestor already sets,
            // and leaves the others in place. A null ancestor changes nothing. Removal goes
            // through RemoveAttribute, so each attribute's SetAttribute branch decides what a null
            // value leaves behind.
            if (ancestorStyle != null)
            {                
                foreach (string att in StyleInfo.InheritedAttributes)
                {
                    if (ancestorStyle.IsAttributeSet(att))
                    {
                        // Example: when the ancestor sets color and font-weight, this style loses
                        // its own color and font-weight but keeps its width and border-style,
                        // which are not inheritable.
                        this.RemoveAttribute(att);
                    }
                }
            }
        }

        

        /// <summary>
        /// Resolves the styles.
        /// </summary>
        /// <param name="n">The node.</param>
        /// <returns></returns>
        internal static StyleInfo ResolveStyle(NodeBase n)
        {
            // Starts empty and merges the style of each node from the given node up to the root.
            // Each merge keeps attributes already on the result, so the nearest node wins: a node
            // with color red under a parent with color blue and bold resolves to red and bold.
            // Only inheritable attributes are merged at every level, including the starting node's
            // own, so its width or margins never appear in the result.
            StyleInfo retVal = new StyleInfo();

            while (n != null)
            {
                // StyleIfAllocated lets the walk skip nodes without a style, without creating one
                // for them.
                StyleInfo currSi = n.StyleIfAllocated;
                if (currSi != null)
                {
                    StyleInfo.MergeStyles(retVal, currSi, true);
                }
                n = n.Parent;
            }

            return retVal;
        }

        /// <summary>
        /// Compares one attribute's value on two styles without checking whether either style sets
        /// it; callers such as IsSubsetOf check that first. Unknown names, including the per-side
        /// margin and padding names, return false.
        /// </summary>
        private static bool HasSameValueHelper(StyleInfo dest, StyleInfo src, string attributeNameLowered)
        {
            switch (attributeNameLowered)
            {
                case ATTRIBUTE_COLOR:
                    // Reading Appearance here creates an empty appearance on either style that
                    // lacks one.
                    return Parser.AreColorsSame(dest.Appearance.ForeColor, src.Appearance.ForeColor);
                case ATTRIBUTE_BACK_COLOR:
                    return Parser.AreColorsSame(dest.Appearance.BackColor, src.Appearance.BackColor);
                case ATTRIBUTE_BACK_COLOR2:
                    return Parser.AreColorsSame(dest.Appearance.BackColor2, src.Appearance.BackColor2);
                case ATTRIBUTE_BACK_GRADIENT_STYLE:
                    return dest.Appearance.BackGradientStyle == src.Appearance.BackGradientStyle;
                case ATTRIBUTE_BORDER_COLOR:
                    return Parser.AreColorsSame(dest.Appearance.BorderColor, src.Appearance.BorderColor);
                case ATTRIBUTE_BORDER_COLOR_3D_BASE:
                    return Parser.AreColorsSame(dest.Appearance.BorderColor3DBase, src.Appearance.BorderColor3DBase);
                case ATTRIBUTE_FONT_FAMILY:
                    return Parser.StringEquals(dest.Appearance.FontData.Name, src.Appearance.FontData.Name);
                case ATTRIBUTE_FONT_STYLE:
                    return dest.Appearance.FontData.Italic == src.Appearance.FontData.Italic;
                case ATTRIBUTE_FONT_WEIGHT:
                    return dest.Appearance.FontData.Bold == src.Appearance.FontData.Bold;
                case ATTRIBUTE_TEXT_DECORATION:
                    // Text decoration is equal only when the underline flag, the strikeout flag
                    // and underlineStyle all match.
                    return dest.Appearance.FontData.Underline == src.Appearance.FontData.Underline
                        && dest.Appearance.FontData.Strikeout == src.Appearance.FontData.Strikeout
                        && dest.underlineStyle == src.underlineStyle;
                        

                case ATTRIBUTE_FONT_SIZE:
                    // FontSizeInfo.Equals treats null and a default-sized instance as equal, so an
                    // unset font size on one side matches a FontSize on the other that was only
                    // ever read.
                    return FontSizeInfo.Equals(dest.fontSize, src.fontSize);
                case ATTRIBUTE_MIN_WIDTH:
                    // Dimension comparisons use DimensionInfo.Equals. It accepts two nulls, the
                    // same instance, or a matching value and percentage flag.
                    return DimensionInfo.Equals(dest.minWidth, src.minWidth);
				case ATTRIBUTE_WIDTH:
					return DimensionInfo.Equals(dest.width, src.width);
				case ATTRIBUTE_HEIGHT:
					return DimensionInfo.Equals(dest.height, src.height);

                    case ATTRIBUTE_TEXT_SMOOTHING_MODE:
                    return dest.textSmoothingMode == src.textSmoothingMode;
                case ATTRIBUTE_BORDER_STYLE:
                    return dest.borderStyle == src.borderStyle;
                case ATTRIBUTE_BORDER_SIDES:
                    return dest.borderSides == src.borderSides;
                case ATTRIBUTE_SOLID_BORDER_WIDTH:
                    return dest.solidBorderWidth == src.solidBorderWidth;
                    
                    case ATTRIBUTE_MARGIN:
					// object.Equals is true for two nulls and false for null against an instance.
					// A null margins object therefore differs from an allocated one even when all
					// its sides are Auto.
					return object.Equals(dest.margins, src.margins);

                case ATTRIBUTE_PADDING:
					return object.Equals(dest.padding, src.padding);

                case ATTRIBUTE_FLOAT:
                    return dest.floatType == src.floatType;
                case ATTRIBUTE_CLEAR_FLOAT:
                    return dest.clearFloatingElements == src.clearFloatingElements;
                case ATTRIBUTE_VERTICAL_ALIGNMENT:
                    return dest.verticalAlignment == src.verticalAlignment;
                case ATTRIBUTE_LINE_ALIGNMENT:
                    return dest.lineAlignment == src.lineAlignment;

                case ATTRIBUTE_SPREADSHEET_COLORDATA:
                    return dest.spreadsheet_ColorData == src.spreadsheet_ColorData;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Copies one attribute's value from src to dest and overwrites whatever dest held. Unknown
        /// names fall through the switch and copy nothing. Callers decide whether the attribute
        /// should be copied at all.
        /// </summary>
        private static void CopyValueHelper(StyleInfo dest, StyleInfo src, string attributeNameLowered)
        {
            switch (attributeNameLowered)
            {
                case ATTRIBUTE_COLOR:
                    {
                        // Going through Appearance on both sides creates appearances as needed, so
                        // copying a color into a style without one allocates it.
                        dest.Appearance.ForeColor = src.Appearance.ForeColor;
                        break;
                    }
                case ATTRIBUTE_BACK_COLOR:
                    {
                        dest.Appearance.BackColor = src.Appearance.BackColor;
                        break;
                    }
                case ATTRIBUTE_BACK_COLOR2:
                    {
                        dest.Appearance.BackColor2 = src.Appearance.BackColor2;
                        break;
                    }
                case ATTRIBUTE_BACK_GRADIENT_STYLE:
                    {
                        dest.Appearance.BackGradientStyle = src.Appearance.BackGradientStyle;
                        break;
                    }
                case ATTRIBUTE_BORDER_COLOR:
                    {
                        dest.Appearance.BorderColor = src.Appearance.BorderColor;
                        break;
                    }
                case ATTRIBUTE_BORDER_COLOR_3D_BASE:
                    {
                        dest.Appearance.BorderColor3DBase = src.Appearance.BorderColor3DBase;
                        break;
                    }
                case ATTRIBUTE_FONT_FAMILY:
                    {
                        dest.Appearance.FontData.Name = src.Appearance.FontData.Name;
                        break;
                    }
                case ATTRIBUTE_FONT_STYLE:
                    {
                        dest.Appearance.FontData.Italic = src.Appearance.FontData.Italic;
                        break;
                    }
                case ATTRIBUTE_FONT_WEIGHT:
                    {
                        dest.Appearance.FontData.Bold = src.Appearance.FontData.Bold;
                        break;
                    }
                case ATTRIBUTE_TEXT_DECORATION:
                    {
                        // The two font flags and underlineStyle move together, so the copied
                        // decoration stays consistent.
                        dest.Appearance.FontData.Underline = src.Appearance.FontData.Underline;
                        dest.Appearance.FontData.Strikeout = src.Appearance.FontData.Strikeout;
                        dest.underlineStyle = src.underlineStyle;

                        break;
                    }
                case ATTRIBUTE_FONT_SIZE:
                    {
                        // Font size, min-width, margins and padding are cloned, so later edits on
                        // dest do not show through src.
                        dest.fontSize = src.fontSize != null ? src.fontSize.Clone() : null;
                        break;
                    }
                case ATTRIBUTE_MIN_WIDTH:
                    {
                        dest.minWidth = src.minWidth != null ? src.minWidth.Clone() : null;
                        break;
                    }
                case ATTRIBUTE_WIDTH:
                    {
                        // Width and height share the same DimensionInfo instance. DimensionInfo
                        // has no setters, so neither style can change the shared object through
                        // it.
                        dest.width = src.width != null ? src.width : null;
                        break;
                    }
                case ATTRIBUTE_HEIGHT:
                    {
                        dest.height = src.height != null ? src.height : null;
                        break;
                    }
                case ATTRIBUTE_TEXT_SMOOTHING_MODE:
                    {
                        dest.textSmoothingMode = src.textSmoothingMode;
                        break;
                    }
                case ATTRIBUTE_BORDER_STYLE:
                    {
                        dest.borderStyle = src.borderStyle;
                        break;
                    }
                case ATTRIBUTE_BORDER_SIDES:
                    {
                        dest.borderSides = src.borderSides;
                        break;
                    }
                case ATTRIBUTE_SOLID_BORDER_WIDTH:
                    {
                        dest.solidBorderWidth = src.solidBorderWidth;
                        break;
                    }
                // Copies all four sides at once through the shorthand name; the per-side names
                // have no case here.
                case ATTRIBUTE_MARGIN:
                    {
                        dest.margins = src.margins != null ? src.margins.Clone() : null;
                        break;
                    }
                case ATTRIBUTE_PADDING:
                    {
                        dest.padding = src.padding != null ? src.padding.Clone() : null;
                        break;
                    }
                case ATTRIBUTE_FLOAT:
                    {
                        dest.floatType = src.floatType;
                        break;
                    }
                case ATTRIBUTE_CLEAR_FLOAT:
                    {
                        dest.clearFloatingElements = src.clearFloatingElements;
                        break;
                    }
                case ATTRIBUTE_VERTICAL_ALIGNMENT:
                    {
                        dest.verticalAlignment = src.verticalAlignment;
                        break;
                    }
                case ATTRIBUTE_LINE_ALIGNMENT:
                    {
                        dest.lineAlignment = src.lineAlignment;
                        break;
                    }
                case ATTRIBUTE_SPREADSHEET_COLORDATA:
                    {
                        dest.spreadsheet_ColorData = src.spreadsheet_ColorData;
                        break;
                    }
            }
        }

        /// <summary>
        /// merges two styles passing false for the second value
        /// </summary>
        /// <param name="dest">Desination.</param>
        /// <param name="src">Source.</param>
        internal static void MergeStyles(StyleInfo dest, StyleInfo src)
        {
            // A merge over every attribute: src values fill only the attributes that dest does not
            // already set.
            StyleInfo.MergeStyles(dest, src, false);
        }

        /// <summary>
        /// merges two styles
        /// </summary>
        /// <param name="dest">desination</param>
        /// <param name="src">source</param>
        /// <param name="onlyInheritableAttributes">if true, will only merge the attributes that are inherited</param>
        internal static void MergeStyles(StyleInfo dest, StyleInfo src, bool onlyInheritableAttributes)
        {
            // The same merge, with no exclusions.
            StyleInfo.MergeStyles(dest, src, onlyInheritableAttributes, null);
        }

        /// <summary>
        /// merges two styles
        /// </summary>
        /// <param name="dest">desination</param>
        /// <param name="src">source</param>
        /// <param name="onlyInheritableAttributes">if true, will only merge the attributes that are inherited</param>
        /// <param name="excludeProps">if specified, will exclude these text atttributes from merging</param>	
        internal static void MergeStyles(StyleInfo dest, StyleInfo src, bool onlyInheritableAttributes, Dictionary<string, object> excludeProps)
        {
            // keepSetAttributesOnDest is true, which makes this a merge where dest wins rather
            // than a copy.
            StyleInfo.MergeStylesHelper(dest, src, onlyInheritableAttributes, true, excludeProps);
        }

        /// <summary>
        /// Copys the style from one StyleInfo to another
        /// </summary>
        /// <param name="dest"></param>
        /// <param name="src"></param>
        internal static void CopyStyle(StyleInfo dest, StyleInfo src)
        {
            // Copies every attribute that src sets over dest. Attributes that src leaves unset
            // stay as they are on dest, so this overwrites but never clears.
            StyleInfo.CopyStyle(dest, src, false);
        }

        /// <summary>
        /// Copys the style from one StyleInfo to another
        /// </summary>
        /// <param name="dest"></param>
        /// <param name="src"></param>
        internal static void CopyStyle(StyleInfo dest, StyleInfo src, bool onlyInheritableAttributes)
        {
            // Passes false for keepSetAttributesOnDest and no exclusions, so each attribute set on
            // src replaces dest's value.
            StyleInfo.MergeStylesHelper(dest, src, onlyInheritableAttributes, false, null);
        }

        /// <summary>
        /// compares the styles, adds the differences to the dictionary.
        /// </summary>
        /// <param name="xx">The x source.</param>
        /// <param name="yy">The y source.</param>
        /// <param name="differentValues">The different values.</param>
        /// <param name="onlyInheritableAttributes">if true, only uses the Inherited Attributes.</param>
        internal static void GetPropsWithDifferentValues(StyleInfo xx, StyleInfo yy, Dictionary<string, object> differentValues, bool onlyInheritableAttributes)
        {
            // Adds to differentValues each attribute whose values differ between the two styles,
            // compared with HasSameValueHelper whether or not either style sets it. Keys are added
            // with null values, so the dictionary works as a set. Keys already present are
            // skipped, so calling this for several pairs collects the union of their differences.
            foreach (string att in onlyInheritableAttributes ? InheritedAttributes : AllAttributes)
            {
                if (! differentValues.ContainsKey(att) && ! StyleInfo.HasSameValueHelper(xx, yy, att))
                {
                    differentValues.Add(att, null);
                }
            }
        }
        /// <summary>
        /// merges two styles
        /// </summary>
        /// <param name="dest">desination</param>
        /// <param name="src">source</param>
        /// <param name="onlyInheritableAttributes">if true, will only merge the attributes that are inherited</param>
        private static void MergeStylesHelper(StyleInfo dest, StyleInfo src, bool onlyInheritableAttributes, bool keepSetAttributesOnDest, Dictionary<string, object> excludeProps)
        {
            // Picks the attribute list from the flag and passes everything else through unchanged.
            MergeStylesHelper(dest, src, onlyInheritableAttributes ? StyleInfo.InheritedAttributes : StyleInfo.AllAttributes, keepSetAttributesOnDest, excludeProps);
        }

        /// <summary>
        /// Walks the given names in order. A name is copied when it is not excluded, src sets it,
        /// and either dest values may be overwritten or dest does not set it. Example: dest sets
        /// color blue, and src sets color red and bold. With keepSetAttributesOnDest true, dest
        /// ends with blue and bold; with false, it ends with red and bold.
        /// </summary>
        internal static void MergeStylesHelper(StyleInfo dest, StyleInfo src, string[] attributes, bool keepSetAttributesOnDest, Dictionary<string, object> excludeProps)
        {
			foreach (string att in attributes)
			{
                // excludeProps is looked up by key only and its values are never read, which
                // matches the null values that GetPropsWithDifferentValues stores.
                if (excludeProps == null || !excludeProps.ContainsKey(att))
                {
                    if (src.IsAttributeSet(att))
                    {
                        if (! keepSetAttributesOnDest || !dest.IsAttributeSet(att))
                        {
                            StyleInfo.CopyValueHelper(dest, src, att);
                        }
                    }
                }
			}
        }

        /// <summary>
        /// Determines if the current object is a subset of the passed in style in that if the passed in
        /// style has all of the same attributes and same values as the current object   
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        internal bool IsSubsetOf(StyleInfo style)
        {
			// True when every attribute this style sets is also set on style with the same value;
			// attributes that only style sets do not matter. A style that sets nothing is a subset
			// of any style.
			foreach (string att in StyleInfo.AllAttributes)
			{
                if (this.IsAttributeSet(att))
                {
                    if (!style.IsAttributeSet(att))
                    {
                        return false;
                    }
                    else
                    {
                        // Checked only after both sides are known to set the attribute, because
                        // HasSameValueHelper compares values whether or not they are set.
                        if ( ! StyleInfo.HasSameValueHelper(this, style, att))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
		/// <summary>
		/// Returns/sets the information about the size of the font. 
		/// This object may be shared by more than one style so it is important that it not be modified at runtime.
		/// </summary>
		public FontSizeInfo FontSize
		{
			// Creates and stores a default FontSizeInfo on the first read. It is still
			// default-sized, so reading FontSize does not make IsFontSizeSet true.
			get 
			{ 
                if (this.fontSize == null)
                    this.fontSize = new FontSizeInfo();
                return this.fontSize; 
            }
			// Null is accepted and leaves the font size unset; the next read of FontSize creates a
			// fresh default instance.
			set 
			{
				if ( this.fontSize != value )
				{
					this.fontSize = value;

				}
			}
		}
        /// <summary>
        /// Set only when a FontSizeInfo exists and its size is not the DEFAULT_SIZE sentinel.
        /// </summary>
        internal bool IsFontSizeSet
        {
            get { return this.fontSize != null && ! this.fontSize.IsDefault ; }
        }

		/// <summary>
		/// Reads and writes the field directly, without the allocation that the FontSize getter
		/// performs.
		/// </summary>
		internal FontSizeInfo FontSizeNonAlloc
		{
			get { return this.fontSize; }
			set
			{
                if (this.fontSize == value)
                    return;
                this.fontSize = value;
			}
		}

        /// <summary>
        /// Returns/Sets the TextSmoothingMode
        /// </summary>
        public TextSmoothingMode TextSmoothingMode
        {
            get { return textSmoothingMode; }
            set 
            {
                textSmoothingMode = value;
            }
        }

        internal bool IsTextSmoothingModeSet
        {
            // Set only when different from TextSmoothingMode.Default. The same rule holds below
            // for border style, border sides, float, clear, vertical alignment and line alignment.
            get { return TextSmoothingMode.Default != textSmoothingMode; }
        }

        /// <summary>
        /// Returns/sets the border style.
        /// </summary>
        [LocalizedDisplayName("StyleInfo_Property_DisplayName_BorderStyle")]
        public UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set 
            {
                // Stores the value only when it differs from the current one.
                if ( this.borderStyle != value )
                {
                    borderStyle = value;
                }
            }
        }

        internal bool IsBorderStyleSet
        {
            get { return UIElementBorderStyle.Default != borderStyle; }
        }

        /// <summary>
        /// Returns/sets which sides to draw the border on.
        /// </summary>
        [LocalizedDisplayName("StyleInfo_Property_DisplayName_BorderSides")]
        public BorderSides BorderSides
        {
            get { return borderSides; }
            set { borderSides = value; }
        }

        internal bool IsBorderSidesSet
        {
            get { return BorderSides.Default != this.borderSides; }
        }

        internal int SolidBorderWidth
        {
            get { return solidBorderWidth; }
            set { solidBorderWidth = (value); }
        }

        internal bool IsSolidBorderWidthSet
        {
            // Any value of zero or below counts as unset and is left out of the style string.
            get { return solidBorderWidth > 0; }
        }
        
        /// <summary>
        /// Returns/Sets the Appearance for this element definition.
        /// </summary>
        /// <remarks>If set to null, no appearance info is used b the label.</remarks>
        [LocalizedDisplayName("StyleInfo_Property_DisplayName_Appearance")]
        public AppearanceBase Appearance
        {
            // Creates an Appearance on the first read. Callers that only want to inspect it check
            // HasAppearance first, because reading this property allocates.
            get
            {
                if (null == this.appearance)
                {
                    this.appearance = new Appearance();				
                }
                return this.appearance;
            }
            set
            {
                // Null is allowed. The next read then creates a new empty appearance, so every
                // attribute held in the appearance reads as unset.
                this.appearance = value;
            }
        }

        internal bool HasAppearance
        {
            get { return this.appearance != null; }
        }

        /// <summary>
        /// Direct access to margins without creating a MarginsInfo; may return null.
        /// </summary>
        internal MarginsInfo MarginsNonAlloc
		{
			get { return this.margins; }
			set { this.margins = value; }
		}
        
        /// <summary>
        /// Returns/sets the margins
        /// </summary>
        [LocalizedDisplayName("StyleInfo_Property_DisplayName_Margins")]
        public MarginsInfo Margins
        {
            // Creates an all-Auto MarginsInfo on the first read. With every side Auto,
            // IsMarginsSet stays false until some side gets a value.
            get
            {
                if (null == this.margins)
                {
					this.margins = new MarginsInfo();
                }
				return this.margins;
            }
            set
            {
                this.margins = value;
            }
        }

        internal bool HasMargins
        {
            get { return this.margins != null; }
        }

        /// <summary>
        /// Set when a margins object exists and at least one side is not Auto.
        /// </summary>
        internal bool IsMarginsSet
        {
            get { return this.margins != null && margins.ShouldSerialize(); }
        }

		internal MarginsInfo PaddingNonAlloc
		{
			get { return this.padding; }
			set { this.padding = value; }
		}
        
        /// <summary>
        /// Returns/sets the Padding.
        /// </summary>
        [LocalizedDisplayName("StyleInfo_Property_DisplayName_Padding")]
        public MarginsInfo Padding
        {
            get
            {
                if (null == this.padding)
                {
					this.padding = new MarginsInfo();
                }
                return this.padding;
            }
            set
            {
                this.padding = value;
            }
        }

        internal bool HasPadding
        {
            get { return this.padding != null; }
        }

        /// <summary>
        /// The same rule as IsMarginsSet, applied to padding.
        /// </summary>
        internal bool IsPaddingSet
        {
            get { return this.padding != null && padding.ShouldSerialize(); }
        }

		internal DimensionInfo WidthNonAlloc
		{
			get { return this.width; }
			set { this.width = value; }
		}
		
		/// <summary>
		/// Returns/sets the width.
		/// </summary>
		public DimensionInfo Width
		{
			// Returns the shared Auto instance for a null field without storing it, so reading
			// Width never marks it set.
			get
			{ 
                if (null == this.width)
                    return DimensionInfo.Auto;
                return this.width; 
            }
			set
			{ 
                this.width = value; 
            }
		}


        /// <summary>
        /// Null and Auto both count as unset. Any parsed value, including 0px, counts as set.
        /// </summary>
        internal bool IsWidthSet
        {
            get { return this.width != null && this.width.ShouldSerialize(); }
        }

		/// <summary>
		/// Read-only direct access; min-width is written through MinWidth or SetAttribute.
		/// </summary>
		internal DimensionInfo MinWidthNonAlloc
		{
			get { return this.minWidth; }
		}

        /// <summary>
        /// Returns or sets the minimum width.
        /// </summary>
        internal DimensionInfo MinWidth
        {
			get
			{ 
                // Like Width, this reports Auto for null without storing it.
                if (null == this.minWidth)
                    return DimensionInfo.Auto;
                
                return this.minWidth; 
            }
            set
            {
				this.minWidth = value;
            }
        }

        internal bool IsMinWidthSet
        {
            get { return this.minWidth != null && this.minWidth.ShouldSerialize(); }
        }

		internal DimensionInfo HeightNonAlloc
		{
			get { return this.height; }
		}

		/// <summary>
		/// Returns/sets the height.
		/// </summary>
		public DimensionInfo Height
		{
			get
			{ 
				if (null == this.height)
					return DimensionInfo.Auto;
                return this.height; 
            }
			set
			{ 
                this.height = value; 
            }
		}

        internal bool IsHeightSet
        {
            get { return this.height != null && this.height.ShouldSerialize(); }
        }

        /// <summary>
        /// Returns/Sets the float type.
        /// </summary>
        public FloatType FloatType
        {
            get { return this.floatType; }
            set { this.floatType = value; }
        }

        internal bool IsFloatTypeSet
        {
            get { return FloatType.Default != this.floatType; }
        }

        /// <summary>
        /// Returns/sets the clear floating element flags.
        /// </summary>
        [LocalizedDisplayName("StyleInfo_Property_DisplayName_ClearFloatingElements")]
        public ClearFloatingElements ClearFloatingElements
        {
            get { return this.clearFloatingElements; }
            set { this.clearFloatingElements = value; }
        }

        internal bool IsClearFloatingElementsSet
        {
            get { return ClearFloatingElements.Default != this.clearFloatingElements; }
        }

        /// <summary>
        /// Returns/sets the vertical alignment
        /// </summary>
        [LocalizedDisplayName("StyleInfo_Property_DisplayName_VerticalAlignment")]
        public VerticalAlignment VerticalAlignment
        {
            get { return this.verticalAlignment; }
            set { this.verticalAlignment = value; }
        }

        internal bool IsVerticalAlignmentSet
        {
            get { return VerticalAlignment.Default != this.verticalAlignment; }
        }

        /// <summary>
        /// Returns/sets the alignment of content within each line.
        /// </summary>
        [LocalizedDisplayName("StyleInfo_Property_DisplayName_LineAlignment")]
        public LineAlignment LineAlignment
        {
            get { return this.lineAlignment; }
            set { this.lineAlignment = value; }
        }

        internal bool IsLineAlignmentSet
        {
            get { return LineAlignment.Default != this.lineAlignment; }
        }

        /// <summary>
        /// Parses into a new StyleInfo, and returns null when the string is null.
        /// </summary>
        internal static StyleInfo Parse(string inlineStyleString)
        {
            return StyleInfo.Parse(inlineStyleString, (StyleInfo)null);
        }


        internal static StyleInfo Parse(string inlineStyleString, StyleInfo reuseStyleInfo)
        {
            // When reuseStyleInfo is given, parsed attributes are applied on top of what it
            // already holds. Attributes the string does not mention stay unchanged.
            StyleInfo retVal = reuseStyleInfo;

            if ( inlineStyleString != null )
            {
                string[] styles = inlineStyleString.Split(StyleInfo.STYLE_ELEMS_SEPARATOR);

                // String.Split always returns at least one element, so any non-null input creates
                // a result object, even an empty string.
                if ( styles != null && styles.Length > 0 )
                {
                    if ( retVal == null)
                        retVal = new StyleInfo();

                    for (int idx = 0; idx < styles.Length; ++idx)
                    {
                        // A declaration that splits into anything other than exactly two pieces is
                        // ignored. This covers a declaration with no colon, the empty piece after
                        // a trailing semicolon, and a value that itself contains a colon.
                        string[] keyValueInfo = styles[idx].Split(StyleInfo.STYLE_NAME_VALUE_SEPARATOR);

                        if ( 2 == keyValueInfo.Length )
                        {
                            // Whitespace around the name and the value is trimmed, and
                            // Parser.TrimQuotes then processes the trimmed value before it reaches
                            // SetAttribute.
                            string styleName = keyValueInfo[0].Trim();
                            string styleValue = Parser.TrimQuotes(keyValueInfo[1].Trim());
                      
                            retVal.SetAttribute(styleName, styleValue);
                        }
                    }
                }
            }

            
            return retVal;
        }

        /// <summary>
        /// Maps the lowered value "true" to True and "false" to False. Anything else gives Default.
        /// </summary>
        internal static DefaultableBoolean ParseTrueFalse(ref AttributeNameValue nv)
        {
            if (Parser.StringEquals(StyleInfo.VALUE_TRUE, nv.ValueLower))
                return DefaultableBoolean.True;

            if (Parser.StringEquals(StyleInfo.VALUE_FALSE, nv.ValueLower))
                return DefaultableBoolean.False;

            return DefaultableBoolean.Default;
        }

        /// <summary>
        /// ParseColor's return value is ignored; whatever it leaves in the out parameter becomes
        /// the color.
        /// </summary>
        private static Color ParseColorHelper(string value)
        {
            Color retVal;
            NodeFont.ParseColor(value, out retVal);
            return retVal;
        }

        /// <summary>
        /// Wraps the pair in an AttributeNameValue, which the switch below reads through its
        /// NameLower and ValueLower members.
        /// </summary>
        internal void SetAttribute(string name, string value)
        {
            AttributeNameValue nv = new AttributeNameValue(name, value);
            this.SetAttribute(ref nv);
        }

        /// <summary>
        /// Applies one attribute to this style and replaces any earlier value for it. Names that
        /// match no case are ignored. A null value, as RemoveAttribute passes, goes through the
        /// same branch as a real value, so each case defines what removal means.
        /// </summary>
        internal void SetAttribute(ref AttributeNameValue nv)
        {
            string val = nv.Value;
            // valLowered holds the lowered attribute name here; the border-sides case later reuses
            // it for each token.
            string valLowered = nv.NameLower;
            switch (valLowered)
            {
                case StyleInfo.ATTRIBUTE_COLOR:
                    {
                        this.Appearance.ForeColor = StyleInfo.ParseColorHelper(val);
                        // An explicit color clears spreadsheet_ColorData. In a style string, the
                        // color declaration must therefore come before spreadsheet-color-data for
                        // both to survive, and GetStyleString writes them in that order.
                        this.spreadsheet_ColorData = null;
                        break;
                    }
                case StyleInfo.ATTRIBUTE_BACK_COLOR2:
                    {
                        this.Appearance.BackColor2 = StyleInfo.ParseColorHelper(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_BACK_COLOR:
                    {
                        this.Appearance.BackColor = StyleInfo.ParseColorHelper(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_FONT_WEIGHT:
                    {
                        // "bold" sets Bold True and "normal" sets it False. Any other value, such
                        // as a numeric weight, resets Bold to Default, but only when font data
                        // already exists, so removing the attribute does not create an appearance.
                        if (Parser.StringEquals(StyleInfo.VALUE_BOLD, nv.ValueLower))
                        {
                            this.Appearance.FontData.Bold = DefaultableBoolean.True;
                        }
                        else if (Parser.StringEquals(StyleInfo.VALUE_NORMAL, nv.ValueLower))
                        {
                            this.Appearance.FontData.Bold = DefaultableBoolean.False;
                        }
                        else if (this.HasAppearance && this.Appearance.HasFontData)
                        {
                            this.Appearance.FontData.Bold = DefaultableBoolean.Default;
                        }

                        break;
                    }
                case StyleInfo.ATTRIBUTE_FONT_STYLE:
                    {
                        // "italic" and "oblique" both set Italic True, and "normal" sets it False.
                        // Other values reset it to Default only when font data exists.
                        if (Parser.StringEquals(StyleInfo.VALUE_ITALIC, nv.ValueLower) || Parser.StringEquals("oblique", nv.ValueLower))
                        {
                            this.Appearance.FontData.Italic = DefaultableBoolean.True;
                        }
                        else if (Parser.StringEquals(StyleInfo.VALUE_NORMAL, nv.ValueLower))
                        {
                            this.Appearance.FontData.Italic = DefaultableBoolean.False;
                        }
                        else if (this.HasAppearance && this.Appearance.HasFontData)
                        {
                            this.Appearance.FontData.Italic = DefaultableBoolean.Default;
                        }

                        break;
                    }
                case StyleInfo.ATTRIBUTE_FONT_FAMILY:
                    {
                        // A non-empty value becomes the font name. An empty or null value clears
                        // the name, but only if font data exists.
                        if (null != val && val.Length > 0)
                        {
                            this.Appearance.FontData.Name = val;
                        }
                        else if (this.HasAppearance && this.Appearance.HasFontData)
                        {
                            this.Appearance.FontData.Name = null;
                        }
                        break;
                    }
                case StyleInfo.ATTRIBUTE_MARGIN:
                    {
                        // The shorthand replaces all four sides. A value that fails to parse
                        // yields null, which clears the margins entirely.
                        this.margins = StyleInfo.MarginsInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_TEXT_DECORATION:
                    {
                        UnderlineStyle usTemp = UnderlineStyle.Default;
                        DefaultableBoolean showStrikeout = DefaultableBoolean.Default;

                        // With no value the decoration is cleared: underlineStyle becomes Default
                        // and, where font data exists, underline and strikeout return to Default.
                        // usTemp and showStrikeout stay Default, so the shared steps below leave
                        // those values as they are.
                        if (string.IsNullOrEmpty(nv.ValueLower))
                        {
                            this.ClearUnderlineStyle();
                        }
                        else
                        {
                            // The value could actually be multi-valued... like "underline line-through"
                            //
                            string[] values = nv.ValueLower.Split(new string[] { " " },
                                StringSplitOptions.RemoveEmptyEntries);

                            // Split never returns null, so this check always passes; a value of
                            // only spaces gives no tokens.
                            if (null != values)
                            {
                                // Tokens are applied in order, so a later underline token replaces
                                // an earlier one: "underline double" ends as Double. "none" sets
                                // no underline and strikeout False, but a following "line-through"
                                // turns strikeout back on.
                                foreach (string value in values)
                                {
                                    switch (value)
                                    {
                                        case StyleInfo.VALUE_NONE:
                                            {
                                                usTemp = UnderlineStyle.None;
                                                showStrikeout = DefaultableBoolean.False;
                                                break;
                                            }
                                        case StyleInfo.VALUE_SINGLE_ACCT:
                                            {
                                                usTemp = UnderlineStyle.SingleAccounting;
                                                break;
                                            }
                                        case StyleInfo.VALUE_DOUBLE_ACCT:
                                            {
                                                usTemp = UnderlineStyle.DoubleAccounting;
                                                break;
                                            }
                                        case StyleInfo.VALUE_DOUBLE:
                                            {
                                                usTemp = UnderlineStyle.Double;
                                                break;
                                            }
                                        case StyleInfo.VALUE_UNDERLINE:
                                            {
                                                usTemp = UnderlineStyle.Single;
                                                break;
                                            }
                                        case StyleInfo.VALUE_STRIKEOUT:
                                            {
                                                showStrikeout = DefaultableBoolean.True;
                                                break;
                                            }
                                        default:
                                            // Unknown tokens such as "blink" are skipped; continue
                                            // here moves to the next token, just as break would.
                                            continue;
                                    }
                                }
                            }
                        }

                        // The default is to not show the strikeout even if the underline type is being set (unless specified)
                        //
                        if (UnderlineStyle.Default != usTemp && DefaultableBoolean.Default == showStrikeout)
                            showStrikeout = DefaultableBoolean.False;

                        // We can set the strikeout to Default or the value referenced but not the
                        // actual underline, unless we have weakened the underlineStyle as well.
                        //
                        if (DefaultableBoolean.Default != showStrikeout ||
                            (this.HasAppearance && this.Appearance.HasFontData))
                        {
                            // After the loop, a chosen underline with no strikeout token forces
                            // strikeout False. Strikeout is then written whenever it is not
                            // Default, or when font data exists so that a Default can be stored
                            // without creating an appearance. Example: "underline line-through"
                            // gives Single with strikeout True, and "double" gives Double with
                            // strikeout False.
                            this.Appearance.FontData.Strikeout = showStrikeout;
                        }

                        // Replaced on every text-decoration assignment, so the last declaration
                        // wins even when it names no underline token.
                        this.underlineStyle = usTemp;

                        // Single turns the font's underline flag True. None, Double and the
                        // accounting styles turn it False, so those styles are held only in
                        // underlineStyle. Default leaves the flag alone, so "line-through" by
                        // itself does not touch the underline.
                        switch (this.underlineStyle)
                        {
                            default:
                                break;
                            case UnderlineStyle.Single:
                                this.Appearance.FontData.Underline = DefaultableBoolean.True;
                                break;
                            case UnderlineStyle.None:
                            case UnderlineStyle.Double:
                            case UnderlineStyle.SingleAccounting:
                            case UnderlineStyle.DoubleAccounting:
                                this.Appearance.FontData.Underline = DefaultableBoolean.False;
                                break;
                        }

                        
                        break;
                    }
                case StyleInfo.ATTRIBUTE_FONT_SIZE:
                    {
                        // A value that fails to parse, or a null value, leaves fontSize null,
                        // which reads as unset.
                        this.fontSize = StyleInfo.FontSizeInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_MIN_WIDTH:
                    {
                        // Dimension attributes store null for "auto", for an empty value and for a
                        // value that fails to parse. All three read as unset.
                        this.minWidth = StyleInfo.DimensionInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_WIDTH:
                    {
                        this.width = StyleInfo.DimensionInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_HEIGHT:
                    {
                        this.height = StyleInfo.DimensionInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_BACK_GRADIENT_STYLE:
                    {
                        // Enum attributes go through Parser.ParseEnumHelper, with the type's
                        // Default member passed as the fallback argument.
                        this.Appearance.BackGradientStyle = (GradientStyle)Parser.ParseEnumHelper(typeof(GradientStyle), val, GradientStyle.Default);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_TEXT_SMOOTHING_MODE:
                    {
                        this.textSmoothingMode = (TextSmoothingMode)Parser.ParseEnumHelper(typeof(TextSmoothingMode), val, TextSmoothingMode.Default);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_BORDER_STYLE:
                    {
                        this.borderStyle = (UIElementBorderStyle)Parser.ParseEnumHelper(typeof(UIElementBorderStyle), val, UIElementBorderStyle.Default);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_BORDER_SIDES:
                    {
                        // The value is split into tokens. Per the initial assignment below, a null
                        // value gives Default and a non-null value with no tokens gives All.
                        string[] styleNames = Parser.SplitString(val);
                        // An empty list means all sides and a null value means Default; any tokens
                        // start from Default and build up the flags.
                        BorderSides bs = val == null ? BorderSides.Default : BorderSides.All;

                        // With tokens, the result starts from Default and ORs in each named side.
                        // "all" and "none" replace whatever was built so far, and later side
                        // tokens are ORed onto them. Example: "top left" gives Default | Top |
                        // Left, and "all" after them gives All. Unknown tokens are ignored.
                        if (null != styleNames && styleNames.Length > 0)
                        {
                            bs = BorderSides.Default;
                            for (int walker = 0; walker < styleNames.Length; ++walker)
                            {
                                valLowered = styleNames[walker].ToLower();
                                switch (valLowered)
                                {
                                    case StyleInfo.VALUE_LEFT:
                                        bs |= BorderSides.Left;
                                        break;
                                    case StyleInfo.VALUE_RIGHT:
                                        bs |= BorderSides.Right;
                                        break;
                                    case StyleInfo.VALUE_TOP:
                                        bs |= BorderSides.Top;
                                        break;
                                    case StyleInfo.VALUE_BOTTOM:
                                        bs |= BorderSides.Bottom;
                                        break;
                                    case StyleInfo.VALUE_ALL:
                                        bs = BorderSides.All;
                                        break;
                                    case StyleInfo.VALUE_NONE:
                                        bs = BorderSides.None;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        this.borderSides= bs;
                        
                        break;
                    }
                case StyleInfo.ATTRIBUTE_SOLID_BORDER_WIDTH:
                    {
                        // Parser.ParseInt is given -1 as its fallback. Since IsSolidBorderWidthSet
                        // requires a positive width, a fallback result stays unset.
                        this.solidBorderWidth = Parser.ParseInt(val, -1);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_BORDER_COLOR:
                    {
                        this.Appearance.BorderColor = ParseColorHelper(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_BORDER_COLOR_3D_BASE:
                    {
                        this.Appearance.BorderColor3DBase = ParseColorHelper(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_MARGIN_LEFT:
                    {
                        // Per-side attributes go through Margins, which creates an all-Auto object
                        // if needed, and change only that side. A side value that fails to parse
                        // is null, which the MarginsInfo setter turns back into Auto, so
                        // "margin-left: x" resets just the left side.
                        this.Margins.Left = DimensionInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_MARGIN_TOP:
                    {
                        this.Margins.Top = DimensionInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_MARGIN_RIGHT:
                    {
                        this.Margins.Right = DimensionInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_MARGIN_BOTTOM:
                    {
                        this.Margins.Bottom = DimensionInfo.ParseNoException(val);
                        break;
                    }
                    case StyleInfo.ATTRIBUTE_PADDING:
                    {
                        // Padding follows the same rules as margin: the shorthand replaces or
                        // clears all four sides, and the per-side names below change one side.
                        this.padding = StyleInfo.MarginsInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_PADDING_LEFT:
                    {
                        this.Padding.Left = DimensionInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_PADDING_TOP:
                    {
                        this.Padding.Top = DimensionInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_PADDING_RIGHT:
                    {
                        this.Padding.Right = DimensionInfo.ParseNoException(val);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_PADDING_BOTTOM:
                    {
                        this.Padding.Bottom = DimensionInfo.ParseNoException(val);
                        break;
                    }
                    case StyleInfo.ATTRIBUTE_FLOAT:
                    {
                        this.floatType = (FloatType)Parser.ParseEnumHelper(typeof(FloatType), val, FloatType.Default);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_CLEAR_FLOAT:
                    {
                        // "both" maps to ClearFloatingElements.All; other values go through the
                        // enum helper.
                        if (StyleInfo.VALUE_BOTH == nv.ValueLower)
                        {
                            this.clearFloatingElements = ClearFloatingElements.All;
                        }
                        else
                        {
                            this.clearFloatingElements = (ClearFloatingElements)Parser.ParseEnumHelper(typeof(ClearFloatingElements), val, ClearFloatingElements.Default);
                        }
                        break;
                    }
                case StyleInfo.ATTRIBUTE_VERTICAL_ALIGNMENT:
                    {
                        this.verticalAlignment = (VerticalAlignment)Parser.ParseEnumHelper(typeof(VerticalAlignment), val, VerticalAlignment.Default);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_LINE_ALIGNMENT:
                    {
                        this.lineAlignment = (LineAlignment)Parser.ParseEnumHelper(typeof(LineAlignment), val, LineAlignment.Default);
                        break;
                    }
                case StyleInfo.ATTRIBUTE_SPREADSHEET_COLORDATA:
                    {
                        // Stored verbatim; a null value unsets it.
                        this.spreadsheet_ColorData = val;
                        break;
                    }
            }
        }

        /// <summary>
        /// Removes each named attribute in turn; see RemoveAttribute.
        /// </summary>
        internal void RemoveAttributes(IEnumerable<string> attributeNames)
        {
            foreach (string att in attributeNames)
            {
                this.RemoveAttribute(att);
            }
        }

        /// <summary>
        /// Removes an attribute by setting a null value, so whatever the attribute's SetAttribute
        /// branch does with null is the removal. Names that SetAttribute does not know do nothing.
        /// </summary>
        internal void RemoveAttribute(string name)
        {
            this.SetAttribute(name, null); 
        }

        internal StyleInfo Clone()
        {
            // MemberwiseClone shares reference fields; the appearance, margins, padding and font
            // size are copied below so edits do not leak back.
            StyleInfo retVal = (StyleInfo)this.MemberwiseClone();

            // MemberwiseClone has already copied every field, including width, height and
            // minWidth, which stay shared because DimensionInfo has no setters. The appearance,
            // margins, padding and font size are mutable, so each is replaced with its own copy.
            // MarginsInfo.Clone is memberwise too, so the cloned margins share their DimensionInfo
            // sides.
            if (this.appearance != null)
            {
                retVal.appearance = (AppearanceBase)this.appearance.Clone();
            }

            if ( this.margins != null )
            {
                retVal.margins = this.margins.Clone();
            }

            if ( this.padding != null )
            {
                retVal.padding = this.padding.Clone();
            }

            if (this.fontSize != null)
            {
                retVal.fontSize = this.fontSize.Clone();
            }
            
            if (false == string.IsNullOrEmpty(this.spreadsheet_ColorData))
            {
                retVal.spreadsheet_ColorData = this.spreadsheet_ColorData;
            }

            retVal.underlineStyle = this.underlineStyle;

            return retVal;
        }

        /// <summary>
        /// Formats border sides for the style string. None gives "none" and All gives "all". Other
        /// values list the flags present in top, right, bottom, left order, so Left | Top gives
        /// "top left". A value with none of the four side flags gives an empty string.
        /// </summary>
        internal static string GetAttributeValueAsString(BorderSides sides)
        {
            string retVal = null;
            if (BorderSides.None == sides)
            {
                retVal = VALUE_NONE;
            }
            else if (BorderSides.All == sides)
            {
                retVal = VALUE_ALL;
            }
            else
            {
                retVal = string.Empty;
                if ((BorderSides.Top & sides) != 0 )
                {
                    retVal += (retVal.Length > 0 ? " " : string.Empty) + VALUE_TOP;
                }

                if ((BorderSides.Right & sides) != 0)
                {
                    retVal += (retVal.Length > 0 ? " " : string.Empty) + VALUE_RIGHT;
                }
                if ((BorderSides.Bottom & sides) != 0)
                {
                    retVal += (retVal.Length > 0 ? " " : string.Empty) + VALUE_BOTTOM;
                }
                if ((BorderSides.Left & sides) != 0)
                {
                    retVal += (retVal.Length > 0 ? " " : string.Empty) + VALUE_LEFT;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Builds the inline style string that ToString, Equals, GetHashCode, ShouldSerialize and
        /// GetAttributes rely on. Each attribute is written only when set. Color is written before
        /// spreadsheet-color-data, so reparsing the output keeps both. The AppendTextDecoration
        /// call can update underlineStyle and the font's underline flag, so this method and
        /// everything built on it can change state.
        /// </summary>
        internal string GetStyleString()
        {
            StringBuilder sb = new StringBuilder();

            // ForeColor
            AppearanceBase app = null ;
            string value;
            // The appearance section is skipped entirely when there is no appearance, so this part
            // creates nothing for a style that was never given colors or font settings.
            if (this.HasAppearance)
            {
                app = this.Appearance;
                if ( app.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
                    Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_COLOR, app.ForeColor);

                // BackColor
                if ( app.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
                    Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_BACK_COLOR, app.BackColor);

                // BackColor2
                if ( app.HasPropertyBeenSet(AppearancePropFlags.BackColor2) )
                    Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_BACK_COLOR2, app.BackColor2);

                // BorderColor
                if ( app.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
                    Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_BORDER_COLOR, app.BorderColor);

                // BorderColor3DBase
                if ( app.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) )
                    Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_BORDER_COLOR_3D_BASE, app.BorderColor3DBase);

                // BackGradientStyle
                if ( app.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) )
                    Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_BACK_GRADIENT_STYLE, Parser.ToString(app.BackGradientStyle));

                if ( app.HasFontData )
                {
                    // Font family, style and weight are each passed whenever font data exists,
                    // with null for a style or weight that is Default; they are written in the
                    // order family, style, weight.
                    Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_FONT_FAMILY, app.FontData.Name);

                    // FontStyle
                    DefaultableBoolean defBool = app.FontData.Italic;
                    if ( DefaultableBoolean.True == defBool )
                    {
                        value = StyleInfo.VALUE_ITALIC;
                    }
                    else if ( DefaultableBoolean.False == defBool )
                    {
                        value = StyleInfo.VALUE_NORMAL;
                    }
                    else 
                    {
                        value = null;
                    }
                    Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_FONT_STYLE, value);


                    // FontWeight
                    defBool = app.FontData.Bold;
                    if ( DefaultableBoolean.True == defBool )
                    {
                        value = StyleInfo.VALUE_BOLD;
                    }
                    else if ( DefaultableBoolean.False == defBool )
                    {
                        value = StyleInfo.VALUE_NORMAL;
                    }
                    else 
                    {
                        value = null;
                    }
                    Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_FONT_WEIGHT, value);
                }
            }

            // TextDecoration
            this.AppendTextDecoration(sb);

            
            // The text-decoration declaration has just been written; the remaining attributes are
            // plain checks on the fields.
            if (this.IsTextSmoothingModeSet)
            {
                Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_TEXT_SMOOTHING_MODE, Parser.ToString(this.textSmoothingMode));
            }

            if (this.IsBorderStyleSet)
            {
                Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_BORDER_STYLE, Parser.ToString(this.borderStyle));
            }

            if (this.IsBorderSidesSet)
            {
                Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_BORDER_SIDES, GetAttributeValueAsString(this.borderSides));
            }
          
            // Compound values go through their own AppendStyleAtribute helpers, which skip nulls.
            // Their formatters yield an empty string for a default size or an all-Auto value.
            FontSizeInfo.AppendStyleAtribute(this.fontSize, StyleInfo.ATTRIBUTE_FONT_SIZE, sb);
			DimensionInfo.AppendStyleAtribute(this.minWidth, StyleInfo.ATTRIBUTE_MIN_WIDTH, sb);
			DimensionInfo.AppendStyleAtribute(this.width, StyleInfo.ATTRIBUTE_WIDTH, sb);
			DimensionInfo.AppendStyleAtribute(this.height, StyleInfo.ATTRIBUTE_HEIGHT, sb);
			MarginsInfo.AppendStyleAtribute(this.margins, StyleInfo.ATTRIBUTE_MARGIN, sb);
			MarginsInfo.AppendStyleAtribute(this.padding, StyleInfo.ATTRIBUTE_PADDING, sb);
            
            // XmlConvert gives a culture-independent integer, so 2 becomes "2".
            if (this.IsSolidBorderWidthSet)
                Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_SOLID_BORDER_WIDTH, XmlConvert.ToString(this.solidBorderWidth));

            if (this.IsClearFloatingElementsSet)
                Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_CLEAR_FLOAT, Parser.ToString(this.clearFloatingElements));

            if (this.IsFloatTypeSet)
                Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_FLOAT, Parser.ToString(this.floatType));

            if (this.IsVerticalAlignmentSet)
                Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_VERTICAL_ALIGNMENT, Parser.ToString(this.verticalAlignment));

            if (this.IsLineAlignmentSet)
                Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_LINE_ALIGNMENT, Parser.ToString(this.lineAlignment));

            if (this.IsSpreadsheet_ColorDataSet)
                Parser.AppendStyleAttribute(sb, StyleInfo.ATTRIBUTE_SPREADSHEET_COLORDATA, Parser.ToString((object)this.spreadsheet_ColorData));

            return sb.ToString();
        }

        #region UnderlineStyle

        /// <summary>
        /// Clears the UnderlineStyle and, if we have appearance data, the font
        /// underline and strikeout states.
        /// </summary>
        private void ClearUnderlineStyle()
        {
            // Resets underlineStyle. It resets the font's underline and strikeout only when font
            // data exists, so clearing does not create an appearance.
            this.underlineStyle = UnderlineStyle.Default;
            if (this.HasAppearance && this.Appearance.HasFontData)
            {
                this.Appearance.FontData.Underline = DefaultableBoolean.Default;
                this.Appearance.FontData.Strikeout = DefaultableBoolean.Default;
            }
        }

        /// <summary>
        /// Adds the text-decoration attribute value(s) to the provided StringBuilder.
        /// </summary>
        /// <param name="sb">StringBuilder to append the attribute value to.</param>
        /// <param name="synchronize">True to push the underline style into the font data first.</param>
        private void AppendTextDecoration(StringBuilder sb, bool synchronize = true)
        {
            // Writes the text-decoration declaration from underlineStyle and the font's underline
            // and strikeout flags. The set ignores case, so no token is written twice. Nothing is
            // written when there is neither an underline style nor a strikeout setting.
            HashSet<string> values = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            // Let the underlineStyle information inform the actual font underline values
            // in the Appearance.FontData. If no relevant explicit setting has been applied,
            // we can synchronize the information in the other direction.
            // 
            if (synchronize)
            {
                // With synchronize true, which GetStyleString gets by default, underlineStyle is
                // pushed into FontData.Underline first. Single sets it True and the double or
                // accounting styles set it False, creating an appearance if needed. None leaves
                // the flag untouched here.
                switch (this.underlineStyle)
                {
                    case UnderlineStyle.Single:
                        this.Appearance.FontData.Underline = DefaultableBoolean.True;
                        break;
                    case UnderlineStyle.Double:
                    case UnderlineStyle.SingleAccounting:
                    case UnderlineStyle.DoubleAccounting:
                        this.Appearance.FontData.Underline = DefaultableBoolean.False;
                        break;
                    case UnderlineStyle.Default:
                        // When underlineStyle is Default, it is instead filled in from an explicit
                        // font underline flag. A style whose appearance says underline True then
                        // stores Single.
                        SyncUnderline(this.HasAppearance ? this.Appearance : null, ref this.underlineStyle);
                        break;
                }
            }
            else
            {
                // Without synchronizing, only the font-to-style direction is applied.
                SyncUnderline(this.HasAppearance ? this.Appearance : null, ref this.underlineStyle);
            }
            
            // Resolve this information check here as well, but don't update any
            // of the local appearance data for these intermediate values.
            //
            DefaultableBoolean showStrikeout =
                (DefaultableBoolean)(this.HasAppearance && this.Appearance.HasFontData
                    ? (int)this.Appearance.FontData.Strikeout : (int)DefaultableBoolean.Default);
            // Strikeout is read without creating an appearance. temp starts from underlineStyle;
            // if that is Default but the appearance marks FontUnderline as set, temp becomes
            // Single for True and None otherwise. temp is local, so this step changes no state.
            UnderlineStyle temp = this.underlineStyle;
            if (UnderlineStyle.Default == temp && this.HasAppearance &&
                this.Appearance.HasPropertyBeenSet(AppearancePropFlags.FontUnderline))
            {
                temp = this.Appearance.FontData.Underline == DefaultableBoolean.True
                        ? UnderlineStyle.Single : UnderlineStyle.None;
            }

            // If we have nothing to show, then don't add the style.
            //
            if (UnderlineStyle.Default == temp && DefaultableBoolean.Default == showStrikeout)
                return;

            // First, handle the strikeout values.
            //
            if (DefaultableBoolean.True == showStrikeout)
                values.Add(StyleInfo.VALUE_STRIKEOUT);

            // Now add the value for the underline, if not default.
            //
            switch (temp)
            {
                // The strikeout token is added before the underline token, and None adds nothing
                // here.
                case UnderlineStyle.Single:
                    values.Add(StyleInfo.VALUE_UNDERLINE);
                    break;
                case UnderlineStyle.Double:
                    values.Add(StyleInfo.VALUE_DOUBLE);
                    break;
                case UnderlineStyle.SingleAccounting:
                    values.Add(StyleInfo.VALUE_SINGLE_ACCT);
                    break;
                case UnderlineStyle.DoubleAccounting:
                    values.Add(StyleInfo.VALUE_DOUBLE_ACCT);
                    break;
            }

            // If we haven't added an entry at this point, add "none"
            //
            if (0 == values.Count)
                values.Add(StyleInfo.VALUE_NONE);

            // Add the actual values to the string builder.
            //
            sb.AppendFormat("{0}:", ATTRIBUTE_TEXT_DECORATION);
            // Output example: strikeout True with Single gives "text-decoration: line-through
            // underline;". With no tokens, as for underline None alone or strikeout False alone,
            // the value is "none". The declaration is written directly, not through
            // Parser.AppendStyleAttribute.
            foreach (string s in values)
            {
                sb.AppendFormat(" {0}", s);
            }
            sb.Append(";");
        }

        /// <summary>
        /// Let the fonts values inform the UnderlineStyle,
        /// but only if no value has been specified and we have
        /// an explicit setting in the font information.
        /// </summary>
        /// <param name="app">Associated AppearanceBase instance.</param>
        /// <param name="underlineStyle">Local UnderlineStyle value.</param>
        private static void SyncUnderline(AppearanceBase app, ref UnderlineStyle underlineStyle)
        {
            // Initialize the underline style, if we can.
            //
            if (UnderlineStyle.Default == underlineStyle &&
                null != app && app.HasFontData &&
                DefaultableBoolean.Default != app.FontData.Underline)
            {
                // Fills underlineStyle from the font's underline flag only when underlineStyle is
                // Default, font data exists and the flag is not Default. True gives Single and
                // False gives None. The ref parameter lets callers sync either the field or a
                // local copy.
                underlineStyle = app.FontData.Underline == DefaultableBoolean.True ?
                    UnderlineStyle.Single : UnderlineStyle.None;
            }
        }

        /// <summary>
        /// Setting the style also updates the font's underline flag. Single gives True and None
        /// gives False, creating an appearance if needed. The double and accounting styles reset
        /// the flag to Default only when font data exists, and Default leaves the flag untouched.
        /// </summary>
        internal UnderlineStyle UnderlineStyle
        {
            get { return this.underlineStyle; }
            set
            {
                this.underlineStyle = value;
                switch (this.underlineStyle)
                {
                    default:
                        break;
                    case UnderlineStyle.Double:
                    case UnderlineStyle.SingleAccounting:
                    case UnderlineStyle.DoubleAccounting:
                        if (this.HasAppearance && this.Appearance.HasFontData)
                        {
                            this.Appearance.FontData.Underline = DefaultableBoolean.Default;
                        }
                        break;
                    case UnderlineStyle.Single:
                        this.Appearance.FontData.Underline = DefaultableBoolean.True;
                        break;
                    case UnderlineStyle.None:
                        this.Appearance.FontData.Underline = DefaultableBoolean.False;
                        break;
                }
            }
        }

        /// <summary>
        /// Resolves the effective underline style and strikeout state of the specified style.
        /// </summary>
        /// <param name="style">The style to resolve; may be null.</param>
        /// <param name="underlineStyle">Receives the resolved underline style.</param>
        /// <param name="strikeout">Receives the resolved strikeout state.</param>
        internal static void ResolveTextDecoration(StyleInfo style, out UnderlineStyle underlineStyle, out DefaultableBoolean strikeout)
        {
            // Both results start at Default, so a null style yields Default for each.
            underlineStyle = UnderlineStyle.Default;
            strikeout = DefaultableBoolean.Default;

            if (style == null)
                return;

            underlineStyle = style.underlineStyle;
            // Syncs into the local out value rather than the field, so the style itself is not
            // changed: underlineStyle Default with font underline True resolves to Single.
            // Strikeout is reported only when font data holds a non-Default value.
            SyncUnderline(style.HasAppearance ? style.Appearance : null, ref underlineStyle);

            if (style.HasAppearance && style.Appearance.HasFontData &&
                DefaultableBoolean.Default != style.Appearance.FontData.Strikeout)
            {
                strikeout = style.Appearance.FontData.Strikeout;
            }
        }

        #endregion //UnderlineStyle

        internal void GetAttributes(StringBuilder sb)
        {
            // Writes the whole inline style as a single "style" attribute.
            Parser.AppendAttribute(sb, "style", this.GetStyleString());
        }

        internal void ResolveAppearance ( ref AppearanceData appData, ref ResolveAppearanceContext info )
        {
            // Font size is resolved first. When that succeeds it clears FontSize from info.flags,
            // and the appearance merge then receives those reduced flags by reference.
            if ( this.fontSize != null )
                this.fontSize.ResolveAppearance(ref appData, ref info);
            if ( this.appearance != null )
                this.appearance.MergeData(ref appData, ref info.flags);
        }

        internal static bool Equals ( StyleInfo i1, StyleInfo i2 )
        {
            // Equality means the same style string plus the same IME text style. A null style
            // counts as an empty string with Default IME style, so null equals a style that sets
            // nothing. Building the strings goes through GetStyleString and its text-decoration
            // sync.
            string s1 = i1 != null ? i1.ToString() : string.Empty;
            string s2 = i2 != null ? i2.ToString() : string.Empty;

            if ( s1 != s2 )
                return false;

            IMETextStyle ts1 = i1 != null ? i1.imeTextStyle : IMETextStyle.Default;
            IMETextStyle ts2 = i2 != null ? i2.imeTextStyle : IMETextStyle.Default;

            if ( ts1 != ts2 )
                return false;

            return true;
        }

        /// <summary>
        /// Overridden to compare the style strings and IME text styles.
        /// </summary>
        /// <param name="o">The object to compare</param>
        /// <returns></returns>
        public override bool Equals(object o)
        {
            // Any argument that is not a StyleInfo becomes null, so it equals only a style that
            // sets nothing and has Default IME style.
            return Equals(this, o as StyleInfo);
        }

        /// <summary>
        /// Returns the hash code of the style string.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes only the style string. Styles that differ only in IME text style hash alike,
            // which stays consistent with Equals.
            return this.GetStyleString().GetHashCode();
        }

        internal Size CalcSizeHelper( Size defaultSize, ref PositionElementsInfo info )
        {
            bool widthSpecified, heightSpecified;
            // A convenience overload that discards the two specified flags.
            return this.CalcSizeHelper(defaultSize, ref info, out widthSpecified, out heightSpecified);
        }

        internal Size CalcSizeHelper( Size defaultSize, ref PositionElementsInfo info, out bool widthSpecified, out bool heightSpecified )
        {
            widthSpecified = false;
            heightSpecified = false;

            // Starts from defaultSize and overrides each dimension that the style fixes. A null or
            // Auto dimension keeps the default and reports not specified.
            Size retVal = defaultSize;

            if ( this.width != null && ! this.width.IsAuto)
            {
                if ( this.width.IsPercentage )
                {
                    // Percentages are taken of info.percentageSize: width 50% with a base of 300
                    // gives (int)(300 * 0.5) = 150. A base of zero or less keeps the default width
                    // and leaves widthSpecified false.
                    int percentageWidth = info.percentageSize.Width;

                    if ( percentageWidth > 0 )
                    {
                        retVal.Width = (int)(percentageWidth * (this.width.Value / 100.0f));
                        widthSpecified = true;
                    }
                }
                else
                {
                    // A pixel width is used as is, including 0.
                    retVal.Width = this.width.Value;
                    widthSpecified = true;
                }
            }


            // Height follows the same rules as width, with info.percentageSize.Height as the
            // percentage base.
            if ( this.height != null && !this.height.IsAuto)
            {
                if ( this.height.IsPercentage )
                {
                    int percentageHeight = info.percentageSize.Height;

                    if ( percentageHeight > 0 )
                    {
                        retVal.Height = (int)(percentageHeight * (this.height.Value / 100.0f));
                        heightSpecified = true;
                    }
                }
                else
                {
                    retVal.Height = this.height.Value;
                    heightSpecified = true;
                }
            }



            return retVal;
        }

        /// <summary>
        /// Returns an HAlign value associated with the the specified LineAlignment value.
        /// </summary>
        /// <param name="lineAlignment">LineAlignment value whose HAlign counterpart is returned.</param>
        /// <returns>HAlign value associated with the specified LineAlignment value.</returns>
        internal static HAlign LineAlignmentToHAlign(LineAlignment lineAlignment)
        {
            // Justify maps to Left and Distributed maps to Center, so converting back through
            // HAlignToLineAlignment does not restore them. Values with no case give
            // HAlign.Default.
            switch (lineAlignment)
            {
                case LineAlignment.Left:
                case LineAlignment.Justify:
                    return HAlign.Left;
                case LineAlignment.Center:
                case LineAlignment.Distributed:
                    return HAlign.Center;
                case LineAlignment.Right:
                    return HAlign.Right;
            }

            return HAlign.Default;
        }

        /// <summary>
        /// Returns a LineAlignment value associated with the specified HAlign value.
        /// </summary>
        /// <param name="hAlign">HAlign value whose LineAlignment counterpart is returned.</param>
        /// <returns>LineAlignment value associated with the specified HAlign value.</returns>
        internal static LineAlignment HAlignToLineAlignment(HAlign hAlign)
        {
            // The reverse mapping: any HAlign other than Left, Center or Right gives
            // LineAlignment.Default.
            switch (hAlign)
            {
                case HAlign.Left:
                    return LineAlignment.Left;
                case HAlign.Center:
                    return LineAlignment.Center;
                case HAlign.Right:
                    return LineAlignment.Right;
            }

            return LineAlignment.Default;
        }

        /// <summary>
        /// Converts from the specified <see cref="BorderSides"/> value to the corresponding 
        /// <see cref="Border3DSide"/> value.
        /// </summary>
        /// <param name="sides">BorderSides value that is converted.</param>
        /// <returns>Border3DSide value corresponding to the specified BorderSides value.</returns>
        internal static Border3DSide ToBorder3DSide(BorderSides sides)
        {
            // Starts from no sides and ORs in the Border3DSide flag for each BorderSides flag
            // present; None yields the empty value.
            Border3DSide result = (Border3DSide)0;

            if (BorderSides.None != sides)
            {
                if ((BorderSides.Left & sides) != 0)
                    result |= Border3DSide.Left;

                if ((BorderSides.Right & sides) != 0)
                    result |= Border3DSide.Right;

                if ((BorderSides.Top & sides) != 0)
                    result |= Border3DSide.Top;

                if ((BorderSides.Bottom & sides) != 0)
                    result |= Border3DSide.Bottom;
            }

            return result;
        }

        

        internal static void AdjustForMarginsBorderAndPadding(ref Size size, NodeBase node, bool inflate)
        {
            // Margins and padding are applied first, then the node's own border adjustment.
            // Inflate adds the amounts and deflate subtracts them.
            StyleInfo.AdjustForMarginsAndPadding(ref size, node, inflate);
            node.AdjustForBorders(ref size, inflate);
        }

        internal static void AdjustForMarginsAndPadding(ref Size size, NodeBase node, bool inflate)
        {
            // Nodes without an allocated style are left unchanged. Deflating example: a 100 x 50
            // size with 2px margins and 3px padding on every side becomes 96 x 46 after the
            // margins and 90 x 40 after the padding.
            StyleInfo style = node.StyleIfAllocated;

            if (style != null)
            {
                StyleInfo.MarginsInfo.Adjust(ref size, style.margins, inflate);
                StyleInfo.MarginsInfo.Adjust(ref size, style.padding, inflate);
            }
        }

        internal static int AdjustWidthForMarginsAndPadding(int width, NodeBase node, bool inflate)
        {
            StyleInfo style = node.StyleIfAllocated;

            if (style != null)
            {
                // Null margins or padding leave the width unchanged, because the MarginsInfo
                // helpers return the input for null.
                width = StyleInfo.MarginsInfo.AdjustWidth(width, style.margins, inflate);
                width = StyleInfo.MarginsInfo.AdjustWidth(width, style.padding, inflate);
            }
            return width;
        }

        internal static int AdjustHeightForMarginsAndPadding(int height, NodeBase node, bool inflate)
        {
            StyleInfo style = node.StyleIfAllocated;

            if (style != null)
            {
                height = StyleInfo.MarginsInfo.AdjustHeight(height, style.margins, inflate);
                height = StyleInfo.MarginsInfo.AdjustHeight(height, style.padding, inflate);
            }
            return height;
        }


        internal static void AdjustForMargins(ref Rectangle rect, NodeBase node, bool inflate)
        {
            StyleInfo style = node.StyleIfAllocated;

            if (style != null)
            {
                // Only margins are applied to the rectangle; padding and borders are not.
                StyleInfo.MarginsInfo.Adjust(ref rect, style.margins, inflate);
            }
        }

        internal static int AdjustWidthForMarginsBorderAndPadding(int width, NodeBase node, bool inflate)
        {
            width = StyleInfo.AdjustWidthForMarginsAndPadding(width, node, inflate);
            // Borders come after margins and padding, in the same order as
            // AdjustForMarginsBorderAndPadding.
            width = node.AdjustWidthForBorders(width, inflate);
            return width;
        }

        internal static int AdjustHeightForMarginsBorderAndPadding(int height, NodeBase node, bool inflate)
        {
            height = StyleInfo.AdjustHeightForMarginsAndPadding(height, node, inflate);
            height = node.AdjustHeightForBorders(height, inflate);
            return height;
        }

        internal bool ShouldSerialize()
        {
            // A style serializes when its style string is non-empty. The IME text style is not
            // part of that string, so a style that sets only the IME text style reads as empty.
            string styleStr = this.GetStyleString();

            return (styleStr != null &&styleStr.Length > 0 );
        }

        internal bool IsEmpty
        {
            get
            {
                return ! this.ShouldSerialize();
            }
        }

        /// <summary>
        /// Returns the inline style string of this instance.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.GetStyleString();
        }

        internal string[] GetSetAttributes(bool onlyInheritedAttributes)
        {
            // Returns the set attribute names in list order; margins and padding appear only as
            // "margin" and "padding".
            List<string> list = new List<string>();

            foreach (string att in onlyInheritedAttributes ? StyleInfo.InheritedAttributes : StyleInfo.AllAttributes)
            {
                if (this.IsAttributeSet(att))
                {
                    list.Add(att);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Returns an array of strings that are the css properties that have been set on this instance.
        /// </summary>
        /// <returns></returns>
        public string[] GetSetAttributes()
        {
            return this.GetSetAttributes(false);
        }

        internal IMETextStyle IMETextStyle
        {
            get { return this.imeTextStyle; }
            set { this.imeTextStyle = value; }
        }

        internal bool IsSubOrSuperScript
        {
            get
            {
                // Only an explicit Sub or Super alignment counts.
                if (!this.IsVerticalAlignmentSet)
                    return false;

                switch (this.VerticalAlignment)
                {
                    case VerticalAlignment.Sub:
                    case VerticalAlignment.Super:
                        return true;
                    default:
                        return false;
                }
            }
        }

        private bool IsSpreadsheet_ColorDataSet
        {
            get { return !string.IsNullOrEmpty(this.spreadsheet_ColorData); }
        }

        internal string Spreadsheet_ColorData
        {
            get { return this.spreadsheet_ColorData; }
        }


        #region class MarginsInfo

        /// <summary>
        /// Object that represents a set of 4 margin values (left, top, right, bottom)
        /// </summary>
        [TypeConverter(typeof(MarginsInfo.MarginsInfoTypeConverter))]
        [Serializable()]
        public class MarginsInfo
        {
			/// <summary>
			/// Each side is a DimensionInfo. After any constructor or setter no side is null,
			/// because InitDims replaces null with the shared Auto instance.
			/// </summary>
			private DimensionInfo left;
			private DimensionInfo right;
			private DimensionInfo top;
			private DimensionInfo bottom;

            /// <summary>
            /// Creates a new instance of <see cref="MarginsInfo"/> with all sides set to <see cref="DimensionInfo.Auto"/>
            /// </summary>
            public MarginsInfo() : this( DimensionInfo.Auto, DimensionInfo.Auto, DimensionInfo.Auto, DimensionInfo.Auto )
            { 
            }

			/// <summary>
			/// Builds four pixel dimensions; (1, 2, 3, 4) gives left 1px, top 2px, right 3px and
			/// bottom 4px.
			/// </summary>
			internal MarginsInfo(int left, int top, int right, int bottom) : this( new DimensionInfo( left, false ), 
				new DimensionInfo( top, false ), new DimensionInfo( right, false ), new DimensionInfo( bottom, false ) )
			{}

			/// <summary>
			/// The parameter order is left, top, right, bottom, unlike the CSS order that Parse
			/// reads. Null arguments become Auto.
			/// </summary>
			internal MarginsInfo(DimensionInfo left, DimensionInfo top, DimensionInfo right, DimensionInfo bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
				
				this.InitDims();
			}

			private void InitDims()
			{
				if ( this.left == null )
					this.left = DimensionInfo.Auto;

				if ( this.right == null )
					this.right = DimensionInfo.Auto;

				if ( this.top == null )
					this.top = DimensionInfo.Auto;

				if ( this.bottom == null )
					this.bottom = DimensionInfo.Auto;
			}

			internal void SetAllSides( int val, bool isPrecentage )
			{
				// All four sides share one DimensionInfo instance. DimensionInfo has no setters,
				// so the sharing cannot be seen through it.
				DimensionInfo dim = new DimensionInfo( val, isPrecentage );
				this.left = this.right = this.top = this.bottom = dim;
			}

            /// <summary>
            /// Returns or sets the left value.
            /// </summary>
			[LocalizedDisplayName("MarginsInfo_Property_DisplayName_Left")]
			public DimensionInfo Left
            {
                get
                {
					 return this.left;

                }
                set
                {
					// Assigning null is allowed; InitDims turns the side back into Auto.
					this.left = value;
					this.InitDims();
                }
            }

            /// <summary>
            /// Returns or sets the right value.
            /// </summary>
			[LocalizedDisplayName("MarginsInfo_Property_DisplayName_Right")]
            public DimensionInfo Right
            {
                get
                {
					return this.right;
				}
                set
                {
					this.right = value;
					this.InitDims();
                }
            }

            /// <summary>
            /// Returns or sets the top value.
            /// </summary>
			[LocalizedDisplayName("MarginsInfo_Property_DisplayName_Top")]
            public DimensionInfo Top
            {
                get
                {
					return this.top;
				}
                set
                {
					this.top = value;	
					this.InitDims();
                }
            }

            /// <summary>
            /// Returns or sets the bottom value.
            /// </summary>
			[LocalizedDisplayName("MarginsInfo_Property_DisplayName_Bottom")]
            public DimensionInfo Bottom
            {
                get
                {
					return this.bottom;
				}
                set
                {
					this.bottom = value;
					this.InitDims();
                }
            }


            /// <summary>
            /// Parses a string into a Margins object.
            /// </summary>
            /// <param name="str">The string to parse.</param>
            /// <returns></returns>
            /// <exception cref="ArgumentException"> If the string is not formatted correctly.</exception>
            public static MarginsInfo Parse(string str)
            {
                // Reads the CSS shorthand order. One value sets every side; two set top and
                // bottom, then left and right; three set top, then left and right, then bottom;
                // four set top, right, bottom, left. Example: "1px 2px 3px" gives top 1px, right
                // 2px, bottom 3px, left 2px. Returns null when there are no tokens.
                string[] dimensions = Parser.SplitString(str); 
                if ( dimensions == null || dimensions.Length == 0 )
                    return null;

				DimensionInfo leftDim = null, rightDim = null, bottomDim = null, topDim = null;

                // do top
                topDim = DimensionInfo.Parse(dimensions[0]);
                // Every side starts as the first value, and later tokens then overwrite some
                // sides.
                bottomDim  = topDim;
                rightDim = topDim;
                leftDim = topDim;

                // do left or right
                if ( dimensions.Length > 1 )
                {
					// One parse result is shared by left and right until a fourth value replaces
					// left.
					rightDim = leftDim = DimensionInfo.Parse(dimensions[1]);
                }
                // do bottom
                if ( dimensions.Length > 2)
                {
					bottomDim = DimensionInfo.Parse(dimensions[2]);
                }
                // do left
                if ( dimensions.Length> 3)
                {
					leftDim = DimensionInfo.Parse(dimensions[3]);
				}

				// An "auto" token parses to null, which the constructor turns into Auto. Tokens
				// beyond the fourth are ignored.
				return new MarginsInfo(leftDim, topDim, rightDim, bottomDim); 
            }


			internal static MarginsInfo ParseNoException( string str )
			{
				try
				{
					// Any exception from parsing becomes null, which SetAttribute stores as
					// cleared margins or padding.
					return MarginsInfo.Parse(str);
				}
				catch
				{
					return null;
				}

			}

            /// <summary>
            /// Returns a string representation of this object.
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Always the four-value form, with "auto" for unset sides, e.g. "1px auto 1px
                // auto". An all-Auto object gives an empty string.
                return this.GetAttributeValueAsString(true);
            }

            /// <summary>
            /// Overided to return a value as if this was Value type.
            /// </summary>
            /// <param name="o"></param>
            /// <returns></returns>
            public override bool Equals(object o)
            {
                MarginsInfo om = o as MarginsInfo;

                // Value equality of the four sides through DimensionInfo.Equals; null or another
                // type is unequal.
                return om != null && 
					(
						this.Top.Equals(om.Top) && 
						this.Right.Equals(om.Right) && 
						this.Bottom.Equals(om.Bottom) && 
						this.Left.Equals(om.Left)
					);
            }

            /// <summary>
            /// Method overridden to comply with equals.
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                // XOR of the four side hashes, which matches Equals because equal sides hash
                // alike.
                return this.Top.GetHashCode() ^ this.Right.GetHashCode() ^ this.Bottom.GetHashCode() ^ this.Left.GetHashCode();
            }

            internal string GetAttributeValueAsString()
            {
                return this.GetAttributeValueAsString(false);
            }

            internal bool ShouldSerialize()
            {
				// True when any side is not Auto.
				return this.Top.ShouldSerialize() || 
						this.Bottom.ShouldSerialize() ||
						this.Left.ShouldSerialize() ||
						this.Right.ShouldSerialize();
            }

            internal string GetAttributeValueAsString(bool fullyExpandedVersion)
            {
                // An all-Auto object writes nothing, so IsMarginsSet and the style string agree.
                if (! this.ShouldSerialize())
                {
                    return string.Empty;
                }

                if ( ! fullyExpandedVersion )
                {
                    // The compact form drops repeated sides as CSS shorthand allows. All equal
                    // gives one value; top equal to bottom with left equal to right gives two;
                    // left equal to right alone gives three. Example: top 1px, right 2px, bottom
                    // 3px, left 2px gives "1px 2px 3px". Unset sides are written as "auto".
                    if ( this.Top.Equals(this.Bottom) && this.Left.Equals(this.Right) )
                    {
                        if ( this.Top.Equals(this.Left) )
                        {
                            return this.Top.GetAttributeValueAsString(true);
                        }

                        return this.Top.GetAttributeValueAsString(true) + " " + this.Right.GetAttributeValueAsString(true);
                    }
                    if ( this.Left.Equals(this.Right) )
                    {
                        return this.Top.GetAttributeValueAsString(true) + " " + this.Right.GetAttributeValueAsString(true) + " " + this.Bottom.GetAttributeValueAsString(true);
                    }
                }

                // The full form always lists top, right, bottom, left.
                return this.Top.GetAttributeValueAsString(true) + " " + this.Right.GetAttributeValueAsString(true) + " " + this.Bottom.GetAttributeValueAsString(true) + " " + this.Left.GetAttributeValueAsString(true);
            }

            internal static void AppendAtribute(MarginsInfo val, string attributeName, StringBuilder sb)
            {
                // Null writes nothing; a non-null value uses the compact form.
                if (val != null)
                    Parser.AppendAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }

            internal static void AppendStyleAtribute(MarginsInfo val, string attributeName, StringBuilder sb)
            {
                if (val != null)
                    Parser.AppendStyleAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }

            internal MarginsInfo Clone()
            {
                // Shallow copy; the side DimensionInfo objects are shared with the source.
                return (MarginsInfo)this.MemberwiseClone();
            }

            internal static void Inflate(ref Rectangle rect, MarginsInfo margins)
            {
                // The static Inflate and Deflate helpers accept null margins and then leave the
                // value unchanged.
                if (margins != null)
                    margins.Inflate(ref rect);
            }

            internal static void Deflate(ref Rectangle rect, MarginsInfo margins)
            {
                if (margins != null)
                    margins.Deflate(ref rect);
            }

            internal static void Inflate(ref Size sz, MarginsInfo margins)
            {
                if (margins != null)
                    margins.Inflate(ref sz);
            }

            internal static void Deflate(ref Size sz, MarginsInfo margins)
            {
                if (margins != null)
                    margins.Deflate(ref sz);
            }

            internal static void Adjust(ref Size sz, MarginsInfo margins, bool inflate)
            {
                if (inflate)
                    MarginsInfo.Inflate(ref sz, margins);
                else
                    MarginsInfo.Deflate(ref sz, margins);
            }

            internal static void Adjust(ref Rectangle rect, MarginsInfo margins, bool inflate)
            {
                if (inflate)
                    MarginsInfo.Inflate(ref rect, margins);
                else
                    MarginsInfo.Deflate(ref rect, margins);
            }

            internal static int AdjustWidth(int width, MarginsInfo margins, bool inflate)
            {
                if (inflate)
                {
                    return InflateWidth(width, margins);
                }
                else
                {
                    return DeflateWidth(width, margins);
                }
            }

            internal static int AdjustHeight(int height, MarginsInfo margins, bool inflate)
            {
                if (inflate)
                {
                    return InflateHeight(height, margins);
                }
                else
                {
                    return DeflateHeight(height, margins);
                }
            }

            internal static int InflateWidth(int w, MarginsInfo margins)
            {
                return margins == null ? w : margins.InflateWidth(w);
            }

            internal static int DeflateWidth(int w, MarginsInfo margins)
            {
                return margins == null ? w : margins.DeflateWidth(w);
            }

            internal static int InflateHeight(int h, MarginsInfo margins)
            {
                return margins == null ? h : margins.InflateHeight(h);
            }

            internal static int DeflateHeight(int h, MarginsInfo margins)
            {
                return margins == null ? h : margins.DeflateHeight(h);
            }

            internal void Inflate(ref Rectangle rect)
            {
                // Grows the rectangle outward by each side's Value, with Auto sides counting as 0.
                // Example: (10, 10, 100, 50) with left 2, top 3, right 4, bottom 5 becomes (8, 7,
                // 106, 58).
                rect.X -= this.Left.Value;
                rect.Y -= this.Top.Value;
                rect.Width += this.Left.Value + this.Right.Value;
                rect.Height += this.Top.Value + this.Bottom.Value;
            }

            internal void Deflate(ref Rectangle rect)
            {
                // The reverse of Inflate: the same margins shrink (8, 7, 106, 58) back to (10, 10,
                // 100, 50). The result is not clamped, so large margins can give a negative width
                // or height.
                rect.X += this.Left.Value;
                rect.Y += this.Top.Value;
                rect.Width -= this.Left.Value + this.Right.Value;
                rect.Height -= this.Top.Value + this.Bottom.Value;
            }

            internal void Inflate(ref Size sz)
            {
                // The size versions add or remove only the left-plus-right and top-plus-bottom
                // totals.
                sz.Width += this.Left.Value + this.Right.Value;
                sz.Height += this.Top.Value + this.Bottom.Value;
            }

            internal void Deflate(ref Size sz)
            {
                sz.Width -= this.Left.Value + this.Right.Value;
                sz.Height -= this.Top.Value + this.Bottom.Value;
            }

            internal int InflateWidth(int w)
            {
                return w + this.Left.Value + this.Right.Value;
            }

            internal int DeflateWidth(int w)
            {
                return w - this.Left.Value - this.Right.Value;
            }

            internal int InflateHeight(int h)
            {
                return h + this.Top.Value + this.Bottom.Value;
            }

            internal int DeflateHeight(int h)
            {
                return h - this.Top.Value - this.Bottom.Value;
            }
            
            internal void Merge(MarginsInfo source)
            {
                if (source != null)
                {
					// Fills only the sides that are Auto or null on this object from source, so
					// explicitly set sides win. The sides are shared with source, not copied.
					if ( this.left == null || this.left.IsAuto )
						this.left = source.left;

					if ( this.right == null || this.right.IsAuto )
						this.right = source.right;

					if ( this.top == null || this.top.IsAuto )
						this.top = source.top;

					if ( this.bottom == null || this.bottom.IsAuto )
						this.bottom = source.bottom;
                }
            }

            #region MarginsInfoTypeConverter

            /// <summary>
            /// Converters <see cref="MarginsInfo"/> instance to and from a string.
            /// </summary>
            public sealed class MarginsInfoTypeConverter : ExpandableObjectConverter
            {
				
				// Since we don't have a UITypeEditor for the MarginsInfo nor do we 
				// support GetStandardValues, the property browser will treat this 
				// object as read-only. Only if this converter class returns true from
				// GetPropertiesSupported, it will treat the object as an object with
				// sub-properties.
				//
				public override bool GetPropertiesSupported( ITypeDescriptorContext context )
				{
					// Returning true makes property grids show Left, Top, Right and Bottom as
					// sub-properties.
					return true;
				}

				
				public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, 
					object value, Attribute[] attributes )
				{
					PropertyDescriptorCollection props = null;

					// Values that are not a MarginsInfo get null.
					MarginsInfo margins = value as MarginsInfo;
					if ( null != margins )
					{
						PropertyDescriptorCollection originalProps = TypeDescriptor.GetProperties( margins );
						PropertyDescriptor[] newProps = new PropertyDescriptor[ 4 ];

						int i = 0;
						// Keeps only the four side properties from the type's descriptors; the
						// array has room for exactly those four.
						foreach ( PropertyDescriptor originalProp in originalProps )
						{
							string propName = originalProp.Name;
							if ( "Left" == propName || "Top" == propName || "Right" == propName || "Bottom" == propName )
							{
								newProps[i++] = originalProp;
							}
						}

						props = new PropertyDescriptorCollection( newProps );
						// Sort fixes the display order as Left, Top, Right, Bottom.
						props = props.Sort( new string[] { "Left", "Top", "Right", "Bottom" } );
					}

					return props;
				}

                /// <summary>
                /// Overriden. See <see cref="TypeConverter.CanConvertTo(ITypeDescriptorContext,Type)"/>
                /// </summary>
				public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
				{
					if ( typeof(System.String) == destinationType )
						return true;

					return base.CanConvertTo( context, destinationType );
				}

                /// <summary>
                /// Overriden. See <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext,CultureInfo,object,Type)"/>
                /// </summary>
				public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, 
					object value, Type destinationType )
				{
					if ( typeof(System.String) == destinationType &&
						value is MarginsInfo )
					{
						// Joins the sides with the culture's list separator, in Left, Top, Right,
						// Bottom order. That is the order ConvertFrom reads back and the
						// MarginsInfo constructor takes. Example with a comma separator: "1px,
						// 2px, 3px, 4px".
						if ( null == culture )
							culture = CultureInfo.CurrentCulture;

						string separator = culture.TextInfo.ListSeparator;

						MarginsInfo margins = (MarginsInfo)value;
						// An all-Auto object is written through ToString, which returns an empty
						// string in that case.
						if ( ! margins.ShouldSerialize( ) )
							return margins.ToString( );

						return string.Format( "{0}{4} {1}{4} {2}{4} {3}", 
							margins.Left, margins.Top, margins.Right, margins.Bottom, separator );
					}

					return base.ConvertTo( context, culture, value, destinationType );
				}


                /// <summary>
                /// Overriden. See <see cref="TypeConverter.CanConvertFrom(ITypeDescriptorContext,Type)"/>
                /// </summary>
				public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
				{
					if ( typeof(System.String) == sourceType )
						return true;

					return base.CanConvertFrom( context, sourceType );
				}

                /// <summary>
                /// Overriden. See <see cref="TypeConverter.ConvertFrom(ITypeDescriptorContext,CultureInfo,object)"/>
                /// </summary>
				public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
				{
					if ( value is string )
					{
						if ( null == culture )
							culture = CultureInfo.CurrentCulture;

						string separator = culture.TextInfo.ListSeparator;

						// An empty or all-space string converts to null, meaning no margins.
						string str = ((string)value).Trim();

						if ( str.Length == 0 )
							return null;

						// Splits on the first character of the list separator and requires exactly
						// four pieces. Otherwise it throws an ArgumentException with a message
						// from SR.GetString.
						string[] dimStrs = str.Split( separator[0] );

						// Use four values as that's what Margins represents.
						//
						if ( dimStrs.Length != 4 )
							throw new ArgumentException(SR.GetString("LE_ArgumentException_188", str, separator));
						
						// Each piece goes through DimensionInfo.Parse, so "auto" becomes null and
						// then Auto in the constructor.
						DimensionInfo[] dims = new DimensionInfo[4];

						for ( int i = 0; i < dims.Length; i++ )
							dims[i] = DimensionInfo.Parse( dimStrs[i] );

						return new MarginsInfo( dims[0], dims[1], dims[2], dims[3] );
					}

					return base.ConvertFrom( context, culture, value );
				}
            }
            #endregion
        }
        #endregion // class MarginsInfo

        #region class DimensionInfo
        /// <summary>
        /// Dimension containing the information about a height or with. It contains the information about wether or not the dimension is a percentage
        /// or fixed and it's value in pixels.
        /// </summary>
        [TypeConverter(typeof(DimensionInfo.DimensionInfoTypeConverter))]
		[Serializable()]
		public class DimensionInfo
		{
			/// <summary>
			/// A number plus a flag saying whether it is a percentage; otherwise it is pixels. Both
			/// fields are set only in the constructor. Auto is represented only by the shared Auto
			/// instance.
			/// </summary>
			private int val;
			private bool isPercentage;

            /// <summary>
            /// Creates a new instance of <see cref="DimensionInfo"/>.
            /// </summary>
            /// <param name="val">The value.</param>
            /// <param name="isPercentage">True if the value is a percentage.</param>
            public DimensionInfo(int val, bool isPercentage)
            {
                this.val = val;
                this.isPercentage = isPercentage;
            }

			/// <summary>
			/// Created on first use and cached. Zero is a pixel value and counts as set, unlike
			/// Auto.
			/// </summary>
			private static DimensionInfo ZERO;
			/// <summary>
			/// Returns a dimension that represents 0 pixels.
			/// </summary>
			public static DimensionInfo Zero
			{
				get { 
					if ( ZERO == null )
						ZERO = new DimensionInfo( 0, false );
					return DimensionInfo.ZERO; 
				}
			}

			private static DimensionInfo AUTO;
			/// <summary>
			/// Returns a dimension that represents 'auto'.
			/// </summary>
			public static DimensionInfo Auto
			{
				get
				{ 
					// Auto is one shared instance whose stored value is int.MinValue. IsAuto
					// compares by reference, so only this instance is auto.
					if (AUTO == null)
						AUTO = new DimensionInfo( int.MinValue, false );
					return AUTO; 
				}
			}
            
			/// <summary>
			/// Returns the dimensions vaalue. If the value is auto, zero will be returned.
			/// </summary>
			public int Value
			{
				get 
				{ 
					// Auto reads as 0, so margin arithmetic can add it without checks.
					if ( this.IsAuto )
						return 0;

					return this.val; 
				}
			}

			/// <summary>
			/// Returns whether the dimension is a percentage..
			/// </summary>
			public bool IsPercentage
			{
				get{ return this.isPercentage; }
			}

            /// <summary>
            /// Returns a string representation of this object
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
				return this.GetAttributeValueAsString(true);
            }

            internal bool IsAuto
            {
                get { return this == Auto; }
            }
            
            internal bool ShouldSerialize()
            {
                // Anything other than the Auto instance is written out.
                return(! this.IsAuto);
            }
            
            internal string GetAttributeValueAsString()
            {
                return this.GetAttributeValueAsString(false);
            }
            
            internal string GetAttributeValueAsString(bool includeAutoStr)
            {
                // Auto gives "auto" only when asked and an empty string otherwise. Other values
                // are the integer with "%" or "px": 50 with the percentage flag gives "50%", and
                // 12 without it gives "12px".
                if (this.IsAuto)
                {
                    if (! includeAutoStr)
                        return string.Empty;

                    return VALUE_AUTO;
                }

                string result = XmlConvert.ToString(this.val);

                if (this.IsPercentage)
                {
                    result = result + "%";
                }
                else
                {
                    result = result + "px";
                }

                return result;
            }
            
            /// <summary>
            /// Parses a string into a Dimension instance.
            /// </summary>
            /// <param name="str">The string to parse.</param>
            /// <returns></returns>
            /// <exception cref="ArgumentException"> If the string is not formatted correctly.</exception>
            public static DimensionInfo Parse(string str)
            {
                // Null or empty input, and "auto", return null rather than Auto; callers treat
                // null as Auto or unset.
                if ( str == null || str.Length <= 0 )
                    return null;


                bool percentage = false;

                // The assignment inside the condition records whether a trailing % was found. A
                // trailing px is simply removed, and a bare number is taken as pixels. Example:
                // "50%" parses as 50 percent, while "12px" and "12" both parse as 12 pixels.
                if (percentage = str.EndsWith("%"))
                {
                    str = str.Substring(0, str.Length - "%".Length);
                }
                else if (str.EndsWith("px"))
                {
                    str = str.Substring(0, str.Length - "px".Length);
                }
                else if (Parser.StringEquals(str, VALUE_AUTO, true))
                {
                    return null;
                }

                
                int result = Parser.ParseInt(str);

                return new DimensionInfo(result, percentage);
            }

            internal static DimensionInfo ParseNoException( string str )
            {
                try
                {
                    // Swallows any exception from Parse and returns null, which SetAttribute
                    // stores as unset.
                    return DimensionInfo.Parse(str);
                }
                catch
                {
                    return null;
                }

            }
            internal static void AppendAtribute(DimensionInfo val, string attributeName, StringBuilder sb)
            {
                // Auto writes an empty value here, because includeAutoStr is false.
                if (val != null)
                    Parser.AppendAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }

            internal static void AppendStyleAtribute(DimensionInfo val, string attributeName, StringBuilder sb)
            {
                if (val != null)
                    Parser.AppendStyleAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }


			/// <summary>
			/// Overridden to perform as if the struct is a value type.
			/// </summary>
			/// <param name="o"></param>
			/// <returns></returns>
			public override bool Equals(object o)
			{
				return DimensionInfo.Equals( this, o as DimensionInfo );
			}

			internal static bool Equals( DimensionInfo a, DimensionInfo b )
			{
				// Equal when both are the same reference, including both null, or both are
				// non-null with the same number and unit.
				return a == b ||
					( a != null && b != null && a.val == b.val && a.isPercentage == b.isPercentage );
			}


			/// <summary>
			/// Overridden to be consistent with the Equals method.
			/// </summary>
			/// <returns></returns>
			public override int GetHashCode()
			{
				// Hashes the same two fields that Equals compares.
				return this.val.GetHashCode() ^ this.isPercentage.GetHashCode();
			}


            internal DimensionInfo Clone()
            {
                // Shallow copy; both fields are values, so the copy is fully separate.
                return (DimensionInfo) this.MemberwiseClone();
            }


            #region DimensionInfoTypeConverter

            /// <summary>
            /// Converts <see cref="DimensionInfo"/> instance to and from a string.
            /// </summary>
            public sealed class DimensionInfoTypeConverter : StringConverter
            {
                /// <summary>
                /// Overriden. See <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext,CultureInfo,object,Type)"/>
                /// </summary>
				public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
				{
					// Converts through ToString, so Auto appears as "auto".
					if ( typeof(System.String) == destinationType && 
						value is DimensionInfo )
						return value.ToString();
					
					return base.ConvertTo( context, culture, value, destinationType );
				}

                /// <summary>
                /// Overriden. See <see cref="TypeConverter.ConvertFrom(ITypeDescriptorContext,CultureInfo,object)"/>
                /// </summary>
				public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
				{
					// Parsing returns null for "auto" and for empty strings.
					if ( value is string )
						return DimensionInfo.Parse((string)value);
					
					return base.ConvertFrom( context, culture, value );
				}
            }
            #endregion
        }
		#endregion // class Dimension

        #region class FontSizeInfo
        /// <summary>
        /// Object that represents a font size.
        /// </summary>
        [TypeConverter(typeof(FontSizeInfo.FontSizeInfoTypeConverter))]
		[Serializable()]
		public class FontSizeInfo
		{
			/// <summary>
			/// The size is stored as parsed. Its meaning depends on the two flags: a point size or
			/// a step number, absolute or relative to the base font.
			/// </summary>
			private float size;
            /// <summary>
            /// Sentinel that marks an unset size; IsDefault compares against it.
            /// </summary>
            internal const float DEFAULT_SIZE = float.MinValue;

			private bool isSizeRelative;
			private bool isSizeInPoints;

			/// <summary>
			/// Creates an unset font size: the sentinel size with both flags false.
			/// </summary>
			internal FontSizeInfo() : this( DEFAULT_SIZE, false, false )
			{
			}

			internal FontSizeInfo( float size, bool isSizeRelative, bool isSizeInPoints )
			{
				this.size = size;
				this.isSizeInPoints = isSizeInPoints;
				this.isSizeRelative = isSizeRelative;
			}

			/// <summary>
			/// Returns or sets the size.
			/// </summary>
			public float Size
			{
				get { return this.size; }
				set { this.size = value; }
			}

			/// <summary>
			/// Returns or sets wether the size is relative. 
			/// </summary>
			public bool IsSizeRelative
			{
				get { return this.isSizeRelative; }
				set { this.isSizeRelative = value; }
			}


			/// <summary>
			/// Indicates whether the specified size is expressed in points,
			/// rather than relative units.
			/// </summary>
			public bool IsSizeInPoints
			{
				get { return this.isSizeInPoints; }
				set { this.isSizeInPoints = value; }
			}

            /// <summary>
            /// Returns a string representation of this object
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                return this.GetAttributeValueAsString();
            }

            internal string GetAttributeValueAsString()
            {
                string retVal = string.Empty;
                
                if (! this.IsDefault)
                {
                    // XmlConvert writes the float independent of culture.
                    retVal = XmlConvert.ToString(this.Size);

                    if (this.IsSizeRelative)
                    {
                        // Relative sizes of zero or more get a leading plus so that Parse sees
                        // them as relative again; negative ones already start with a minus.
                        // Example: relative 2 in points gives "+2pt".
                        if (this.Size >= 0)
                            retVal = "+" + retVal;
                    }

                    if (this.IsSizeInPoints)
                    {
                        retVal = retVal + "pt";
                    }
                }
                
                return retVal;
            }
            
            internal static void AppendAtribute(FontSizeInfo val, string attributeName, StringBuilder sb)
            {
                if (val != null)
                    Parser.AppendAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }
            
            internal static void AppendStyleAtribute(FontSizeInfo val, string attributeName, StringBuilder sb)
            {
                if (val != null)
                    Parser.AppendStyleAttribute(sb, attributeName, val.GetAttributeValueAsString());
            }

			private float GetFontSizeInPoints( ref ResolveAppearanceContext info )
			{
                // An unset size returns 0, which ResolveAppearance treats as nothing to apply.
                if (FontSizeInfo.DEFAULT_SIZE == this.Size)
                    return 0;
                
                // A copy of the context, limited to the FontSize flag, asks the owner for the
                // inherited font size and leaves info's own flags untouched.
                ResolveAppearanceContext context = info ;
				context.flags = AppearancePropFlags.FontSize;

				AppearanceData appData = new AppearanceData();
                info.Owner.ResolveAppearance(ref appData, ref context);


				float baseFontSize = appData.FontData.SizeInPoints;

                // When the owner resolves no positive size, the context's base font size is used.
                if (baseFontSize <= 0)
                {
                    baseFontSize = info.BaseFont.SizeInPoints;
                }

				float absoluteSize;

				if ( ! this.IsSizeInPoints )
				{
					// Step sizes are truncated to an integer. Relative steps are shifted by 3 and
					// clamped to the table's indexes 0 to 7, then the table entry is added to the
					// base size. Example: base 10pt with relative size 1 gives step 4 and entry 2,
					// so 12pt. An absolute step of 3 gives entry 0 and keeps the base size.
					int absoluteForm = (int)this.Size;

					if ( this.IsSizeRelative )
						absoluteForm += 3;

					int[] sizeTable = new int[] { -10, -4, -2, 0, 2, 4, 10, 25 };

					int index = Math.Min(sizeTable.Length - 1, Math.Max(0, absoluteForm));

					absoluteSize = baseFontSize + sizeTable[index];
				}
				else
				{
					// Point sizes are used as is, or added to the base when relative: a 10pt base
					// with relative 2 points gives 12pt.
					absoluteSize = this.Size;

					if ( this.IsSizeRelative )
						absoluteSize += baseFontSize;
				}

				// The result never drops below 0.1pt. For example, base 10pt with relative size -5
				// gives step -2, clamped to 0, entry -10, so 0, which becomes 0.1pt.
				return Math.Max( 0.1f, absoluteSize );
			}
   
			internal void ResolveAppearance ( ref AppearanceData appData, ref ResolveAppearanceContext info )
			{
				// Acts only when FontSize is requested. On success the size is written, and
				// FontSize is removed from info.flags to mark it resolved for whatever reads the
				// flags next.
				if ( 0 != ( AppearancePropFlags.FontSize & info.flags ) )
				{
                  
					float fontSize = this.GetFontSizeInPoints(ref info);

					if ( 0.0 != fontSize )
					{
                        appData.FontData.SizeInPoints = fontSize;
						info.flags &= ~AppearancePropFlags.FontSize;
					}
				}
			}


            /// <summary>
            /// Returns true if all the properties of this info object are set to their default values since defaults can be different than null.
            /// </summary>
            public bool IsDefault
            {
                // Unset means the sentinel size, whatever the flags hold.
                get { return DEFAULT_SIZE == this.size; }                
            }
            
            /// <summary>
            /// Override of equals method. Compaes other to 'this' to see if they are the same values.
            /// </summary>
            /// <param name="o"></param>
            /// <returns></returns>
            public override bool Equals(object o)
            {
                // Objects that are not a FontSizeInfo are unequal; otherwise the static comparison
                // decides.
                return o is FontSizeInfo && Equals(this, (FontSizeInfo)o);
            }

            /// <summary>
            /// Implementation of get HashCode. Returns the hash code for this instance.
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                return this.size.GetHashCode() ^ this.isSizeInPoints.GetHashCode() ^ this.isSizeRelative.GetHashCode();
            }
			
            internal static bool Equals(FontSizeInfo o1, FontSizeInfo o2)
            {
                // Null and default-sized instances are interchangeable here, and any two of them
                // are equal. When either side is set, a mismatch in default-ness returns false
                // before any field is read, so no null is dereferenced. Otherwise all three fields
                // must match.
                bool o1Default = o1 == null || o1.IsDefault;
                bool o2Default = o2 == null || o2.IsDefault;

                // if either isn't the default, save performance by not doing more unnecessary compares.
                if (!o1Default || !o2Default)
                {
                    if (o1Default != o2Default ||
                        o1.isSizeInPoints != o2.isSizeInPoints ||
                        o1.isSizeRelative != o2.isSizeRelative ||
                        o1.size != o2.size)
                    {
                        return false;
                    }
                }

                return true;
            }

			internal static FontSizeInfo ParseNoException( string attributeValue )
			{
				try
				{
					// Any exception from Parse becomes null, which SetAttribute stores as an unset
					// font size.
					return FontSizeInfo.Parse(attributeValue);
				}
				catch
				{
					return null;
				}
			}

            internal static FontSizeInfo Parse(string attributeValue)
            {
                if ( attributeValue == null || attributeValue.Length == 0 )
                    return null;

                bool sizeInPoints = false;

                // A trailing pt marks points only when something precedes it; "pt" alone is passed
                // on unchanged.
                if (attributeValue.EndsWith("pt") && attributeValue.Length > "pt".Length)
                {
                    attributeValue = attributeValue.Substring(0, attributeValue.Length - "pt".Length);
                    sizeInPoints = true;
                }

                // A leading sign marks the size as relative, so "+1" and "-1" are relative and "1"
                // is absolute.
                bool isRelative = '-' == attributeValue[0] || '+' == attributeValue[0];

                float size = Parser.ParseFloat(attributeValue);
                
                return new FontSizeInfo(size, isRelative, sizeInPoints);
            }
            
            internal FontSizeInfo Clone()
            {
                // Shallow copy; all fields are values, so the copy is independent.
                return (FontSizeInfo)this.MemberwiseClone();
            }

            #region FontSizeInfoTypeConverter

            /// <summary>
            /// Converters <see cref="FontSizeInfo"/> instance to and from a string.
            /// </summary>
            public sealed class FontSizeInfoTypeConverter : StringConverter
            {
                /// <summary>
                /// Overriden. See <see cref="StringConverter.ConvertTo(ITypeDescriptorContext,CultureInfo,object,Type)"/>
                /// </summary>
				public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
				{
					// Converts through ToString; an unset size gives an empty string.
					if ( typeof(System.String) == destinationType && 
						value is FontSizeInfo )
						return value.ToString();
					
					return base.ConvertTo( context, culture, value, destinationType );
				}
				
                /// <summary>
                /// Overriden. See <see cref="StringConverter.ConvertFrom(ITypeDescriptorContext,CultureInfo,object)"/>
                /// </summary>
				public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
				{
					// Empty strings parse to null.
					if ( value is string )
						return FontSizeInfo.Parse((string)value);
					
					return base.ConvertFrom( context, culture, value );
				}
            }
            #endregion
        }

        #endregion // class FontSizeInfo

        #endregion //Product Specific Code
    }
}
