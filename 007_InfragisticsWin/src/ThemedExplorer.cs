/*
 * Draws and measures the pieces of an explorer bar (backgrounds, group headers, expand and
 * collapse arrows, pin and close buttons) and reports their colours, border thicknesses and
 * padding for the active visual style. Public members of ThemedExplorer first ask the nested
 * ThemeSectionParser whether it found any style sections. If it did, they draw or read values from
 * those parsed attributes; if not, they fall back to the inherited theme calls with an
 * explorer-bar part and state. The parser loads shellstyle.dll from beside the current theme file
 * on first use and reads its UIFILE resource. It splits that text with regular expressions into
 * sections, items and name/value attributes, and caches every string, colour, margin, gradient and
 * image it derives. ThemeHandleReset empties those caches, disposes cached images and frees the
 * library, so the next query loads again for the theme then in use.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

using System.IO;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// Gets information about the visual styles applied to the <see cref="UltraExplorerBar"/> control.
	/// </summary>
	public class ThemedExplorer : ThemeItemBase
	{
		/// <summary>
		/// The BackgroundType enum is used with the <see cref="ThemedExplorer.DrawBackground"/> method.
		/// </summary>
		public enum BackgroundType
		{
			/// <summary>
			/// Header is always drawn through the inherited theme call in DrawBackground; the other
			/// four values go through the parsed sections whenever any were loaded.
			/// </summary>
			Header,
			NormalGroup,
			SpecialGroup,
			NormalGroupHeader,
			SpecialGroupHeader
		}

		private enum ExplorerBarResourceImage
		{
			Header,
			Button
		}

		/// <summary>
		/// The ExplorerButtonType enum is used with the <see cref="ThemedExplorer.DrawButton"/> method and the <see cref="ThemedExplorer.GetButtonSize"/> method.
		/// </summary>
		public enum ExplorerButtonType
		{
			/// <summary>
			/// DrawButton never draws HeaderClose or IEBarMenu from parsed sections and skips the
			/// ThemesSupported test for them; only the four group arrow types use the section path.
			/// </summary>
			HeaderClose,
			NormalGroupExpand,
			NormalGroupCollapse,
			SpecialGroupExpand,
			SpecialGroupCollapse,
			IEBarMenu
		}

		/// <summary>
		/// A ExplorerButtonState can specify the state of a button for the purposes of drawing/sizing it.
		/// </summary>
		public enum ExplorerButtonState
		{
			Normal,
			Hot,
			/// <summary>
			/// Pressed has no item of its own in the parsed sections: GetButtonAttribute adds no
			/// suffix for it, so it reads the same arrow content as Normal.
			/// </summary>
			Pressed
		}

		/// <summary>
		/// The HeaderType enum is used with the <see cref="ThemedExplorer.GetHeaderBorderThicknesses"/> and <see cref="ThemedExplorer.GetHeaderPadding"/> methods.
		/// </summary>
		public enum HeaderType
		{
			NormalGroupHeader,
			SpecialGroupHeader
		}

		/// <summary>
		/// One parser per instance holds every section-derived cache; it is created with the object
		/// but loads nothing until a member first reads IsSectionsEmpty or asks it for a value.
		/// </summary>
		private ThemeSectionParser sectionParser = new ThemeSectionParser();

		/// <summary>
		/// Passes the class name EXPLORERBAR to the base class; the constructor is internal, so
		/// instances come only from inside this assembly.
		/// </summary>
		internal ThemedExplorer() : base("EXPLORERBAR")
		{
		}

		/// <summary>
		/// Displays or hides the pin associated with a <see cref="UltraExplorerBarItem"/>.
		/// </summary>
		public bool DrawPinButton(bool pinned, UIElementButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, bool scale)
		{
			// Part 3 is drawn with states 1 to 6: an unpinned button uses 1 at rest or inactive, 2
			// under the mouse and 3 when pressed, and pinned adds 3 to each, so a pinned button
			// pressed with the mouse over it gives state 6.
			int part = 3;

			int state;
			// Inactive is tested first, so an inactive button keeps its resting state even when
			// mouse flags are also set; the pressed test runs before the hover test, so a pressed
			// button never falls into the hover branch.
			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
			{
				if (pinned)
					state = 4;
				else
					state = 1;
			}
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
			{
				if (pinned)
					state = 6;
				else
					state = 3;
			}
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
			{
				if (pinned)
					state = 5;
				else
					state = 2;
			}
			else
			{
				if (pinned)
					state = 4;
				else
					state = 1;
			}

			// With scale set the part goes through DrawSystemSizeItemPart into rect; otherwise
			// DrawThemeBackground also receives clipRect.
			if (scale)
				return this.DrawSystemSizeItemPart(ref drawParams, part, state, rect);
			else
				return this.DrawThemeBackground(ref drawParams, part, state, rect, clipRect);
		}

		/// <summary>
		/// Maps the public button type to its native explorer-bar part number; a value outside the
		/// enum falls back to the header close part instead of throwing.
		/// </summary>
		private static int GetExplorerButtonPart(ExplorerButtonType type)
		{
			switch (type)
			{
				case ExplorerButtonType.HeaderClose:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_HEADERCLOSE;
				case ExplorerButtonType.NormalGroupCollapse:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPCOLLAPSE;
				case ExplorerButtonType.NormalGroupExpand:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPEXPAND;
				case ExplorerButtonType.SpecialGroupCollapse:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPCOLLAPSE;
				case ExplorerButtonType.SpecialGroupExpand:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPEXPAND;
				case ExplorerButtonType.IEBarMenu:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_IEBARMENU;
				default:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_HEADERCLOSE;
			}
		}

		/// <summary>
		/// The three states map to the EBHC_* numbers for every button type, so header, group and
		/// menu buttons share the same normal, hot and pressed values; an unknown state becomes
		/// normal.
		/// </summary>
		private static int GetExplorerButtonState(ExplorerButtonState state)
		{
			switch (state)
			{
				case ExplorerButtonState.Normal:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLPARTSTATES.EBHC_NORMAL;
				case ExplorerButtonState.Hot:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLPARTSTATES.EBHC_HOT;
				case ExplorerButtonState.Pressed:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLPARTSTATES.EBHC_PRESSED;
				default:
					return (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLPARTSTATES.EBHC_NORMAL;
			}
		}

		/// <summary>
		/// Displays or hides an UltraExplorerBar header button, group expand/collapse button, or the IEBar resize button.
		/// </summary>
		/// <param name="buttonType">the type of button being drawn (e.g., <see cref="ExplorerButtonType.NormalGroupExpand"/>, <see cref="ExplorerButtonType.HeaderClose"/>)</param>
		/// <param name="buttonState">the button's state (e.g., <see cref="ExplorerButtonState.Normal"/>, <see cref="ExplorerButtonState.Hot"/>, <see cref="ExplorerButtonState.Pressed"/>)</param>
		/// <param name="drawParams">Used to draw the element</param>
		/// <param name="rect">the button rectangle</param>
		/// <param name="clipRect">the InvalidRect in the drawParams</param>
		/// <returns>false if the theme cannot support the button type</returns>
		public bool DrawButton(ExplorerButtonType buttonType, ExplorerButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			// The theme size is fetched before branching, so it is requested even on the
			// parsed-section path below, which does not use it.
			int part = GetExplorerButtonPart(buttonType);
			int state = GetExplorerButtonState(buttonState);

			// Get the size of the theme drawing for comparison to the passed in rectangle.
			Size size = this.GetThemeItemSize(ref drawParams, part, state);

			// HeaderClose and IEBarMenu bypass both the ThemesSupported test and the parsed
			// sections; they are always drawn through the theme part.
			switch (buttonType)
			{
				case ExplorerButtonType.HeaderClose:
				case ExplorerButtonType.IEBarMenu:
				{
					// When rect differs from the theme's own size, for example a 16x16 glyph asked
					// into a 20x20 rect, the part is drawn through DrawSystemSizeItemPart; only an
					// exact size match goes to DrawThemeBackground with clipRect.
					if (size != rect.Size)
						return this.DrawSystemSizeItemPart(ref drawParams, part, state, rect);

					return this.DrawThemeBackground(ref drawParams, part, state, rect, clipRect);
				}

				default:
				{
					if (!XPThemes.ThemesSupported)
						return false;

					// With sections present, the arrow's content attribute for this type and state
					// is drawn by the parser, and its result is returned as is, so a false from
					// the parser is not retried through the theme part.
					if (!this.sectionParser.IsSectionsEmpty)
						return this.sectionParser.DrawAttribute(ref drawParams, rect, clipRect, this.sectionParser.GetButtonAttribute(buttonType, buttonState));

					if (size != rect.Size)
						return this.DrawSystemSizeItemPart(ref drawParams, part, state, rect);

					return this.DrawThemeBackground(ref drawParams, part, state, rect, clipRect);
				}
			}
		}
	
		/// <summary>
		/// Returns the size of the specified button for the current scenario.
		/// </summary>
		/// <param name="buttonType">the type of button to examine (e.g., <see cref="ExplorerButtonType.NormalGroupExpand"/>, <see cref="ExplorerButtonType.HeaderClose"/>)</param>
		/// <param name="buttonState">the button's state (e.g., <see cref="ExplorerButtonState.Normal"/>, <see cref="ExplorerButtonState.Hot"/>, <see cref="ExplorerButtonState.Pressed"/>)</param>
		/// <param name="drawParams">Element's draw params</param>
		/// <returns>the minimum size of the specified button for the current scenario</returns>
		public Size GetButtonSize(ExplorerButtonType buttonType, ExplorerButtonState buttonState, ref UIElementDrawParams drawParams)		
		{
			// First, check to see if IAS has sections with a size defined.
			Size size = Size.Empty;
			// Only an rcbmp attribute yields a size here; any other string gives Size.Empty and
			// falls back to the theme size. This includes the rgb(0,0,0) string that
			// GetButtonAttribute returns for HeaderClose and IEBarMenu.
			if (!this.sectionParser.IsSectionsEmpty)
				size = this.sectionParser.GetAttributeMinSize(this.sectionParser.GetButtonAttribute(buttonType, buttonState));

			// Size.Empty is the marker for no section size, so a parsed bitmap of zero width and
			// height would compare equal and also fall back to the theme.
			if (size == Size.Empty)
			{
				int part = GetExplorerButtonPart(buttonType);
				int state = GetExplorerButtonState(buttonState);
				return this.GetThemeItemSize(ref drawParams, part, state);
			}

			return size;
		}
		
		/// <summary>
		/// Returns the size of the specified button for the current scenario.
		/// </summary>
		/// <param name="buttonType">the type of button to examine (e.g., <see cref="ExplorerButtonType.NormalGroupExpand"/>, <see cref="ExplorerButtonType.HeaderClose"/>)</param>
		/// <param name="buttonState">the button's state (e.g., <see cref="ExplorerButtonState.Normal"/>, <see cref="ExplorerButtonState.Hot"/>, <see cref="ExplorerButtonState.Pressed"/>)</param>
		/// <param name="g">The graphics context</param>
		/// <returns>the minimum size of the specified button for the current scenario</returns>
		public Size GetButtonSize(ExplorerButtonType buttonType, ExplorerButtonState buttonState, Graphics g)		
		{
			// First, check to see if IAS has sections with a size defined.
			Size size = Size.Empty;
			// Same lookup as the overload that takes draw parameters; only the theme fallback
			// differs, measuring with a Graphics, so callers without draw parameters can still
			// size a button.
			if (!this.sectionParser.IsSectionsEmpty)
				size = this.sectionParser.GetAttributeMinSize(this.sectionParser.GetButtonAttribute(buttonType, buttonState));

			if (size == Size.Empty)
			{
				int part = GetExplorerButtonPart(buttonType);
				int state = GetExplorerButtonState(buttonState);
				return this.GetThemeItemSize(g, part, state);
			}

			return size;
		}


		/// <summary>
		/// Draws part of the UltraExplorerBar's background.
		/// </summary>
		/// <param name="type">the part of the background to draw (for the current scenario).</param>
		/// <param name="drawParams">Used to draw the element</param>
		/// <param name="rect">the rectangle within which the specified background-element should be drawn</param>
		/// <param name="clipRect">the InvalidRect in the drawParams</param>
		/// <returns>false if the theme cannot support the specified <paramref name="type"/></returns>
		public bool DrawBackground(BackgroundType type, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			// Every branch of the switch overwrites this first value of part; state stays 0 for
			// every background type.
			int part = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_HEADERBACKGROUND;
			int state = 0;

			switch (type)
			{
				case BackgroundType.Header:
					part = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_HEADERBACKGROUND;
					break;
				case BackgroundType.NormalGroup:
					part = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND;
					break;
				case BackgroundType.NormalGroupHeader:
					part = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPHEAD;
					break;
				case BackgroundType.SpecialGroup:
					part = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPBACKGROUND;
					break;
				case BackgroundType.SpecialGroupHeader:
					part = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPHEAD;
					break;
				default:
					part = (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_HEADERBACKGROUND;
					break;
			}

			// Header backgrounds never consult parsed sections or ThemesSupported; they go
			// straight to DrawThemeBackground below.
			if (type != BackgroundType.Header)
			{
				if (!XPThemes.ThemesSupported)
					return false;

				if (!this.sectionParser.IsSectionsEmpty)
				{
					// Only the two header types pass border thicknesses, so an rcbmp header image
					// is drawn stretched with those margins. Group backgrounds pass null and are
					// scaled whole into rect.
					Margins borderThickness = null;
					if (type == BackgroundType.NormalGroupHeader)
						borderThickness = this.sectionParser.GetHeaderBorderThicknesses(HeaderType.NormalGroupHeader);
					else if (type == BackgroundType.SpecialGroupHeader)
						borderThickness = this.sectionParser.GetHeaderBorderThicknesses(HeaderType.SpecialGroupHeader);

					// The parser's result is returned directly: a background string it cannot
					// draw, such as a dtb value or an unparsable colour, makes the call report
					// false instead of trying the theme part.
					return this.sectionParser.DrawAttribute(ref drawParams, rect, clipRect, this.sectionParser.GetBackgroundAttribute(type), borderThickness);
				}
			}

			return this.DrawThemeBackground(ref drawParams, part, state, rect, clipRect);
		}

		/// <summary>
		/// Draws the UltraExplorerBar's background.
		/// </summary>
		/// <param name="drawParams">Used to draw the element</param>
		/// <param name="rect">the rectangle within which the background-element should be drawn</param>
		/// <param name="clipRect">the InvalidRect in the drawParams</param>
		/// <returns>false if the theme cannot support the background</returns>
		public bool DrawExplorerBackground(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			// Unlike DrawBackground there is no theme-part fallback: without theme support or
			// without parsed sections the method returns false and draws nothing.
			if (!XPThemes.ThemesSupported)
				return false;

			if (this.sectionParser.IsSectionsEmpty)
				return false;
			else
				return this.sectionParser.DrawAttribute(ref drawParams, rect, clipRect, this.sectionParser.GetExplorerBackgroundAttribute());
		}
        
		/// <summary>
		/// Clearing the parser drops every cached value, disposes the cached images and frees the
		/// loaded module, so the next lookup loads sections again for the theme then in use.
		/// </summary>
		protected override void ThemeHandleReset()
		{
			this.Reset();
		}
        
		/// <summary>
		/// Returns the color of the group header.
		/// </summary>
		public Color GroupHeaderColor
		{
			get
			{
				// With sections present, a foreground that fails to parse comes back as
				// Color.Empty and is returned as is; the theme text colour is read only when no
				// sections were loaded.
				if (!XPThemes.ThemesSupported)
					return Color.Empty;

				if (!this.sectionParser.IsSectionsEmpty)
					return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPHEAD, ExplorerButtonState.Normal);

				return base.GetThemeColor((int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPHEAD,
					GetExplorerButtonState(ExplorerButtonState.Normal),
					ThemeColorProperty.TEXTCOLOR
					);
			}
		}
        
		/// <summary>
		/// Returns the color of the group item.
		/// </summary>
		public Color GroupItemColor
		{
			get
			{
				if (!XPThemes.ThemesSupported)
					return Color.Empty;

				if ( !this.sectionParser.IsSectionsEmpty)
					return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALITEM, ExplorerButtonState.Normal);

				// Without sections, items share the theme text colour of the normal group header.
				return this.GroupHeaderColor;
			}
		}
		
		/// <summary>
		/// Returns the color of the specified active normal group header.
		/// </summary>
		public Color ActiveGroupHeaderColor
		{
			get
			{
				if (!XPThemes.ThemesSupported)
					return Color.Empty;

				// Hot selects the title element's mousefocused item in the parser, and the hot
				// EBHC state in the theme fallback.
				if ( !this.sectionParser.IsSectionsEmpty)
					return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPHEAD, ExplorerButtonState.Hot);

				return base.GetThemeColor((int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPHEAD,
					GetExplorerButtonState(ExplorerButtonState.Hot),
					ThemeColorProperty.TEXTCOLOR
					);
			}
		}
        
		/// <summary>
		/// Returns the color of the specified active normal group item.
		/// </summary>
		public Color ActiveGroupItemColor
		{
			get
			{
				if (!XPThemes.ThemesSupported)
					return Color.Empty;

				if ( !this.sectionParser.IsSectionsEmpty)
					return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALITEM, ExplorerButtonState.Hot);

				// Falls back to the active header colour when no sections exist, the same way
				// GroupItemColor falls back to GroupHeaderColor.
				return this.ActiveGroupHeaderColor;
			}
		}
        
		/// <summary>
		/// Returns the color of the special group header.
		/// </summary>
		public Color SpecialGroupHeaderColor
		{
			get
			{
				if (!XPThemes.ThemesSupported)
					return Color.Empty;

				// Special headers read the header button of the mainsectionss section in the
				// parser, and the EBP_SPECIALGROUPHEAD part in the theme fallback.
				if ( !this.sectionParser.IsSectionsEmpty)
					return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPHEAD, ExplorerButtonState.Normal);

				return base.GetThemeColor((int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPHEAD,
					GetExplorerButtonState(ExplorerButtonState.Normal),
					ThemeColorProperty.TEXTCOLOR
					);
			}
		}

		/// <summary>
		/// Returns the color of the specified active special group header.
		/// </summary>
		public Color ActiveSpecialGroupHeaderColor
		{
			get
			{
				if (!XPThemes.ThemesSupported)
					return Color.Empty;

				if ( !this.sectionParser.IsSectionsEmpty)
					return this.sectionParser.GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPHEAD, ExplorerButtonState.Hot);

				return base.GetThemeColor((int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPHEAD, 
					GetExplorerButtonState(ExplorerButtonState.Hot),
					ThemeColorProperty.TEXTCOLOR
					);
			}
		}

		/// <summary>
		/// Returns the beginning color of the UltraExplorerBar background.
		/// </summary>
		public Color BackgroundGradient
		{
			get
			{
				Color color;

				// Unlike the colour properties above there is no ThemesSupported test; without
				// sections the first gradient colour of part 0, state 0 is read from the theme.
				if (!this.sectionParser.IsSectionsEmpty)
				{
					Color color2;
					GradientStyle gradStyle;
					// Only the first colour is used here. GetBackgroundGradient caches all three
					// outputs, so later reads of BackgroundGradient2 or BackgroundGradientStyle
					// reuse the same parse.
					this.sectionParser.GetBackgroundGradient(out color, out color2, out gradStyle);
				}
				else
					return base.GetThemeColor(0, 0, ThemeColorProperty.GRADIENTCOLOR1);

				return color;
			}
		}

		/// <summary>
		/// Returns the ending color of the UltraExplorerBar background.
		/// </summary>
		public Color BackgroundGradient2
		{
			get
			{
				Color color;
				Color color2;

				if (!this.sectionParser.IsSectionsEmpty)
				{
					GradientStyle gradStyle;
					this.sectionParser.GetBackgroundGradient(out color, out color2, out gradStyle);
				}
				else
					return base.GetThemeColor(0, 0, ThemeColorProperty.GRADIENTCOLOR2);

				return color2;
			}
		}

		/// <summary>
		/// Returns the gradient style of the UltraExplorerBar background.
		/// </summary>
		public GradientStyle BackgroundGradientStyle
		{
			get
			{
				Color color;
				Color color2;
				GradientStyle gradStyle;

				// Without sections the style is always Vertical, while the two colours come from
				// the theme's gradient colour properties.
				if (!this.sectionParser.IsSectionsEmpty)
					this.sectionParser.GetBackgroundGradient(out color, out color2, out gradStyle);
				else
					gradStyle = GradientStyle.Vertical;

				return gradStyle;
			}
		}

		/// <summary>
		/// Returns the color used to fill the EBP_NORMALGROUPBACKGROUND part.
		/// </summary>
		public Color GroupFillColor
		{
			get
			{
				// The parsed value is the background attribute of the normal tasklist item read as
				// a single colour; a gradient or rcbmp string does not parse as one and yields
				// Color.Empty.
				if ( !this.sectionParser.IsSectionsEmpty)
					return this.sectionParser.GetBackgroundColor( XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND);

				return GetThemeColor( (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND, 0,
					ThemeColorProperty.FILLCOLOR
					);	
			}
		}

		/// <summary>
		/// Returns the border color of the EBP_NORMALGROUPBACKGROUND part.
		/// </summary>
		public Color GroupBorderColor
		{
			get
			{
				// Reads bordercolor from the same tasklist item whose background GroupFillColor
				// reads.
				if ( !this.sectionParser.IsSectionsEmpty)
					return this.sectionParser.GetBorderColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND);

				return this.GetThemeColor( (int)XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND, 0,
					ThemeColorProperty.BORDERCOLOR
					);	
			}
		}

		/// <summary>
		/// Returns the border thickness of a header part.
		/// </summary>
		/// <param name="headerType">the type of header for which to examine the border thickness</param>
		/// <returns>the border thickness of a header part.</returns>
		public Margins GetHeaderBorderThicknesses(HeaderType headerType)
		{
			if (!this.sectionParser.IsSectionsEmpty)
				return this.sectionParser.GetHeaderBorderThicknesses(headerType);

			// Without sections every side defaults to 1; the parser path instead gives 0 on every
			// side when the attribute is missing or does not parse.
			return new Margins(1, 1, 1, 1, false);
		}

		/// <summary>
		/// Returns the padding of a header part.
		/// </summary>
		/// <param name="headerType">the type of header for which to examine the padding</param>
		/// <returns>the padding of a header part.</returns>
		public Margins GetHeaderPadding(HeaderType headerType)
		{
			if (!this.sectionParser.IsSectionsEmpty)
				return this.sectionParser.GetHeaderPadding(headerType);
	
			// Same default of 1 on each side as the border thicknesses when no sections were
			// loaded.
			return new Margins(1, 1, 1, 1, false);
		}

		// Reset method to clean things up when theme changes.
		private void Reset()
		{
            // The parser's own Reset also runs from its constructor and from Dispose, so it has to
            // work when no cache or module exists yet.
            this.sectionParser.Reset();
		}

        /// <summary>
        /// Turns the UIFILE resource of the current theme's shellstyle.dll into a tree of sections,
        /// items and attributes, and answers lookups by section name, item header and attribute
        /// name. Each public getter follows one pattern: a dictionary created on first use, an
        /// unlocked cache check, a locked recheck, a lookup by fixed section and item strings,
        /// conversion of the value, and Add. Reset empties every cache and the tree.
        /// </summary>
        private class ThemeSectionParser
        {
            /// <summary>
            /// Member names are spelt like attribute names in the style text, because the static
            /// constructor keys attributeTypeTable by each member's ToString().
            /// </summary>
            internal enum AttributeType
            {
                fontstyle,
                layoutpos,
                background,
                animation,
                bordercolor,
                content,
                padding,
                margin,
                foreground,
                width,
                alpha,
                fontsize,
                fontface,
                cursor,
                contentalign,
                borderthickness,
                height,
                fontweight,
                unknown
            }

            /// <summary>
            /// One style block of the UI file; Name holds the resid value of its tag, or an empty
            /// string when the tag has none.
            /// </summary>
            private class ShellStyleSection
            {
                private ShellStyleItem[] items;
                private string name;

                internal ShellStyleSection(string name, ShellStyleItem[] items)
                {
                    this.name = name;
                    this.items = items;
                }

                public string Name
                {
                    get
                    {
                        return this.name;
                    }
                }

                public ShellStyleItem[] Items
                {
                    get
                    {
                        return this.items;
                    }
                }
            }

            /// <summary>
            /// One rule inside a style block: Header is the selector text before the opening brace,
            /// such as button [id=atom(header)], and Attributes holds the declarations between the
            /// braces in source order.
            /// </summary>
            private class ShellStyleItem
            {
                private ShellStyleItemAttribute[] attributes;
                private string header;

                internal ShellStyleItem(string header, ShellStyleItemAttribute[] attributes)
                {
                    this.header = header;
                    this.attributes = attributes;
                }

                public string Header
                {
                    get
                    {
                        return this.header;
                    }
                }

                public ShellStyleItemAttribute[] Attributes
                {
                    get
                    {
                        return this.attributes;
                    }
                }

                public override string ToString()
                {
                    return this.header;
                }
            }

            /// <summary>
            /// One name: value; declaration with both parts trimmed; Value stays an unparsed string
            /// such as rgb(0,0,0) or rcbmp(...) until a getter converts it.
            /// </summary>
            internal class ShellStyleItemAttribute
            {
                private string name;
                private string value;

                internal ShellStyleItemAttribute(string name, string value)
                {
                    this.name = name;
                    this.value = value;
                }

                public string Name
                {
                    get
                    {
                        return this.name;
                    }
                }

                public string Value
                {
                    get
                    {
                        return this.value;
                    }
                }
            }

            /// <summary>
            /// Set by LoadShellStyleLibrary; null when the current theme has no matching
            /// shellstyle.dll.
            /// </summary>
            private string shellStylePath;
            /// <summary>
            /// Handle of the loaded shellstyle.dll; IntPtr.Zero means not loaded, which is what
            /// IsShellStyleModuleLoaded tests. UI file text and rcbmp bitmaps are read from this
            /// handle.
            /// </summary>
            private IntPtr hModuleShellStyle = IntPtr.Zero;
            /// <summary>
            /// Parsed tree: null means not loaded yet, and an empty array means loading found
            /// nothing. Sections fills it and Reset sets it back to null.
            /// </summary>
            private ShellStyleSection[] sections;
            /// <summary>
            /// Guards the one-time load in Sections so two threads cannot load the module and parse
            /// the file twice.
            /// </summary>
            private object sectionLoadSynchLock = new Object();

            private static readonly Dictionary<string, AttributeType> attributeTypeTable;

            static ThemeSectionParser()
            {
                // Builds the name-to-member table once per process; for example the key
                // "borderthickness" maps to AttributeType.borderthickness.
                Array arr = Enum.GetValues(typeof(AttributeType));
                attributeTypeTable = new Dictionary<string, AttributeType>(arr.Length);
                foreach (AttributeType type in arr)
                    attributeTypeTable[type.ToString()] = type;
            }

            /// <summary>
            /// Each cache below has its own lock object. The lock guards creation of the dictionary
            /// and the check-then-Add in its getter, and Reset takes the same lock to clear it.
            /// </summary>
            private Dictionary<BackgroundType, string> backgroundAttributes;
            private object backgroundAttributesSynchLock = new Object();

            private Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, Color> backgroundColors;
            private object backgroundColorsSynchLock = new Object();

            private Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, Color> borderColors;
            private object borderColorsSynchLock = new Object();

            private Dictionary<HeaderType, Margins> borderThicknesses;
            private object borderThicknessesSynchLock = new Object();

            /// <summary>
            /// Keyed by button type and state together, because the item header for an arrow
            /// depends on both.
            /// </summary>
            private DualKeyHashtable<ExplorerButtonType, ExplorerButtonState, string> buttonAttributes;
            private object buttonAttributesSynchLock = new Object();

            /// <summary>
            /// Keyed by the whole gradient(...) string, so identical strings used by different
            /// parts share one parsed entry; cachedColors and cachedImages are keyed the same way.
            /// </summary>
            private Dictionary<string, GradientInfo> cachedGradients;
            private object cachedGradientsSynchLock = new Object();

            private Dictionary<string, Color> cachedColors;
            private object cachedColorsSynchLock = new Object();

            /// <summary>
            /// Cache for GetBackgroundGradient. A non-empty cachedBackgroundGradient is the only
            /// hit test, and -1 in the style field marks it unset until computed.
            /// </summary>
            private Color cachedBackgroundGradient;
            private Color cachedBackgroundGradient2;
            private GradientStyle cachedBackgroundGradientStyle = (GradientStyle)(-1);

            /// <summary>
            /// Owns the images it stores: Reset disposes each one before clearing, so no cached
            /// Image may be drawn after a reset.
            /// </summary>
            private Dictionary<string, Image> cachedImages;
            private object cachedImagesSynchLock = new Object();

            /// <summary>
            /// Text colours keyed by part and state, since the hot and normal states read different
            /// items in the same section.
            /// </summary>
            private DualKeyHashtable<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, ExplorerButtonState, Color> foregroundColors;
            private object foregroundColorsSynchLock = new Object();

            private Dictionary<HeaderType, Margins> headerPaddings;
            private object headerPaddingsSynchLock = new Object();

            /// <summary>
            /// Reset puts all cache fields into their cleared state; nothing is loaded until the
            /// first lookup.
            /// </summary>
            public ThemeSectionParser()
            {
                this.Reset();
            }

            /// <summary>
            /// Parsed form of a gradient(...) string kept in CachedGradients; DrawAttribute stores
            /// only Horizontal, for a third value of 0, or Vertical, for 1.
            /// </summary>
            private class GradientInfo
            {
                public readonly Color Color1;
                public readonly Color Color2;
                public readonly LinearGradientMode Mode;

                public GradientInfo(Color color1, Color color2, LinearGradientMode mode)
                {
                    this.Color1 = color1;
                    this.Color2 = color2;
                    this.Mode = mode;
                }
            }

            // A dictionary whose items can be indexed using two keys. Since all operations
            // done in the verbose styles are simple caching, we don't need a Unique key -
            // a simple hashtable will suffice.
            private class DualKeyHashtable<TKey1, TKey2, TValue>
            {
                /// <summary>
                /// Outer table by the first key, inner table by the second; an inner table is
                /// created by the first Add for its first key.
                /// </summary>
                Dictionary<TKey1, Dictionary<TKey2, TValue>> mainTable;

                public DualKeyHashtable()
                {
                    this.mainTable = new Dictionary<TKey1, Dictionary<TKey2, TValue>>();
                }

                /// <summary>
                /// Dictionary.Add on the inner table throws ArgumentException for a pair that
                /// already exists, so callers must check TryGetValue first; the getters below do
                /// that under their own lock.
                /// </summary>
                public void Add(TKey1 key1, TKey2 key2, TValue value)
                {
                    // Locks on the outer dictionary itself, separate from the lock objects of the
                    // owning parser.
                    lock (this.mainTable)
                    {
                        Dictionary<TKey2, TValue> subTable = null;

                        if (!this.mainTable.TryGetValue(key1, out subTable))
                        {
                            subTable = new Dictionary<TKey2, TValue>();
                            this.mainTable.Add(key1, subTable);
                        }

                        subTable.Add(key2, value);
                    }
                }

                /// <summary>
                /// Clearing the outer table drops the inner tables with it, so a later Add starts a
                /// fresh inner table.
                /// </summary>
                public void Clear()
                {
                    lock (this.mainTable)
                        this.mainTable.Clear();
                }

                /// <summary>
                /// Returns false with default(TValue) when either key is missing, for example a
                /// known button type with a state that was never added.
                /// </summary>
                public bool TryGetValue(TKey1 key1, TKey2 key2, out TValue value)
                {
                    lock (mainTable)
                    {
                        Dictionary<TKey2, TValue> subTable = null;

                        if (!this.mainTable.TryGetValue(key1, out subTable))
                        {
                            value = default(TValue);
                            return false;
                        }

                        return subTable.TryGetValue(key2, out value);
                    }
                }
            }

            /// <summary>
            /// Runs Reset, and is reached from OnApplicationExit, so the module is freed when the
            /// application exits.
            /// </summary>
            public void Dispose()
            {
                this.Reset();
            }

            /// <summary>
            /// Asks GetCurrentThemeName for the theme file and colour scheme, then builds the path
            /// to shellstyle.dll inside the Shell folder under the theme's folder. For a theme file
            /// in folder T with scheme S the result is T\Shell\S\shellstyle.dll. Returns null when
            /// either the theme file or that library does not exist.
            /// </summary>
            private static string CurrentShellStylePath
            {
                get
                {
                    // Each buffer gets MAX_PATH_LENGTH characters of capacity, and that capacity
                    // is passed as the buffer length.
                    StringBuilder filePath = new StringBuilder(MAX_PATH_LENGTH);
                    StringBuilder colorScheme = new StringBuilder(MAX_PATH_LENGTH);
                    StringBuilder sizeName = new StringBuilder(MAX_PATH_LENGTH);

                    XPThemes.NativeWindowMethods.GetCurrentThemeName(filePath, filePath.Capacity, colorScheme, colorScheme.Capacity, null, sizeName.Capacity);

                    string filePathStr = filePath.ToString();
                    string colorSchemeStr = colorScheme.ToString();
                    if (File.Exists(filePathStr))
                    {
                        string result = String.Format("{0}{1}Shell{2}{3}{4}shellstyle.dll",
                            Path.GetDirectoryName(filePathStr),
                            Path.DirectorySeparatorChar,
                            Path.DirectorySeparatorChar,
                            colorSchemeStr.ToString(),
                            Path.DirectorySeparatorChar
                            );

                        if (File.Exists(result))
                            return result;
                    }

                    return null;
                }
            }

            /// <summary>
            /// Loads the sections from the resources of the "shellstyle.dll" for the
            /// current visual style and parses it into an array of ShellStyleSections.
            /// </summary>
            /// <returns>The shell style sections.</returns>
            private ShellStyleSection[] LoadSections()
            {
                // Retrieve the UI file.
                string uiFile = this.LoadUiFile();

                // Parse the UI file into usable objects.
                ShellStyleSection[] result = null;

                // A missing or empty UI file leaves result null, which Sections turns into an
                // empty array.
                if (uiFile != null && uiFile.Length > 0)
                    result = ParseUiFile(uiFile);

                return result;
            }

            /// <summary>
            /// Parses the UI file into an array of shell style sections to be cached.
            /// </summary>
            /// <param name="uiFile">The UI file as a string.</param>
            /// <returns>An array of shell style sections to be cached.</returns>
            private static ShellStyleSection[] ParseUiFile(string uiFile)
            {
                // Create the regex that will find the sections.
                Regex styleSectionRegex = new Regex(@"[^\<]*(?<stylestart>\<\s*style[^\>]*\>)(?<stylecontents>[^\<]*)(?<styleend>\<\s*\/\s*style[^\>]*\>)[\<]*", RegexOptions.ExplicitCapture | RegexOptions.Singleline);

                // Find the sections.
                MatchCollection styleSectionMatches = styleSectionRegex.Matches(uiFile);
                // One section per style block; the contents group stops at the first '<', so a
                // block whose body contains another tag is not matched as a whole. For example
                // <style resid=abc>button{foreground:rgb(1,2,3);}</style> gives one section named
                // abc with one item.
                ShellStyleSection[] styleSections = new ShellStyleSection[styleSectionMatches.Count];

                // Create the regex that will find the resource ID in the style section tag.
                Regex styleTagResourceIdRegex = new Regex(@"\<\s*style[^(resid)]*(resid\s*=\s*(?<resourceid>[^\s\>]*))[^\>]*\>", RegexOptions.ExplicitCapture | RegexOptions.Singleline);

                // Create the regex that will find items within the style sections
                Regex styleItemRegex = new Regex(@"\s*(?<itemHeader>[^\{]*)\{(?<itemBody>[^\}]*)\}", RegexOptions.ExplicitCapture | RegexOptions.Singleline);

                // Create the regex that will find the attribute entries within each style item.
                Regex styleAttributeRegex = new Regex(@"\s*(?<name>[^:]*)\:\s*(?<value>[^;]*)\;", RegexOptions.ExplicitCapture | RegexOptions.Singleline);

                // Iterate through all the sections.
                for (int j = 0; j < styleSectionMatches.Count; j++)
                {
                    // Get the style tag for this style section.
                    Match currMatch = styleSectionMatches[j];
                    // Both groups are trimmed, so whitespace around the tag and its body never
                    // reaches the tag and item regexes.
                    string stylestart = currMatch.Groups["stylestart"].Value.Trim();
                    string stylecontents = currMatch.Groups["stylecontents"].Value.Trim();

                    // Parse the style tag to get the resource ID for this style section.
                    Match resIdMatch = styleTagResourceIdRegex.Match(stylestart);
                    // The resid value runs up to whitespace or '>'; without a resid the section
                    // name is the empty string.
                    string resId = (resIdMatch.Success) ? resIdMatch.Groups["resourceid"].Value : String.Empty;

                    // Find the items within this style section.
                    MatchCollection styleItemMatches = styleItemRegex.Matches(stylecontents);
                    // Items split into header text up to the first '{' and body up to the first
                    // '}'; for example button [id=atom(header)] { padding: rect(1,2,3,4); } gives
                    // the header button [id=atom(header)] and one declaration.
                    ShellStyleItem[] styleItems = new ShellStyleItem[styleItemMatches.Count];

                    // Iterate through the items.
                    for (int k = 0; k < styleItemMatches.Count; k++)
                    {
                        // Parse each item.
                        Match currItemMatch = styleItemMatches[k];
                        string itemHeader = currItemMatch.Groups["itemHeader"].Value.Trim();
                        string itemBody = currItemMatch.Groups["itemBody"].Value.Trim();

                        // Find the attribute entries within the item.
                        MatchCollection styleAttributeMatches = styleAttributeRegex.Matches(itemBody);
                        // Names end at the first ':' and values at the first ';', and a
                        // declaration is matched only together with its closing ';'.
                        ShellStyleItemAttribute[] styleItemAttributes = new ShellStyleItemAttribute[styleAttributeMatches.Count];

                        // Iterate through the attribute entries to be cached.
                        for (int l = 0; l < styleAttributeMatches.Count; l++)
                        {
                            // Parse each attribute entry
                            Match currAttributeMatch = styleAttributeMatches[l];
                            styleItemAttributes[l] = new ShellStyleItemAttribute(
                                currAttributeMatch.Groups["name"].Value.Trim(),
                                currAttributeMatch.Groups["value"].Value.Trim());
                        }

                        // Arrays keep source order, which matters because lookups take the first
                        // matching item and the first matching attribute.
                        styleItems[k] = new ShellStyleItem(itemHeader, styleItemAttributes);
                    }

                    styleSections[j] = new ShellStyleSection(resId, styleItems);
                }

                return styleSections;
            }

            /// <summary>
            /// Accepts #hex, argb(a,r,g,b), rgb(r,g,b) or a known colour name, and returns
            /// Color.Empty for anything else. Any exception raised while parsing is swallowed and
            /// also gives Color.Empty; examples are an empty digit group reaching int.Parse, or a
            /// component above 255 rejected by Color.FromArgb.
            /// </summary>
            private static Color ColorFromString(string value)
            {
                Color result = Color.Empty;

                value = value.Trim();

                try
                {
                    // Hex values go to ColorTranslator.FromHtml, so #FF0000 gives red.
                    if (value.StartsWith("#"))
                    {
                        result = ColorTranslator.FromHtml(value);
                    }
                    else if (value.StartsWith("argb"))
                    {
                        Regex colorRegex = new Regex(@"\s*argb\s*\(\s*(?<a>\d*)[^,]*\,\s*(?<r>\d*)[^,]*\,\s*(?<g>\d*)[^,]*\,\s*(?<b>\d*)[^\\]*\)",
                            RegexOptions.ExplicitCapture | RegexOptions.Singleline);
                        Match colorMatch = colorRegex.Match(value);

                        if (colorMatch.Success)
                        {
                            // An alpha of 0 is turned into 255, so argb(0,10,20,30) gives the
                            // opaque colour (255,10,20,30); any other alpha is kept.
                            int A = int.Parse(colorMatch.Groups["a"].Value);
                            if (A == 0)
                                A = 255;
                            result = Color.FromArgb(A, int.Parse(colorMatch.Groups["r"].Value),
                                int.Parse(colorMatch.Groups["g"].Value),
                                int.Parse(colorMatch.Groups["b"].Value));
                        }
                    }
					else if (value.StartsWith("rgb"))
                    {
                        Regex colorRegex = new Regex(@"\s*rgb\s*\(\s*(?<r>\d*)[^,]*\,\s*(?<g>\d*)[^,]*\,\s*(?<b>\d*)[^\\]*\)",
                            RegexOptions.ExplicitCapture | RegexOptions.Singleline);
                        Match colorMatch = colorRegex.Match(value);

                        if (colorMatch.Success)
                        {
                            // rgb values are always opaque: rgb(0,0,128) gives alpha 255, red 0,
                            // green 0, blue 128.
                            result = Color.FromArgb(int.Parse(colorMatch.Groups["r"].Value),
                                int.Parse(colorMatch.Groups["g"].Value),
                                int.Parse(colorMatch.Groups["b"].Value));
                        }
                    }
                    else
                    {
                        // Names such as White resolve; an unknown name gives a colour that is not
                        // a known colour, and it is replaced by Color.Empty so callers can test
                        // IsEmpty.
                        result = Color.FromName(value.Trim());
                        if (!result.IsKnownColor)
                            result = Color.Empty;
                    }
                }
                catch (Exception)
                {
                }

                return result;
            }

            /// <summary>
            /// Reads rect(l,t,r,b), with optional signs, as edges rather than position and size.
            /// rect(2,3,4,5) gives Left 2, Top 3, Right 4 and Bottom 5, so width and height are
            /// both 2. The header getters read those four edges back, so each number becomes one
            /// side of a Margins. A string that does not match, or a number too large for int,
            /// gives Rectangle.Empty.
            /// </summary>
            private static Rectangle RectFromString(string value)
            {
                value = value.Trim();

                Regex colorRegex = new Regex(@"\s*rect\s*\(\s*(?<l>[-+]?\d+)[^,]*\,\s*(?<t>[-+]?\d+)[^,]*\,\s*(?<r>[-+]?\d+)[^,]*\,\s*(?<b>[-+]?\d+)[^\\]*\)",
                    RegexOptions.ExplicitCapture | RegexOptions.Singleline);
                Match colorMatch = colorRegex.Match(value);

                Rectangle result;

                if (colorMatch.Success)
                {
                    try
                    {
                        result = Rectangle.FromLTRB(int.Parse(colorMatch.Groups["l"].Value),
                            int.Parse(colorMatch.Groups["t"].Value),
                            int.Parse(colorMatch.Groups["r"].Value),
                            int.Parse(colorMatch.Groups["b"].Value));
                    }
                    catch
                    {
                        result = Rectangle.Empty;
                    }
                }
                else
                    return Rectangle.Empty;

                return result;
            }

            /// <summary>
            /// Unloads the Shell style library if it was previously loaded.
            /// </summary>
            private void UnloadShellStyleLibrary()
            {
                // Does nothing when no module is loaded, so Reset can call it unconditionally.
                if (!this.IsShellStyleModuleLoaded)
                    return;

                // Removes the handler that LoadShellStyleLibrary added before freeing the module,
                // so repeated load and unload cycles do not stack exit handlers.
                Application.ApplicationExit -= this.OnApplicationExit;
                XPThemes.NativeWindowMethods.FreeLibrary(this.hModuleShellStyle);
                // Zeroing the handle marks the module as unloaded for IsShellStyleModuleLoaded and
                // lets the next LoadShellStyleLibrary load it again.
                this.hModuleShellStyle = IntPtr.Zero;
            }

            private void OnApplicationExit(Object sender, EventArgs e)
            {
                this.Dispose();
            }

            /// <summary>
            /// Walks the parsed tree, loading it first through Sections. Returns the value of the
            /// first attribute named attributeId, in the first item headed itemId, of the first
            /// section named sectionId. Comparisons are exact and case-sensitive, and the breaks
            /// end the search at the first matching section and item, so a later duplicate is never
            /// consulted. A miss at any level returns String.Empty, which ColorFromString turns
            /// into Color.Empty and RectFromString into Rectangle.Empty.
            /// </summary>
            private string GetAttributeValue(string sectionId, string itemId, string attributeId)
            {
                foreach (ShellStyleSection curr in Sections)
                {
                    if (curr.Name != sectionId)
                        continue;

                    foreach (ShellStyleItem item in curr.Items)
                    {
                        if (item.Header != itemId)
                            continue;

                        foreach (ShellStyleItemAttribute attribute in item.Attributes)
                        {
                            if (attribute.Name != attributeId)
                                continue;

                            return attribute.Value;
                        }

                        break;
                    }

                    break;
                }

                return String.Empty;
            }

            /// <summary>
            /// Same exact-match walk as GetAttributeValue, but only asks whether the item header
            /// exists in the first section of that name; GetBackgroundAttribute uses it to choose
            /// between two tasklist items.
            /// </summary>
            private bool IsItemInSection(string sectionId, string itemId)
            {
                foreach (ShellStyleSection curr in Sections)
                {
                    if (curr.Name != sectionId)
                        continue;

                    foreach (ShellStyleItem item in curr.Items)
                    {
                        if (item.Header != itemId)
                            continue;

                        return true;
                    }

                    break;
                }

                return false;
            }

            /// <summary>
            /// The dictionary is created on first use under its lock; the unlocked null test skips
            /// the lock once it exists. The other cache properties below follow the same pattern.
            /// </summary>
            private Dictionary<BackgroundType, string> BackgroundAttributes
            {
                get
                {
                    if (this.backgroundAttributes == null)
                    {
                        lock (this.backgroundAttributesSynchLock)
                        {
                            if (this.backgroundAttributes == null)
                                this.backgroundAttributes = new Dictionary<BackgroundType, string>();
                        }
                    }

                    return this.backgroundAttributes;
                }
            }

            /// <summary>
            /// Returns the raw background string of a group or group header, cached per type. The
            /// first ContainsKey runs outside the lock for the common hit. The recheck inside the
            /// lock stops two threads that both missed from adding the same key, which
            /// Dictionary.Add would reject.
            /// </summary>
            public string GetBackgroundAttribute(BackgroundType type)
            {
                if (BackgroundAttributes.ContainsKey(type))
                    return BackgroundAttributes[type];

                lock (this.backgroundAttributesSynchLock)
                {
                    if (BackgroundAttributes.ContainsKey(type))
                        return BackgroundAttributes[type];

                    string sectionId, itemId;

                    switch (type)
                    {
                        case BackgroundType.NormalGroup:
                            sectionId = "sectionss";
                            itemId = "tasklist [id=atom(tasklist)]";
                            break;
                        case BackgroundType.NormalGroupHeader:
                            sectionId = "sectionss";
                            itemId = "button";
                            break;
                        case BackgroundType.SpecialGroup:
                            // The special group background prefers a watermark tasklist item and
                            // uses the plain tasklist item only when the section has no watermark
                            // item.
                            sectionId = "mainsectionss";
                            itemId = "tasklist [id=atom(watermark)]";
                            if (!IsItemInSection(sectionId, itemId))
                                itemId = "tasklist [id=atom(tasklist)]";
                            break;
                        case BackgroundType.SpecialGroupHeader:
                            sectionId = "mainsectionss";
                            itemId = "button [id=atom(header)]";
                            break;
                        default:
                            // Header and any unknown type return a black colour string without
                            // caching; DrawBackground never asks for Header, since it draws that
                            // part through the theme.
                            return "rgb(0,0,0)";
                    }

                    // A missing attribute is cached as an empty string too, so the tree is
                    // searched once per type until Reset.
                    string attributeValue = this.GetAttributeValue(sectionId, itemId, "background");
                    BackgroundAttributes.Add(type, attributeValue);
                    return attributeValue;
                }
            }

            private Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, Color> BackgroundColors
            {
                get
                {
                    if (this.backgroundColors == null)
                    {
                        lock (this.backgroundColorsSynchLock)
                        {
                            if (this.backgroundColors == null)
                                this.backgroundColors = new Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, Color>();
                        }
                    }

                    return this.backgroundColors;
                }
            }

            /// <summary>
            /// Only the two group background parts resolve; every other part returns Color.Empty
            /// without being cached. The background string is read as a single colour, so a
            /// gradient or rcbmp background becomes Color.Empty, and that result is cached.
            /// </summary>
            public Color GetBackgroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS part)
            {
                if (BackgroundColors.ContainsKey(part))
                    return BackgroundColors[part];

                lock (this.backgroundColorsSynchLock)
                {
                    if (BackgroundColors.ContainsKey(part))
                        return BackgroundColors[part];

                    string sectionId, itemId;

                    switch (part)
                    {
                        case XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND:
                            sectionId = "sectionss";
                            itemId = "tasklist [id=atom(tasklist)]";
                            break;
                        case XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPBACKGROUND:
                            sectionId = "mainsectionss";
                            itemId = "tasklist [id=atom(tasklist)]";
                            break;
                        default:
                            return Color.Empty;
                    }

                    Color color = ColorFromString(this.GetAttributeValue(sectionId, itemId, "background"));
                    BackgroundColors.Add(part, color);
                    return color;
                }
            }

            /// <summary>
            /// Reads the background of the task pane's section list and splits it into two colours
            /// and a style. gradient(c1, c2, n) gives c1, c2 and Horizontal for n = 0 or Vertical
            /// otherwise. A single rgb or argb colour gives that colour twice with
            /// GradientStyle.None, and an rcbmp image gives White twice with None. Anything else,
            /// including a gradient string the regex does not match, sets Empty, Empty and None and
            /// caches nothing.
            /// </summary>
            public void GetBackgroundGradient(out Color color1, out Color color2, out GradientStyle gradientStyle)
            {
                // A hit is recognised only by a non-empty first colour, so a result whose first
                // colour parsed as Empty, for example from an unknown colour name, is computed
                // again on every call.
                if (!this.cachedBackgroundGradient.IsEmpty)
                {
                    color1 = this.cachedBackgroundGradient;
                    color2 = this.cachedBackgroundGradient2;
                    gradientStyle = this.cachedBackgroundGradientStyle;
                    return;
                }

                string attributeValue = this.GetExplorerBackgroundAttribute();

                // Gradient style.
                if (attributeValue.StartsWith("gradient"))
                {
                    Regex colorRegex = new Regex(@"\s*gradient\s*\(\s*(?<first>([^,(]*(\,|(\([^)]*\)\s*\,))))(?<second>[^,(]*(\,|(\([^\)]*\)\s*\,)))(?<third>[^)]*)\)",
                        RegexOptions.ExplicitCapture | RegexOptions.Singleline);
                    // Each colour group is a bare value or a value with one parenthesised list,
                    // and it keeps its trailing comma. gradient(rgb(1,2,3), rgb(4,5,6), 1) gives
                    // first rgb(1,2,3), then second rgb(4,5,6), each with its comma, and third "
                    // 1". ColorFromString matches its own pattern inside that text, so the comma
                    // does not stop it, and int.Parse accepts the spaces around the third group.
                    Match colorMatch = colorRegex.Match(attributeValue);

                    if (colorMatch.Success)
                    {
                        this.cachedBackgroundGradient = color1 = ColorFromString(colorMatch.Groups["first"].Value);
                        this.cachedBackgroundGradient2 = color2 = ColorFromString(colorMatch.Groups["second"].Value);

                        int rectStyle = int.Parse(colorMatch.Groups["third"].Value);

                        // Any third value other than 0 or 1 also gives Vertical here, whereas
                        // DrawAttribute refuses to draw such a gradient.
                        if (rectStyle == 0)
                            this.cachedBackgroundGradientStyle = gradientStyle = GradientStyle.Horizontal;
                        else if (rectStyle == 1)
                            this.cachedBackgroundGradientStyle = gradientStyle = GradientStyle.Vertical;
                        else
                            this.cachedBackgroundGradientStyle = gradientStyle = GradientStyle.Vertical;

                        return;
                    }
                }
                else if (attributeValue.StartsWith("rgb") || attributeValue.StartsWith("argb"))
                {
                    this.cachedBackgroundGradient = color1 = ColorFromString(attributeValue);
                    this.cachedBackgroundGradient2 = color2 = color1;
                    this.cachedBackgroundGradientStyle = gradientStyle = GradientStyle.None;

                    return;
                }
                else if (attributeValue.StartsWith("rcbmp"))
                {
                    // An rcbmp background reports White for both colours and no gradient style,
                    // and this result is cached like the others.
                    this.cachedBackgroundGradient = color1 = Color.White;
                    this.cachedBackgroundGradient2 = color2 = color1;
                    this.cachedBackgroundGradientStyle = gradientStyle = GradientStyle.None;
                    return;
                }

                color1 = Color.Empty;
                color2 = Color.Empty;
                gradientStyle = GradientStyle.None;
            }

            /// <summary>
            /// Fixed lookup of the section list element's background in the taskpane section; it
            /// serves both DrawExplorerBackground and the background gradient properties.
            /// </summary>
            public string GetExplorerBackgroundAttribute()
            {
                return this.GetAttributeValue("taskpane",
                    "element [id=atom(sectionlist)]",
                    "background");
            }

            private Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, Color> BorderColors
            {
                get
                {
                    if (this.borderColors == null)
                    {
                        lock (this.borderColorsSynchLock)
                        {
                            if (this.borderColors == null)
                                this.borderColors = new Dictionary<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, Color>();
                        }
                    }

                    return this.borderColors;
                }
            }

            /// <summary>
            /// Same shape as GetBackgroundColor but reads bordercolor; parts other than the two
            /// group backgrounds return Color.Empty uncached.
            /// </summary>
            public Color GetBorderColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS part)
            {
                if (BorderColors.ContainsKey(part))
                    return BorderColors[part];

                lock (this.borderColorsSynchLock)
                {
                    if (BorderColors.ContainsKey(part))
                        return BorderColors[part];

                    string sectionId, itemId;

                    switch (part)
                    {
                        case XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPBACKGROUND:
                            sectionId = "sectionss";
                            itemId = "tasklist [id=atom(tasklist)]";
                            break;
                        case XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPBACKGROUND:
                            sectionId = "mainsectionss";
                            itemId = "tasklist [id=atom(tasklist)]";
                            break;
                        default:
                            return Color.Empty;
                    }

                    Color color = ColorFromString(this.GetAttributeValue(sectionId, itemId, "bordercolor"));
                    BorderColors.Add(part, color);
                    return color;
                }
            }

            /// <summary>
            /// Same creation pattern as the dictionary caches, but with a two-key table because an
            /// arrow's item depends on both type and state.
            /// </summary>
            private DualKeyHashtable<ExplorerButtonType, ExplorerButtonState, string> ButtonAttributes
            {
                get
                {
                    if (this.buttonAttributes == null)
                    {
                        lock (this.buttonAttributesSynchLock)
                        {
                            if (this.buttonAttributes == null)
                                this.buttonAttributes = new DualKeyHashtable<ExplorerButtonType, ExplorerButtonState, string>();
                        }
                    }

                    return this.buttonAttributes;
                }
            }

            /// <summary>
            /// Builds the item header from type and state. A collapse arrow is the arrow element
            /// with [selected], an expand arrow is the plain arrow element, and Hot appends
            /// [mousefocused]. For example, SpecialGroupCollapse with Hot looks up element
            /// [id=atom(arrow)][selected][mousefocused] in mainsectionss. The content attribute
            /// found there is cached per pair.
            /// </summary>
            public string GetButtonAttribute(ExplorerButtonType buttonType, ExplorerButtonState buttonState)
            {
                string attributeValue;
                if (ButtonAttributes.TryGetValue(buttonType, buttonState, out attributeValue))
                    return attributeValue;

                lock (this.buttonAttributesSynchLock)
                {
                    if (ButtonAttributes.TryGetValue(buttonType, buttonState, out attributeValue))
                        return attributeValue;

                    string sectionId, itemId;

                    switch (buttonType)
                    {
                        case ExplorerButtonType.NormalGroupCollapse:
                            sectionId = "sectionss";
                            itemId = "element [id=atom(arrow)][selected]";
                            break;
                        case ExplorerButtonType.NormalGroupExpand:
                            sectionId = "sectionss";
                            itemId = "element [id=atom(arrow)]";
                            break;
                        case ExplorerButtonType.SpecialGroupCollapse:
                            sectionId = "mainsectionss";
                            itemId = "element [id=atom(arrow)][selected]";
                            break;
                        case ExplorerButtonType.SpecialGroupExpand:
                            sectionId = "mainsectionss";
                            itemId = "element [id=atom(arrow)]";
                            break;
                        default:
                            // HeaderClose and IEBarMenu get a black colour string without caching;
                            // DrawButton never asks for them, and GetAttributeMinSize returns
                            // Size.Empty for that string.
                            return "rgb(0,0,0)";
                    }

                    switch (buttonState)
                    {
                        case ExplorerButtonState.Normal:
                            // do nothing
                            break;
                        case ExplorerButtonState.Hot:
                            {
                                itemId = itemId + "[mousefocused]";
                                break;
                            }
                    }

                    string result = this.GetAttributeValue(sectionId, itemId, "content");
                    ButtonAttributes.Add(buttonType, buttonState, result);
                    return result;
                }
            }

            private DualKeyHashtable<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, ExplorerButtonState, Color> ForegroundColors
            {
                get
                {
                    if (this.foregroundColors == null)
                    {
                        lock (this.foregroundColorsSynchLock)
                        {
                            if (this.foregroundColors == null)
                                this.foregroundColors = new DualKeyHashtable<XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS, ExplorerButtonState, Color>();
                        }
                    }

                    return this.foregroundColors;
                }
            }

            /// <summary>
            /// Resolves a text colour for an item or group header part. Normal, and Pressed through
            /// the default branch, read the part's button item; Hot reads the title element with
            /// [mousefocused] in the same section. For example, EBP_SPECIALGROUPHEAD with Hot reads
            /// element [id=atom(title)][mousefocused] in mainsectionss. Other parts return
            /// Color.Empty uncached, and parsed results, Empty included, are cached per part and
            /// state.
            /// </summary>
            public Color GetForegroundColor(XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS part, ExplorerButtonState buttonState)
            {
                Color attributeValue;
                if (this.ForegroundColors.TryGetValue(part, buttonState, out attributeValue))
                    return attributeValue;

                lock (this.foregroundColorsSynchLock)
                {
                    if (this.ForegroundColors.TryGetValue(part, buttonState, out attributeValue))
                        return attributeValue;

                    string sectionId, itemId;

                    switch (part)
                    {
                        // Normal Item
                        case XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALITEM:
                            // Items are read from the sections ending in taskss and group headers
                            // from those ending in ss; normal and special parts differ only by the
                            // main prefix.
                            sectionId = "sectiontaskss";
                            switch (buttonState)
                            {
                                case ExplorerButtonState.Normal:
                                    itemId = "button";
                                    break;
                                case ExplorerButtonState.Hot:
                                    itemId = "element [id=atom(title)][mousefocused]";
                                    break;
                                default:
                                    itemId = "button";
                                    break;
                            }
                            break;
                        // Normal Group Header
                        case XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_NORMALGROUPHEAD:
                            sectionId = "sectionss";
                            switch (buttonState)
                            {
                                case ExplorerButtonState.Normal:
                                    itemId = "button";
                                    break;
                                case ExplorerButtonState.Hot:
                                    itemId = "element [id=atom(title)][mousefocused]";
                                    break;
                                default:
                                    itemId = "button";
                                    break;
                            }
                            break;

                        // Special Item
                        case XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALITEM:
                            sectionId = "mainsectiontaskss";
                            switch (buttonState)
                            {
                                case ExplorerButtonState.Normal:
                                    itemId = "button";
                                    break;
                                case ExplorerButtonState.Hot:
                                    itemId = "element [id=atom(title)][mousefocused]";
                                    break;
                                default:
                                    itemId = "button";
                                    break;
                            }
                            break;

                        // Special Group Header
                        case XPThemes.NativeWindowMethods.EXPLORERBAR_CLASSPARTS.EBP_SPECIALGROUPHEAD:
                            sectionId = "mainsectionss";
                            switch (buttonState)
                            {
                                case ExplorerButtonState.Normal:
                                    itemId = "button [id=atom(header)]";
                                    break;
                                case ExplorerButtonState.Hot:
                                    itemId = "element [id=atom(title)][mousefocused]";
                                    break;
                                default:
                                    itemId = "button [id=atom(header)]";
                                    break;
                            }
                            break;

                        default:
                            return Color.Empty;
                    }

                    Color result = ColorFromString(this.GetAttributeValue(sectionId, itemId, "foreground"));
                    ForegroundColors.Add(part, buttonState, result);
                    return result;
                }
            }

            private Dictionary<HeaderType, Margins> BorderThicknesses
            {
                get
                {
                    if (this.borderThicknesses == null)
                    {
                        lock (this.borderThicknessesSynchLock)
                        {
                            if (this.borderThicknesses == null)
                                this.borderThicknesses = new Dictionary<HeaderType, Margins>();
                        }
                    }

                    return this.borderThicknesses;
                }
            }

            /// <summary>
            /// Parses the header button's borderthickness as rect(l,t,r,b) and keeps the four edges
            /// as left, top, right and bottom margins, so rect(1,2,3,4) gives 1, 2, 3 and 4. A
            /// missing or unparsable value gives 0 on every side, and that is cached too.
            /// </summary>
            public Margins GetHeaderBorderThicknesses(HeaderType headerType)
            {
                if (BorderThicknesses.ContainsKey(headerType))
                    return BorderThicknesses[headerType];

                lock (this.borderThicknessesSynchLock)
                {
                    if (BorderThicknesses.ContainsKey(headerType))
                        return BorderThicknesses[headerType];

                    string sectionId, itemId;

                    switch (headerType)
                    {
                        case HeaderType.NormalGroupHeader:
                            sectionId = "sectionss";
                            itemId = "button";
                            break;
                        case HeaderType.SpecialGroupHeader:
                            sectionId = "mainsectionss";
                            itemId = "button [id=atom(header)]";
                            break;
                        default:
                            // Unknown header types get zero margins without caching.
                            return new Margins(0, 0, 0, 0, true);
                    }

                    Rectangle border = RectFromString(this.GetAttributeValue(sectionId, itemId, "borderthickness"));
                    Margins result = new Margins(border.Left, border.Top, border.Right, border.Bottom, true);
                    BorderThicknesses.Add(headerType, result);
                    return result;
                }
            }

            private Dictionary<HeaderType, Margins> HeaderPaddings
            {
                get
                {
                    if (this.headerPaddings == null)
                    {
                        lock (this.headerPaddingsSynchLock)
                        {
                            if (this.headerPaddings == null)
                                this.headerPaddings = new Dictionary<HeaderType, Margins>();
                        }
                    }

                    return this.headerPaddings;
                }
            }

            /// <summary>
            /// Same steps as the border thickness lookup, but for the padding attribute of the same
            /// header items.
            /// </summary>
            public Margins GetHeaderPadding(HeaderType headerType)
            {
                if (HeaderPaddings.ContainsKey(headerType))
                    return HeaderPaddings[headerType];

                lock (this.headerPaddingsSynchLock)
                {
                    if (HeaderPaddings.ContainsKey(headerType))
                        return HeaderPaddings[headerType];

                    string sectionId, itemId;

                    switch (headerType)
                    {
                        case HeaderType.NormalGroupHeader:
                            sectionId = "sectionss";
                            itemId = "button";
                            break;
                        case HeaderType.SpecialGroupHeader:
                            sectionId = "mainsectionss";
                            itemId = "button [id=atom(header)]";
                            break;
                        default:
                            return new Margins(0, 0, 0, 0, true);
                    }

                    Rectangle border = RectFromString(this.GetAttributeValue(sectionId, itemId, "padding"));
                    Margins result = new Margins(border.Left, border.Top, border.Right, border.Bottom, true);
                    HeaderPaddings.Add(headerType, result);
                    return result;
                }
            }

            /// <summary>
            /// Colour, gradient and image caches are keyed by the raw attribute string, so one
            /// entry serves every part that uses the same string.
            /// </summary>
            private Dictionary<string, Color> CachedColors
            {
                get
                {
                    if (this.cachedColors == null)
                    {
                        lock (this.cachedColorsSynchLock)
                        {
                            if (this.cachedColors == null)
                                this.cachedColors = new Dictionary<string, Color>();
                        }
                    }

                    return this.cachedColors;
                }
            }

            private Dictionary<string, GradientInfo> CachedGradients
            {
                get
                {
                    if (this.cachedGradients == null)
                    {
                        lock (this.cachedGradientsSynchLock)
                        {
                            if (this.cachedGradients == null)
                                this.cachedGradients = new Dictionary<string, GradientInfo>();
                        }
                    }

                    return this.cachedGradients;
                }
            }

            private Dictionary<string, Image> CachedImages
            {
                get
                {
                    if (this.cachedImages == null)
                    {
                        lock (this.cachedImagesSynchLock)
                        {
                            if (this.cachedImages == null)
                                this.cachedImages = new Dictionary<string, Image>();
                        }
                    }

                    return this.cachedImages;
                }
            }

            /// <summary>
            /// Gives the pixel size of an rcbmp image and Size.Empty for any other attribute. A
            /// cached image answers directly. Otherwise the bitmap is loaded from the module only
            /// to measure it, released, and not added to the cache, so measuring before the first
            /// draw loads the resource twice.
            /// </summary>
            public System.Drawing.Size GetAttributeMinSize(string attribute)
            {
                if (attribute.StartsWith("rcbmp"))
                {
                    if (this.CachedImages.ContainsKey(attribute))
                    {
                        Image image = this.CachedImages[attribute];
                        return new Size(image.Width, image.Height);
                    }

                    Regex rcBmpRegex = new Regex(@"\s*rcbmp\s*\(\s*(?<resId>([^,]*))\,\s*(?<second>([^,]*))\,\s*(?<color>([^,]*))\,\s*(?<fourth>([^,]*))\,\s*(?<fifth>([^,]*))\,\s*(?<sixth>([^,]*))\,\s*(?<seventh>([^)]*))\)",
                        RegexOptions.ExplicitCapture | RegexOptions.Singleline);
                    // An rcbmp(...) string needs at least seven comma-separated fields; only the
                    // first, the integer resource id, is used here, so rcbmp(110,...) loads the
                    // resource named #110.
                    Match rcBmpMatch = rcBmpRegex.Match(attribute);

                    if (rcBmpMatch.Success)
                    {
                        // A non-numeric id makes int.Parse throw FormatException out to the
                        // caller.
                        int resId = int.Parse(rcBmpMatch.Groups["resId"].Value);
                        // The # prefix followed by the decimal id is the string form LoadImage
                        // accepts for an integer resource name.
                        IntPtr hBitmap = XPThemes.NativeWindowMethods.LoadImage(this.hModuleShellStyle, "#" + resId.ToString(), XPThemes.NativeWindowMethods.ResourceImageType.IMAGE_BITMAP, 0, 0, XPThemes.NativeWindowMethods.LoadImageOptions.CREATEDIBSECTION);

                        if (hBitmap != IntPtr.Zero)
                        {
                            try
                            {
                                // The measuring Bitmap is disposed once its size is read, and the
                                // GDI handle is deleted in finally even when FromHbitmap throws.
                                using (Bitmap bitmap = Bitmap.FromHbitmap(hBitmap))
                                    return new System.Drawing.Size(bitmap.Width, bitmap.Height);
                            }
                            finally
                            {
                                NativeWindowMethods.DeleteObject(hBitmap);
                            }
                        }
                    }
                }

                return System.Drawing.Size.Empty;

            }
            /// <summary>
            /// Passes no border margins, so an rcbmp image is scaled whole into rect.
            /// </summary>
            public bool DrawAttribute(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, string attribute)
            {
                return this.DrawAttribute(ref drawParams, rect, invalidRect, attribute, null);
            }

            /// <summary>
            /// Draws one attribute string into rect and reports whether anything was drawn.
            /// gradient(...) fills with a linear brush, rcbmp(...) draws a bitmap resource from the
            /// module, strings starting with dtb are refused, and any other string is tried as a
            /// single colour. Parsed gradients, colours and images are cached by attribute string.
            /// Returns false when the string cannot be parsed or the bitmap cannot be loaded.
            /// </summary>
            public bool DrawAttribute(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, string attribute,
                Margins borderThickness)
            {
                // Determine the actual rect that we need to draw.
                Rectangle scissors = Rectangle.Intersect(rect, invalidRect);
                // Fills are limited to the overlap of rect and the invalid area, while each
                // gradient brush spans the whole rect, so a partial repaint continues the same
                // gradient instead of restarting it inside the invalid area; images are drawn to
                // the full rect.
                Graphics g = drawParams.Graphics;

                if (attribute.StartsWith("gradient"))
                {
                    // A cached gradient is drawn again without running the regex.
                    if (this.CachedGradients.ContainsKey(attribute))
                    {
                        GradientInfo info = this.CachedGradients[attribute];
                        using (LinearGradientBrush brush = new LinearGradientBrush(rect, info.Color1, info.Color2, info.Mode))
                            g.FillRectangle(brush, scissors);

                        return true;
                    }

                    Regex colorRegex = new Regex(@"\s*gradient\s*\(\s*(?<first>([^,(]*(\,|(\([^)]*\)\s*\,))))(?<second>[^,(]*(\,|(\([^\)]*\)\s*\,)))(?<third>[^)]*)\)",
                        RegexOptions.ExplicitCapture | RegexOptions.Singleline);
                    Match colorMatch = colorRegex.Match(attribute);

                    if (colorMatch.Success)
                    {
                        Color color1 = ColorFromString(colorMatch.Groups["first"].Value);
                        Color color2 = ColorFromString(colorMatch.Groups["second"].Value);

                        int rectStyle = int.Parse(colorMatch.Groups["third"].Value);

                        LinearGradientMode mode;
                        // Only 0 (Horizontal) and 1 (Vertical) can be drawn; any other value
                        // returns false before caching, so that string is parsed again on every
                        // call.
                        if (rectStyle == 0)
                            mode = LinearGradientMode.Horizontal;
                        else if (rectStyle == 1)
                            mode = LinearGradientMode.Vertical;
                        else
                            return false;

                        this.CachedGradients.Add(attribute, new GradientInfo(color1, color2, mode));
                        using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, mode))
                            g.FillRectangle(brush, scissors);

                        return true;
                    }
                }
				else if (attribute.StartsWith("rcbmp"))
				{
					// A cached image is drawn either as a stretched background with the border
					// thicknesses as stretch margins through DrawUtility.DrawImageBackground, or
					// scaled whole into rect with Graphics.DrawImage.
					if (this.CachedImages.ContainsKey(attribute))
					{
						Image cachedImage = this.CachedImages[attribute];

						if (borderThickness != null)
						{
							AppearanceData appearance = new AppearanceData();
							appearance.ImageBackground = cachedImage;
							appearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
							appearance.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(
								borderThickness.Left, borderThickness.Top, borderThickness.Right, borderThickness.Bottom);

							DrawUtility.DrawImageBackground(g, ref appearance, drawParams.AlphaBlendMode, drawParams.InvalidRect,
								drawParams.Element, null);
						}
						else
							g.DrawImage(cachedImage, rect, 0, 0, cachedImage.Width, cachedImage.Height, GraphicsUnit.Pixel, null);

						return true;
					}

					Regex rcBmpRegex = new Regex(@"\s*rcbmp\s*\(\s*(?<resId>([^,]*))\,\s*(?<second>([^,]*))\,\s*(?<color>([^,]*))\,\s*(?<fourth>([^,]*))\,\s*(?<fifth>([^,]*))\,\s*(?<sixth>([^,]*))\,\s*(?<seventh>([^)]*))\)",
						RegexOptions.ExplicitCapture | RegexOptions.Singleline);
					Match rcBmpMatch = rcBmpRegex.Match(attribute);

					if (rcBmpMatch.Success)
					{
						// Unlike GetAttributeMinSize, this also reads the third field as a mask
						// colour. It is kept both raw and parsed, because a numeric third field
						// parses as Color.Empty and is handled below.
						int resId = int.Parse(rcBmpMatch.Groups["resId"].Value);
						
						string backColorString = rcBmpMatch.Groups["color"].Value.Trim();
						Color backColor = ColorFromString(rcBmpMatch.Groups["color"].Value);

						IntPtr hBitmap = XPThemes.NativeWindowMethods.LoadImage(this.hModuleShellStyle, "#" + resId.ToString(), XPThemes.NativeWindowMethods.ResourceImageType.IMAGE_BITMAP, 0, 0, XPThemes.NativeWindowMethods.LoadImageOptions.CREATEDIBSECTION);

						if (hBitmap != IntPtr.Zero)
						{
							// Create a DIB and let Windows Forms
							// attempt to draw it.  This will only succeed if the bitmap
							// represents a 32bpp image.
							XPThemes.NativeWindowMethods.BITMAP getBitmapResult = new XPThemes.NativeWindowMethods.BITMAP();
							// A zero result from GetBitmap is treated as failure and sends the
							// image down the masked path below.
							int bytes = XPThemes.NativeWindowMethods.GetBitmap(hBitmap, Marshal.SizeOf(typeof(XPThemes.NativeWindowMethods.BITMAP)), ref getBitmapResult);

							// Only draw the bitmap as a 32bpp image if the width and
							// height are non-zero.
							if (bytes != 0 && getBitmapResult.bmBitsPixel == 32 && getBitmapResult.bmWidth > 0 && getBitmapResult.bmHeight > 0)
							{
								// This Bitmap uses the DIB's pixel memory at bmBits with its
								// stride and alpha channel; this branch does not delete hBitmap,
								// so that memory stays alive behind the cached Bitmap.
								Bitmap imageToDraw = new Bitmap(
										getBitmapResult.bmWidth, getBitmapResult.bmHeight, getBitmapResult.bmWidthBytes, 
										PixelFormat.Format32bppArgb, getBitmapResult.bmBits);

								// Rotate180FlipX amounts to a vertical flip; it turns the DIB's
								// bottom-up row order into the top-down order the Bitmap
								// constructor reads.
								imageToDraw.RotateFlip( RotateFlipType.Rotate180FlipX );
								// The image is cached before drawing, so later calls with the same
								// string skip the resource load and take the cached branch above.
								CachedImages.Add( attribute, imageToDraw );

								if (borderThickness != null)
								{
									AppearanceData appearance = new AppearanceData();
									appearance.ImageBackground = imageToDraw;
									appearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
									appearance.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(
										borderThickness.Left, borderThickness.Top, borderThickness.Right, borderThickness.Bottom);

									DrawUtility.DrawImageBackground(g, ref appearance, drawParams.AlphaBlendMode, drawParams.InvalidRect,
										drawParams.Element, null);
								}
								else
									g.DrawImage(imageToDraw, rect, 0, 0, imageToDraw.Width, imageToDraw.Height, GraphicsUnit.Pixel, null);
							}
							else
							{
								// Since it is not 32bpp, assume a maximum of 256 colors and draw with a mask
								Bitmap imageToDraw = Image.FromHbitmap(hBitmap);
								// FromHbitmap copies the pixels into a new Bitmap, so the GDI
								// handle can be deleted after drawing; that copy has no per-pixel
								// alpha, which is why a colour key is applied below.
								CachedImages.Add(attribute, imageToDraw);

								if ( backColor.IsEmpty &&
									// The chevron attribute (arrow button content) may be given as a number rather than
									// a color; in that case the mask color defaults to black.
									((backColorString.Length > 0) && Char.IsNumber(backColorString, 0))) 
									backColor = Color.Black;

								// MakeTransparent changes the cached Bitmap itself, so the mask is
								// applied once and every later cached draw reuses it; with a
								// magenta colour field, all magenta pixels become transparent.
								if (!backColor.IsEmpty)
									imageToDraw.MakeTransparent(backColor);

								if (borderThickness != null)
								{
									AppearanceData appearance = new AppearanceData();
									appearance.ImageBackground = imageToDraw;
									appearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
									appearance.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(
										borderThickness.Left, borderThickness.Top, borderThickness.Right, borderThickness.Bottom);

									DrawUtility.DrawImageBackground(g, ref appearance, drawParams.AlphaBlendMode, drawParams.InvalidRect,
										drawParams.Element, null);
								}
								else
									g.DrawImage(imageToDraw, rect, 0, 0, imageToDraw.Width, imageToDraw.Height, GraphicsUnit.Pixel, null);

								// Now, free up the unmanaged resources.
								NativeWindowMethods.DeleteObject(hBitmap);
							}

							// Returns true whenever a bitmap handle was obtained, whichever branch
							// drew it; a zero handle or an unmatched rcbmp string falls through to
							// return false.
							return true;
						}
					}
				}
				else if (!attribute.StartsWith("dtb"))
				{
					// Strings starting with dtb are neither drawn nor cached and return false;
					// every other string is treated as one colour.
					Color color;
					if (this.CachedColors.ContainsKey(attribute))
						color = this.CachedColors[attribute];
					else
					{
						// All other values are assumed to be color definitions.
						color = ColorFromString(attribute);

						// Only parsable colours are cached, so an unparsable string is parsed
						// again and returns false on every call.
						if (!color.IsEmpty)
							this.CachedColors.Add(attribute, color);
						else
							return false;
					}

                    using (Brush brush = new SolidBrush(color))
                        g.FillRectangle(brush, scissors);

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Returns the parser to its unloaded state. The gradient fields are emptied, every
            /// cache is cleared under its own lock, cached images are disposed, the module is freed
            /// and sections is set to null. The next IsSectionsEmpty or lookup therefore loads
            /// shellstyle.dll for whatever theme is then current. Clearing rather than replacing
            /// the dictionaries keeps them for reuse.
            /// </summary>
            internal void Reset()
            {
                // Clear the background gradient cache
                this.cachedBackgroundGradient = Color.Empty;
                // These values match the field initialisers, so GetBackgroundGradient sees no
                // cached gradient afterwards.
                this.cachedBackgroundGradient2 = Color.Empty;
                this.cachedBackgroundGradientStyle = (GradientStyle)(-1);

                // Clear the background attribute cache
                if (this.backgroundAttributes != null)
                {
                    lock (this.backgroundAttributesSynchLock)
                    {
                        if (this.backgroundAttributes != null)
                            this.backgroundAttributes.Clear();
                    }
                }

                // Clear the background color cache
                if (this.backgroundColors != null)
                {
                    lock (this.backgroundColorsSynchLock)
                    {
                        if (this.backgroundColors != null)
                            this.backgroundColors.Clear();
                    }
                }

                // Clear the border color cache
                if (this.borderColors != null)
                {
                    lock (this.borderColorsSynchLock)
                    {
                        if (this.borderColors != null)
                            this.borderColors.Clear();
                    }
                }

                // Clear the button attribute cache
                if (this.buttonAttributes != null)
                {
                    lock (this.buttonAttributesSynchLock)
                    {
                        if (this.buttonAttributes != null)
                            this.buttonAttributes.Clear();
                    }
                }

                // Clear the color cache
                if (this.cachedColors != null)
                {
                    lock (this.cachedColorsSynchLock)
                    {
                        if (this.cachedColors != null)
                            this.cachedColors.Clear();
                    }
                }

                // Clear the gradient cache
                if (this.cachedGradients != null)
                {
                    lock (this.cachedGradientsSynchLock)
                    {
                        if (this.cachedGradients != null)
                            this.cachedGradients.Clear();
                    }
                }

                // Clear the foreground cache
                if (this.foregroundColors != null)
                {
                    lock (this.foregroundColorsSynchLock)
                    {
                        if (this.foregroundColors != null)
                            this.foregroundColors.Clear();
                    }
                }

                // Clear the border thickness cache
                if (this.borderThicknesses != null)
                {
                    lock (this.borderThicknessesSynchLock)
                    {
                        if (this.borderThicknesses != null)
                            this.borderThicknesses.Clear();
                    }
                }

                // Clear the header padding cache
                if (this.headerPaddings != null)
                {
                    lock (this.headerPaddingsSynchLock)
                    {
                        if (this.headerPaddings != null)
                            this.headerPaddings.Clear();
                    }
                }

                // Clear the image cache
                if (this.cachedImages != null)
                {
                    lock (this.cachedImagesSynchLock)
                    {
                        if (this.cachedImages != null)
                        {
                            // Each image is disposed before the dictionary is cleared, so any
                            // Image taken from this cache earlier cannot be used after a reset.
                            foreach (Image value in this.cachedImages.Values)
                                value.Dispose();

                            this.cachedImages.Clear();
                        }
                    }
                }

                // The module is freed only after the caches built from it are gone, and sections
                // is set to null last so the next Sections access runs a fresh load.
                this.UnloadShellStyleLibrary();
                this.sections = null;
            }

            private bool IsShellStyleModuleLoaded
            {
                get
                {
                    return this.hModuleShellStyle != IntPtr.Zero;
                }
            }

            /// <summary>
            /// Sees whether the underlying sections under the IAS file are empty.
            /// If they are, the shellstyle.dll file must somehow not have loaded and
            /// the internal setup should occur.
            /// 
            /// Subsequent calls are made to get actual backgrounds and other such calls. 
            /// </summary>
            internal bool IsSectionsEmpty
            {
                // Reading this forces the one-time load through Sections, so the first read may
                // load the module and parse the UI file. ThemedExplorer checks it before its
                // parsed lookups, which makes it the switch between parsed values and theme
                // fallbacks.
                get
                {
                    // Ensure that the sections have been loaded.
                    return this.Sections.Length == 0;
                }
            }

            private ShellStyleSection[] Sections
            {
                get
                {
                    // Checked twice around sectionLoadSynchLock: the module is loaded, then its UI
                    // file parsed. A failed load stores an empty array rather than null, so
                    // loading is not tried again until Reset sets the field back to null.
                    if (this.sections == null)
                    {
                        lock (this.sectionLoadSynchLock)
                        {
                            if (this.sections == null)
                            {
                                this.LoadShellStyleLibrary();
                                this.sections = this.LoadSections();

                                // If no sections were loaded, we must use the default
                                if (this.sections == null)
                                    this.sections = new ShellStyleSection[0];
                            }
                        }
                    }

                    return this.sections;
                }
            }

            /// <summary>
            /// Loads the Shell style library for the current visual style.
            /// </summary>
            private void LoadShellStyleLibrary()
            {
                // A second load is skipped while a handle is held.
                if (this.IsShellStyleModuleLoaded)
                    return;

                this.shellStylePath = CurrentShellStylePath;
                // Without a shellstyle.dll beside the theme, the handle stays zero and no exit
                // handler is added.
                if (null == this.shellStylePath)
                    return;

                // FindResource, LoadResource and LoadImage all read from this handle. The
                // ApplicationExit handler frees the module through Dispose when the application
                // ends.
                this.hModuleShellStyle = XPThemes.NativeWindowMethods.LoadLibraryEx(this.shellStylePath, IntPtr.Zero, 0x00000002);
                Application.ApplicationExit += this.OnApplicationExit;
            }

            #region LoadUIFile

            /// <summary>
            /// Resource type name under which the UI file is stored in shellstyle.dll.
            /// </summary>
            private static readonly string UIFILE_RESOURCE_TYPE = "UIFILE";
            /// <summary>
            /// Character capacity of the GetCurrentThemeName buffers.
            /// </summary>
            private static readonly int MAX_PATH_LENGTH = 255;

            /// <summary>
            /// Loads the UI file from the resources and returns the file as a string.
            /// </summary>
            /// <returns>The loaded UI file.</returns>
            private string LoadUiFile()
            {
                // Locate the resource in the module.
                IntPtr hResInfo = XPThemes.NativeWindowMethods.FindResource(this.hModuleShellStyle, new IntPtr(1),
                    ThemedExplorer.ThemeSectionParser.UIFILE_RESOURCE_TYPE);

                // Looks up resource id 1 of type UIFILE in the loaded module. Each failing step
                // (resource not found, zero size, data not loaded) returns null, which
                // LoadSections treats as no sections.
                if (hResInfo != IntPtr.Zero)
                {
                    // Determine the size of the resource.
                    int loadSize = XPThemes.NativeWindowMethods.SizeofResource(this.hModuleShellStyle, hResInfo);
                    if (loadSize > 0)
                    {
                        IntPtr hResData = XPThemes.NativeWindowMethods.LoadResource(this.hModuleShellStyle, hResInfo);
                        // The resource bytes are read as ANSI text of exactly loadSize bytes, so
                        // no terminating zero is needed; the resource memory belongs to the module
                        // and is not freed here.
                        if (hResData != IntPtr.Zero)
                            return Marshal.PtrToStringAnsi(hResData, loadSize);
                    }
                }

                return null;
            }

            #endregion LoadUIFile
        }
    }
}
