/*
 * Holds the per-scheme color data for an Office 2010 look, as private static five-entry arrays
 * whose trailing comments label the slots Blue, Silver, Black, BlueWithSystemColors and White.
 * Most arrays put fixed RGB values in the first three slots, a SystemColors value in the fourth
 * and Color.White in the fifth, though some groups differ. Static fields alongside the arrays
 * record the chosen and resolved scheme, a scheme index, custom blend colors, refresh flags, a
 * high-contrast snapshot and a delegate list for scheme changes. The static constructor runs after
 * these initializers, resolves values once through UpdateResolvedValues and subscribes to system
 * user-preference changes.
 */
using System;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// A subclass of the <see cref="Infragistics.Win.MicrosoftColorTable"/> that supports various color schemes that parallel the Microsoft Office 2010 color schemes.
	/// </summary>
	public sealed partial class Office2010ColorTable : MicrosoftColorTable
	{
		#region Color Creation Code
		#region Client-side code

		#region Color Scheme Definitions

		/// <summary>
		/// Five entries in Blue, Silver, Black, BlueWithSystemColors, White order. The Blue, Silver
		/// and Black slots share 255,228,128, the fourth slot takes the live system Highlight color
		/// and the fifth is plain white.
		/// </summary>
		private static Color[] addRemoveHighlight = new Color[] {
			Color.FromArgb(255, 228, 128), // Blue
			Color.FromArgb(255, 228, 128), // Silver
			Color.FromArgb(255, 228, 128), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                    // White
		};

		/// <summary>
		/// Matches addRemoveHighlight slot for slot, so the open state gets the same 255,228,128
		/// fill and the same system Highlight in the fourth slot.
		/// </summary>
		private static Color[] addRemoveOpenHighlight = new Color[] {
			Color.FromArgb(255, 228, 128), // Blue
			Color.FromArgb(255, 228, 128), // Silver
			Color.FromArgb(255, 228, 128), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                    // White
		};

		/// <summary>
		/// Unlike the button arrays below, the Office slots differ here: 218,219,220 for Blue,
		/// 156,179,204 for Silver and 76,76,76 for Black. The fourth slot uses MenuText.
		/// </summary>
		private static Color[] applicationMenu2010NavigationMenuBorderColor = new Color[] {
			Color.FromArgb(218, 219, 220), // Blue
			Color.FromArgb(156, 179, 204), // Silver
			Color.FromArgb(76, 76, 76),    // Black
			SystemColors.MenuText,         // BlueWithSystemColors
			Color.White                    // White
		};

		/// <summary>
		/// Blue, Silver and Black all use 42,99,182. The Light partner below is higher in each
		/// channel, at 68,135,229.
		/// </summary>
		private static Color[] applicationMenu2010ButtonBackColorGradientDark = new Color[] {
			Color.FromArgb(42, 99, 182),    // Blue
			Color.FromArgb(42, 99, 182),    // Silver
			Color.FromArgb(42, 99, 182),    // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same RGB in the three Office slots. Both this array and its Dark partner use
		/// SystemColors.Control in the fourth slot, so that pair has no color difference there.
		/// </summary>
		private static Color[] applicationMenu2010ButtonBackColorGradientLight = new Color[] {
			Color.FromArgb(68, 135, 229),   // Blue
			Color.FromArgb(68, 135, 229),   // Silver
			Color.FromArgb(68, 135, 229),   // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 31,72,161 in the three Office slots. Its entries match
		/// applicationMenu2010ButtonOuterBorder slot for slot, including ControlDark in the fourth
		/// slot.
		/// </summary>
		private static Color[] applicationMenu2010ButtonBorder = new Color[] {
			Color.FromArgb(31, 72, 161),    // Blue
			Color.FromArgb(31, 72, 161),    // Silver
			Color.FromArgb(31, 72, 161),    // Black
			SystemColors.ControlDark,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 49,103,186 in the Office slots, a little above the non-hot-tracked dark value 42,99,182
		/// in each channel.
		/// </summary>
		private static Color[] applicationMenu2010ButtonHotTrackedBackColorGradientDark = new Color[] {
			Color.FromArgb(49, 103, 186),   // Blue
			Color.FromArgb(49, 103, 186),   // Silver
			Color.FromArgb(49, 103, 186),   // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 97,161,235 in the Office slots, compared with 68,135,229 for the non-hot-tracked light
		/// array. The fourth slot stays Control.
		/// </summary>
		private static Color[] applicationMenu2010ButtonHotTrackedBackColorGradientLight = new Color[] {
			Color.FromArgb(97, 161, 235),   // Blue
			Color.FromArgb(97, 161, 235),   // Silver
			Color.FromArgb(97, 161, 235),   // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Near-white 252,253,254 in the Office slots. The fourth slot is MenuText here, while the
		/// matching Dark1 array uses Menu.
		/// </summary>
		private static Color[] applicationMenu2010BorderTopGradientLight1 = new Color[] {
			Color.FromArgb(252, 253, 254),  // Blue
			Color.FromArgb(252, 253, 254),  // Silver
			Color.FromArgb(252, 253, 254),  // Black
			SystemColors.MenuText,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 84,153,241 in the Office slots, with Menu in the fourth slot, the opposite system color
		/// from Light1.
		/// </summary>
		private static Color[] applicationMenu2010BorderTopGradientDark1 = new Color[] {
			Color.FromArgb(84, 153, 241),   // Blue
			Color.FromArgb(84, 153, 241),   // Silver
			Color.FromArgb(84, 153, 241),   // Black
			SystemColors.Menu,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same Office values as Light1. The fourth slot is Menu here and MenuText in Dark2, so
		/// pair 2 reverses the system-color choice made by pair 1.
		/// </summary>
		private static Color[] applicationMenu2010BorderTopGradientLight2 = new Color[] {
			Color.FromArgb(252, 253, 254),  // Blue
			Color.FromArgb(252, 253, 254),  // Silver
			Color.FromArgb(252, 253, 254),  // Black
			SystemColors.Menu,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 66,123,220 in the Office slots, lower in each channel than Dark1's 84,153,241.
		/// </summary>
		private static Color[] applicationMenu2010BorderTopGradientDark2 = new Color[] {
			Color.FromArgb(66, 123, 220),   // Blue
			Color.FromArgb(66, 123, 220),   // Silver
			Color.FromArgb(66, 123, 220),   // Black
			SystemColors.MenuText,          // BlueWithSystemColors
			Color.White                     // White
		};				

		/// <summary>
		/// Each Office slot differs: 251,252,253 Blue, 237,245,252 Silver, 113,113,113 Black. The
		/// Dark partner is lower in each channel for each of these three slots.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaBackGroundGradientLight = new Color[] {
			Color.FromArgb(251, 252, 253),   // Blue
			Color.FromArgb(237, 245, 252),   // Silver
			Color.FromArgb(113, 113, 113),   // Black
			SystemColors.Menu,               // BlueWithSystemColors
			Color.White                      // White
		};

		/// <summary>
		/// 225,228,232 Blue, 195,212,235 Silver, 58,58,58 Black. Menu in the fourth slot matches
		/// the Light partner, so that scheme's pair is a single color.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaBackGroundGradientDark = new Color[] {
			Color.FromArgb(225, 228, 232),  // Blue
			Color.FromArgb(195, 212, 235),  // Silver
			Color.FromArgb(58, 58, 58),     // Black
			SystemColors.Menu,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 254,254,254 in the Office slots with Menu in the fourth. The entries equal
		/// applicationMenu2010NavigationAreaItemPressedBackgroundColor slot for slot.
		/// </summary>
		private static Color[] applicationMenu2010ContentAreaBackGroundColor = new Color[] {
			Color.FromArgb(254, 254, 254),  // Blue
			Color.FromArgb(254, 254, 254),  // Silver
			Color.FromArgb(254, 254, 254),  // Black
			SystemColors.Menu,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver share 82,125,224 while Black uses 73,145,245. The fourth slot uses
		/// HighlightText.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaItemHotTrackBorderColor = new Color[] {
			Color.FromArgb(82, 125, 224),   // Blue
			Color.FromArgb(82, 125, 224),   // Silver
			Color.FromArgb(73, 145, 245),   // Black
			SystemColors.HighlightText,    // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Three distinct Office values: 232,242,252 Blue, 225,237,251 Silver and the darker
		/// 85,102,126 for Black.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaItemHotTrackColor = new Color[] {
			Color.FromArgb(232, 242, 252),  // Blue
			Color.FromArgb(225, 237, 251),  // Silver
			Color.FromArgb(85, 102, 126),    // Black
			SystemColors.Menu,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Color.Transparent fills the first four slots. Transparent has an alpha of zero, so only
		/// the fifth slot holds an opaque color.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaItemBackgroundColor = new Color[] {
			Color.Transparent,              // Blue
			Color.Transparent,              // Silver
			Color.Transparent,              // Black
			Color.Transparent,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver use 7,63,151 and Black 30,70,160. The fourth slot is Transparent rather
		/// than a system color.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaSelectedItemBorderColor = new Color[] {
			Color.FromArgb(7, 63, 151),  // Blue
			Color.FromArgb(7, 63, 151),  // Silver
			Color.FromArgb(30, 70, 160),  // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 27,97,193 in the three Office slots. The fourth slot uses Highlight, the same as the
		/// Light partner.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaSelectedItemGradientDark = new Color[] {
			Color.FromArgb(27, 97, 193), // Blue
			Color.FromArgb(27, 97, 193), // Silver
			Color.FromArgb(27, 97, 193),  // Black
			SystemColors.Highlight,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 98,169,248 in the Office slots, higher in each channel than the Dark partner's
		/// 27,97,193.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaSelectedItemGradientLight = new Color[] {
			Color.FromArgb(98, 169, 248),  // Blue
			Color.FromArgb(98, 169, 248),  // Silver
			Color.FromArgb(98, 169, 248),  // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};
        
		/// <summary>
		/// Blue and Silver use dark 30,57,91. Black uses white 255,255,255, matching the darker
		/// Black navigation-area backgrounds above (113 and 58 per channel).
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaItemForeColor = new Color[] {
			Color.FromArgb(30, 57, 91),    // Blue
			Color.FromArgb(30, 57, 91),    // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.ControlText,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 30,57,91 in all three Office slots including Black, unlike ItemForeColor, whose Black
		/// slot is white.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaItemSelectedActiveForeColor = new Color[] {
			Color.FromArgb(30, 57, 91),    // Blue
			Color.FromArgb(30, 57, 91),    // Silver
			Color.FromArgb(30, 57, 91),    // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Entries equal applicationMenu2010NavigationMenuBorderColor slot for slot: 218,219,220,
		/// 156,179,204, 76,76,76, then MenuText and White.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaItemPressedBorderColor = new Color[] {
			Color.FromArgb(218, 219, 220),  // Blue
			Color.FromArgb(156, 179, 204),  // Silver
			Color.FromArgb(76, 76, 76),     // Black
			SystemColors.MenuText,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Entries equal applicationMenu2010ContentAreaBackGroundColor: 254,254,254 in the Office
		/// slots and Menu in the fourth.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaItemPressedBackgroundColor = new Color[] {
			Color.FromArgb(254, 254, 254),  // Blue
			Color.FromArgb(254, 254, 254),  // Silver
			Color.FromArgb(254, 254, 254),  // Black
			SystemColors.Menu,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 195,255,246 in the three Office slots. The fourth slot falls back to ControlText.
		/// </summary>
		private static Color[] applicationMenu2010NavigationAreaItemSelectedForeColor = new Color[] {
			Color.FromArgb(195, 255, 246), // Blue
			Color.FromArgb(195, 255, 246), // Silver
			Color.FromArgb(195, 255, 246), // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as applicationMenu2010ButtonBorder: 31,72,161 in the Office slots and
		/// ControlDark in the fourth.
		/// </summary>
		private static Color[] applicationMenu2010ButtonOuterBorder = new Color[] {
			Color.FromArgb(31, 72, 161), // Blue
			Color.FromArgb(31, 72, 161), // Silver
			Color.FromArgb(31, 72, 161), // Black
			SystemColors.ControlDark,    // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 89,156,241 in the Office slots. The fourth slot uses ControlLight.
		/// </summary>
		private static Color[] applicationMenu2010HeaderBackColor = new Color[] {
			Color.FromArgb(89, 156, 241),  // Blue
			Color.FromArgb(89, 156, 241),  // Silver
			Color.FromArgb(89, 156, 241),  // Black
			SystemColors.ControlLight,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 67,123,220 in the Office slots, lower in each channel than the header back color
		/// 89,156,241. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] applicationMenu2010HeaderBorderColor = new Color[] {
			Color.FromArgb(67, 123, 220),  // Blue
			Color.FromArgb(67, 123, 220),  // Silver
			Color.FromArgb(67, 123, 220),  // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Holds a single Color instead of five per-scheme entries. Color.Empty reports IsEmpty as
		/// true, which sets it apart from Color.Transparent.
		/// </summary>
		private static Color applicationMenu2010ButtonInnerBorder = Color.Empty;

		/// <summary>
		/// White in the three Office slots. The fourth slot uses ControlLightLight.
		/// </summary>
		private static Color[] applicationMenu2010MenuSeparatorBackColor = new Color[] {
			Color.White,                      // Blue
			Color.White,                      // Silver
			Color.White,                      // Black
			SystemColors.ControlLightLight,   // BlueWithSystemColors
			Color.White                       // White
		};

		/// <summary>
		/// 196,194,194 in the Office slots. The fourth slot uses ControlDarkDark.
		/// </summary>
		private static Color[] applicationMenu2010MenuSeparatorForeColor = new Color[] {
			Color.FromArgb(196, 194, 194),  // Blue
			Color.FromArgb(196, 194, 194),  // Silver
			Color.FromArgb(196, 194, 194),  // Black
			SystemColors.ControlDarkDark,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 37,92,177 in the Office slots, slightly below the unpressed dark value 42,99,182.
		/// </summary>
		private static Color[] applicationMenu2010ButtonPressedGradientDark = new Color[] {
			Color.FromArgb(37, 92, 177),   // Blue
			Color.FromArgb(37, 92, 177),   // Silver
			Color.FromArgb(37, 92, 177),   // Black
			SystemColors.ControlDarkDark,  // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 68,135,229 in the Office slots, the same RGB as
		/// applicationMenu2010ButtonBackColorGradientLight. The fourth slot here is ControlDarkDark
		/// rather than Control.
		/// </summary>
		private static Color[] applicationMenu2010ButtonPressedGradientLight = new Color[] {
			Color.FromArgb(68, 135, 229),  // Blue
			Color.FromArgb(68, 135, 229),  // Silver
			Color.FromArgb(68, 135, 229),  // Black
			SystemColors.ControlDarkDark,  // BlueWithSystemColors
			Color.White                    // White
		};

		/// <summary>
		/// 79,156,234 in the Office slots. The fourth slot uses ControlDarkDark, matching the two
		/// pressed gradient arrays above.
		/// </summary>
		private static Color[] applicationMenu2010ButtonHotTrackPressedGlow = new Color[] {
			Color.FromArgb(79, 156, 234),  // Blue
			Color.FromArgb(79, 156, 234),  // Silver
			Color.FromArgb(79, 156, 234),  // Black
			SystemColors.ControlDarkDark,  // BlueWithSystemColors
			Color.White                    // White
		};


		/// <summary>
		/// Transparent in the first four slots. Only the slot labelled White holds an opaque color.
		/// </summary>
		private static Color[] buttonBackColor = new Color[] {
			Color.Transparent, // Blue
			Color.Transparent, // Silver
			Color.Transparent, // Black
			Color.Transparent,  // BlueWithSystemColors
			Color.White        // White
		};

		/// <summary>
		/// 194,150,61 in the three Office slots. The fourth slot is Transparent.
		/// </summary>
		private static Color[] buttonCheckedBorderColor = new Color[] {
			Color.FromArgb(194, 150, 61), // Blue
			Color.FromArgb(194, 150, 61), // Silver
			Color.FromArgb(194, 150, 61), // Black
			Color.Transparent,            // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,216,107 in the Office slots. The Light partner has the same red and higher green and
		/// blue values.
		/// </summary>
		private static Color[] buttonCheckedGradientDark = new Color[] {
			Color.FromArgb(255, 216, 107),  // Blue
			Color.FromArgb(255, 216, 107),  // Silver
			Color.FromArgb(255, 216, 107),  // Black
			SystemColors.Highlight,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,244,128 in the Office slots. The fourth slot shares Highlight with the Dark partner.
		/// </summary>
		private static Color[] buttonCheckedGradientLight = new Color[] {
			Color.FromArgb(255, 244, 128), // Blue
			Color.FromArgb(255, 244, 128), // Silver
			Color.FromArgb(255, 244, 128), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 130,59,96 in the three Office slots. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] buttonForeColor = new Color[] {
			Color.FromArgb(130, 59, 96),   // Blue
			Color.FromArgb(130, 59, 96),   // Silver
			Color.FromArgb(130, 59, 96),   // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                    // White
		};

		/// <summary>
		/// 187,152,170, higher in each channel than the enabled 130,59,96. The fourth slot uses
		/// GrayText.
		/// </summary>
		private static Color[] buttonForeColorDisabled = new Color[] {
			Color.FromArgb(187, 152, 170), // Blue
			Color.FromArgb(187, 152, 170), // Silver
			Color.FromArgb(187, 152, 170), // Black
			SystemColors.GrayText,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Transparent in the three Office slots. Only the fourth slot, ControlDark, and the fifth
		/// carry a visible color.
		/// </summary>
		private static Color[] buttonGroupBorderColor = new Color[] {
			Color.Transparent,             // Blue
			Color.Transparent,             // Silver
			Color.Transparent,             // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// The Blue and Silver values equal those in the Light partner, 230,233,238 and
		/// 216,228,242. Only Black differs between the two arrays, 163 here against 188.
		/// </summary>
		private static Color[] buttonGroupGradientDark = new Color[] {
			Color.FromArgb(230, 233, 238),   // Blue
			Color.FromArgb(216, 228, 242),   // Silver
			Color.FromArgb(163, 163, 163),   // Black
			Color.Transparent,               // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// The Black slot is 188,188,188, lighter than the Dark partner's 163. The fourth slot is
		/// Transparent in both arrays.
		/// </summary>
		private static Color[] buttonGroupGradientLight = new Color[] {
			Color.FromArgb(230, 233, 238),   // Blue
			Color.FromArgb(216, 228, 242),   // Silver
			Color.FromArgb(188, 188, 188),   // Black
			Color.Transparent,               // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 192,195,200 Blue, 147,167,195 Silver, 82,82,82 Black. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] buttonGroupSeparatorDark = new Color[] {
			Color.FromArgb(192, 195, 200),   // Blue
			Color.FromArgb(147, 167, 195),   // Silver
			Color.FromArgb(82, 82, 82),      // Black
			SystemColors.ControlDark,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 228,231,234 Blue, 208,220,236 Silver, 184,184,184 Black. The fourth slot is Transparent,
		/// so only the dark line of the pair has a system color there.
		/// </summary>
		private static Color[] buttonGroupSeparatorLight = new Color[] {
			Color.FromArgb(228, 231, 234),   // Blue
			Color.FromArgb(208, 220, 236),   // Silver
			Color.FromArgb(184, 184, 184),   // Black
			Color.Transparent,               // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 242,201,88 in the Office slots. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] buttonHighlightBorderColor = new Color[] {
			Color.FromArgb(242, 201, 88), // Blue
			Color.FromArgb(242, 201, 88), // Silver
			Color.FromArgb(242, 201, 88), // Black
			SystemColors.HighlightText,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver use 255,250,232. The Black slot's red is 253, two lower.
		/// </summary>
		private static Color[] buttonHighlightBorderInner = new Color[] {
			Color.FromArgb(255, 250, 232),    // Blue
			Color.FromArgb(255, 250, 232),    // Silver
			Color.FromArgb(253, 250, 232),    // Black
			SystemColors.HighlightText,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 194,148,60 in the Office slots, within 2 per channel of buttonCheckedBorderColor's
		/// 194,150,61. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] buttonHighlightCheckedBorderColor = new Color[] {
			Color.FromArgb(194, 148, 60),  // Blue
			Color.FromArgb(194, 148, 60),  // Silver
			Color.FromArgb(194, 148, 60),  // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,239,172 in the three Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] buttonHighlightCheckedBorderInner = new Color[] {
			Color.FromArgb(255, 239, 172), // Blue
			Color.FromArgb(255, 239, 172), // Silver
			Color.FromArgb(255, 239, 172), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,225,105 in the Office slots. The Light partner is 255,252,219.
		/// </summary>
		private static Color[] buttonHighlightCheckedGradientDark = new Color[] {
			Color.FromArgb(255, 225, 105), // Blue
			Color.FromArgb(255, 225, 105), // Silver
			Color.FromArgb(255, 225, 105), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,252,219 in the Office slots, higher in green and blue than the Dark partner.
		/// </summary>
		private static Color[] buttonHighlightCheckedGradientLight = new Color[] {
			Color.FromArgb(255, 252, 219), // Blue
			Color.FromArgb(255, 252, 219), // Silver
			Color.FromArgb(255, 252, 219), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,226,119 in the Office slots. The Light partner is 253,238,179.
		/// </summary>
		private static Color[] buttonHighlightGradientDark = new Color[] {
			Color.FromArgb(255, 226, 119), // Blue
			Color.FromArgb(255, 226, 119), // Silver
			Color.FromArgb(255, 226, 119), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 253,238,179: the red channel is 2 below the Dark partner while green and blue are
		/// higher.
		/// </summary>
		private static Color[] buttonHighlightGradientLight = new Color[] {
			Color.FromArgb(253, 238, 179), // Blue
			Color.FromArgb(253, 238, 179), // Silver
			Color.FromArgb(253, 238, 179), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// FromArgb(100, Color.White) keeps white's RGB at alpha 100 of 255, about 39 percent
		/// opacity. The fourth slot is Transparent.
		/// </summary>
		private static Color[] buttonHighlightLightenColor = new Color[] {
			Color.FromArgb(100, Color.White), // Blue
			Color.FromArgb(100, Color.White), // Silver
			Color.FromArgb(100, Color.White), // Black
			Color.Transparent,                // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 194,124,46 in the Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] buttonPressedBorderColor = new Color[] {
			Color.FromArgb(194, 124, 46),  // Blue
			Color.FromArgb(194, 124, 46),  // Silver
			Color.FromArgb(194, 124, 46),  // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 248,209,114 in the Office slots. The fourth slot repeats ControlDark.
		/// </summary>
		private static Color[] buttonPressedBorderInner = new Color[] {
			Color.FromArgb(248, 209, 114), // Blue
			Color.FromArgb(248, 209, 114), // Silver
			Color.FromArgb(248, 209, 114), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 254,226,138 in the Office slots. The Light partner differs by only 1 in red and 2 in
		/// green.
		/// </summary>
		private static Color[] buttonPressedGradientDark = new Color[] {
			Color.FromArgb(254, 226, 138), // Blue
			Color.FromArgb(254, 226, 138), // Silver
			Color.FromArgb(254, 226, 138), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,228,138 in the Office slots. The same RGB appears in the editorButtonPressed
		/// gradients, galleryPreviewButtonPressedGradientLight and popupMenuToolOpenGradientLight.
		/// </summary>
		private static Color[] buttonPressedGradientLight = new Color[] {
			Color.FromArgb(255, 228, 138), // Blue
			Color.FromArgb(255, 228, 138), // Silver
			Color.FromArgb(255, 228, 138), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 252,250,224 in the Office slots. Blue falls from 224 here to 188 in the
		/// highlight-checked glow and 125 in the checked glow.
		/// </summary>
		private static Color[] buttonHighlightGlow = new Color[] {
			Color.FromArgb(252, 250, 224), // Blue
			Color.FromArgb(252, 250, 224), // Silver
			Color.FromArgb(252, 250, 224), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,247,188 in the Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] buttonHighlightCheckedGlow = new Color[] {
			Color.FromArgb(255, 247, 188), // Blue
			Color.FromArgb(255, 247, 188), // Silver
			Color.FromArgb(255, 247, 188), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,239,125 in the Office slots, the strongest yellow of the three glow arrays.
		/// </summary>
		private static Color[] buttonCheckedGlow = new Color[] {
			Color.FromArgb(255, 239, 125), // Blue
			Color.FromArgb(255, 239, 125), // Silver
			Color.FromArgb(255, 239, 125), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,224,130 in the Office slots, the same RGB as highlightTaskPaneScrollButton. The
		/// fourth slot here uses ScrollBar rather than Highlight.
		/// </summary>
		private static Color[] contextMenuImageBackColor = new Color[] {
			Color.FromArgb(255, 224, 130), // Blue
			Color.FromArgb(255, 224, 130), // Silver
			Color.FromArgb(255, 224, 130), // Black
			SystemColors.ScrollBar,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 242,149,54 in the Office slots, the same RGB as highlightTaskPaneScrollButtonBorder. The
		/// fourth slot uses WindowFrame.
		/// </summary>
		private static Color[] contextMenuImageBorderColor = new Color[] {
			Color.FromArgb(242, 149, 54), // Blue
			Color.FromArgb(242, 149, 54), // Silver
			Color.FromArgb(242, 149, 54), // Black
			SystemColors.WindowFrame  ,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Entries equal dockAreaGradientLight slot for slot: 208,212,221, 191,219,255, 83,83,83
		/// and Control. The pair therefore yields one flat color per scheme.
		/// </summary>
		private static Color[] dockAreaGradientDark = new Color[] {
			Color.FromArgb(208, 212, 221), // Blue
			Color.FromArgb(191, 219, 255), // Silver
			Color.FromArgb(83, 83, 83),    // Black
			SystemColors.Control,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Identical to dockAreaGradientDark, see there.
		/// </summary>
		private static Color[] dockAreaGradientLight = new Color[] {
			Color.FromArgb(208, 212, 221), // Blue
			Color.FromArgb(191, 219, 255), // Silver
			Color.FromArgb(83, 83, 83),    // Black
			SystemColors.Control,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 183,188,193 Blue, 179,196,216 Silver, 50,50,50 Black. The fourth slot uses Control.
		/// </summary>
		private static Color[] dropDownResizeAreaHandleBackGradientDark = new Color[] {
			Color.FromArgb(183, 188, 193), // Blue
			Color.FromArgb(179, 196, 216), // Silver
			Color.FromArgb(50, 50, 50),    // Black
			SystemColors.Control,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 230,234,238 Blue, 220,232,246 Silver, 73,73,73 Black, each above the Dark partner.
		/// </summary>
		private static Color[] dropDownResizeAreaHandleBackGradientLight = new Color[] {
			Color.FromArgb(230, 234, 238), // Blue
			Color.FromArgb(220, 232, 246), // Silver
			Color.FromArgb(73, 73, 73),    // Black
			SystemColors.Control,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 157,166,176, 132,157,189 and 27,27,27 in the Office slots, the same RGB as
		/// dropdownResizeGrabHandleDarkSquare. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] dropDownResizeAreaHandleForeColor = new Color[] {
			Color.FromArgb(157, 166, 176), // Blue
			Color.FromArgb(132, 157, 189), // Silver
			Color.FromArgb(27, 27, 27),    // Black
			SystemColors.HighlightText,        // BlueWithSystemColors
			Color.White                         // White
		};

		/// <summary>
		/// Blue and Silver share 82,82,82 and Black uses 44,44,44. The fourth slot uses
		/// HighlightText.
		/// </summary>
		private static Color[] dropDownResizeAreaHandleBorderColor = new Color[] {
			Color.FromArgb(82, 82, 82), // Blue
			Color.FromArgb(82, 82, 82), // Silver
			Color.FromArgb(44, 44, 44), // Black
			SystemColors.HighlightText, // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// The Office slots match dropDownResizeAreaHandleForeColor. Here the fourth slot is
		/// Color.White and the fifth is ControlDark, the reverse of most arrays above.
		/// </summary>
		private static Color[] dropdownResizeGrabHandleDarkSquare = new Color[] {
			Color.FromArgb(157, 166, 176),     // Blue
			Color.FromArgb(132, 157, 189),     // Silver
			Color.FromArgb(27, 27, 27),        // Black
			Color.White,                            // BlueWithSystemColors
            SystemColors.ControlDark                // White
		};

		/// <summary>
		/// 231,235,240 Blue, 213,226,243 Silver, 89,90,90 Black. As in the dark square, the fourth
		/// slot is White and the fifth a system color, ControlText.
		/// </summary>
		private static Color[] dropdownResizeGrabHandleLightSquare = new Color[] {
			Color.FromArgb(231, 235, 240),    // Blue
			Color.FromArgb(213, 226, 243),    // Silver
			Color.FromArgb(89, 90, 90),       // Black
			Color.White,                      // BlueWithSystemColors
            SystemColors.ControlText          // White
		};

		/// <summary>
		/// White for Blue, 242,247,252 for Silver, 204,204,204 for Black. The Black value is 6
		/// above editorBackColor's 198.
		/// </summary>
		private static Color[] editorActiveBackColor = new Color[] {
			Color.White,                      // Blue
			Color.FromArgb(242, 247, 252),    // Silver
			Color.FromArgb(204, 204, 204),    // Black
			SystemColors.Control,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// White Blue, 237,245,253 Silver, 198,198,198 Black. The fourth slot uses Control.
		/// </summary>
		private static Color[] editorBackColor = new Color[] {
			Color.White,                      // Blue
			Color.FromArgb(237, 245, 253),    // Silver
			Color.FromArgb(198, 198, 198),    // Black
			SystemColors.Control,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 250,250,250 Blue, Silver unchanged from editorBackColor at 237,245,253, and 182,182,182
		/// Black.
		/// </summary>
		private static Color[] editorBackColorDisabled = new Color[] {
			Color.FromArgb(250, 250, 250),    // Blue
			Color.FromArgb(237, 245, 253),    // Silver
			Color.FromArgb(182, 182, 182),    // Black
			SystemColors.Control,            // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Each Office slot differs slightly: 244,209,82, 240,207,81 and 235,200,73. The fourth
		/// slot uses HighlightText.
		/// </summary>
		private static Color[] editorButtonActiveBorder = new Color[] {
			Color.FromArgb(244, 209, 82),  // Blue
			Color.FromArgb(240, 207, 81),  // Silver
			Color.FromArgb(235, 200, 73),  // Black
			SystemColors.HighlightText,    // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 253,227,134 Blue, 250,225,133 Silver, 244,218,125 Black. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] editorButtonActiveGradientDark = new Color[] {
			Color.FromArgb(253, 227, 134), // Blue
			Color.FromArgb(250, 225, 133), // Silver
			Color.FromArgb(244, 218, 125), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 253,242,192 Blue, 249,234,168 Silver, 245,228,161 Black. Each slot is above the Dark
		/// partner in green and blue.
		/// </summary>
		private static Color[] editorButtonActiveGradientLight = new Color[] {
			Color.FromArgb(253, 242, 192), // Blue
			Color.FromArgb(249, 234, 168), // Silver
			Color.FromArgb(245, 228, 161), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 187,191,196 Blue, 171,186,208 Silver, 145,145,145 Black. The fourth slot uses
		/// HighlightText.
		/// </summary>
		private static Color[] editorButtonHotTrackEditorBorder = new Color[] {
			Color.FromArgb(187, 191, 196),  // Blue
			Color.FromArgb(171, 186, 208),  // Silver
			Color.FromArgb(145, 145, 145),  // Black
			SystemColors.HighlightText,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 241,243,244 Blue, 212,229,246 Silver, 196,196,196 Black. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] editorButtonHotTrackEditorGradientDark = new Color[] {
			Color.FromArgb(241, 243, 244),  // Blue
			Color.FromArgb(212, 229, 246),  // Silver
			Color.FromArgb(196, 196, 196),  // Black
			SystemColors.Highlight,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 254,254,254 Blue, 236,245,253 Silver, 226,226,226 Black, each above the Dark partner.
		/// </summary>
		private static Color[] editorButtonHotTrackEditorGradientLight = new Color[] {
			Color.FromArgb(254, 254, 254), // Blue
			Color.FromArgb(236, 245, 253), // Silver
			Color.FromArgb(226, 226, 226), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver use 194,119,43 and Black 194,126,48. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] editorButtonPressedBorder = new Color[] {
			Color.FromArgb(194, 119, 43),  // Blue
			Color.FromArgb(194, 119, 43),  // Silver
			Color.FromArgb(194, 126, 48),  // Black
			SystemColors.HighlightText,    // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,228,138 in the Office slots and Highlight in the fourth, identical to the Light
		/// partner, so the pressed gradient is flat.
		/// </summary>
		private static Color[] editorButtonPressedGradientDark = new Color[] {
			Color.FromArgb(255, 228, 138), // Blue
			Color.FromArgb(255, 228, 138), // Silver
			Color.FromArgb(255, 228, 138), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as editorButtonPressedGradientDark.
		/// </summary>
		private static Color[] editorButtonPressedGradientLight = new Color[] {
			Color.FromArgb(255, 228, 138), // Blue
			Color.FromArgb(255, 228, 138), // Silver
			Color.FromArgb(255, 228, 138), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 212,214,217 Blue, 177,192,214 Silver, 145,145,145 Black. The fourth slot uses
		/// ControlDark.
		/// </summary>
		private static Color[] editorBorder = new Color[] {
			Color.FromArgb(212, 214, 217),  // Blue
			Color.FromArgb(177, 192, 214),  // Silver
			Color.FromArgb(145, 145, 145),  // Black
			SystemColors.ControlDark,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 110,112,114 Blue, 104,109,113 Silver, 96,98,100 Black. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] editorDropDownButtonArrow = new Color[] {
			Color.FromArgb(110, 112, 114),  // Blue
			Color.FromArgb(104, 109, 113),  // Silver
			Color.FromArgb(96, 98, 100),    // Black
			SystemColors.ControlText,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 0,0,57 Blue, 0,0,56 Silver and pure 0,0,0 Black. The fourth slot uses WindowText.
		/// </summary>
		private static Color[] editorForeColor = new Color[] {
			Color.FromArgb(0, 0, 57),      // Blue
			Color.FromArgb(0, 0, 56),      // Silver
			Color.FromArgb(0, 0, 0),       // Black
			SystemColors.WindowText,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 159,141,159 Blue, 174,141,160 Silver, 190,194,193 Black. The fourth slot uses GrayText.
		/// </summary>
		private static Color[] editorForeColorDisabled = new Color[] {
			Color.FromArgb(159, 141, 159), // Blue
			Color.FromArgb(174, 141, 160), // Silver
			Color.FromArgb(190, 194, 193), // Black
			SystemColors.GrayText,         // BlueWithSystemColors
			Color.White                     // White
		};


		/// <summary>
		/// 246,200,103 Blue, and Silver and Black share 247,208,114. The fourth slot uses GrayText.
		/// </summary>
		private static Color[] editorButtonPressedBorderInner = new Color[] {
			Color.FromArgb(246, 200, 103),  // Blue
			Color.FromArgb(247, 208, 114),  // Silver
			Color.FromArgb(247, 208, 114),  // Black
			SystemColors.GrayText,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver use 253,244,213 and Black 251,242,213. The fourth slot also uses
		/// GrayText.
		/// </summary>
		private static Color[] editorButtonActiveBorderInner = new Color[] {
			Color.FromArgb(253, 244, 213),  // Blue
			Color.FromArgb(253, 244, 213),  // Silver
			Color.FromArgb(251, 242, 213),  // Black
			SystemColors.GrayText,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 125,125,128 Blue, 194,220,255 Silver, 83,83,83 Black. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] floatingControlContainerToolbar = new Color[] {
			Color.FromArgb(125, 125, 128),   // Blue
			Color.FromArgb(194, 220, 255),   // Silver
			Color.FromArgb(83, 83, 83),      // Black
			SystemColors.ControlDark,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 122,121,153 Blue, 55,100,160 Silver, 73,83,92 Black. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] floatingToolbarCaption = new Color[] {
			Color.FromArgb(122, 121, 153),   // Blue
			Color.FromArgb(55, 100, 160),    // Silver
			Color.FromArgb(73, 83, 92),      // Black
			SystemColors.ControlDark,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// White 255,255,255 in the three Office slots. The fourth slot uses ControlLightLight.
		/// </summary>
		private static Color[] floatingToolbarCaptionText = new Color[] {
			Color.FromArgb(255, 255, 255),     // Blue
			Color.FromArgb(255, 255, 255),     // Silver
			Color.FromArgb(255, 255, 255),     // Black
			SystemColors.ControlLightLight,    // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,255,255 Blue, 237,245,253 Silver, 187,187,187 Black. The fourth slot uses Menu.
		/// </summary>
		private static Color[] galleryPreview = new Color[] {
			Color.FromArgb(255, 255, 255),  // Blue
			Color.FromArgb(237, 245, 253),  // Silver
			Color.FromArgb(187, 187, 187),  // Black
			SystemColors.Menu,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 198,202,205 Blue, 177,192,214 Silver, 132,132,132 Black. The fourth slot uses MenuText.
		/// </summary>
		private static Color[] galleryPreviewBorderColor = new Color[] {
			Color.FromArgb(198, 202, 205), // Blue
			Color.FromArgb(177, 192, 214), // Silver
			Color.FromArgb(132, 132, 132), // Black
			SystemColors.MenuText,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Entries equal galleryPreviewButtonGradientDark slot for slot: 241,243,244, 205,224,243,
		/// 196,196,196 and Control.
		/// </summary>
		private static Color[] galleryPreviewButtonAreaGradientDark = new Color[] {
			Color.FromArgb(241, 243, 244),  // Blue
			Color.FromArgb(205, 224, 243),  // Silver
			Color.FromArgb(196, 196, 196),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Entries equal galleryPreviewButtonGradientLight: 255,255,255, 237,245,253, 226,226,226
		/// and Control.
		/// </summary>
		private static Color[] galleryPreviewButtonAreaGradientLight = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(237, 245, 253), // Silver
			Color.FromArgb(226, 226, 226), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 198,202,205 Blue, 171,186,208 Silver, 145,145,145 Black. The Silver and Black values
		/// match editorButtonHotTrackEditorBorder.
		/// </summary>
		private static Color[] galleryPreviewButtonBorderColor = new Color[] {
			Color.FromArgb(198, 202, 205), // Blue
			Color.FromArgb(171, 186, 208), // Silver
			Color.FromArgb(145, 145, 145), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// The Office slots match editorBackColorDisabled (250,250,250, 237,245,253, 182,182,182).
		/// The fourth slot here is Menu rather than Control.
		/// </summary>
		private static Color[] galleryPreviewButtonDisabled = new Color[] {
			Color.FromArgb(250, 250, 250),    // Blue
			Color.FromArgb(237, 245, 253),    // Silver
			Color.FromArgb(182, 182, 182),    // Black
			SystemColors.Menu,                // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 228,231,235 Blue, 206,221,237 Silver, 160,160,160 Black. The fourth slot uses GrayText.
		/// </summary>
		private static Color[] galleryPreviewButtonDisabledBorderColor = new Color[] {
			Color.FromArgb(228, 231, 235),  // Blue
			Color.FromArgb(206, 221, 237),  // Silver
			Color.FromArgb(160, 160, 160),  // Black
			SystemColors.GrayText,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 203,206,209 Blue, 206,221,237 Silver, 150,150,150 Black. The fourth slot uses GrayText.
		/// </summary>
		private static Color[] galleryPreviewButtonDisabledForeColor = new Color[] {
			Color.FromArgb(203, 206, 209), // Blue
			Color.FromArgb(206, 221, 237), // Silver
			Color.FromArgb(150, 150, 150), // Black
			SystemColors.GrayText,         // BlueWithSystemColors
			Color.White                    // White
		};

		/// <summary>
		/// Same Office slots as galleryPreviewButtonDisabledForeColor. The fourth slot is
		/// Transparent instead of GrayText.
		/// </summary>
		private static Color[] galleryPreviewButtonDisabledForeColor2 = new Color[] {
			Color.FromArgb(203, 206, 209), // Blue
			Color.FromArgb(206, 221, 237), // Silver
			Color.FromArgb(150, 150, 150), // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                  // White
		};

		/// <summary>
		/// 110,112,114 Blue, 105,109,114 Silver, 123,118,97 Black. The fourth slot uses
		/// ControlText.
		/// </summary>
		private static Color[] galleryPreviewButtonForeColor = new Color[] {
			Color.FromArgb(110, 112, 114),  // Blue
			Color.FromArgb(105, 109, 114),  // Silver
			Color.FromArgb(123, 118, 97),   // Black
			SystemColors.ControlText,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same Office slots as galleryPreviewButtonForeColor. The fourth slot is Transparent.
		/// </summary>
		private static Color[] galleryPreviewButtonForeColor2 = new Color[] {
			Color.FromArgb(110, 112, 114),  // Blue
			Color.FromArgb(105, 109, 114),  // Silver
			Color.FromArgb(123, 118, 97),   // Black
			Color.Transparent,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as galleryPreviewButtonAreaGradientDark.
		/// </summary>
		private static Color[] galleryPreviewButtonGradientDark = new Color[] {
			Color.FromArgb(241, 243, 244),  // Blue
			Color.FromArgb(205, 224, 243),  // Silver
			Color.FromArgb(196, 196, 196),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as galleryPreviewButtonAreaGradientLight.
		/// </summary>
		private static Color[] galleryPreviewButtonGradientLight = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(237, 245, 253), // Silver
			Color.FromArgb(226, 226, 226), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 246,212,80 in the three Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] galleryPreviewButtonHotTrackedBorderColor = new Color[] {
			Color.FromArgb(246, 212, 80),  // Blue
			Color.FromArgb(246, 212, 80),  // Silver
			Color.FromArgb(246, 212, 80),  // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 110,106,85 in the Office slots. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] galleryPreviewButtonHotTrackedForeColor = new Color[] {
			Color.FromArgb(110, 106, 85),  // Blue
			Color.FromArgb(110, 106, 85),  // Silver
			Color.FromArgb(110, 106, 85),  // Black
			SystemColors.HighlightText,    // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,208,110 in the Office slots. The Light partner is 253,246,210.
		/// </summary>
		private static Color[] galleryPreviewButtonHotTrackedGradientDark = new Color[] {
			Color.FromArgb(255, 208, 110), // Blue
			Color.FromArgb(255, 208, 110), // Silver
			Color.FromArgb(255, 208, 110), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 253,246,210 in the Office slots. The fourth slot uses Highlight, like the Dark partner.
		/// </summary>
		private static Color[] galleryPreviewButtonHotTrackedGradientLight = new Color[] {
			Color.FromArgb(253, 246, 210), // Blue
			Color.FromArgb(253, 246, 210), // Silver
			Color.FromArgb(253, 246, 210), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 194,119,43 in the Office slots, the same RGB as editorButtonPressedBorder's Blue and
		/// Silver.
		/// </summary>
		private static Color[] galleryPreviewButtonPressedBorderColor = new Color[] {
			Color.FromArgb(194, 119, 43),  // Blue
			Color.FromArgb(194, 119, 43), // Silver
			Color.FromArgb(194, 119, 43),  // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 112,107,86 in the Office slots, within 2 per channel of the hot-tracked fore color
		/// 110,106,85. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] galleryPreviewButtonPressedForeColor2 = new Color[] {
			Color.FromArgb(112, 107, 86), // Blue
			Color.FromArgb(112, 107, 86), // Silver
			Color.FromArgb(112, 107, 86), // Black
			SystemColors.ControlDark,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 243,196,98 in the Office slots. The Light partner is 255,228,138.
		/// </summary>
		private static Color[] galleryPreviewButtonPressedGradientDark = new Color[] {
			Color.FromArgb(243, 196, 98), // Blue
			Color.FromArgb(243, 196, 98), // Silver
			Color.FromArgb(243, 196, 98), // Black
			SystemColors.Highlight,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,228,138 in the Office slots, the same RGB as buttonPressedGradientLight.
		/// </summary>
		private static Color[] galleryPreviewButtonPressedGradientLight = new Color[] {
			Color.FromArgb(255, 228, 138), // Blue
			Color.FromArgb(255, 228, 138), // Silver
			Color.FromArgb(255, 228, 138), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Transparent in the first four slots, like buttonBackColor.
		/// </summary>
		private static Color[] galleryPreviewButtonToolInactive = new Color[] {
			Color.Transparent,             // Blue
			Color.Transparent,             // Silver
			Color.Transparent,             // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 194,148,60 in the Office slots, the same RGB as buttonHighlightCheckedBorderColor. The
		/// fourth slot here is ControlDark rather than Highlight.
		/// </summary>
		private static Color[] galleryPreviewButtonSelectedBorderColor = new Color[] {
			Color.FromArgb(194, 148, 60),  // Blue
			Color.FromArgb(194, 148, 60),  // Silver
			Color.FromArgb(194, 148, 60),  // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,216,108 in the three Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] galleryPreviewButtonSelectedBorderColor2 = new Color[] {
			Color.FromArgb(255, 216, 108), // Blue
			Color.FromArgb(255, 216, 108), // Silver
			Color.FromArgb(255, 216, 108), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 181,190,199 Blue, 132,157,189 Silver, 27,27,27 Black. The Silver and Black values match
		/// dropdownResizeGrabHandleDarkSquare, but here the fourth slot is ControlText and the
		/// fifth White.
		/// </summary>
		private static Color[] grabHandleDarkSquare = new Color[] {
			Color.FromArgb(181, 190, 199), // Blue
			Color.FromArgb(132, 157, 189), // Silver
			Color.FromArgb(27, 27, 27),    // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,255,255 Blue, 212,225,241 Silver, 89,89,89 Black. The fourth slot is Transparent.
		/// </summary>
		private static Color[] grabHandleLightSquare = new Color[] {
			Color.FromArgb(255, 255, 255),    // Blue
			Color.FromArgb(212, 225, 241),    // Silver
			Color.FromArgb(89, 89, 89),       // Black
			Color.Transparent,                // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 102,109,124 Blue, 56,78,115 Silver, 36,36,36 Black. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] groupCaptionForeColor = new Color[] {
			Color.FromArgb(102, 109, 124), // Blue
			Color.FromArgb(56, 78, 115),    // Silver
			Color.FromArgb(36, 36, 36), // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 245,187,86 in the Office slots, the same values that pressedGradientDark uses.
		/// </summary>
		private static Color[] highlightMouseDownGradientDark = new Color[] {
			Color.FromArgb(245, 187, 86),  // Blue
			Color.FromArgb(245, 187, 86),  // Silver
			Color.FromArgb(245, 187, 86),  // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 242,241,178 in the Office slots, the same RGB as pressedGradientLight and
		/// highlightPressedTaskPaneNavigationAreaButton.
		/// </summary>
		private static Color[] highlightMouseDownGradientLight = new Color[] {
			Color.FromArgb(242, 241, 178), // Blue
			Color.FromArgb(242, 241, 178), // Silver
			Color.FromArgb(242, 241, 178), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 247,230,167 in the Office slots. The Light partner holds 247,221,129.
		/// </summary>
		private static Color[] highlightNotPressedGradientDark = new Color[] {
			Color.FromArgb(247, 230, 167), // Blue
			Color.FromArgb(247, 230, 167), // Silver
			Color.FromArgb(247, 230, 167), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 247,221,129 in the Office slots, the same RGB as highlightQuickCustomizeGradientDark and
		/// highlightQuickCustomizeFloating.
		/// </summary>
		private static Color[] highlightNotPressedGradientLight = new Color[] {
			Color.FromArgb(247, 221, 129), // Blue
			Color.FromArgb(247, 221, 129), // Silver
			Color.FromArgb(247, 221, 129), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,255,238 in the three Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] highlightNotPressedTaskPaneNavigationAreaButton = new Color[] {
			Color.FromArgb(255, 255, 238), // Blue
			Color.FromArgb(255, 255, 238), // Silver
			Color.FromArgb(255, 255, 238), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,231,162 in the Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] highlightPopupMenuItem = new Color[] {
			Color.FromArgb(255, 231, 162), // Blue
			Color.FromArgb(255, 231, 162), // Silver
			Color.FromArgb(255, 231, 162), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue uses 240,224,137. Silver and Black use 255,231,162, the same as
		/// highlightPopupMenuItem.
		/// </summary>
		private static Color[] highlightPressedGradientDark = new Color[] {
			Color.FromArgb(240, 224, 137), // Blue
			Color.FromArgb(255, 231, 162), // Silver
			Color.FromArgb(255, 231, 162), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 253,252,248 in the three Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] highlightPressedGradientLight = new Color[] {
			Color.FromArgb(253, 252, 248), // Blue
			Color.FromArgb(253, 252, 248), // Silver
			Color.FromArgb(253, 252, 248), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 242,241,178 in the Office slots, the same RGB as highlightMouseDownGradientLight.
		/// </summary>
		private static Color[] highlightPressedTaskPaneNavigationAreaButton = new Color[] {
			Color.FromArgb(242, 241, 178), // Blue
			Color.FromArgb(242, 241, 178), // Silver
			Color.FromArgb(242, 241, 178), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 247,221,129 in the three Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] highlightQuickCustomizeFloating = new Color[] {
			Color.FromArgb(247, 221, 129), // Blue
			Color.FromArgb(247, 221, 129), // Silver
			Color.FromArgb(247, 221, 129), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 247,221,129 in the Office slots, the values highlightNotPressedGradientLight holds.
		/// </summary>
		private static Color[] highlightQuickCustomizeGradientDark = new Color[] {
			Color.FromArgb(247, 221, 129), // Blue
			Color.FromArgb(247, 221, 129), // Silver
			Color.FromArgb(247, 221, 129), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 247,230,167 in the Office slots, the values highlightNotPressedGradientDark holds.
		/// </summary>
		private static Color[] highlightQuickCustomizeGradientLight = new Color[] {
			Color.FromArgb(247, 230, 167), // Blue
			Color.FromArgb(247, 230, 167), // Silver
			Color.FromArgb(247, 230, 167), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,224,130 in the Office slots, the same RGB as contextMenuImageBackColor.
		/// </summary>
		private static Color[] highlightTaskPaneScrollButton = new Color[] {
			Color.FromArgb(255, 224, 130), // Blue
			Color.FromArgb(255, 224, 130), // Silver
			Color.FromArgb(255, 224, 130), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 242,149,54 in the Office slots. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] highlightTaskPaneScrollButtonBorder = new Color[] {
			Color.FromArgb(242, 149, 54), // Blue
			Color.FromArgb(242, 149, 54), // Silver
			Color.FromArgb(242, 149, 54), // Black
			SystemColors.HighlightText   ,// BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 253,252,252 and Silver uses 247,251,255. The Black slot here is
		/// near white, unlike the dark gray Black values in the dock-area arrays.
		/// </summary>
		private static Color[] mainMenuBarGradientLight = new Color[] {
			Color.FromArgb(253, 252, 252),   // Blue
			Color.FromArgb(247, 251, 255),   // Silver
			Color.FromArgb(253, 252, 252),   // Black
			SystemColors.Control,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 232,233,231 and Silver uses 220,231,245. The fourth slot uses
		/// Control.
		/// </summary>
		private static Color[] mainMenuBarGradientDark = new Color[] {
			Color.FromArgb(232, 233, 231),  // Blue
			Color.FromArgb(220, 231, 245),  // Silver
			Color.FromArgb(232, 233, 231),  // Black
			SystemColors.Control,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Color.Black in the three Office slots. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] mainMenuToolForecolor = new Color[] {
			Color.Black, // Blue
			Color.Black, // Silver
			Color.Black, // Black
			SystemColors.ControlText,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 141,141,141 in the Office slots. The fourth slot uses GrayText.
		/// </summary>
		private static Color[] mainMenuToolDisabledForecolor = new Color[] {
			Color.FromArgb(141, 141, 141),  // Blue
			Color.FromArgb(141, 141, 141),  // Silver
			Color.FromArgb(141, 141, 141),  // Black
			SystemColors.GrayText,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Color.Black in the Office slots. The fourth slot is the Highlight system color, not
		/// HighlightText.
		/// </summary>
		private static Color[] mainMenuToolHighlightForecolor = new Color[] {
			Color.Black,   // Blue
			Color.Black,   // Silver
			Color.Black,   // Black
			SystemColors.Highlight,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Identical to mainMenuToolHighlightForecolor slot for slot.
		/// </summary>
		private static Color[] mainMenuToolHighlightPressedForecolor = new Color[] {
			Color.Black,   // Blue
			Color.Black,   // Silver
			Color.Black,   // Black
			SystemColors.Highlight,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,255,255 in the Office slots. The fourth slot uses Menu.
		/// </summary>
		private static Color[] menuDroppedBackColor = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.Menu,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 225,225,225 in the Office slots. The Light partner is 245,245,245.
		/// </summary>
		private static Color[] menuExpandButtonGradientDark = new Color[] {
			Color.FromArgb(225, 225, 225), // Blue
			Color.FromArgb(225, 225, 225), // Silver
			Color.FromArgb(225, 225, 225), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 245,245,245 in the Office slots. The fourth slot uses Control, like the Dark partner.
		/// </summary>
		private static Color[] menuExpandButtonGradientLight = new Color[] {
			Color.FromArgb(245, 245, 245), // Blue
			Color.FromArgb(245, 245, 245), // Silver
			Color.FromArgb(245, 245, 245), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 240,242,245 in the Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] menuHeaderBackColor = new Color[] {
			Color.FromArgb(240, 242, 245), // Blue
			Color.FromArgb(240, 242, 245), // Silver
			Color.FromArgb(240, 242, 245), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

        /// <summary>
        /// 226,228,231 in the Office slots. The fourth slot uses Menu.
        /// </summary>
        private static Color[] menuHeaderBorderColor = new Color[] {
			Color.FromArgb(226, 228, 231), // Blue
			Color.FromArgb(226, 228, 231), // Silver
			Color.FromArgb(226, 228, 231), // Black
			SystemColors.Menu,         // BlueWithSystemColors
			Color.White                     // White
		};
		
		/// <summary>
		/// White in the Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] menuHeaderBorderColor2 = new Color[] {
			Color.White,                      // Blue
			Color.White,                      // Silver
			Color.White,                      // Black
			SystemColors.ControlDark,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 56,56,56 Blue, 76,96,122 Silver, 59,59,59 Black. The fourth slot uses MenuText.
		/// </summary>
		private static Color[] menuHeaderForeColor = new Color[] {
			Color.FromArgb(56, 56, 56),    // Blue
			Color.FromArgb(76, 96, 122),   // Silver
			Color.FromArgb(59, 59, 59),    // Black
			SystemColors.MenuText,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 226,228,231 in the Office slots, the same RGB as menuHeaderBorderColor, but the fourth
		/// slot here is ControlDark instead of Menu.
		/// </summary>
		private static Color[] menuIconAreaBorderColor = new Color[] {
			Color.FromArgb(226, 228, 231), // Blue
			Color.FromArgb(226, 228, 231), // Silver
			Color.FromArgb(226, 228, 231), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,255,255 in the Office slots and Window in the fourth. The three menuIconArea
		/// gradient arrays below hold the same entries.
		/// </summary>
		private static Color[] menuIconAreaExpandedGradientDark = new Color[] {
			Color.FromArgb(255, 255, 255),  // Blue
			Color.FromArgb(255, 255, 255),  // Silver
			Color.FromArgb(255, 255, 255),  // Black
			SystemColors.Window,            // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as menuIconAreaExpandedGradientDark.
		/// </summary>
		private static Color[] menuIconAreaExpandedGradientLight = new Color[] {
			Color.FromArgb(255, 255, 255),   // Blue
			Color.FromArgb(255, 255, 255),   // Silver
			Color.FromArgb(255, 255, 255),   // Black
			SystemColors.Window,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as menuIconAreaExpandedGradientDark.
		/// </summary>
		private static Color[] menuIconAreaGradientDark = new Color[] {
			Color.FromArgb(255, 255, 255),  // Blue
			Color.FromArgb(255, 255, 255),  // Silver
			Color.FromArgb(255, 255, 255),  // Black
			SystemColors.Window,            // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as menuIconAreaExpandedGradientDark, so each of these gradients is flat
		/// white.
		/// </summary>
		private static Color[] menuIconAreaGradientLight = new Color[] {
			Color.FromArgb(255, 255, 255),   // Blue
			Color.FromArgb(255, 255, 255),   // Silver
			Color.FromArgb(255, 255, 255),   // Black
			SystemColors.Window,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 252,241,194 in the Office slots. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] menuItemCheckmark = new Color[] {
			Color.FromArgb(252, 241, 194), // Blue
			Color.FromArgb(252, 241, 194), // Silver
			Color.FromArgb(252, 241, 194), // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Identical to menuItemCheckmark slot for slot.
		/// </summary>
		private static Color[] menuItemCheckmarkHighlight = new Color[] {
			Color.FromArgb(252, 241, 194), // Blue
			Color.FromArgb(252, 241, 194), // Silver
			Color.FromArgb(252, 241, 194), // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 30,57,91 in the Office slots, the same RGB as toolForeColor. The fourth slot uses
		/// MenuText.
		/// </summary>
		private static Color[] menuItemForeColor = new Color[] {
			Color.FromArgb(30, 57, 91),    // Blue
			Color.FromArgb(30, 57, 91),    // Silver
			Color.FromArgb(30, 57, 91),    // Black
			SystemColors.MenuText,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 197,167,182 in the Office slots. The fourth slot uses GrayText.
		/// </summary>
		private static Color[] menuItemForeColorDisabled = new Color[] {
			Color.FromArgb(197, 167, 182), // Blue
			Color.FromArgb(197, 167, 182), // Silver
			Color.FromArgb(197, 167, 182), // Black
			SystemColors.GrayText,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 114,127,136 Blue, 146,186,193 Silver, 104,104,104 Black. The fourth slot uses
		/// ControlText.
		/// </summary>
		private static Color[] pagerButtonBorderColor = new Color[] {
			Color.FromArgb(114, 127, 136),  // Blue
			Color.FromArgb(146, 186, 193),  // Silver
			Color.FromArgb(104, 104, 104),  // Black
			SystemColors.ControlText,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 232,235,239 Blue, 225,235,247 Silver, 164,164,164 Black. The fourth slot uses Control.
		/// </summary>
		private static Color[] pagerButtonGradientDark = new Color[] {
			Color.FromArgb(232, 235, 239),  // Blue
			Color.FromArgb(225, 235, 247),  // Silver
			Color.FromArgb(164, 164, 164),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,255,255 Blue, 222,233,245 Silver, 207,207,207 Black. The Silver value is a few
		/// points below the Dark partner's 225,235,247.
		/// </summary>
		private static Color[] pagerButtonGradientLight = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(222, 233, 245), // Silver
			Color.FromArgb(207, 207, 207), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 243,207,81 in the Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] pagerButtonHotTrackedBorderColor = new Color[] {
			Color.FromArgb(243, 207, 81),  // Blue
			Color.FromArgb(243, 207, 81),  // Silver
			Color.FromArgb(243, 207, 81),  // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,230,139 in the Office slots. The Light partner is 255,241,185.
		/// </summary>
		private static Color[] pagerButtonHotTrackedGradientDark = new Color[] {
			Color.FromArgb(255, 230, 139), // Blue
			Color.FromArgb(255, 230, 139), // Silver
			Color.FromArgb(255, 230, 139), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,241,185 in the Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] pagerButtonHotTrackedGradientLight = new Color[] {
			Color.FromArgb(255, 241, 185), // Blue
			Color.FromArgb(255, 241, 185), // Silver
			Color.FromArgb(255, 241, 185), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black use 244,210,84 and Silver uses 244,201,84, 9 lower in green.
		/// </summary>
		private static Color[] pagerButtonPressedBorderColor = new Color[] {
			Color.FromArgb(244, 210, 84),  // Blue
			Color.FromArgb(244, 201, 84),  // Silver
			Color.FromArgb(244, 210, 84),  // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver use 255,230,139, equal to the hot-tracked dark value. Black uses
		/// 245,187,86, equal to highlightMouseDownGradientDark.
		/// </summary>
		private static Color[] pagerButtonPressedGradientDark = new Color[] {
			Color.FromArgb(255, 230, 139), // Blue
			Color.FromArgb(255, 230, 139), // Silver
			Color.FromArgb(245, 187, 86),  // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as pagerButtonHotTrackedGradientLight.
		/// </summary>
		private static Color[] pagerButtonPressedGradientLight = new Color[] {
			Color.FromArgb(255, 241, 185), // Blue
			Color.FromArgb(255, 241, 185), // Silver
			Color.FromArgb(255, 241, 185), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,251,234 in the Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] pagerButtonHotTrackBorderInner = new Color[] {
			Color.FromArgb(255, 251, 234), // Blue
			Color.FromArgb(255, 251, 234), // Silver
			Color.FromArgb(255, 251, 234), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 132,132,132 in the Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] popupGalleryControlBorderColor = new Color[] {
			Color.FromArgb(132, 132, 132), // Blue
			Color.FromArgb(132, 132, 132), // Silver
			Color.FromArgb(132, 132, 132), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver use 226,228,231 and Black uses white 255,255,255. The fourth slot uses
		/// ControlText.
		/// </summary>
		private static Color[] popupGalleryFilterBarBorderColor = new Color[] {
			Color.FromArgb(226, 228, 231), // Blue
			Color.FromArgb(226, 228, 231), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 251,251,251 Blue, and white for Silver and Black. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] popupGalleryFilterBarForeColor = new Color[] {
			Color.FromArgb(251, 251, 251), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 195,218,241 Blue, 181,210,247 Silver, 149,149,149 Black. The fourth slot uses Control.
		/// </summary>
		private static Color[] popupGalleryFilterBarGradientDark = new Color[] {
			Color.FromArgb(195, 218, 241), // Blue
			Color.FromArgb(181, 210, 247), // Silver
			Color.FromArgb(149, 149, 149), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Only Blue differs from the Dark partner, at 221,231,244. Silver and Black repeat
		/// 181,210,247 and 149,149,149, so those schemes get a flat bar.
		/// </summary>
		private static Color[] popupGalleryFilterBarGradientLight = new Color[] {
			Color.FromArgb(221, 231, 244), // Blue
			Color.FromArgb(181, 210, 247), // Silver
			Color.FromArgb(149, 149, 149), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,210,86 Blue, 0,102,255 Silver, 255,210,50 Black. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] popupGalleryFilterBarHotTrackedForeColor = new Color[] {
			Color.FromArgb(255, 210, 86), // Blue
			Color.FromArgb(0, 102, 255),  // Silver
			Color.FromArgb(255, 210, 50), // Black
			SystemColors.HighlightText,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,255,255 in the Office slots. The fourth slot uses Menu.
		/// </summary>
		private static Color[] popupGalleryGroupAreaBackColor = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.Menu,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 235,242,247 Blue, and Silver and Black share 240,242,245. The fourth slot uses
		/// ControlDark.
		/// </summary>
		private static Color[] popupGalleryGroupHeaderBackColor = new Color[] {
			Color.FromArgb(235, 242, 247), // Blue
			Color.FromArgb(240, 242, 245), // Silver
			Color.FromArgb(240, 242, 245), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// White in the Office slots. The fourth slot is Transparent.
		/// </summary>
		private static Color[] popupGalleryGroupHeaderBorderColor = new Color[] {
			Color.White,                   // Blue
			Color.White,                   // Silver
			Color.White,                   // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Only Blue holds a visible color, 207,219,235. Silver, Black and the fourth slot are
		/// Transparent.
		/// </summary>
		private static Color[] popupGalleryGroupHeaderBorderColor2 = new Color[] {
			Color.FromArgb(207, 219, 235), // Blue
			Color.Transparent,             // Silver
			Color.Transparent,             // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 72,96,122 Blue, and Silver and Black share 59,59,59. The fourth slot uses MenuText.
		/// </summary>
		private static Color[] popupGalleryGroupHeaderForeColor = new Color[] {
			Color.FromArgb(72, 96, 122),  // Blue
			Color.FromArgb(59, 59, 59),   // Silver
			Color.FromArgb(59, 59, 59),   // Black
			SystemColors.MenuText,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 59,59,59 in the three Office slots. The fourth slot uses MenuText.
		/// </summary>
		private static Color[] popupGalleryItemForeColor = new Color[] {
			Color.FromArgb(59, 59, 59), // Blue
			Color.FromArgb(59, 59, 59), // Silver
			Color.FromArgb(59, 59, 59), // Black
			SystemColors.MenuText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 247,205,54 in the Office slots. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] popupGalleryItemHotTrackedBorderColor = new Color[] {
			Color.FromArgb(247, 205, 54),  // Blue
			Color.FromArgb(247, 205, 54),  // Silver
			Color.FromArgb(247, 205, 54),  // Black
			SystemColors.HighlightText,    // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue uses 255,206,105. Silver and Black use plain white 255,255,255.
		/// </summary>
		private static Color[] popupGalleryItemHotTrackedGradientDark = new Color[] {
			Color.FromArgb(255, 206, 105), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue uses 255,234,166, and Silver and Black again white.
		/// </summary>
		private static Color[] popupGalleryItemHotTrackedGradientLight = new Color[] {
			Color.FromArgb(255, 234, 166), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 194,146,59 Blue, and Silver and Black share 194,138,48. The fourth slot uses
		/// HighlightText.
		/// </summary>
		private static Color[] popupGalleryItemHotTrackedSelectedBorderColor = new Color[] {
			Color.FromArgb(194, 146, 59),  // Blue
			Color.FromArgb(194, 138, 48),  // Silver
			Color.FromArgb(194, 138, 48),  // Black
			SystemColors.HighlightText,    // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same Office values as popupGalleryItemHotTrackedGradientDark: 255,206,105 for Blue and
		/// white for the others.
		/// </summary>
		private static Color[] popupGalleryItemHotTrackedSelectedGradientDark = new Color[] {
			Color.FromArgb(255, 206, 105), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue uses 255,233,164, 1 and 2 below the non-selected hot-tracked light value
		/// 255,234,166.
		/// </summary>
		private static Color[] popupGalleryItemHotTrackedSelectedGradientLight = new Color[] {
			Color.FromArgb(255, 233, 164), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 194,155,41 Blue, and Silver and Black share 247,200,54. The fourth slot uses
		/// ControlDark.
		/// </summary>
		private static Color[] popupGalleryItemPressedBorderColor = new Color[] {
			Color.FromArgb(194, 155, 41),  // Blue
			Color.FromArgb(247, 200, 54),  // Silver
			Color.FromArgb(247, 200, 54),  // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue uses 245,187,86, and Silver and Black use white built with FromArgb.
		/// </summary>
		private static Color[] popupGalleryItemPressedGradientDark = new Color[] {
			Color.FromArgb(245, 187, 86), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue uses 243,223,151, and Silver and Black use the named Color.White. A named color and
		/// FromArgb(255,255,255) compare unequal with == although ToArgb gives the same value.
		/// </summary>
		private static Color[] popupGalleryItemPressedGradientLight = new Color[] {
			Color.FromArgb(243, 223, 151), // Blue
			Color.White,                   // Silver
			Color.White,                   // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 194,155,41 Blue, and Silver and Black share 194,138,48. The fourth slot is Transparent.
		/// </summary>
		private static Color[] popupGalleryItemSelectedBorderColor = new Color[] {
			Color.FromArgb(194, 155, 41),  // Blue
			Color.FromArgb(194, 138, 48),  // Silver
			Color.FromArgb(194, 138, 48),  // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// White 255,255,255 in the Office slots and Highlight in the fourth, the same as the Light
		/// partner.
		/// </summary>
		private static Color[] popupGalleryItemSelectedGradientDark = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as popupGalleryItemSelectedGradientDark.
		/// </summary>
		private static Color[] popupGalleryItemSelectedGradientLight = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue is FromArgb(255,255,255), Silver 237,245,253 and Black the named Color.White. Blue
		/// and Black render alike but are not equal by ==.
		/// </summary>
		private static Color[] popupGalleryPreviewItemAreaBackColor = new Color[] {
			Color.FromArgb(255, 255, 255),  // Blue
			Color.FromArgb(237, 245, 253),  // Silver
			Color.White,                    // Black
			SystemColors.Menu,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Color.White in the Office slots. The fourth slot uses Menu.
		/// </summary>
		private static Color[] popupGalleryPreviewItemAreaHotTrackedBackColor = new Color[] {
			Color.White, // Blue
			Color.White, // Silver
			Color.White, // Black
			SystemColors.Menu,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 216,219,223 Blue, 221,231,238 Silver, white for Black. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] popupGalleryResizeHandleBorderColor = new Color[] {
			Color.FromArgb(216, 219, 223), // Blue
			Color.FromArgb(221, 231, 238), // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 216,219,223 Blue, 212,229,246 Silver, 196,196,196 Black. The fourth slot uses Menu.
		/// </summary>
		private static Color[] popupGalleryResizeHandleGradientDark = new Color[] {
			Color.FromArgb(216, 219, 223), // Blue
			Color.FromArgb(212, 229, 246), // Silver
			Color.FromArgb(196, 196, 196), // Black
			SystemColors.Menu,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,255,255 Blue, 236,245,253 Silver, 225,225,225 Black, each above the Dark partner.
		/// </summary>
		private static Color[] popupGalleryResizeHandleGradientLight = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(236, 245, 253), // Silver
			Color.FromArgb(225, 225, 225), // Black
			SystemColors.Menu,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 167,171,176 in the Office slots. The fourth slot uses MenuText.
		/// </summary>
		private static Color[] popupMenuBorder = new Color[] {
			Color.FromArgb(167, 171, 176), // Blue
			Color.FromArgb(167, 171, 176), // Silver
			Color.FromArgb(167, 171, 176), // Black
			SystemColors.MenuText,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 235,237,239 in the Office slots, the same RGB as scrollbarBorderColor. The fourth slot
		/// is ControlDark rather than ControlLight.
		/// </summary>
		private static Color[] popupMenuScrollItemBorder = new Color[] {
			Color.FromArgb(235, 237, 239), // Blue
			Color.FromArgb(235, 237, 239), // Silver
			Color.FromArgb(235, 237, 239), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 230,231,232 in the Office slots, the same entries as scrollbarThumbGradientDark.
		/// </summary>
		private static Color[] popupMenuScrollItemGradientDark = new Color[] {
			Color.FromArgb(230, 231, 232), // Blue
			Color.FromArgb(230, 231, 232), // Silver
			Color.FromArgb(230, 231, 232), // Black
			SystemColors.Control,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 242,243,243 in the Office slots, the same entries as scrollbarThumbGradientLight.
		/// </summary>
		private static Color[] popupMenuScrollItemGradientLight = new Color[] {
			Color.FromArgb(242, 243, 243),   // Blue
			Color.FromArgb(242, 243, 243),   // Silver
			Color.FromArgb(242, 243, 243),   // Black
			SystemColors.Control,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 174,179,184 in the Office slots. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] popupMenuScrollItemHotTrackedBorder = new Color[] {
			Color.FromArgb(174, 179, 184),  // Blue
			Color.FromArgb(174, 179, 184),  // Silver
			Color.FromArgb(174, 179, 184),  // Black
			SystemColors.ControlText,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 242,243,244 in the Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] popupMenuScrollItemHotTrackedGradientDark = new Color[] {
			Color.FromArgb(242, 243, 244),  // Blue
			Color.FromArgb(242, 243, 244),  // Silver
			Color.FromArgb(242, 243, 244),  // Black
			SystemColors.Highlight,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Color.White in the Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] popupMenuScrollItemHotTrackedGradientLight = new Color[] {
			Color.White,                    // Blue
			Color.White,                    // Silver
			Color.White,                    // Black
			SystemColors.Highlight,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 174,179,184 in the Office slots, as in the hot-tracked border. The fourth slot here is
		/// ControlDark.
		/// </summary>
		private static Color[] popupMenuScrollItemPressedBorder = new Color[] {
			Color.FromArgb(174, 179, 184),  // Blue
			Color.FromArgb(174, 179, 184),  // Silver
			Color.FromArgb(174, 179, 184),  // Black
			SystemColors.ControlDark,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 225,226,227 in the Office slots and Highlight in the fourth, identical to the Light
		/// partner, so the pressed fill is flat.
		/// </summary>
		private static Color[] popupMenuScrollItemPressedGradientDark = new Color[] {
			Color.FromArgb(225, 226, 227),  // Blue
			Color.FromArgb(225, 226, 227),  // Silver
			Color.FromArgb(225, 226, 227),  // Black
			SystemColors.Highlight, // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as popupMenuScrollItemPressedGradientDark.
		/// </summary>
		private static Color[] popupMenuScrollItemPressedGradientLight = new Color[] {
			Color.FromArgb(225, 226, 227),  // Blue
			Color.FromArgb(225, 226, 227),  // Silver
			Color.FromArgb(225, 226, 227),  // Black
			SystemColors.Highlight,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 59,59,59 in the Office slots. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] popupMenuToolOpenForecolor = new Color[] {
			Color.FromArgb(59, 59, 59), // Blue
			Color.FromArgb(59, 59, 59), // Silver
			Color.FromArgb(59, 59, 59), // Black
			SystemColors.HighlightText, // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 246,200,103 in the Office slots. The Light partner is 255,228,138.
		/// </summary>
		private static Color[] popupMenuToolOpenGradientDark = new Color[] {
			Color.FromArgb(246, 200, 103), // Blue
			Color.FromArgb(246, 200, 103), // Silver
			Color.FromArgb(246, 200, 103), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,228,138 in the Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] popupMenuToolOpenGradientLight = new Color[] {
			Color.FromArgb(255, 228, 138), // Blue
			Color.FromArgb(255, 228, 138), // Silver
			Color.FromArgb(255, 228, 138), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// The pressed gradient uses orange and pale yellow in Blue, Silver and Black, matching
		/// the highlightMouseDown gradient.
		/// </summary>
		private static Color[] pressedGradientDark = new Color[] {
			Color.FromArgb(245, 187, 86), // Blue
			Color.FromArgb(245, 187, 86), // Silver
			Color.FromArgb(245, 187, 86), // Black
			SystemColors.Highlight,  // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as highlightMouseDownGradientLight: 242,241,178 in the Office slots and
		/// Highlight in the fourth.
		/// </summary>
		private static Color[] pressedGradientLight = new Color[] {
			Color.FromArgb(242, 241, 178), // Blue
			Color.FromArgb(242, 241, 178), // Silver
			Color.FromArgb(242, 241, 178), // Black
			SystemColors.Highlight,  // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 59,59,59 Blue, 30,57,91 Silver, 59,59,59 Black. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] quickCustomizeForecolor = new Color[] {
			Color.FromArgb(59, 59, 59),       // Blue
			Color.FromArgb(30, 57, 91),       // Silver
			Color.FromArgb(59, 59, 59),       // Black
			SystemColors.ControlText,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Transparent in the Office slots. Only the fourth slot, Control, and the fifth are
		/// opaque.
		/// </summary>
		private static Color[] quickCustomizeGradientDark = new Color[] {
			Color.Transparent,            // Blue
			Color.Transparent,            // Silver
			Color.Transparent,            // Black
			SystemColors.Control,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as quickCustomizeGradientDark.
		/// </summary>
		private static Color[] quickCustomizeGradientLight = new Color[] {
			Color.Transparent,            // Blue
			Color.Transparent,            // Silver
			Color.Transparent,            // Black
			SystemColors.Control,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver use FromArgb(255,255,255) and Black uses the named Color.White. The same
		/// pixels, but the entries are not equal by ==.
		/// </summary>
		private static Color[] quickCustomizeOpenFloating = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.White,                    // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same pattern as quickCustomizeOpenFloating: FromArgb white twice, then named
		/// Color.White, then Highlight.
		/// </summary>
		private static Color[] quickCustomizeOpenGradientDark = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.White,                   // Black
			SystemColors.Highlight,  // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as quickCustomizeOpenGradientDark.
		/// </summary>
		private static Color[] quickCustomizeOpenGradientLight = new Color[] {
			Color.FromArgb(255, 255, 255), // Blue
			Color.FromArgb(255, 255, 255), // Silver
			Color.White,                   // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 227,230,232 Blue, 187,206,230 Silver, 113,113,113 Black. The fourth slot uses Control.
		/// </summary>
		private static Color[] ribbonCaptionAreaActiveBackColor = new Color[] {
			Color.FromArgb(227, 230, 232),      // Blue
			Color.FromArgb(187, 206, 230),      // Silver
			Color.FromArgb(113, 113, 113),          // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 235,237,240 Blue, 193,212,236 Silver, 121,121,121 Black, each slightly above
		/// ribbonCaptionAreaActiveBackColor.
		/// </summary>
		private static Color[] ribbonCaptionAreaActiveBackColor2 = new Color[] {
			Color.FromArgb(235, 237, 240),  // Blue
			Color.FromArgb(193, 212, 236),  // Silver
			Color.FromArgb(121, 121, 121),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 252,252,252 Blue, 223,235,247 Silver, 158,158,158 Black, lighter than the active values
		/// in each Office slot.
		/// </summary>
		private static Color[] ribbonCaptionAreaInactiveBackColor = new Color[] {
			Color.FromArgb(252, 252, 252),  // Blue
			Color.FromArgb(223, 235, 247),  // Silver
			Color.FromArgb(158, 158, 158),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 59,59,59 Blue, 30,57,91 Silver, and light 212,212,212 for Black. The fourth slot uses
		/// ControlText.
		/// </summary>
		private static Color[] ribbonCaptionAreaActiveForeColor = new Color[] {
			Color.FromArgb(59, 59, 59),     // Blue
			Color.FromArgb(30, 57, 91),     // Silver
			Color.FromArgb(212, 212, 212),  // Black
			SystemColors.ControlText,    // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 138,138,138 Blue, 106,128,168 Silver, 226,226,226 Black. The Black inactive text is
		/// lighter than the active 212.
		/// </summary>
		private static Color[] ribbonCaptionAreaInactiveForeColor = new Color[] {
			Color.FromArgb(138, 138, 138),  // Blue
			Color.FromArgb(106, 128, 168),  // Silver
			Color.FromArgb(226, 226, 226),  // Black
			SystemColors.ControlText,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Transparent in the Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] ribbonGroupButtonBorderColor = new Color[] {
			Color.Transparent,            // Blue
			Color.Transparent,            // Silver
			Color.Transparent,            // Black
			SystemColors.ControlDark,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Still five entries: the fourth, ControlLightLight, and the fifth, the fully qualified
		/// System.Drawing.Color.White, sit on one line.
		/// </summary>
		private static Color[] ribbonGroupButtonBorderColor2 = new Color[] {
			Color.Transparent,            // Blue
			Color.Transparent,            // Silver
			Color.Transparent,            // Black
			SystemColors.ControlLightLight, System.Drawing.Color.White // Light border
		};

		/// <summary>
		/// 59,59,59 Blue, 30,57,91 Silver, 0,0,0 Black. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] ribbonGroupButtonForeColor = new Color[] {
			Color.FromArgb(59, 59, 59),   // Blue
			Color.FromArgb(30, 57, 91),   // Silver
			Color.FromArgb(0, 0, 0),      // Black
			SystemColors.ControlText,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 229,233,238 Blue, 216,228,242 Silver, 163,163,163 Black, the same entries as
		/// ribbonTabAreaBackColorGradientDark.
		/// </summary>
		private static Color[] ribbonGroupButtonGradientDark = new Color[] {
			Color.FromArgb(229, 233, 238),  // Blue
			Color.FromArgb(216, 228, 242),  // Silver
			Color.FromArgb(163, 163, 163),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,255,255 Blue, 239,246,253 Silver, 201,201,201 Black. The fourth slot uses Control.
		/// </summary>
		private static Color[] ribbonGroupButtonGradientLight = new Color[] {
			Color.FromArgb(255, 255, 255),  // Blue
			Color.FromArgb(239, 246, 253),  // Silver
			Color.FromArgb(201, 201, 201),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Transparent in the Office slots. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] ribbonGroupButtonHotTrackedBorderColor = new Color[] {
			Color.Transparent,           // Blue
			Color.Transparent,           // Silver
			Color.Transparent,           // Black
			SystemColors.HighlightText,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as ribbonGroupButtonHotTrackedBorderColor.
		/// </summary>
		private static Color[] ribbonGroupButtonHotTrackedBorderColor2 = new Color[] {
			Color.Transparent,         // Blue
			Color.Transparent,         // Silver
			Color.Transparent,         // Black
			SystemColors.HighlightText,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 225,231,238 Blue, 212,224,237 Silver, 170,170,170 Black. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] ribbonGroupButtonHotTrackedGradientDark = new Color[] {
			Color.FromArgb(225, 231, 238),   // Blue
			Color.FromArgb(212, 224, 237),   // Silver
			Color.FromArgb(170, 170, 170),   // Black
			SystemColors.Highlight,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 253,253,253 Blue, 238,245,252 Silver, 200,200,200 Black, each above the Dark partner.
		/// </summary>
		private static Color[] ribbonGroupButtonHotTrackedGradientLight = new Color[] {
			Color.FromArgb(253, 253, 253),   // Blue
			Color.FromArgb(238, 245, 252),   // Silver
			Color.FromArgb(200, 200, 200),   // Black
			SystemColors.Highlight,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Transparent in the Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] ribbonGroupButtonPressedBorderColor = new Color[] {
			Color.Transparent,            // Blue
			Color.Transparent,            // Silver
			Color.Transparent,            // Black
			SystemColors.ControlDark,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as ribbonGroupButtonPressedBorderColor.
		/// </summary>
		private static Color[] ribbonGroupButtonPressedBorderColor2 = new Color[] {
			Color.Transparent,            // Blue
			Color.Transparent,            // Silver
			Color.Transparent,            // Black
			SystemColors.ControlDark,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 220,224,228 Blue, 203,216,231 Silver, 153,153,153 Black. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] ribbonGroupButtonPressedGradientDark = new Color[] {
			Color.FromArgb(220, 224, 228),   // Blue
			Color.FromArgb(203, 216, 231),   // Silver
			Color.FromArgb(153, 153, 153),   // Black
			SystemColors.Highlight,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 255,255,255 Blue, 228,237,247 Silver, 198,198,198 Black. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] ribbonGroupButtonPressedGradientLight = new Color[] {
			Color.FromArgb(255, 255, 255),   // Blue
			Color.FromArgb(228, 237, 247),   // Silver
			Color.FromArgb(198, 198, 198),   // Black
			SystemColors.Highlight,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 138,144,151 Blue, 140,161,189 Silver, 79,79,79 Black. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] ribbonGroupDropDownBorderColor = new Color[] {
			Color.FromArgb(138, 144, 151),   // Blue
			Color.FromArgb(140, 161, 189),   // Silver
			Color.FromArgb(79, 79, 79),      // Black
			SystemColors.ControlDark,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Differs from ribbonGroupButtonGradientDark only in the Black slot, 167 against 163 per
		/// channel.
		/// </summary>
		private static Color[] ribbonGroupDropDownGradientDark = new Color[] {
			Color.FromArgb(229, 233, 238),   // Blue
			Color.FromArgb(216, 228, 242),   // Silver
			Color.FromArgb(167, 167, 167),   // Black
			SystemColors.Control,            // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 254,254,253 Blue, 233,242,251 Silver, 201,201,201 Black. The fourth slot uses Control.
		/// </summary>
		private static Color[] ribbonGroupDropDownGradientLight = new Color[] {
			Color.FromArgb(254, 254, 253),   // Blue
			Color.FromArgb(233, 242, 251),   // Silver
			Color.FromArgb(201, 201, 201),   // Black
			SystemColors.Control,            // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 176,182,188 Blue, 147,167,195 Silver, 82,82,82 Black. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] ribbonGroupSeparatorDark = new Color[] {
			Color.FromArgb(176, 182, 188),  // Blue
			Color.FromArgb(147, 167, 195),  // Silver
			Color.FromArgb(82, 82, 82),     // Black
			SystemColors.ControlDark,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 245,246,247 Blue, 226,236,247 Silver, 184,184,184 Black. The fourth slot also uses
		/// ControlDark, unlike buttonGroupSeparatorLight.
		/// </summary>
		private static Color[] ribbonGroupSeparatorLight = new Color[] {
			Color.FromArgb(245, 246, 247),  // Blue
			Color.FromArgb(226, 236, 247),  // Silver
			Color.FromArgb(184, 184, 184),  // Black
			SystemColors.ControlDark,       // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue is FromArgb(120, Color.White), white at alpha 120 of 255, about 47 percent opacity.
		/// Silver 236,241,248 and Black 181,181,181 are opaque.
		/// </summary>
		private static Color[] ribbonGroupSeparatorBorderColor = new Color[] {
			Color.FromArgb(120, Color.White), // Blue
			Color.FromArgb(236, 241, 248), // Silver
			Color.FromArgb(181, 181, 181), // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 213,217,222 Blue, 205,223,245 Silver, 121,121,121 Black. The fourth slot uses Control.
		/// </summary>
		private static Color[] ribbonQATBottomBackColor = new Color[] {
			Color.FromArgb(213, 217, 222),  // Blue
			Color.FromArgb(205, 223, 245),  // Silver
			Color.FromArgb(121, 121, 121),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 152,161,171 Blue, 144,166,193 Silver, 78,78,78 Black. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] ribbonQATBottomBorderColor = new Color[] {
			Color.FromArgb(152, 161, 171), // Blue
			Color.FromArgb(144, 166, 193), // Silver
			Color.FromArgb(78, 78, 78),    // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver use the named Color.Black while Black uses FromArgb(0,0,0). They draw
		/// alike but are not equal by ==.
		/// </summary>
		private static Color[] ribbonQATGlyphDark = new Color[] {
			Color.Black, // Blue
			Color.Black, // Silver
			Color.FromArgb(0, 0, 0), // Black
			SystemColors.ControlText,  // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 226,224,218 in the Office slots. The fourth slot is Transparent.
		/// </summary>
		private static Color[] ribbonQATGlyphLight = new Color[] {
			Color.FromArgb(226, 224, 218),   // Blue
			Color.FromArgb(226, 224, 218),   // Silver
			Color.FromArgb(226, 224, 218),   // Black
			Color.Transparent,               // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Transparent in the Office slots. The fourth slot uses Control.
		/// </summary>
		private static Color[] ribbonQATTopBackColor = new Color[] {
			Color.Transparent,            // Blue
			Color.Transparent,            // Silver
			Color.Transparent,            // Black
			SystemColors.Control,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as ribbonGroupButtonGradientDark.
		/// </summary>
		private static Color[] ribbonTabAreaBackColorGradientDark = new Color[] {
			Color.FromArgb(229, 233, 238),  // Blue
			Color.FromArgb(216, 228, 242),  // Silver
			Color.FromArgb(163, 163, 163),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Named Color.White for Blue, 239,246,253 Silver, 201,201,201 Black. The same RGB as
		/// ribbonGroupButtonGradientLight, whose Blue slot uses FromArgb instead.
		/// </summary>
		private static Color[] ribbonTabAreaBackColorGradientLight = new Color[] {
			Color.White,                    // Blue
			Color.FromArgb(239, 246, 253),  // Silver
			Color.FromArgb(201, 201, 201),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 235,237,239 in the Office slots. The fourth slot uses ControlLight.
		/// </summary>
		private static Color[] scrollbarBorderColor = new Color[] {
			Color.FromArgb(235, 237, 239), // Blue
			Color.FromArgb(235, 237, 239), // Silver
			Color.FromArgb(235, 237, 239), // Black
			SystemColors.ControlLight,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 88,101,133 in the Office slots. The fourth slot uses WindowText.
		/// </summary>
		private static Color[] scrollbarButtonForeColor = new Color[] {
			Color.FromArgb(88, 101, 133), // Blue
			Color.FromArgb(88, 101, 133), // Silver
			Color.FromArgb(88, 101, 133), // Black
			SystemColors.WindowText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 153,166,198 is the enabled 88,101,133 raised by exactly 65 in each channel. The fourth
		/// slot uses ControlDark.
		/// </summary>
		private static Color[] scrollbarButtonForeColorDisabled = new Color[] {
			Color.FromArgb(153, 166, 198), // Blue
			Color.FromArgb(153, 166, 198), // Silver
			Color.FromArgb(153, 166, 198), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 174,179,184 in the Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] scrollbarButtonPressedBorderColor = new Color[] {
			Color.FromArgb(174, 179, 184), // Blue
			Color.FromArgb(174, 179, 184), // Silver
			Color.FromArgb(174, 179, 184), // Black
			SystemColors.ControlDark,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 225,226,227 in the Office slots and Control in the fourth, identical to the Light
		/// partner, so the pressed fill is flat.
		/// </summary>
		private static Color[] scrollbarButtonPressedGradientDark = new Color[] {
			Color.FromArgb(225, 226, 227), // Blue
			Color.FromArgb(225, 226, 227), // Silver
			Color.FromArgb(225, 226, 227), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as scrollbarButtonPressedGradientDark.
		/// </summary>
		private static Color[] scrollbarButtonPressedGradientLight = new Color[] {
			Color.FromArgb(225, 226, 227), // Blue
			Color.FromArgb(225, 226, 227), // Silver
			Color.FromArgb(225, 226, 227), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Transparent in the first four slots.
		/// </summary>
		private static Color[] scrollbarButtonPressedInnerBorderColor = new Color[] {
			Color.Transparent,             // Blue
			Color.Transparent,             // Silver
			Color.Transparent,             // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 174,179,184 in the Office slots. The fourth slot uses ControlLight.
		/// </summary>
		private static Color[] scrollbarButtonHotTrackedBorderColor = new Color[] {
			Color.FromArgb(174, 179, 184), // Blue
			Color.FromArgb(174, 179, 184), // Silver
			Color.FromArgb(174, 179, 184), // Black
			SystemColors.ControlLight,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 242,243,244 in the Office slots. The fourth slot uses Control.
		/// </summary>
		private static Color[] scrollbarButtonHotTrackedGradientDark = new Color[] {
			Color.FromArgb(242, 243, 244), // Blue
			Color.FromArgb(242, 243, 244), // Silver
			Color.FromArgb(242, 243, 244), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver use the named Color.White and Black uses FromArgb(255,255,255). Same
		/// pixels, not equal by ==.
		/// </summary>
		private static Color[] scrollbarButtonHotTrackedGradientLight = new Color[] {
			Color.White,                   // Blue
			Color.White,                   // Silver
			Color.FromArgb(255, 255, 255), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// FromArgb(100, Color.White), about 39 percent opaque white, like
		/// buttonHighlightLightenColor. The fourth slot here is MenuText rather than Transparent.
		/// </summary>
		private static Color[] scrollbarButtonHotTrackedInnerBorderColor = new Color[] {
			Color.FromArgb(100, Color.White), // Blue
			Color.FromArgb(100, Color.White), // Silver
			Color.FromArgb(100, Color.White), // Black
			SystemColors.MenuText,            // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as scrollbarButtonHotTrackedBorderColor.
		/// </summary>
		private static Color[] scrollbarButtonScrollbarHotTrackedBorderColor = new Color[] {
			Color.FromArgb(174, 179, 184), // Blue
			Color.FromArgb(174, 179, 184), // Silver
			Color.FromArgb(174, 179, 184), // Black
			SystemColors.ControlLight,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as scrollbarButtonHotTrackedGradientDark.
		/// </summary>
		private static Color[] scrollbarButtonScrollbarHotTrackedGradientDark = new Color[] {
			Color.FromArgb(242, 243, 244),  // Blue
			Color.FromArgb(242, 243, 244),  // Silver
			Color.FromArgb(242, 243, 244),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Named Color.White in the three Office slots. The RGB matches
		/// scrollbarButtonHotTrackedGradientLight, though that array's Black slot uses FromArgb.
		/// </summary>
		private static Color[] scrollbarButtonScrollbarHotTrackedGradientLight = new Color[] {
			Color.White,                    // Blue
			Color.White,                    // Silver
			Color.White,                    // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 182,186,191 in the Office slots. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] scrollbarThumbBorderColor = new Color[] {
			Color.FromArgb(182, 186, 191), // Blue
			Color.FromArgb(182, 186, 191), // Silver
			Color.FromArgb(182, 186, 191), // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 230,231,232 in the Office slots. The fourth slot uses Control.
		/// </summary>
		private static Color[] scrollbarThumbGradientDark = new Color[] {
			Color.FromArgb(230, 231, 232), // Blue
			Color.FromArgb(230, 231, 232), // Silver
			Color.FromArgb(230, 231, 232), // Black
			SystemColors.Control,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 242,243,243 in the Office slots. The fourth slot uses Control.
		/// </summary>
		private static Color[] scrollbarThumbGradientLight = new Color[] {
			Color.FromArgb(242, 243, 243), // Blue
			Color.FromArgb(242, 243, 243), // Silver
			Color.FromArgb(242, 243, 243), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 238,238,239 in the Office slots. The fourth slot uses Control.
		/// </summary>
		private static Color[] scrollBarTrackBackColor = new Color[] {
			Color.FromArgb(238, 238, 239), // Blue
			Color.FromArgb(238, 238, 239), // Silver
			Color.FromArgb(238, 238, 239), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 244,244,244 in the Office slots. The Light partner is 252,252,252.
		/// </summary>
		private static Color[] scrollBarTrackPressedGradientDark = new Color[] {
			Color.FromArgb(244, 244, 244), // Blue
			Color.FromArgb(244, 244, 244), // Silver
			Color.FromArgb(244, 244, 244), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 252,252,252 in the Office slots. The fourth slot uses Control.
		/// </summary>
		private static Color[] scrollBarTrackPressedGradientLight = new Color[] {
			Color.FromArgb(252, 252, 252), // Blue
			Color.FromArgb(252, 252, 252), // Silver
			Color.FromArgb(252, 252, 252), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 76,83,92 Blue, 30,57,91 Silver, 33,33,33 Black. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] selectedTabForeColor = new Color[] {
			Color.FromArgb(76, 83, 92), // Blue
			Color.FromArgb(30, 57, 91), // Silver
			Color.FromArgb(33, 33, 33), // Black
			SystemColors.HighlightText,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 169,169,168 Blue, 145,166,194 Silver, 82,82,82 Black. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] separatorDark = new Color[] {
			Color.FromArgb(169, 169, 168), // Blue
			Color.FromArgb(145, 166, 194), // Silver
			Color.FromArgb(82, 82, 82),    // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 227,227,227 Blue, 202,215,232 Silver, 121,121,121 Black. The fourth slot is Transparent.
		/// </summary>
		private static Color[] separatorLight = new Color[] {
			Color.FromArgb(227, 227, 227), // Blue
			Color.FromArgb(202, 215, 232), // Silver
			Color.FromArgb(121, 121, 121), // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 182,186,191 Blue, 159,178,199 Silver, 94,94,94 Black. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] tabBorderColor = new Color[] {
			Color.FromArgb(182, 186, 191), // Blue
			Color.FromArgb(159, 178, 199), // Silver
			Color.FromArgb(94, 94, 94),    // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 59,59,59 Blue, 56,80,109 Silver, and light 226,226,226 for Black. The fourth slot uses
		/// ControlText.
		/// </summary>
		private static Color[] tabForeColor = new Color[] {
			Color.FromArgb(59, 59, 59),    // Blue
			Color.FromArgb(56, 80, 109),   // Silver
			Color.FromArgb(226, 226, 226), // Black
			SystemColors.ControlText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver share 177,181,186 and Black uses 94,94,94. The fourth slot is
		/// Transparent.
		/// </summary>
		private static Color[] tabHotTrackedBorderColor1 = new Color[] {
			Color.FromArgb(177, 181, 186), // Blue
			Color.FromArgb(177, 181, 186), // Silver
			Color.FromArgb(94, 94, 94),    // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Silver share 249,248,251 and Black uses 174,173,170. The fourth slot is
		/// Transparent.
		/// </summary>
		private static Color[] tabHotTrackedBorderColor2 = new Color[] {
			Color.FromArgb(249, 248, 251), // Blue
			Color.FromArgb(249, 248, 251), // Silver
			Color.FromArgb(174, 173, 170), // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Transparent in the Office slots. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] tabNonSelectedHotTrackedBackColor = new Color[] {
			Color.Transparent, // Blue
			Color.Transparent, // Silver
			Color.Transparent, // Black
			SystemColors.Highlight, // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Named White Blue, 245,250,255 Silver, 205,205,205 Black. The fourth slot uses Highlight.
		/// </summary>
		private static Color[] tabSelectedBackColor = new Color[] {
			Color.White, // Blue
			Color.FromArgb(245, 250, 255), // Silver
			Color.FromArgb(205, 205, 205), // Black
			SystemColors.Highlight,        // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 182,186,191 Blue, 184,201,219 Silver, 94,94,94 Black. The Blue and Black values match
		/// tabBorderColor.
		/// </summary>
		private static Color[] tabSelectedBorderColor = new Color[] {
			Color.FromArgb(182, 186, 191), // Blue
			Color.FromArgb(184, 201, 219), // Silver
			Color.FromArgb(94, 94, 94),    // Black
			SystemColors.HighlightText,    // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 211,214,218 and Silver uses 212,219,237. The entries equal
		/// taskPaneNavigationArea.
		/// </summary>
		private static Color[] taskPaneActiveCaptionDark = new Color[] {
			Color.FromArgb(211, 214, 218),  // Blue
			Color.FromArgb(212, 219, 237),  // Silver
			Color.FromArgb(211, 214, 218),  // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 224,225,227 and Silver uses 225,230,246. The fourth slot uses
		/// Control.
		/// </summary>
		private static Color[] taskPaneActiveCaptionLight = new Color[] {
			Color.FromArgb(224, 225, 227), // Blue
			Color.FromArgb(225, 230, 246), // Silver
			Color.FromArgb(224, 225, 227), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 138,144,150 Blue, 123,139,156 Silver, 68,68,68 Black. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] taskPaneBorder = new Color[] {
			Color.FromArgb(138, 144, 150), // Blue
			Color.FromArgb(123, 139, 156), // Silver
			Color.FromArgb(68, 68, 68), // Black
			SystemColors.ControlDark,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 230,234,239 Blue, 216,228,242 Silver, 161,161,161 Black. The fourth slot uses Control.
		/// </summary>
		private static Color[] taskPaneContentArea = new Color[] {
			Color.FromArgb(230, 234, 239), // Blue
			Color.FromArgb(216, 228, 242), // Silver
			Color.FromArgb(161, 161, 161), // Black
			SystemColors.Control,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as taskPaneActiveCaptionDark.
		/// </summary>
		private static Color[] taskPaneNavigationArea = new Color[] {
			Color.FromArgb(211, 214, 218), // Blue
			Color.FromArgb(212, 219, 237), // Silver
			Color.FromArgb(211, 214, 218), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 177,183,189 in the Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] taskPaneNavigationToolSeparatorDark = new Color[] {
			Color.FromArgb(177, 183, 189), // Blue
			Color.FromArgb(177, 183, 189), // Silver
			Color.FromArgb(177, 183, 189), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same Office RGB as the Dark partner. The fourth slot is Transparent, so only the dark
		/// line remains there.
		/// </summary>
		private static Color[] taskPaneNavigationToolSeparatorLight = new Color[] {
			Color.FromArgb(177, 183, 189), // Blue
			Color.FromArgb(177, 183, 189), // Silver
			Color.FromArgb(177, 183, 189), // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 199,199,203 in the Office slots. The fourth slot uses Control.
		/// </summary>
		private static Color[] taskPaneScrollButton = new Color[] {
			Color.FromArgb(199, 199, 203), // Blue
			Color.FromArgb(199, 199, 203), // Silver
			Color.FromArgb(199, 199, 203), // Black
			SystemColors.Control,          // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 151,151,151 in the Office slots. The fourth slot uses ControlDark.
		/// </summary>
		private static Color[] taskPaneScrollButtonBorder = new Color[] {
			Color.FromArgb(151, 151, 151), // Blue
			Color.FromArgb(151, 151, 151), // Silver
			Color.FromArgb(151, 151, 151), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 245,246,247 and Silver uses 235,242,247. The fourth slot uses
		/// ControlDark.
		/// </summary>
		private static Color[] tearawayStrip = new Color[] {
			Color.FromArgb(245, 246, 247), // Blue
			Color.FromArgb(235, 242, 247), // Silver
			Color.FromArgb(245, 246, 247), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 229,233,238 and Silver uses 222,232,244. The fourth slot is
		/// Transparent.
		/// </summary>
		private static Color[] toolbarCornerShadowDark = new Color[] {
			Color.FromArgb(229, 233, 238),  // Blue
			Color.FromArgb(222, 232, 244),  // Silver
			Color.FromArgb(229, 233, 238),  // Black
			Color.Transparent,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Each Office value is the Dark array's raised by 1 per channel, for example 229,233,238
		/// to 230,234,239.
		/// </summary>
		private static Color[] toolbarCornerShadowLight = new Color[] {
			Color.FromArgb(230, 234, 239),  // Blue
			Color.FromArgb(223, 233, 245),  // Silver
			Color.FromArgb(230, 234, 239),  // Black
			Color.Transparent,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 217,220,226 and Silver uses 210,219,232. The fourth slot is
		/// Transparent.
		/// </summary>
		private static Color[] toolbarCornerShadowMedium = new Color[] {
			Color.FromArgb(217, 220, 226), // Blue
			Color.FromArgb(210, 219, 232), // Silver
			Color.FromArgb(217, 220, 226), // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 207,207,209 and Silver uses 209,218,231. The fourth slot uses
		/// Control.
		/// </summary>
		private static Color[] toolbarGradientDark = new Color[] {
			Color.FromArgb(207, 207, 209),      // Blue
			Color.FromArgb(209, 218, 231),      // Silver
			Color.FromArgb(207, 207, 209),      // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 245,240,233 and Silver uses 247,251,255. The fourth slot uses
		/// Control.
		/// </summary>
		private static Color[] toolbarGradientLight = new Color[] {
			Color.FromArgb(245, 240, 233),      // Blue
			Color.FromArgb(247, 251, 255),       // Silver
			Color.FromArgb(245, 240, 233),      // Black
			SystemColors.Control,           // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 192,195,200 Blue, 147,167,195 Silver, 172,175,180 Black. The fourth slot uses
		/// ControlDark.
		/// </summary>
		private static Color[] toolbarUnderline = new Color[] {
			Color.FromArgb(192, 195, 200), // Blue
			Color.FromArgb(147, 167, 195), // Silver
			Color.FromArgb(172, 175, 180), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Transparent in the first four slots.
		/// </summary>
		private static Color[] toolBorder = new Color[] {
			Color.Transparent,             // Blue
			Color.Transparent,             // Silver
			Color.Transparent,             // Black
			Color.Transparent,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 194,155,41 in the Office slots, the same RGB as popupGalleryItemPressedBorderColor's
		/// Blue slot.
		/// </summary>
		private static Color[] toolBorderMouseDown = new Color[] {
			Color.FromArgb(194, 155, 41),  // Blue
			Color.FromArgb(194, 155, 41),  // Silver
			Color.FromArgb(194, 155, 41),  // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 240,206,81 in the Office slots. The fourth slot uses HighlightText.
		/// </summary>
		private static Color[] toolBorderHighlight = new Color[] {
			Color.FromArgb(240, 206, 81), // Blue
			Color.FromArgb(240, 206, 81), // Silver
			Color.FromArgb(240, 206, 81), // Black
			SystemColors.HighlightText,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 142,144,145 in the Office slots. The fourth slot uses GrayText.
		/// </summary>
		private static Color[] toolDisabledForecolor = new Color[] {
			Color.FromArgb(142, 144, 145), // Blue
			Color.FromArgb(142, 144, 145), // Silver
			Color.FromArgb(142, 144, 145), // Black
			SystemColors.GrayText,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 30,57,91 in the Office slots. The fourth slot uses ControlText.
		/// </summary>
		private static Color[] toolForeColor = new Color[] {
			Color.FromArgb(30, 57, 91), // Blue
			Color.FromArgb(30, 57, 91), // Silver
			Color.FromArgb(30, 57, 91), // Black
			SystemColors.ControlText,   // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same RGB as toolForeColor. The fourth slot is HighlightText instead of ControlText.
		/// </summary>
		private static Color[] toolHighlightForecolor = new Color[] {
			Color.FromArgb(30, 57, 91), // Blue
			Color.FromArgb(30, 57, 91), // Silver
			Color.FromArgb(30, 57, 91), // Black
			SystemColors.HighlightText, // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Identical to toolHighlightForecolor slot for slot.
		/// </summary>
		private static Color[] toolHighlightPressedForecolor = new Color[] {
			Color.FromArgb(30, 57, 91), // Blue
			Color.FromArgb(30, 57, 91), // Silver
			Color.FromArgb(30, 57, 91), // Black
			SystemColors.HighlightText, // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 118,118,118 in the Office slots. The fourth slot uses InfoText.
		/// </summary>
		private static Color[] toolTipBorder = new Color[] {
			Color.FromArgb(118, 118, 118), // Blue
			Color.FromArgb(118, 118, 118), // Silver
			Color.FromArgb(118, 118, 118), // Black
			SystemColors.InfoText,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 76,76,76 in the Office slots. The fourth slot uses InfoText.
		/// </summary>
		private static Color[] toolTipForecolor = new Color[] {
			Color.FromArgb(76, 76, 76), // Blue
			Color.FromArgb(76, 76, 76), // Silver
			Color.FromArgb(76, 76, 76), // Black
			SystemColors.InfoText,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 231,231,241 and Silver uses 207,221,240. The fourth slot uses Info.
		/// </summary>
		private static Color[] toolTipGradientDark = new Color[] {
			Color.FromArgb(231, 231, 241), // Blue
			Color.FromArgb(207, 221, 240), // Silver
			Color.FromArgb(231, 231, 241), // Black
			SystemColors.Info,         // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Blue and Black share 253,253,254 and Silver uses 251,252,254. The fourth slot uses Info,
		/// like the Dark partner.
		/// </summary>
		private static Color[] toolTipGradientLight = new Color[] {
			Color.FromArgb(253, 253, 254),  // Blue
			Color.FromArgb(251, 252, 254),  // Silver
			Color.FromArgb(253, 253, 254),  // Black
			SystemColors.Info,              // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 101,109,117 Blue, 144,154,166 Silver, 99,99,99 Black. The fourth slot uses ControlLight.
		/// </summary>
		private static Color[] roundedFormBorderOuter = new Color[] {
			Color.FromArgb(101, 109, 117), // Blue
			Color.FromArgb(144, 154, 166), // Silver
			Color.FromArgb(99, 99, 99),    // Black
			SystemColors.ControlLight,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Named White Blue, 212,230,245 Silver, 131,131,131 Black. The fourth slot uses
		/// ControlDark.
		/// </summary>
		private static Color[] roundedFormBorderInner = new Color[] {
			Color.White,                   // Blue
			Color.FromArgb(212, 230, 245), // Silver
			Color.FromArgb(131, 131, 131), // Black
			SystemColors.ControlDark,      // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 134,139,145 Blue, 162,173,185 Silver, 119,119,119 Black, each higher per channel than
		/// the active outer border.
		/// </summary>
		private static Color[] roundedFormBorderOuterInactive = new Color[] {
			Color.FromArgb(134, 139, 145), // Blue
			Color.FromArgb(162, 173, 185), // Silver
			Color.FromArgb(119, 119, 119), // Black
			SystemColors.ControlLight,     // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 231,232,233 Blue, 191,210,234 Silver, 119,119,119 Black. The fourth slot is Transparent.
		/// </summary>
		private static Color[] ribbonCaptionButtonHotTrackedGradientDark = new Color[] {
			Color.FromArgb(231, 232, 233), // Blue
			Color.FromArgb(191, 210, 234), // Silver
			Color.FromArgb(119, 119, 119), // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Named White Blue, 212,232,255 Silver, 148,148,148 Black. The fourth slot is Transparent.
		/// </summary>
		private static Color[] ribbonCaptionButtonHotTrackedGradientLight = new Color[] {
			Color.White, // Blue
			Color.FromArgb(212, 232, 255), // Silver
			Color.FromArgb(148, 148, 148), // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 166,172,179 Blue, 143,165,191 Silver, 81,81,81 Black. The entries equal
		/// ribbonCaptionButtonPressedBorderColor.
		/// </summary>
		private static Color[] ribbonCaptionButtonHotTrackedBorderColor = new Color[] {
			Color.FromArgb(166, 172, 179), // Blue
			Color.FromArgb(143, 165, 191), // Silver
			Color.FromArgb(81, 81, 81),    // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 194,199,206 Blue, 173,193,218 Silver, 99,99,99 Black. The fourth slot is Transparent.
		/// </summary>
		private static Color[] ribbonCaptionButtonPressedGradientDark = new Color[] {
			Color.FromArgb(194, 199, 206), // Blue
			Color.FromArgb(173, 193, 218), // Silver
			Color.FromArgb(99, 99, 99),    // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 223,228,235 Blue, 187,206,230 Silver, 113,113,113 Black. Silver and Black equal
		/// ribbonCaptionAreaActiveBackColor.
		/// </summary>
		private static Color[] ribbonCaptionButtonPressedGradientLight = new Color[] {
			Color.FromArgb(223, 228, 235), // Blue
			Color.FromArgb(187, 206, 230), // Silver
			Color.FromArgb(113, 113, 113), // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// Same entries as ribbonCaptionButtonHotTrackedBorderColor.
		/// </summary>
		private static Color[] ribbonCaptionButtonPressedBorderColor = new Color[] {
			Color.FromArgb(166, 172, 179), // Blue
			Color.FromArgb(143, 165, 191), // Silver
			Color.FromArgb(81, 81, 81),    // Black
			Color.Transparent,             // BlueWithSystemColors
			Color.White                     // White
		};


		/// <summary>
		/// 187,182,182 in the first four slots. The fourth slot is a fixed RGB here, not a system
		/// color.
		/// </summary>
		private static Color[] tabItemSeparatorColor = new Color[] {
			Color.FromArgb(187, 182, 182), // Blue
			Color.FromArgb(187, 182, 182), // Silver
			Color.FromArgb(187, 182, 182), // Black
			Color.FromArgb(187, 182, 182), // BlueWithSystemColors
			Color.White                     // White

		};

		/// <summary>
		/// 182,186,191 in the first four slots, again with a fixed RGB in the fourth slot.
		/// </summary>
		private static Color[] tabItemSeparatorColor2 = new Color[] {
			Color.FromArgb(182, 186, 191), // Blue
			Color.FromArgb(182, 186, 191), // Silver
			Color.FromArgb(182, 186, 191), // Black
			Color.FromArgb(182, 186, 191), // BlueWithSystemColors
			Color.White                     // White
		};

		/// <summary>
		/// 217,221,226 Blue, 196,213,233 Silver, 86,86,86 Black. As in the officeNavBar arrays
		/// below, the fourth slot is Color.White and the fifth a system color.
		/// </summary>
		private static Color[] officeNavBarBackColor = new Color[] {
			Color.FromArgb(217, 221, 226),   // Blue
			Color.FromArgb(196, 213, 233),   // Silver
			Color.FromArgb(86, 86, 86),      // Black
			Color.White,                     // BlueWithSystemColors
			SystemColors.Control             // White
		};
		/// <summary>
		/// 223,227,231 Blue. Silver and Black repeat officeNavBarBackColor, so the pair is flat for
		/// those two slots.
		/// </summary>
		private static Color[] officeNavBarBackColor2 = new Color[] {
			Color.FromArgb(223, 227, 231),  // Blue
			Color.FromArgb(196, 213, 233),  // Silver
			Color.FromArgb(86, 86, 86),     // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.Control            // White
		};

		/// <summary>
		/// Blue and Silver share 161,169,179 and Black uses 46,46,46. The fourth slot is White and
		/// the fifth ControlText.
		/// </summary>
		private static Color[] officeNavBarBorderColor = new Color[] {
			Color.FromArgb(161, 169, 179), // Blue
			Color.FromArgb(161, 169, 179), // Silver
			Color.FromArgb(46, 46, 46), // Black
			Color.White,                // BlueWithSystemColors
			SystemColors.ControlText    // White
		};

		/// <summary>
		/// 59,59,59 Blue, 0,25,56 Silver, named White for Black. The fourth slot is White and the
		/// fifth ControlText.
		/// </summary>
		private static Color[] officeNavBarForeColor = new Color[] {
			Color.FromArgb(59, 59, 59), // Blue
			Color.FromArgb(0, 25, 56), // Silver
			Color.White, // Black
			Color.White, // BlueWithSystemColors
			SystemColors.ControlText  // White
		};
		/// <summary>
		/// 222,228,235 Blue, 200,219,240 Silver, 91,91,91 Black.
		/// </summary>
		private static Color[] officeNavBarItemSelectedBackColor = new Color[] {
			Color.FromArgb(222, 228, 235),  // Blue
			Color.FromArgb(200, 219, 240),  // Silver
			Color.FromArgb(91, 91, 91),     // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ControlText        // White
		};

		/// <summary>
		/// 217,222,229 Blue, 182,204,230 Silver, 81,81,81 Black, each below the first selected back
		/// color.
		/// </summary>
		private static Color[] officeNavBarItemSelectedBackColor2 = new Color[] {
			Color.FromArgb(217, 222, 229),   // Blue
			Color.FromArgb(182, 204, 230),   // Silver
			Color.FromArgb(81, 81, 81),      // Black
			Color.White,                     // BlueWithSystemColors
			SystemColors.ControlText         // White
		};

		/// <summary>
		/// 161,169,179 Blue, 133,158,191 Silver, 46,46,46 Black. The entries equal the hot-tracked,
		/// pressed and peek border arrays below.
		/// </summary>
		private static Color[] officeNavBarItemSelectedBorderColor = new Color[] {
			Color.FromArgb(161, 169, 179),  // Blue
			Color.FromArgb(133, 158, 191),  // Silver
			Color.FromArgb(46, 46, 46),     // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ControlText        // White
		};

		/// <summary>
		/// 245,247,250 Blue, 222,234,248 Silver, 124,124,123 Black, equal to
		/// officeNavBarItemHotTrackedBorderColor2.
		/// </summary>
		private static Color[] officeNavBarItemSelectedBorderColor2 = new Color[] {
			Color.FromArgb(245, 247, 250),  // Blue
			Color.FromArgb(222, 234, 248),  // Silver
			Color.FromArgb(124, 124, 123),  // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ControlText        // White
		};

		/// <summary>
		/// Named Black for Blue, 0,25,56 Silver, named White for Black.
		/// </summary>
		private static Color[] officeNavBarItemSelectedForeColor = new Color[] {
			Color.Black, // Blue
			Color.FromArgb(0, 25, 56), // Silver
			Color.White, // Black
			Color.White, // BlueWithSystemColors
			SystemColors.ControlText  // White
		};

		/// <summary>
		/// 238,241,246 Blue, 222,236,247 Silver, 116,116,116 Black.
		/// </summary>
		private static Color[] officeNavBarItemHotTrackedBackColor = new Color[] {
			Color.FromArgb(238, 241, 246),   // Blue
			Color.FromArgb(222, 236, 247),   // Silver
			Color.FromArgb(116, 116, 116),   // Black
			Color.White,                     // BlueWithSystemColors
			SystemColors.ControlText         // White
		};

		/// <summary>
		/// Differs from officeNavBarItemHotTrackedBackColor only in the Blue slot, 238,240,245.
		/// </summary>
		private static Color[] officeNavBarItemHotTrackedBackColor2 = new Color[] {
			Color.FromArgb(238, 240, 245),   // Blue
			Color.FromArgb(222, 236, 247),   // Silver
			Color.FromArgb(116, 116, 116),   // Black
			Color.White,                     // BlueWithSystemColors
			SystemColors.ControlText         // White
		};

		/// <summary>
		/// Same entries as officeNavBarItemSelectedBorderColor.
		/// </summary>
		private static Color[] officeNavBarItemHotTrackedBorderColor = new Color[] {
			Color.FromArgb(161, 169, 179),  // Blue
			Color.FromArgb(133, 158, 191),  // Silver
			Color.FromArgb(46, 46, 46),     // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ControlText        // White
		};

		/// <summary>
		/// Same entries as officeNavBarItemSelectedBorderColor2.
		/// </summary>
		private static Color[] officeNavBarItemHotTrackedBorderColor2 = new Color[] {
			Color.FromArgb(245, 247, 250),  // Blue
			Color.FromArgb(222, 234, 248),  // Silver
			Color.FromArgb(124, 124, 123),  // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ControlText        // White
		};

		/// <summary>
		/// Same entries as officeNavBarItemSelectedForeColor.
		/// </summary>
		private static Color[] officeNavBarItemHotTrackedForeColor = new Color[] {
			Color.Black, // Blue
			Color.FromArgb(0, 25, 56), // Silver
			Color.White, // Black
			Color.White, // BlueWithSystemColors
			SystemColors.ControlText  // White
		};

		/// <summary>
		/// 175,181,188 Blue, 182,204,230 Silver, 66,66,66 Black.
		/// </summary>
		private static Color[] officeNavBarItemPressedBackColor = new Color[] {
			Color.FromArgb(175, 181, 188),  // Blue
			Color.FromArgb(182, 204, 230),  // Silver
			Color.FromArgb(66, 66, 66),   // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ControlText        // White
		};

		/// <summary>
		/// 192,198,205 Blue. Silver and Black repeat officeNavBarItemPressedBackColor.
		/// </summary>
		private static Color[] officeNavBarItemPressedBackColor2 = new Color[] {
			Color.FromArgb(192, 198, 205),  // Blue
			Color.FromArgb(182, 204, 230),  // Silver
			Color.FromArgb(66, 66, 66),     // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ControlText        // White
		};

		/// <summary>
		/// Same entries as officeNavBarItemSelectedBorderColor.
		/// </summary>
		private static Color[] officeNavBarItemPressedBorderColor = new Color[] {
			Color.FromArgb(161, 169, 179),  // Blue
			Color.FromArgb(133, 158, 191),  // Silver
			Color.FromArgb(46, 46, 46),    // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ControlText        // White

		};

		/// <summary>
		/// Color.Empty in the three Office slots. Empty reports IsEmpty as true, unlike
		/// Transparent, which is a named color with alpha zero.
		/// </summary>
		private static Color[] officeNavBarItemPressedBorderColor2 = new Color[] {
			Color.Empty,  // Blue
			Color.Empty,  // Silver
			Color.Empty,  // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ControlText        // White
		};

		/// <summary>
		/// Same entries as officeNavBarItemSelectedForeColor.
		/// </summary>
		private static Color[] officeNavBarItemPressedForeColor = new Color[] {
			Color.Black, // Blue
			Color.FromArgb(0, 25, 56), // Silver
			Color.White, // Black
			Color.White, // BlueWithSystemColors
			SystemColors.ControlText  // White
		};

		/// <summary>
		/// 240,242,247 Blue, 222,236,247 Silver, 127,127,127 Black. The fifth slot uses Window.
		/// </summary>
		private static Color[] officeNavBarItemGlowColor = new Color[] {
			Color.FromArgb(240, 242, 247),   // Blue
			Color.FromArgb(222, 236, 247),   // Silver
			Color.FromArgb(127, 127, 127),   // Black
			Color.White,                     // BlueWithSystemColors
			SystemColors.Window              // White
		};

		/// <summary>
		/// Named White in the first four slots. The fifth uses Window.
		/// </summary>
		private static Color[] officeNavBarPeekBackColor = new Color[] {
			Color.White,                     // Blue
			Color.White,                     // Silver
			Color.White,                     // Black
			Color.White,                     // BlueWithSystemColors
			SystemColors.Window              // White
		};

		/// <summary>
		/// The Office slots match officeNavBarItemSelectedBorderColor. The fifth slot uses
		/// ControlText.
		/// </summary>
		private static Color[] officeNavBarPeekBorderColor = new Color[] {
			Color.FromArgb(161, 169, 179),   // Blue
			Color.FromArgb(133, 158, 191),   // Silver
			Color.FromArgb(46, 46, 46),      // Black
			Color.White,                     // BlueWithSystemColors
			SystemColors.ControlText         // White
		};

		/// <summary>
		/// Named White in the first four slots. The fifth uses Menu.
		/// </summary>
		private static Color[] officeNavBarMenuBackColor = new Color[] {
			Color.White,                     // Blue
			Color.White,                     // Silver
			Color.White,                     // Black
			Color.White,                     // BlueWithSystemColors
			SystemColors.Menu                // White
		};

		/// <summary>
		/// 32,59,92 in the Office slots, within 2 per channel of the 30,57,91 used by
		/// menuItemForeColor. The fifth slot uses MenuText.
		/// </summary>
		private static Color[] officeNavBarMenuForeColor = new Color[] {
			Color.FromArgb(32, 59, 92),    // Blue
			Color.FromArgb(32, 59, 92),    // Silver
			Color.FromArgb(32, 59, 92),    // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.MenuText            // White
		};

		/// <summary>
		/// 168,172,177 in the Office slots. The fifth slot uses ActiveBorder.
		/// </summary>
		private static Color[] officeNavBarMenuBorderColor = new Color[] {
			Color.FromArgb(168, 172, 177), // Blue
			Color.FromArgb(168, 172, 177), // Silver
			Color.FromArgb(168, 172, 177), // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ActiveBorder            // White
		};

		/// <summary>
		/// 161,161,161 in the Office slots. The fifth slot uses MenuText.
		/// </summary>
		private static Color[] officeNavBarMenuSeparatorColor = new Color[] {
			Color.FromArgb(161, 161, 161), // Blue
			Color.FromArgb(161, 161, 161), // Silver
			Color.FromArgb(161, 161, 161), // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.MenuText            // White
		};

		/// <summary>
		/// 255,228,130 in the Office slots. The fifth slot uses MenuHighlight.
		/// </summary>
		private static Color[] officeNavBarHotTrackedMenuItemBackColor = new Color[] {
			Color.FromArgb(255, 228, 130), // Blue
			Color.FromArgb(255, 228, 130), // Silver
			Color.FromArgb(255, 228, 130), // Black
			Color.White,                     // BlueWithSystemColors
			SystemColors.MenuHighlight       // White
		};

		/// <summary>
		/// 253,241,192 in the Office slots. The fifth slot also uses MenuHighlight.
		/// </summary>
		private static Color[] officeNavBarHotTrackedMenuItemBackColor2 = new Color[] {
			Color.FromArgb(253, 241, 192),  // Blue
			Color.FromArgb(253, 241, 192),  // Silver
			Color.FromArgb(253, 241, 192),  // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.MenuHighlight       // White
		};

		/// <summary>
		/// Same entries as officeNavBarMenuForeColor.
		/// </summary>
		private static Color[] officeNavBarHotTrackedMenuItemForeColor = new Color[] {
			Color.FromArgb(32, 59, 92),    // Blue
			Color.FromArgb(32, 59, 92),    // Silver
			Color.FromArgb(32, 59, 92),    // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.MenuText           // White
		};

		/// <summary>
		/// 242,201,89 in the Office slots, one blue step from buttonHighlightBorderColor's
		/// 242,201,88. The fifth slot uses ActiveBorder.
		/// </summary>
		private static Color[] officeNavBarHotTrackedMenuItemBorderColor = new Color[] {
			Color.FromArgb(242, 201, 89), // Blue
			Color.FromArgb(242, 201, 89), // Silver
			Color.FromArgb(242, 201, 89), // Black
			Color.White,                    // BlueWithSystemColors
			SystemColors.ActiveBorder            // White
		};

		/// <summary>
		/// 255,250,232 in the Office slots. The fourth slot is White and the fifth Transparent.
		/// </summary>
		private static Color[] officeNavBarHotTrackedMenuItemBorderColor2 = new Color[] {
			Color.FromArgb(255, 250, 232),  // Blue
			Color.FromArgb(255, 250, 232),  // Silver
			Color.FromArgb(255, 250, 232),  // Black
			Color.White,                    // BlueWithSystemColors
			Color.Transparent           // White
		};

		#endregion // Color Scheme Definitions		

		#region Color Scheme Mapping

		/// <summary>
		/// Static field of the class's own type, starting as null. The static constructor shown
		/// does not assign it, so code that reads it must allow for null.
		/// </summary>
		static Office2010ColorTable colors = null;

		/// <summary>
		/// Starts as Default. colorSchemeResolved below is a separate field with the same starting
		/// value.
		/// </summary>
		private static Office2010ColorScheme colorScheme = Office2010ColorScheme.Default;
		/// <summary>
		/// Starts at 0, which in the five-entry arrays above is the slot labelled Blue.
		/// </summary>
		private static int colorSchemeIndex = 0;
		/// <summary>
		/// Starts at Default like colorScheme, before UpdateResolvedValues runs in the static
		/// constructor.
		/// </summary>
		private static Office2010ColorScheme colorSchemeResolved = Office2010ColorScheme.Default;
		/// <summary>
		/// Starts as Color.Empty, as does customBlendColor below.
		/// </summary>
		private static Color customBlendColorResolved = Color.Empty;
		/// <summary>
		/// Built once per type with EventHandler as the delegate type and EventArgs as the argument
		/// type. Being static, it lives as long as the type does.
		/// </summary>
		private static WeakReferenceMulticastDelegate<EventArgs> colorSchemeChanged = new WeakReferenceMulticastDelegate<EventArgs>(typeof(EventHandler));
		/// <summary>
		/// Starts false, while isCustomRefreshNeeded starts true.
		/// </summary>
		private static bool isNonThemeRefreshNeeded = false;
		/// <summary>
		/// Reads Utilities.IsHighContrast once, when the type's static fields are initialized, so
		/// it records the setting at that moment.
		/// </summary>
		private static bool lastIsHighContrast = Utilities.IsHighContrast;
		/// <summary>
		/// Starts as Color.Empty, whose IsEmpty is true.
		/// </summary>
		private static Color customBlendColor = Color.Empty;
		/// <summary>
		/// Starts true, unlike isNonThemeRefreshNeeded.
		/// </summary>
		private static bool isCustomRefreshNeeded = true;

		#endregion Color Scheme Mapping

		#region Support Structures

		// Static constructor to ensure we listen to user preference changes
		//
		static Office2010ColorTable()
		{
			// Static field initializers in this part run first, in textual order, so the arrays
			// and flags are set when this runs. It sits outside the try block: an exception here
			// escapes the static constructor as a TypeInitializationException and leaves the type
			// unusable.
			UpdateResolvedValues(false, false);

			// Listen for system changes in "user preference", the event which indicates that the 
			// system colors may have been altered while the application was running.
			//
			try
			{
				// UserPreferenceChanged is a static event and the handler is a static method, so
				// no instance is kept alive by it, and nothing here removes it. If subscribing
				// throws, the catch swallows the error, type initialization still succeeds, and
				// the class gets no preference-change notifications.
				Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
			}
			catch (Exception)
			{
				/* Suppress errors - commonly caught when running a windows service
                 * that attempts to register for events that are only supported within user-mode
                 * Processes */
			}
		}
		
		#endregion Support Structures
				
		#endregion Client-side code
		#endregion Color Creation Code
	}
}
