using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// This custom color table derives from the Microsoft Professional Color Table (<see cref="T:System.Windows.Forms.ProfessionalColorTable"/>) class in such a way that it adds numerous new read-only properties to provide for unique color blends in numerous parts of an element.
	/// </summary>
	public sealed partial class Office2007ColorTable : MicrosoftColorTable
	{
		#region Infragistics Protected/Public Methods
		
		/// <summary>
		/// 	Gets the color used at the glow effect against button border color
		/// </summary>
		public Color ButtonHighlightGlow
		{
			// Every property in this class reads its own per-scheme table at colorSchemeIndex.
			// Nothing is computed or cached in the getter, so reading a property again after the
			// active scheme changes yields that scheme's colour.
			get { return buttonHighlightGlow[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a pressed button.
		/// </summary>
		/// <value>
		/// Color of the button pressed gradient dark.
		/// </value>
		public Color ButtonPressedGradientDark
		{
			// A pressed button uses six colours: a dark/light fill gradient, a dark/light border
			// gradient, an inner border and a glow. Checked and highlighted-checked buttons follow
			// the same six-colour pattern, so a renderer can treat the three states alike.
			get { return buttonPressedGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a pressed button.
		/// </summary>
		/// <value>
		/// Button pressed gradient light color.
		/// </value>
		public Color ButtonPressedGradientLight
		{
			get { return buttonPressedGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of the border of a pressed button.
		/// </summary>
		/// <value>
		/// Color of the button pressed border  gradient dark.
		/// </value>
		public Color ButtonPressedBorderGradientDark
		{
			get { return buttonPressedBorderGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of the border of a pressed button.
		/// </summary>
		/// <value>
		/// Color of the button pressed border gradient light.
		/// </value>
		public Color ButtonPressedBorderGradientLight
		{
			get { return buttonPressedBorderGradientLight[colorSchemeIndex]; }
		}
		
		/// <summary>
		/// Returns the color of the inner border of a pressed button.
		/// </summary>
		public Color ButtonPressedBorderInner
		{
			get { return buttonPressedBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the glow color of a pressed button.
		/// </summary>
		public Color ButtonPressedGlow
		{
			get { return buttonPressedGlow[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a checked button.
		/// </summary>
		/// <value>
		/// Color of the when an button is checked gradient dark.
		/// </value>
		public Color ButtonCheckedGradientDark
		{
			// The checked set mirrors the pressed set property for property. Changing which
			// colours a state exposes means changing all three button states together, or a
			// renderer that switches between them will lack a colour.
			get { return buttonCheckedGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a checked button.
		/// </summary>
		/// <value>
		/// When the button is checked then this color is unde as Gradient
		/// </value>
		public Color ButtonCheckedGradientLight
		{
			get { return buttonCheckedGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of the border of a checked button.
		/// </summary>
		/// <value>
		/// When the button is checked the color is used at the border.
		/// </value>
		public Color ButtonCheckedBorderGradientDark
		{
			get { return buttonCheckedBorderGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of the border of a checked button.
		/// </summary>
		/// <value>
		/// When the button is checked the color is used at the border.
		/// </value>
		public Color ButtonCheckedBorderGradientLight
		{
			get { return buttonCheckedBorderGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the color of the inner border of a checked button.
		/// </summary>
		public Color ButtonCheckedBorderInner
		{
			get { return buttonCheckedBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the glow color of a checked button.
		/// </summary>
		/// <value>
		/// When the button is checked this color is used at the glow.
		/// </value>
		public Color ButtonCheckedGlow
		{
			get { return buttonCheckedGlow[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns a the color used at the border around the image area of <see cref="System.Windows.Forms.ToolStripDropDown" />.
		/// </summary>
		public Color ContextMenuImageBorderColor
		{
			// This is the border around the image area of a drop-down. Its fill comes from
			// ContextMenuImageBackColor, so the two are usually set as a pair in each scheme.
			get { return contextMenuImageBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a button in a ribbon group.
		/// </summary>
		public Color RibbonGroupButtonGradientDark
		{
			// Ribbon group buttons have three states: normal, hot tracked and pressed. Each state
			// has a dark/light gradient, a first and second outer border, and an inner border, for
			// five colours per state.
			get { return ribbonGroupButtonGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a button in a ribbon group.
		/// </summary>
		public Color RibbonGroupButtonGradientLight
		{
			get { return ribbonGroupButtonGradientLight[colorSchemeIndex]; }
		}
			
		/// <summary>
		/// Returns the border color of a button in a ribbon group.
		/// </summary>
		/// <value>Outer border of the button for the ribbon group</value>
		public Color RibbonGroupButtonBorderColor
		{
			// The ribbon group button exposes two outer border colours, Color and Color2, plus a
			// separate inner border, so a border is drawn from up to three colours.
			get { return ribbonGroupButtonBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second border color of a button in a ribbon group.
		/// </summary>
		/// <value>Outer border of the button for the ribbon group</value>
		public Color RibbonGroupButtonBorderColor2
		{
			get { return ribbonGroupButtonBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the color of an inner part of a button the ribbon group
		/// </summary>
		public Color RibbonGroupButtonBorderInner
		{
			get { return ribbonGroupButtonBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a hot tracked button in a ribbon group.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedGradientDark
		{
			get { return ribbonGroupButtonHotTrackedGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a hot tracked button in a ribbon group.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedGradientLight
		{
			get { return ribbonGroupButtonHotTrackedGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a hot tracked button in a ribbon group.
		/// </summary>
		/// <value>Outer border of the button for the ribbon group</value>
		public Color RibbonGroupButtonHotTrackedBorderColor
		{
			get { return ribbonGroupButtonHotTrackedBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second border color of a hot tracked button in a ribbon group.
		/// </summary>
		/// <value>Outer border of the button for the ribbon group</value>
		public Color RibbonGroupButtonHotTrackedBorderColor2
		{
			get { return ribbonGroupButtonHotTrackedBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner border color of a hot tracked button in a ribbon group.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedBorderInner
		{
			get { return ribbonGroupButtonHotTrackedBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a pressed button in a ribbon group.
		/// </summary>
		public Color RibbonGroupButtonPressedGradientDark
		{
			get { return ribbonGroupButtonPressedGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a pressed button in a ribbon group.
		/// </summary>
		public Color RibbonGroupButtonPressedGradientLight
		{
			get { return ribbonGroupButtonPressedGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a pressed button in a ribbon group.
		/// </summary>
		/// <value>Outer border of the button for the ribbon group</value>
		public Color RibbonGroupButtonPressedBorderColor
		{
			get { return ribbonGroupButtonPressedBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second border color of a pressed button in a ribbon group.
		/// </summary>
		/// <value>Outer border of the button for the ribbon group</value>
		public Color RibbonGroupButtonPressedBorderColor2
		{
			get { return ribbonGroupButtonPressedBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner border color of a pressed button in a ribbon group.
		/// </summary>
		public Color RibbonGroupButtonPressedBorderInner
		{
			get { return ribbonGroupButtonPressedBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a button group.
		/// </summary>
		public Color ButtonGroupGradientDark
		{
			// The button group uses the same five colours as a ribbon group button in its normal
			// state. It adds a dark/light separator pair for the line drawn between two adjacent
			// buttons.
			get { return buttonGroupGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a button group.
		/// </summary>
		public Color ButtonGroupGradientLight
		{
			get { return buttonGroupGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a button group.
		/// </summary>
		public Color ButtonGroupBorderColor
		{
			get { return buttonGroupBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second border color of a button group.
		/// </summary>
		public Color ButtonGroupBorderColor2
		{
			get { return buttonGroupBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner border color of a button group.
		/// </summary>
		public Color ButtonGroupBorderInner
		{
			get { return buttonGroupBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark color of the separator between two buttons of a button group.
		/// </summary>
		/// <value>Color of the separater between two buttons dark</value>
		public Color ButtonGroupSeparatorDark
		{
			get { return buttonGroupSeparatorDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light color of the separator between two buttons of a button group.
		/// </summary>
		/// <value>Color of the separater between two buttons light</value>
		public Color ButtonGroupSeparatorLight
		{
			get { return buttonGroupSeparatorLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a hot tracked ribbon caption button.
		/// </summary>
		public Color RibbonCaptionButtonHotTrackedGradientDark
		{
			// Ribbon caption buttons have only hot tracked and pressed colour sets here, with no
			// normal-state fill or border.
			get { return ribbonCaptionButtonHotTrackedGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a hot tracked ribbon caption button.
		/// </summary>
		public Color RibbonCaptionButtonHotTrackedGradientLight
		{
			get { return ribbonCaptionButtonHotTrackedGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a hot tracked ribbon caption button.
		/// </summary>
		public Color RibbonCaptionButtonHotTrackedBorderColor
		{
			get { return ribbonCaptionButtonHotTrackedBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second border color of a hot tracked ribbon caption button.
		/// </summary>
		public Color RibbonCaptionButtonHotTrackedBorderColor2
		{
			get { return ribbonCaptionButtonHotTrackedBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner border color of a hot tracked ribbon caption button.
		/// </summary>
		public Color RibbonCaptionButtonHotTrackedBorderInner
		{
			get { return ribbonCaptionButtonHotTrackedBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a pressed ribbon caption button.
		/// </summary>
		public Color RibbonCaptionButtonPressedGradientDark
		{
			get { return ribbonCaptionButtonPressedGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a pressed ribbon caption button.
		/// </summary>
		public Color RibbonCaptionButtonPressedGradientLight
		{
			get { return ribbonCaptionButtonPressedGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a pressed ribbon caption button.
		/// </summary>
		public Color RibbonCaptionButtonPressedBorderColor
		{
			get { return ribbonCaptionButtonPressedBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second border color of a pressed ribbon caption button.
		/// </summary>
		public Color RibbonCaptionButtonPressedBorderColor2
		{
			get { return ribbonCaptionButtonPressedBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner border color of a pressed ribbon caption button.
		/// </summary>
		public Color RibbonCaptionButtonPressedBorderInner
		{
			get { return ribbonCaptionButtonPressedBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the second border color of a pressed pager button.
		/// </summary>
		public Color PagerButtonPressedBorderColor2
		{
			// The pager properties are declared in the reverse order of the other groups, Color2
			// before Color and Light before Dark. Declaration order has no effect, because each
			// getter reads only its own table.
			get { return pagerButtonPressedBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the border color of a pressed pager button.
		/// </summary>
		public Color PagerButtonPressedBorderColor
		{
			get { return pagerButtonPressedBorderColor[colorSchemeIndex]; }
		}
		
		/// <summary>
		/// Gets the light gradient color of a pressed pager button.
		/// </summary>
		public Color PagerButtonPressedGradientLight
		{
			get { return pagerButtonPressedGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the dark gradient color of a pressed pager button.
		/// </summary>
		public Color PagerButtonPressedGradientDark
		{
			get { return pagerButtonPressedGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the second border color of a hot tracked pager button.
		/// </summary>
		public Color PagerButtonHotTrackedBorderColor2
		{
			get { return pagerButtonHotTrackedBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the border color of a hot tracked pager button.
		/// </summary>
		public Color PagerButtonHotTrackedBorderColor
		{
			get { return pagerButtonHotTrackedBorderColor[colorSchemeIndex]; }
		}
		
		/// <summary>
		/// Gets the light gradient color of a hot tracked pager button.
		/// </summary>
		public Color PagerButtonHotTrackedGradientLight
		{
			get { return pagerButtonHotTrackedGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the dark gradient color of a hot tracked pager button.
		/// </summary>
		public Color PagerButtonHotTrackedGradientDark
		{
			get { return pagerButtonHotTrackedGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the second border color of the pager button.
		/// </summary>
		public Color PagerButtonBorderColor2
		{
			get { return pagerButtonBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the border color of the pager button.
		/// </summary>
		public Color PagerButtonBorderColor
		{
			get { return pagerButtonBorderColor[colorSchemeIndex]; }
		}
		
		/// <summary>
		/// Gets the light gradient color of the pager button.
		/// </summary>
		public Color PagerButtonGradientLight
		{
			get { return pagerButtonGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the dark gradient color of the pager button.
		/// </summary>
		public Color PagerButtonGradientDark
		{
			get { return pagerButtonGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the inner border color of a pressed pager button.
		/// </summary>
		public Color PagerButtonPressedBorderInner
		{
			get { return pagerButtonPressedBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Gets the inner border color of a hot tracked pager button.
		/// </summary>
		public Color PagerButtonHotTrackedBorderInner
		{
			get { return pagerButtonHotTrackedBorderInner[colorSchemeIndex]; }
		}
		
		/// <summary>
		/// Gets the inner border color of the pager button.
		/// </summary>
		public Color PagerButtonBorderInner
		{
			get { return pagerButtonBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the default border color of the inner part of a color combo box (office2007)
		/// </summary>
		public Color ColorBoxBorder
		{
			// The colour combo box has a single default border but two borders each for hot
			// tracked and selected. Number 1 is the inner part and number 2 is the outer part.
			get { return colorBoxBorder[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the hot tracked border color of the inner part of a color combo box (office2007)
		/// </summary>
		public Color ColorBoxHotTrackedBorder1
		{
			get { return colorBoxHotTrackedBorder1[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the hot tracked border color of the outer part of a color combo box (office2007)
		/// </summary>
		public Color ColorBoxHotTrackedBorder2
		{
			get { return colorBoxHotTrackedBorder2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the selected border color of the inner part of a color combo box (office2007)
		/// </summary>
		public Color ColorBoxSelectedBorder1
		{
			get { return colorBoxSelectedBorder1[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the selected border color of the outer part of a color combo box (office2007)
		/// </summary>
		public Color ColorBoxSelectedBorder2
		{
			get { return colorBoxSelectedBorder2[colorSchemeIndex]; }
		}
		
		/// <summary>
		/// Returns the dark gradient color of a highlighted checked button.
		/// </summary>
		public Color ButtonHighlightCheckedGradientDark
		{
			// This highlighted-checked set is the third button state with the same six colours as
			// the pressed and checked sets.
			get { return buttonHighlightCheckedGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a highlighted checked button.
		/// </summary>
		public Color ButtonHighlightCheckedGradientLight
		{
			get { return buttonHighlightCheckedGradientLight[colorSchemeIndex]; }
		}
		
		/// <summary>
		/// Returns the dark gradient color of the border of a highlighted checked button.
		/// </summary>
		/// <value>Color of the dark border of an checked ButtonHighlight</value>
		public Color ButtonHighlightCheckedBorderGradientDark
		{
			get { return buttonHighlightCheckedBorderGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of the border of a highlighted checked button.
		/// </summary>
		/// <value>Color of the light border of an checked ButtonHighlight</value>
		public Color ButtonHighlightCheckedBorderGradientLight
		{
			get { return buttonHighlightCheckedBorderGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner border color of a highlighted checked button.
		/// </summary>
		/// <value>Color of the internal border of an checked ButtonHighlight</value>
		public Color ButtonHighlightCheckedBorderInner
		{
			get { return buttonHighlightCheckedBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the glow color of a highlighted checked button.
		/// </summary>
		/// <value>Glow effect color of an ButtonHighlight</value>
		public Color ButtonHighlightCheckedGlow
		{
			get { return buttonHighlightCheckedGlow[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of a vertical scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbVerticalBackColor
		{
			// The scrollbar properties are spelled ScrollBar, but they read tables spelled
			// scrollbar in lower case. For example, ScrollBarThumbVerticalBackColor reads
			// scrollbarThumbVerticalBackColor. Search by the table name when editing scheme
			// values.
			get { return scrollbarThumbVerticalBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color of a vertical scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbVerticalBackColor2
		{
			get { return scrollbarThumbVerticalBackColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of a highlighted vertical scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbVerticalHighlightBackColor
		{
			get { return scrollbarThumbVerticalHighlightBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color of a highlighted vertical scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbVerticalHighlightBackColor2
		{
			get { return scrollbarThumbVerticalHighlightBackColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of a pressed vertical scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbVerticalPressedBackColor
		{
			get { return scrollbarThumbVerticalPressedBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color of a pressed vertical scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbVerticalPressedBackColor2
		{
			get { return scrollbarThumbVerticalPressedBackColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of a vertical scrollbar track.
		/// </summary>
		public Color ScrollBarTrackVerticalBackColor
		{
			get { return scrollbarTrackVerticalBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color of a vertical scrollbar track.
		/// </summary>
		public Color ScrollBarTrackVerticalBackColor2
		{
			get { return scrollbarTrackVerticalBackColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a scrollbar thumb.
		/// </summary>
		public Color ScrollbarThumbBorderColor
		{
			// The thumb border is shared by both orientations; only its hot tracked variant
			// differs.
			get { return scrollbarThumbBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a hot tracked scrollbar thumb.
		/// </summary>
		public Color ScrollbarThumbHotTrackBorderColor
		{
			get { return scrollbarThumbHotTrackBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of a horizontal scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbHorizontalBackColor
		{
			get { return scrollbarThumbHorizontalBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color of a horizontal scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbHorizontalBackColor2
		{
			get { return scrollbarThumbHorizontalBackColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of a highlighted horizontal scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbHorizontalHighlightBackColor
		{
			get { return scrollbarThumbHorizontalHighlightBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color of a highlighted horizontal scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbHorizontalHighlightBackColor2
		{
			get { return scrollbarThumbHorizontalHighlightBackColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of a pressed horizontal scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbHorizontalPressedBackColor
		{
			get { return scrollbarThumbHorizontalPressedBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color of a pressed horizontal scrollbar thumb.
		/// </summary>
		public Color ScrollBarThumbHorizontalPressedBackColor2
		{
			get { return scrollbarThumbHorizontalPressedBackColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of a horizontal scrollbar track.
		/// </summary>
		public Color ScrollBarTrackHorizontalBackColor
		{
			get { return scrollbarTrackHorizontalBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color of a horizontal scrollbar track.
		/// </summary>
		public Color ScrollBarTrackHorizontalBackColor2
		{
			get { return scrollbarTrackHorizontalBackColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a pressed scrollbar button.
		/// </summary>
		public Color ScrollBarButtonPressedBorderColor
		{
			// Scrollbar buttons have one border colour per state (normal, highlighted and pressed)
			// and one fore colour. They have no fill gradient here.
			get { return scrollbarButtonPressedBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a highlighted scrollbar button.
		/// </summary>
		public Color ScrollBarButtonHighlightBorderColor
		{
			get { return scrollbarButtonHighlightBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a scrollbar button.
		/// </summary>
		public Color ScrollBarButtonBorderColor
		{
			get { return scrollbarButtonBorderColor[colorSchemeIndex]; }
		}
	
		/// <summary>
		/// Returns the dark gradient color of a scrollbar track section.
		/// </summary>
		public Color ScrollBarTrackSectionGradientDark
		{
			get { return scrollbarTrackSectionGradientDark[colorSchemeIndex]; }
		}
	
		/// <summary>
		/// Returns the light gradient color of a scrollbar track section.
		/// </summary>
		public Color ScrollBarTrackSectionGradientLight
		{
			get { return scrollbarTrackSectionGradientLight[colorSchemeIndex]; }
		}
		
		/// <summary>
		/// Returns the border color of a scrollbar.
		/// </summary>
		public Color ScrollBarBorderColor
		{
			get { return scrollbarBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the fore color of a scrollbar button.
		/// </summary>
		public Color ScrollBarButtonForeColor
		{
			get { return scrollbarButtonForeColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the glyph color of a context menu.
		/// </summary>
		public Color ContextMenuGlyphColor
		{
			get { return contextMenuGlyphColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the fore color of a context menu.
		/// </summary>
		public Color ContextMenuForeColor
		{
			get { return contextMenuForeColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of the image area of a <see cref="ToolStripDropDown" />.
		/// </summary>
		public Color ContextMenuImageBackColor
		{
			// The property name and the table name differ here. ContextMenuImageBackColor reads
			// contextMenuImageAreaBackColor.
			get { return contextMenuImageAreaBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a status bar.
		/// </summary>
		public Color StatusBarGradientDark
		{
			get { return statusBarGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a status bar.
		/// </summary>
		public Color StatusBarGradientLight
		{
			get { return statusBarGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the fore color of a status bar.
		/// </summary>
		public Color StatusBarForeColor
		{
			get { return statusBarForeColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the color of the border which is shown at the <see cref="System.Windows.Forms.StatusStrip" />.
		/// </summary>
		public Color StatusBarBorderColor
		{
			// This border is the one shown on a StatusStrip, separate from the status bar's
			// dark/light gradient fill.
			get { return statusBarBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark tone color of the small squares at the grab handle.
		/// </summary>
		public Color StatusBarGrabHandleDarkSquare
		{
			// The grab handle is drawn from two tones of small squares, this dark one and
			// StatusBarGrabHandleLightSquare.
			get { return statusBarGrabHandleDarkSquare[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light tone color of the small squares at the grab handle.
		/// </summary>
		public Color StatusBarGrabHandleLightSquare
		{
			get { return statusBarGrabHandleLightSquare[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a selected tab.
		/// </summary>
		public Color TabSelectedGradientDark
		{
			// A selected tab has a gradient pair and two inner borders. A hot tracked non-selected
			// tab has its own border, a back colour pair and a glow. The plain TabBorderColor and
			// TabGlowBorderColor sit alongside both.
			get { return tabSelectedGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a selected tab.
		/// </summary>
		public Color TabSelectedGradientLight
		{
			get { return tabSelectedGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner border color of a selected tab.
		/// </summary>
		public Color TabSelectedInnerBorderColor
		{
			get { return tabSelectedInnerBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light inner border color of a selected tab.
		/// </summary>
		public Color TabSelectedInnerBorderColorLight
		{
			get { return tabSelectedInnerBorderColorLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a hot tracked tab that is not selected.
		/// </summary>
		public Color TabNonSelectedHotTrackedBorderColor
		{
			get { return tabNonSelectedHotTrackedBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a tab.
		/// </summary>
		public Color TabBorderColor
		{
			get { return tabBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the glow border color of a tab.
		/// </summary>
		public Color TabGlowBorderColor
		{
			get { return tabGlowBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the fore color of a selected tab.
		/// </summary>
		public Color TabSelectedForeColor
		{
			get { return tabSelectedForeColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the fore color of a tab that is not selected.
		/// </summary>
		public Color TabNonSelectedForeColor
		{
			get { return tabNonSelectedForeColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of a hot tracked tab that is not selected.
		/// </summary>
		public Color TabNonSelectedHotTrackedBackColor
		{
			get { return tabNonSelectedHotTrackedBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color of a hot tracked tab that is not selected.
		/// </summary>
		public Color TabNonSelectedHotTrackedBackColor2
		{
			get { return tabNonSelectedHotTrackedBackColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the glow color of a hot tracked tab that is not selected.
		/// </summary>
		public Color TabNonSelectedHotTrackedGlowColor
		{
			get { return tabNonSelectedHotTrackedGlowColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the back color of the tab header area.
		/// </summary>
		public Color TabHeaderAreaBackColor
		{
			get { return tabHeaderAreaBackColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner glow border color of a tab that is not selected.
		/// </summary>
		public Color TabNonSelectedInnerGlowBorderColor
		{
			// A non-selected tab's glow has an inner border colour and an outer border drawn from
			// a start colour to an end colour.
			get { return tabNonSelectedInnerGlowBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the start color of the outer glow border of a tab that is not selected.
		/// </summary>
		public Color TabNonSelectedOuterGlowBorderColorStart
		{
			get { return tabNonSelectedOuterGlowBorderColorStart[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the end color of the outer glow border of a tab that is not selected.
		/// </summary>
		public Color TabNonSelectedOuterGlowBorderColorEnd
		{
			get { return tabNonSelectedOuterGlowBorderColorEnd[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of an active dock manager caption.
		/// </summary>
		public Color DockManagerCaptionActiveGradientLight
		{
			// The dock manager caption lists Light before Dark, unlike most pairs in this class.
			// Each getter still reads only its own table.
			get { return dockManagerCaptionActiveGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of an active dock manager caption.
		/// </summary>
		public Color DockManagerCaptionActiveGradientDark
		{
			get { return dockManagerCaptionActiveGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of an inactive dock manager caption.
		/// </summary>
		public Color DockManagerCaptionInactiveGradientLight
		{
			get { return dockManagerCaptionInactiveGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of an inactive dock manager caption.
		/// </summary>
		public Color DockManagerCaptionInactiveGradientDark
		{
			get { return dockManagerCaptionInactiveGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark border color of a group box.
		/// </summary>
		public Color GroupBoxBorderColorDark
		{
			// The group box has a dark/light border pair and three gradient pairs: content area,
			// header area, and hot tracked header area. Hot tracking changes only the header, not
			// the content area.
			get { return groupBoxBorderColorDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light border color of a group box.
		/// </summary>
		public Color GroupBoxBorderColorLight
		{
			get { return groupBoxBorderColorLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of the content area of a group box.
		/// </summary>
		public Color GroupBoxContentAreaGradientDark
		{
			get { return groupBoxContentAreaGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of the content area of a group box.
		/// </summary>
		public Color GroupBoxContentAreaGradientLight
		{
			get { return groupBoxContentAreaGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of the header area of a group box.
		/// </summary>
		public Color GroupBoxHeaderAreaGradientDark
		{
			get { return groupBoxHeaderAreaGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of the header area of a group box.
		/// </summary>
		public Color GroupBoxHeaderAreaGradientLight
		{
			get { return groupBoxHeaderAreaGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of the hot tracked header area of a group box.
		/// </summary>
		public Color GroupBoxHotTrackedHeaderAreaGradientDark
		{
			get { return groupBoxHotTrackedHeaderAreaGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of the hot tracked header area of a group box.
		/// </summary>
		public Color GroupBoxHotTrackedHeaderAreaGradientLight
		{
			get { return groupBoxHotTrackedHeaderAreaGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a ribbon group.
		/// </summary>
		public Color RibbonGroupBorderColor
		{
			// A ribbon group border is drawn from two colours, Color and Color2, in both its
			// normal and hot tracked state. A content area gradient exists only for the hot
			// tracked state here.
			get { return ribbonGroupBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second border color of a ribbon group.
		/// </summary>
		public Color RibbonGroupBorderColor2
		{
			get { return ribbonGroupBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a hot tracked ribbon group.
		/// </summary>
		public Color RibbonGroupHotTrackedBorderColor
		{
			get { return ribbonGroupHotTrackedBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the second border color of a hot tracked ribbon group.
		/// </summary>
		public Color RibbonGroupHotTrackedBorderColor2
		{
			get { return ribbonGroupHotTrackedBorderColor2[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of the content area of a hot tracked ribbon group.
		/// </summary>
		public Color RibbonGroupHotTrackedContentAreaGradientDark
		{
			get { return ribbonGroupHotTrackedContentAreaGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of the content area of a hot tracked ribbon group.
		/// </summary>
		public Color RibbonGroupHotTrackedContentAreaGradientLight
		{
			get { return ribbonGroupHotTrackedContentAreaGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient back color of the ribbon tab area.
		/// </summary>
		public Color RibbonTabAreaBackColorGradientDark
		{
			get { return ribbonTabAreaBackColorGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient back color of the ribbon tab area.
		/// </summary>
		public Color RibbonTabAreaBackColorGradientLight
		{
			get { return ribbonTabAreaBackColorGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light color of the separator between ribbon tab items.
		/// </summary>
		public Color RibbonTabItemSeparatorLight
		{
			get { return ribbonTabItemSeparatorLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark color of the separator between ribbon tab items.
		/// </summary>
		public Color RibbonTabItemSeparatorDark
		{
			get { return ribbonTabItemSeparatorDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient back color of the ribbon caption area.
		/// </summary>
		public Color RibbonCaptionAreaBackColorGradientDark
		{
			// The caption area has a gradient, a fore colour, an inner and outer bottom border,
			// and a single colour for when it is inactive.
			get { return ribbonCaptionAreaBackColorGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient back color of the ribbon caption area.
		/// </summary>
		public Color RibbonCaptionAreaBackColorGradientLight
		{
			get { return ribbonCaptionAreaBackColorGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the fore color of the ribbon caption area.
		/// </summary>
		public Color RibbonCaptionAreaForeColor
		{
			get { return ribbonCaptionAreaForeColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner bottom border color of the ribbon caption area.
		/// </summary>
		public Color RibbonCaptionAreaBottomInnerBorder
		{
			get { return ribbonCaptionAreaBottomInnerBorder[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the outer bottom border color of the ribbon caption area.
		/// </summary>
		public Color RibbonCaptionAreaBottomOuterBorder
		{
			get { return ribbonCaptionAreaBottomOuterBorder[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the color of the inactive ribbon caption area.
		/// </summary>
		public Color RibbonCaptionAreaInactive
		{
			get { return ribbonCaptionAreaInactive[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient back color of the quick access toolbar below the ribbon.
		/// </summary>
		public Color RibbonQATBottomBackColorGradientDark
		{
			// The quick access toolbar has separate gradients for its position above and below the
			// ribbon. Its border colours are RibbonQATBorderColor, RibbonQATLowerBorderColor and,
			// for the below-ribbon position, RibbonQATBottomBorderColor.
			get { return ribbonQATBottomBackColorGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient back color of the quick access toolbar below the ribbon.
		/// </summary>
		public Color RibbonQATBottomBackColorGradientLight
		{
			get { return ribbonQATBottomBackColorGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient back color of the quick access toolbar above the ribbon.
		/// </summary>
		public Color RibbonQATTopBackColorGradientDark
		{
			get { return ribbonQATTopBackColorGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient back color of the quick access toolbar above the ribbon.
		/// </summary>
		public Color RibbonQATTopBackColorGradientLight
		{
			get { return ribbonQATTopBackColorGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark glyph color of the quick access toolbar.
		/// </summary>
		public Color RibbonQATGlyphDark
		{
			// The quick access toolbar glyph is drawn from a dark and a light tone.
			get { return ribbonQATGlyphDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light glyph color of the quick access toolbar.
		/// </summary>
		public Color RibbonQATGlyphLight
		{
			get { return ribbonQATGlyphLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of the quick access toolbar.
		/// </summary>
		public Color RibbonQATBorderColor
		{
			get { return ribbonQATBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the lower border color of the quick access toolbar.
		/// </summary>
		public Color RibbonQATLowerBorderColor
		{
			get { return ribbonQATLowerBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of the quick access toolbar below the ribbon.
		/// </summary>
		public Color RibbonQATBottomBorderColor
		{
			get { return ribbonQATBottomBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the outer border color of the dialog box launcher of a ribbon group.
		/// </summary>
		public Color RibbonGroupDialogBoxLauncherOuterBorderColor
		{
			get { return ribbonGroupDialogBoxLauncherOuterBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner border color of the dialog box launcher of a ribbon group.
		/// </summary>
		public Color RibbonGroupDialogBoxLauncherInnerBorderColor
		{
			get { return ribbonGroupDialogBoxLauncherInnerBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of an explorer bar.
		/// </summary>
		public Color ExplorerBarBorderColor
		{
			get { return explorerBarBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the outer border color of a rounded form.
		/// </summary>
		public Color RoundedFormBorderOuter
		{
			// A rounded form border is four rings, from outer through middle and inner to
			// innermost. A matching set of four exists for the inactive form. Both sets read the
			// same colorSchemeIndex, so the caller chooses between active and inactive.
			get { return roundedFormBorderOuter[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the middle border color of a rounded form.
		/// </summary>
		public Color RoundedFormBorderMiddle
		{
			get { return roundedFormBorderMiddle[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner border color of a rounded form.
		/// </summary>
		public Color RoundedFormBorderInner
		{
			get { return roundedFormBorderInner[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the innermost border color of a rounded form.
		/// </summary>
		public Color RoundedFormBorderInnermost
		{
			get { return roundedFormBorderInnermost[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the outer border color of an inactive rounded form.
		/// </summary>
		public Color RoundedFormBorderOuterInactive
		{
			// These inactive rings correspond one to one with the active rings above. Keep the two
			// sets the same size in every scheme.
			get { return roundedFormBorderOuterInactive[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the middle border color of an inactive rounded form.
		/// </summary>
		public Color RoundedFormBorderMiddleInactive
		{
			get { return roundedFormBorderMiddleInactive[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the inner border color of an inactive rounded form.
		/// </summary>
		public Color RoundedFormBorderInnerInactive
		{
			get { return roundedFormBorderInnerInactive[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the innermost border color of an inactive rounded form.
		/// </summary>
		public Color RoundedFormBorderInnermostInactive
		{
			get { return roundedFormBorderInnermostInactive[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the default back color of the first contextual tab group.
		/// </summary>
		public Color ContextualTabGroupBackColorFirstDefault
		{
			// The default contextual tab group back colours are six separate properties, first
			// through sixth, each with its own table rather than one indexed list. Supporting a
			// seventh position needs a new table and property.
			get { return contextualTabGroupBackColorFirstDefault[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the default back color of the second contextual tab group.
		/// </summary>
		public Color ContextualTabGroupBackColorSecondDefault
		{
			get { return contextualTabGroupBackColorSecondDefault[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the default back color of the third contextual tab group.
		/// </summary>
		public Color ContextualTabGroupBackColorThirdDefault
		{
			get { return contextualTabGroupBackColorThirdDefault[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the default back color of the fourth contextual tab group.
		/// </summary>
		public Color ContextualTabGroupBackColorFourthDefault
		{
			get { return contextualTabGroupBackColorFourthDefault[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the default back color of the fifth contextual tab group.
		/// </summary>
		public Color ContextualTabGroupBackColorFifthDefault
		{
			get { return contextualTabGroupBackColorFifthDefault[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the default back color of the sixth contextual tab group.
		/// </summary>
		public Color ContextualTabGroupBackColorSixthDefault
		{
			get { return contextualTabGroupBackColorSixthDefault[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a selected contextual tab.
		/// </summary>
		public Color ContextualTabSelectedBorderColor
		{
			// The contextual tab has one selected border and a client-area gradient. Its group
			// caption has a normal and a hot tracked gradient pair.
			get { return contextualTabSelectedBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of the client area of a contextual tab.
		/// </summary>
		public Color ContextualTabClientAreaGradientDark
		{
			get { return contextualTabClientAreaGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of the client area of a contextual tab.
		/// </summary>
		public Color ContextualTabClientAreaGradientLight
		{
			get { return contextualTabClientAreaGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of the caption of a contextual tab group.
		/// </summary>
		public Color ContextualTabGroupCaptionGradientDark
		{
			get { return contextualTabGroupCaptionGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of the caption of a contextual tab group.
		/// </summary>
		public Color ContextualTabGroupCaptionGradientLight
		{
			get { return contextualTabGroupCaptionGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of the hot tracked caption of a contextual tab group.
		/// </summary>
		public Color ContextualTabGroupCaptionHotTrackGradientDark
		{
			get { return contextualTabGroupCaptionHotTrackGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of the hot tracked caption of a contextual tab group.
		/// </summary>
		public Color ContextualTabGroupCaptionHotTrackGradientLight
		{
			get { return contextualTabGroupCaptionHotTrackGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of an Outlook style scrollbar.
		/// </summary>
		public Color OutlookScrollbarBorderColor
		{
			// The Outlook style scrollbar has a single border colour and a hot tracked button
			// border. Its button fills have highlighted and semi-highlighted gradient pairs, but
			// only a dark colour for the pressed state.
			get { return outlookScrollbarBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a highlighted Outlook style scrollbar button.
		/// </summary>
		public Color OutlookScrollbarButtonHighlightGradientDark
		{
			// The highlighted pair is split across this property and
			// OutlookScrollbarButtonHighlightGradientLight further down. Edit both together.
			get { return outlookScrollbarButtonHighlightGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the border color of a hot tracked Outlook style scrollbar button.
		/// </summary>
		public Color OutlookScrollbarButtonHotTrackBorderColor
		{
			get { return outlookScrollbarButtonHotTrackBorderColor[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a semi highlighted Outlook style scrollbar button.
		/// </summary>
		public Color OutlookScrollbarButtonSemiHighlightGradientDark
		{
			get { return outlookScrollbarButtonSemiHighlightGradientDark[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a semi highlighted Outlook style scrollbar button.
		/// </summary>
		public Color OutlookScrollbarButtonSemiHighlightGradientLight
		{
			get { return outlookScrollbarButtonSemiHighlightGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the light gradient color of a highlighted Outlook style scrollbar button.
		/// </summary>
		public Color OutlookScrollbarButtonHighlightGradientLight
		{
			get { return outlookScrollbarButtonHighlightGradientLight[colorSchemeIndex]; }
		}

		/// <summary>
		/// Returns the dark gradient color of a pressed Outlook style scrollbar button.
		/// </summary>
		public Color OutlookScrollbarButtonPressedGradientDark
		{
			// The pressed Outlook scrollbar button has only this dark gradient colour, with no
			// light counterpart among these properties.
			get { return outlookScrollbarButtonPressedGradientDark[colorSchemeIndex]; }
		}
		#endregion //Infragistics Protected/Public Methods
	}
}
