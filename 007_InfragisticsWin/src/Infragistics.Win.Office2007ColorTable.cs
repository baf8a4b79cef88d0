/*
 * Fills the Office 2007-style color table's static palette once, when the type is first
 * initialized, and then sets up the shared scheme state and a system-event hook. Every array built
 * here has five entries. The fourth entry is always Color.White. The fifth is mostly a
 * SystemColors value, though some use fixed, transparent, black or white colors. After the
 * palette, the static constructor resets the scheme, blend-color and refresh state, records the
 * high-contrast setting, and calls UpdateResolvedValues with those defaults. It then subscribes to
 * SystemEvents.UserPreferenceChanged and ignores any failure, so that type initialization cannot
 * fail on that step.
 */
#region Using directives

using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

#endregion

namespace Infragistics.Win
{
	#region Office2007ColorTable
	
	/// <summary>
	/// A color table that specifies normalized colors for the Microsoft Office 2007-like user interface.
	/// </summary>
	public sealed partial class Office2007ColorTable : MicrosoftColorTable
	{
		/// <summary>
		/// Runs once, before the first use of any static member, so every array below exists before
		/// any instance or static accessor reads it. An exception escaping this constructor would
		/// surface as a TypeInitializationException and leave the type unusable for the rest of the
		/// process, which is why the final event hookup is wrapped in try/catch. The arrays must be
		/// filled before UpdateResolvedValues is called at the end, because that call runs against
		/// the static state assigned here.
		/// </summary>
		static Office2007ColorTable()
		{
			// Three-argument FromArgb sets alpha to 255, so the first three entries are opaque.
			// For example, 0xe3, 0xef, 0xff gives red 227, green 239, blue 255. Every component
			// literal in this method lies within 0 to 255, so none of these FromArgb calls throws
			// ArgumentException. The fifth entry, SystemColors.Control, is a known color whose
			// ARGB value is looked up from the system palette when it is read, not fixed here.
			toolbarGradientLight = new Color[] {	Color.FromArgb(0xe3, 0xef, 0xff),
																												Color.FromArgb(0xcd, 0xD0, 0xD5),
		                                                                                                           Color.FromArgb(0xf2, 0xf2, 0xf2),
		                                                                                                           Color.White,
		                                                                                                           SystemColors.Control };

			// Each entry is darker than the same slot in toolbarGradientLight. For example, the
			// first slot drops from red 0xe3 (227) to 0xb1 (177), while the fourth and fifth
			// entries stay White and SystemColors.Control. That makes the two arrays' shared slots
			// identical in those positions.
			toolbarGradientDark = new Color[] {	Color.FromArgb(0xb1, 0xd3, 0xff),
																											Color.FromArgb(0x94, 0x9C, 0xA6),
		                                                                                                        Color.FromArgb(0x99, 0x97, 0xB5),
		                                                                                                        Color.White,
		                                                                                                        SystemColors.Control };

			// The second entry, 0x53 in each channel (83), is far darker than its neighbours. This
			// is one of several arrays in which the second slot holds a dark gray where the first
			// and third are light.
			mainMenuBarGradientLight = new Color[] { Color.FromArgb(0xbf, 0xdb, 0xff),
																                                           Color.FromArgb(0x53, 0x53, 0x53),
		                                                                                 Color.FromArgb(0xe2, 0xe2, 0xe2),
		                                                                                 Color.White,
		                                                                                 SystemColors.Control };

			// Holds exactly the same five values as mainMenuBarGradientLight. Any gradient drawn
			// between the two therefore shows a single flat color per slot, and changing one array
			// without the other would introduce a visible gradient.
			mainMenuBarGradientDark = new Color[] {	Color.FromArgb(0xbf, 0xdb, 0xff),
                                                                            Color.FromArgb(0x53, 0x53, 0x53),
		                                                                        Color.FromArgb(0xe2, 0xe2, 0xe2),
		                                                                          Color.White,
		                                                                                SystemColors.Control };

			// Shares its first two entries with the main-menu-bar arrays, 0xbfdbff and 0x535353.
			// The third entry differs: 0xd0, 0xd4, 0xdd.
			dockAreaGradientLight = new Color[] {	Color.FromArgb(0xbf, 0xdb, 0xff),
		    																			Color.FromArgb(0x53, 0x53, 0x53),
		                                                                                 Color.FromArgb(0xd0, 0xd4, 0xdd),
		                                                                                 Color.White,
		                                                                                 SystemColors.Control };

			// Identical to dockAreaGradientLight in all five entries, so the light and dark ends
			// of this pair give one flat color for each slot.
			dockAreaGradientDark = new Color[] {	Color.FromArgb(0xbf, 0xdb, 0xff),
																			Color.FromArgb(0x53, 0x53, 0x53),
		                                                                                Color.FromArgb(0xd0, 0xd4, 0xdd),
		                                                                                Color.White,
		                                                                                SystemColors.Control };

			// The three fixed entries are opaque light tones. The third, 0xB3, 0xB2, 0xC8, has a
			// blue component 0x16 (22) above its red.
			quickCustomizeGradientLight = new Color[] {	Color.FromArgb(0xD7, 0xE8, 0xFF),
																                                            Color.FromArgb(0xB2, 0xB7, 0xBF),
																	                            Color.FromArgb(0xB3, 0xB2, 0xC8),
		                                                                                        Color.White,
		                                                                                         SystemColors.Control };

			// Darker counterpart to quickCustomizeGradientLight, slot for slot. For example, the
			// first slot goes from 0xD7, 0xE8, 0xFF to 0x74, 0xA1, 0xDC. Both arrays end in White
			// and SystemColors.Control.
			quickCustomizeGradientDark = new Color[] {	Color.FromArgb(0x74, 0xA1, 0xDC),
																								Color.FromArgb(0x51, 0x58, 0x62),
																								Color.FromArgb(0x79, 0x77, 0x94),
		                                                                                        Color.White,
		                                                                                         SystemColors.Control };

			// Opens with 0xE3, 0xEF, 0xFE. Its fifth entry, SystemColors.Control, follows the
			// system palette when read, unlike the three fixed entries before it.
			popupMenuToolOpenGradientLight = new Color[] {	Color.FromArgb(0xE3, 0xEF, 0xFE),
                                                                                    
																								Color.FromArgb(0x91, 0x99, 0xA4),
																								Color.FromArgb(0xE8, 0xE9, 0xF1),
		                                                                                        Color.White,
		                                                                                     SystemColors.Control };

			// Each fixed slot is darker than in popupMenuToolOpenGradientLight. For example, the
			// second slot falls from 0x91, 0x99, 0xA4 to 0x65, 0x6E, 0x7A, a drop of 0x2C (44) in
			// each channel.
			popupMenuToolOpenGradientDark = new Color[] {	Color.FromArgb(0x99, 0xBF, 0xF0),
                                                                                   
																								Color.FromArgb(0x65, 0x6E, 0x7A),
																								Color.FromArgb(0xB1, 0xb0, 0xC6),
		                                                                                        Color.White,
		                                                                                    SystemColors.Control };

			// All three fixed entries are pale, each channel at or above 0xd2 (210).
			menuIconAreaExpandedGradientLight = new Color[] {	
																										Color.FromArgb(0xd7, 0xe3, 0xea),												
																										Color.FromArgb(0xd2, 0xd5, 0xda),
																										Color.FromArgb(0xd7, 0xd7, 0xe2),
		                                                                                                Color.White,
		                                                                                                 SystemColors.Control };

			// Shares its first entry, 0xd7, 0xe3, 0xea, with menuIconAreaExpandedGradientLight.
			// Only the second and third slots darken, so slot zero stays flat between the pair.
			menuIconAreaExpandedGradientDark = new Color[] {	
																									Color.FromArgb(0xd7, 0xe3, 0xea),
																									Color.FromArgb(0xbA, 0xc0, 0xc7),
																									Color.FromArgb(0x80, 0x7E, 0x9E),
		                                                                                            Color.White,
		                                                                                            SystemColors.Control };

			// The second and third entries are the same neutral gray, 0xef (239) in every channel.
			menuIconAreaGradientLight = new Color[] {	
																							Color.FromArgb(0xe9, 0xee, 0xee),
																							Color.FromArgb(0xef, 0xef, 0xef),
																							Color.FromArgb(0xef, 0xef, 0xef),
		                                                                                    Color.White,
		                                                                                    SystemColors.Control };

			// Identical to menuIconAreaGradientLight in all five entries, so the pair yields no
			// change from light to dark in any slot.
			menuIconAreaGradientDark = new Color[] {	
																							Color.FromArgb(0xe9, 0xee, 0xee),
																							Color.FromArgb(0xef, 0xef, 0xef),
																							Color.FromArgb(0xef, 0xef, 0xef),
		                                                                                    Color.White,
		                                                                                    SystemColors.Control };

			// Fixed entries are light. The second, 0x90, 0x99, 0xa3, is the darkest of the three.
			menuExpandButtonGradientLight = new Color[] {	Color.FromArgb(0xe3, 0xee, 0xff),
																								Color.FromArgb(0x90, 0x99, 0xa3),
																								Color.FromArgb(0xe4, 0xe4, 0xee),
		                                                                                        Color.White,
		                                                                                        SystemColors.Control };

			// Darker counterpart to menuExpandButtonGradientLight. For example, the first slot
			// goes from 0xe3, 0xee, 0xff to 0x89, 0xB4, 0xED.
			menuExpandButtonGradientDark = new Color[] {	Color.FromArgb(0x89, 0xB4, 0xED),
																								Color.FromArgb(0x64, 0x6D, 0x79),
																								Color.FromArgb(0xb0, 0xae, 0xc5),
		                                                                                        Color.White,
		                                                                                        SystemColors.Control };

			// Unlike most arrays here, the fifth entry is SystemColors.Window rather than Control.
			// The first two fixed entries are the same gray, 0xf6 (246) in each channel.
			menuDroppedBackColor = new Color[] { Color.FromArgb(0xf6, 0xf6, 0xf6),
																											Color.FromArgb(0xf6, 0xf6, 0xf6),
		                                                                             Color.FromArgb(0xfd, 0xfa, 0xff),
		                                                                             Color.White,
		                                                                             SystemColors.Window };

			// All three fixed slots hold the same orange, 0xff, 0xb8, 0x5e (255, 184, 94). The
			// fifth entry is SystemColors.Highlight, the system selection color.
			highlightPressedGradientLight = new Color[] {	Color.FromArgb(0xff, 0xb8, 0x5e),
                                                                                              
																								Color.FromArgb(0xff, 0xb8, 0x5e),
																								Color.FromArgb(0xff, 0xb8, 0x5e),
		                                                                                        Color.White,
		                                                                                         SystemColors.Highlight };

			// All three fixed slots hold 0xfc, 0x97, 0x3d. Against highlightPressedGradientLight,
			// the green component falls from 0xb8 (184) to 0x97 (151).
			highlightPressedGradientDark = new Color[] {	Color.FromArgb(0xfc, 0x97, 0x3d),
                                                                              
																							Color.FromArgb(0xfc, 0x97, 0x3d),             
																							Color.FromArgb(0xfc, 0x97, 0x3d),
		                                                                                    Color.White,
		                                                                                     SystemColors.Highlight };

			// Repeats highlightPressedGradientLight's orange in all three fixed slots. The hex
			// digits differ only in letter case (0xB8, 0x5E), which C# treats as the same values.
			highlightMouseDownGradientLight = new Color[] {	Color.FromArgb(0xff, 0xb8, 0x5e),
                                                                                        
																								Color.FromArgb(0xff, 0xB8, 0x5e),             
																								Color.FromArgb(0xff, 0xB8, 0x5E),
		                                                                                        Color.White,
		                                                                                         SystemColors.Highlight };

			// Same five values as highlightPressedGradientDark.
			highlightMouseDownGradientDark = new Color[] {	Color.FromArgb(0xfc, 0x97, 0x3d),
                                                                                      
																								Color.FromArgb(0xfc, 0x97, 0x3d),             
																								Color.FromArgb(0xfc, 0x97, 0x3d),
		                                                                                        Color.White,
		                                                                                        SystemColors.Highlight };

			// A single pale yellow, 0xff, 0xF5, 0xCC, fills the first three slots. The fifth entry
			// falls back to SystemColors.Highlight.
			highlightNotPressedGradientLight = new Color[] {Color.FromArgb(0xff, 0xF5, 0xCC),
                                                                              
																								Color.FromArgb(0xff, 0xF5, 0xCC),            
																								Color.FromArgb(0xff, 0xF5, 0xCC),
		                                                                                        Color.White,
		                                                                                        SystemColors.Highlight };

			// A single color, 0xff, 0xdb, 0x75, fills the first three slots. It is darker in green
			// and blue than highlightNotPressedGradientLight.
			highlightNotPressedGradientDark = new Color[] { Color.FromArgb(0xff, 0xdb, 0x75),
                                                                               
																								Color.FromArgb(0xff, 0xDB, 0x75),            
																								Color.FromArgb(0xff, 0xDB, 0x75),
		                                                                                        Color.White,
		                                                                                        SystemColors.Highlight };

			// The first entry, 0xff, 0xf8, 0xed, differs from the next two, 0xff, 0xF8, 0xD3, only
			// in blue: 237 against 211.
			highlightQuickCustomizeGradientLight = new Color[] {Color.FromArgb(0xff, 0xf8, 0xed),
                                                                                           
																									Color.FromArgb(0xff, 0xF8, 0xD3),            
																									Color.FromArgb(0xff, 0xF8, 0xD3),
		                                                                                            Color.White,
		                                                                                             SystemColors.Highlight };

			// The first three slots all hold 0xff, 0xc1, 0x76.
			highlightQuickCustomizeGradientDark = new Color[] { Color.FromArgb(0xff, 0xc1, 0x76),
                                                                               
																									Color.FromArgb(0xff, 0xC1, 0x76),            
																									Color.FromArgb(0xff, 0xC1, 0x76),
		                                                                                            Color.White,
		                                                                                             SystemColors.Highlight };

			// The first three slots all hold 0xff, 0xe7, 0xa2, and the fifth is
			// SystemColors.Highlight.
			highlightQuickCustomizeFloating = new Color[] {	Color.FromArgb(0xff, 0xe7, 0xa2),
																								Color.FromArgb(0xff, 0xE7, 0xA2),            
																								Color.FromArgb(0xff, 0xE7, 0xA2),
		                                                                                        Color.White,
		                                                                                     SystemColors.Highlight };

			// Contains the same five values as highlightQuickCustomizeFloating.
			highlightPopupMenuItem = new Color[] {	Color.FromArgb(0xff, 0xe7, 0xa2),
			                                                                            Color.FromArgb(0xff, 0xE7, 0xA2),
		                                                                                Color.FromArgb(0xff, 0xE7, 0xA2),
		                                                                                Color.White,
		                                                                                SystemColors.Highlight };

			// The first three slots hold one color, 0xff, 0xcf, 0x92. The lower-case and
			// upper-case hex digits (0xcf, 0xCf, 0xCF) are the same number, 207.
			pressedGradientLight = new Color[] {Color.FromArgb(0xff, 0xcf, 0x92),
		    																		Color.FromArgb(0xff, 0xCf, 0x92),            
																					Color.FromArgb(0xff, 0xCF, 0x92),
		                                                                            Color.White,
		                                                                                   SystemColors.Highlight };

			// The first three slots hold 0xff, 0xaf, 0x49, a deeper orange than
			// pressedGradientLight. Green drops from 207 to 175.
			pressedGradientDark = new Color[] {	Color.FromArgb(0xff, 0xaf, 0x49),
		                                                                            Color.FromArgb(0xff, 0xAF, 0x49),         
																					Color.FromArgb(0xff, 0xAF, 0x49),
		                                                                            Color.White,
		                                                                                 SystemColors.Highlight };

			// The third entry, 0xfe, 0x80, 0x3e, differs from the first two, 0xff, 0xab, 0x3f. It
			// is most visibly lower in green: 128 against 171.
			addRemoveHighlight = new Color[] {	Color.FromArgb(0xff, 0xab, 0x3f),
																					Color.FromArgb(0xff, 0xAB, 0x3F),         
																					Color.FromArgb(0xfe, 0x80, 0x3e),
		                                                                            Color.White,
		                                                                                  SystemColors.Highlight };


			// Pale blue-gray entries. The fifth entry is SystemColors.Control rather than
			// Highlight, unlike addRemoveHighlight just above.
			addRemoveOpenHighlight = new Color[] {	Color.FromArgb(0xd6, 0xe8, 0xff),
																						Color.FromArgb(0xdd, 0xe0, 0xe3),         
																						Color.FromArgb(0xd0, 0xd4, 0xd9),
		                                                                                 Color.White,
		                                                                                        SystemColors.Control };

			// Five entries: three fixed mid-tones, then White and SystemColors.Control. The
			// second, 0x4C, 0x53, 0x5C, is the darkest.
			toolbarUnderline = new Color[]
                {	
					Color.FromArgb(0x6F, 0x9D, 0xD9),
                    Color.FromArgb(0x4C, 0x53, 0x5C),
					Color.FromArgb(0x7c, 0x7c, 0x94),
					Color.White,
					SystemColors.Control 
                };

			// The fifth entry uses SystemColors.ControlDark instead of Control. The fixed entries
			// are darker than most in this table; for example, the first is 0x37, 0x64, 0xA0.
			floatingToolbarCaption = new Color[]
                {	
					Color.FromArgb(0x37, 0x64, 0xA0),
                    Color.FromArgb(0x49, 0x53, 0x5C),
					Color.FromArgb(0x7A, 0x79, 0x99),
					Color.White,
					SystemColors.ControlDark 
                };

			// The three fixed entries are pure white, 0xff in each channel, so only the fifth
			// entry, SystemColors.ControlLightLight, differs from Color.White.
			floatingToolbarCaptionText = new Color[]
                {	
					Color.FromArgb(0xff, 0xff, 0xff),
                    Color.FromArgb(0xff, 0xff, 0xff),
					Color.FromArgb(0xff, 0xff, 0xff),
					Color.White,
					SystemColors.ControlLightLight 
                };

			// The first three slots all hold 0xff, 0xab, 0x3f, the same orange as the first slot
			// of addRemoveHighlight.
			toolBorder = new Color[]
                {	
					Color.FromArgb(0xff, 0xab, 0x3f),
                    Color.FromArgb(0xff, 0xAB, 0x3F),
					Color.FromArgb(0xff, 0xAB, 0x3F),
					Color.White,
					SystemColors.Control  
                };

			// The first three slots all hold 0xfb, 0x8C, 0x3C.
			toolBorderMouseDown = new Color[]
                {	
					Color.FromArgb(0xfb, 0x8C, 0x3C),
                    Color.FromArgb(0xfb, 0x8C, 0x3C),
					Color.FromArgb(0xfb, 0x8C, 0x3C),
					Color.White,
					SystemColors.Control   
                };

			// The first three slots all hold 0xfc, 0xbd, 0x69. The fifth entry is
			// SystemColors.Highlight, while toolBorder and toolBorderMouseDown use Control there.
			toolBorderHighlight = new Color[]
                {	
					Color.FromArgb(0xfc, 0xbd, 0x69),
                    Color.FromArgb(0xfc, 0xbd, 0x69),
					Color.FromArgb(0xfc, 0xbd, 0x69),
					Color.White,
					SystemColors.Highlight    
                };

			// Mid-tone fixed entries. The fifth entry, SystemColors.ControlText, follows the
			// system's text color.
			popupMenuBorder = new Color[]
                {	
					Color.FromArgb(0x65, 0x93, 0xcf),
                    Color.FromArgb(0x91, 0x99, 0xa4),
					Color.FromArgb(0x7c, 0x7c, 0x94),
					Color.White,
					SystemColors.ControlText     
                };

			// The second entry, 0x37, 0x3c, 0x43, is close to black. The first, 0x6f, 0x9d, 0xd9,
			// matches toolbarUnderline's first entry.
			grabHandleDarkSquare = new Color[]
                {	
					Color.FromArgb(0x6f, 0x9d, 0xd9),
                    Color.FromArgb(0x37, 0x3c, 0x43),
					Color.FromArgb(0x54, 0x54, 0x75),
					Color.White,
					SystemColors.ControlText      
                };
				
			// The three fixed entries are pure white. The fifth, SystemColors.ControlText, is the
			// only non-white entry in the array.
			grabHandleLightSquare = new Color[]
                {	
					Color.FromArgb(0xff, 0xff, 0xff),
                    Color.FromArgb(0xff, 0xff, 0xff),
					Color.FromArgb(0xff, 0xff, 0xff),
					Color.White,
					SystemColors.ControlText     
                };

			// The fifth entry is Color.White rather than a system color. Four of the five entries
			// are white, and the second, 0xdd, 0xe0, 0xe3, is the only exception.
			separatorLight = new Color[]
                {	
					Color.FromArgb(0xff, 0xff, 0xff),
                    Color.FromArgb(0xdd, 0xe0, 0xe3),
					Color.FromArgb(0xff, 0xff, 0xff),
					Color.White,
					Color.White    
                };

			// Darker counterpart to separatorLight. For example, the first slot goes from pure
			// white to 0x9a, 0xc6, 0xff, and the fifth moves to SystemColors.ControlDark.
			separatorDark = new Color[]
                {	
					Color.FromArgb(0x9a, 0xc6, 0xff),
                    Color.FromArgb(0x91, 0x99, 0xa4),
					Color.FromArgb(0x6e, 0x6d, 0x8f),
					Color.White,
					SystemColors.ControlDark          
                };

			// The lightest of the three corner-shadow arrays that follow.
			toolbarCornerShadowLight = new Color[]
                {	
					Color.FromArgb(0xD1, 0xE5, 0xff),
                    Color.FromArgb(0x8f, 0x91, 0x94),
					Color.FromArgb(0xe5, 0xe5, 0xef),
					Color.White,
					SystemColors.Control          
                };
			
			// Shares its first entry, 0xD1, 0xE5, 0xff, with toolbarCornerShadowLight. Only slots
			// two and three darken; for example, the second goes from 0x8f, 0x91, 0x94 to 0x87,
			// 0x8A, 0x8D.
			toolbarCornerShadowMedium = new Color[]
                {	
					Color.FromArgb(0xD1, 0xE5, 0xff),
                    Color.FromArgb(0x87, 0x8A, 0x8D),
					Color.FromArgb(0xd7, 0xd6, 0xe3),
					Color.White,
					SystemColors.Control          
                };

			// The darkest of the three corner-shadow arrays in every fixed slot. For example, the
			// second slot falls to 0x50, 0x53, 0x58.
			toolbarCornerShadowDark = new Color[]
                {	
					Color.FromArgb(0x73, 0xbc, 0xec),
                    Color.FromArgb(0x50, 0x53, 0x58),
					Color.FromArgb(0x76, 0x74, 0x92),
					Color.White,
					SystemColors.Control          
                };


			// The first three slots all hold 0xff, 0xd8, 0x93.
			quickCustomizeOpenGradientLight = new Color[] {	Color.FromArgb(0xff, 0xd8, 0x93),
                                                                                                Color.FromArgb(0xff, 0xD8, 0x93),
																								Color.FromArgb(0xff, 0xD8, 0x93),
		                                                                                        Color.White,
		                                                                                          SystemColors.Control };

			// The first three slots all hold 0xfe, 0x8f, 0x4c, a deeper orange than
			// quickCustomizeOpenGradientLight.
			quickCustomizeOpenGradientDark = new Color[] {	Color.FromArgb(0xfe, 0x8f, 0x4c),
                                                                                               Color.FromArgb(0xfe, 0x8F, 0x4C),
																								Color.FromArgb(0xfe, 0x8F, 0x4C),
		                                                                                        Color.White,
		                                                                                           SystemColors.Control };

			// Holds the same five values as addRemoveOpenHighlight.
			quickCustomizeOpenFloating = new Color[] { Color.FromArgb(0xd6, 0xe8, 0xff),
                                                                                           Color.FromArgb(0xdd, 0xe0, 0xe3),
																							Color.FromArgb(0xd0, 0xd4, 0xd9),
		                                                                                    Color.White,
		                                                                                     SystemColors.Control };

			// The third entry, 0xff, 0xC0, 0x6f, is close to but not equal to the first two, 0xff,
			// 0xbd, 0x69. Green and blue are higher by 3 and 6.
			menuItemCheckmark = new Color[] {	Color.FromArgb(0xff, 0xbd, 0x69),
																					Color.FromArgb(0xff, 0xBD, 0x69),
																					Color.FromArgb(0xff, 0xC0, 0x6f),
		                                                                            Color.White,
		                                                                                 SystemColors.Highlight };
																					

			// Holds the same five values as addRemoveHighlight.
			menuItemCheckmarkHighlight = new Color[] { Color.FromArgb(0xff, 0xab, 0x3f),
                                                                                            Color.FromArgb(0xff, 0xAB, 0x3F),
																							Color.FromArgb(0xfe, 0x80, 0x3e),
		                                                                                    Color.White,
		                                                                                     SystemColors.Highlight };

			// The second and third entries are the same gray-blue, 0xba, 0xbf, 0xc5.
			tearawayStrip = new Color[] {	Color.FromArgb(0x9a, 0xc6, 0xff),
																				Color.FromArgb(0xba, 0xbf, 0xc5),
																				Color.FromArgb(0xba, 0xbf, 0xc5),
		                                                                       Color.White,
		                                                                             SystemColors.Control };

			// The second entry, 0x53 in each channel, repeats the dark gray used in the
			// main-menu-bar and dock-area arrays.
			floatingControlContainerToolbar = new Color[] { Color.FromArgb(0xc2, 0xdc, 0xff),
                                                                                               Color.FromArgb(0x53, 0x53, 0x53),
																								Color.FromArgb(0x7d, 0x7d, 0x80),
		                                                                                        Color.White,
		                                                                                                 SystemColors.Control };

			// The fifth entry uses SystemColors.ControlDark. The first entry, 0x65, 0x93, 0xcf,
			// matches popupMenuBorder's first entry.
			outlookNavPaneBorder = new Color[] { Color.FromArgb(0x65, 0x93, 0xcf),
                                                                                     Color.FromArgb(0x4c, 0x53, 0x5c),
																					Color.FromArgb(0x6f, 0x70, 0x74),
		                                                                                Color.White,
		                                                                                 SystemColors.ControlDark };

			// Pale fixed entries, each channel at or above 0xe3 (227).
			outlookNavPaneCurrentGroupHeaderGradientLight = new Color[] { Color.FromArgb(0xe3, 0xef, 0xff),
                                                                                                              Color.FromArgb(0xf0, 0xf1, 0xf2),
																											Color.FromArgb(0xf6, 0xf7, 0xf8),
		                                                                                                      Color.White,
		                                                                                                         SystemColors.Control };

			// Darker counterpart to outlookNavPaneCurrentGroupHeaderGradientLight. For example,
			// the first slot goes from 0xe3, 0xef, 0xff to 0xAF, 0xD2, 0xFF.
			outlookNavPaneCurrentGroupHeaderGradientDark = new Color[] { Color.FromArgb(0xAF, 0xD2, 0xFF),
                                                                                                             Color.FromArgb(0xBD, 0xC2, 0xC9),
																											 Color.FromArgb(0xDA, 0xDF, 0xE6),
		                                                                                                     Color.White,
		                                                                                                        SystemColors.Control };

			// Dark text tones. The first entry, 0x08, 0x37, 0x72, has red at only 8, and the fifth
			// entry is SystemColors.ControlText.
			outlookNavPaneCurrentGroupHeaderForecolor = new Color[] { Color.FromArgb(0x08,0x37,0x72),
                                                                                                          Color.FromArgb(0x37, 0x3c, 0x43),
																										  Color.FromArgb(0x15,0x42,0x8b),
		                                                                                                  Color.White,
		                                                                                                  SystemColors.ControlText };

			// The first three slots all hold 0xfe, 0xe1, 0x7b, and the fifth is
			// SystemColors.Highlight.
			outlookNavPaneSelectedGroupHeaderGradientLight = new Color[] { Color.FromArgb(0xfe, 0xe1, 0x7b),
                                                                                                               Color.FromArgb(0xfe, 0xe1, 0x7b),
                                                                                                               Color.FromArgb(0xfe, 0xe1, 0x7b),
		                                                                                                       Color.White,
		                                                                                                        SystemColors.Highlight };

			// The first three slots all hold 0xff, 0xab, 0x3f.
			outlookNavPaneSelectedGroupHeaderGradientDark = new Color[] { Color.FromArgb(0xff, 0xab, 0x3f),
                                                                                                                Color.FromArgb(0xff, 0xab, 0x3f),
                                                                                                                Color.FromArgb(0xff, 0xab, 0x3f),
		                                                                                                        Color.White,
		                                                                                                        SystemColors.Highlight };

			// The first three slots are opaque black, 0x00 in each channel. The fifth entry
			// switches to SystemColors.HighlightText, so the last slot follows the system's
			// selected-text color.
			outlookNavPaneSelectedGroupHeaderForecolor = new Color[] { Color.FromArgb(0x00, 0x00, 0x00),
                                                                                                           Color.FromArgb(0x00, 0x00, 0x00),
                                                                                                           Color.FromArgb(0x00, 0x00, 0x00),
		                                                                                                   Color.White,
		                                                                                                   SystemColors.HighlightText };

			// The first three slots all hold 0xff, 0xd3, 0x65.
			outlookNavPaneHotSelectedGroupHeaderGradientLight = new Color[] { Color.FromArgb(0xff, 0xd3, 0x65),
                                                                                                                  Color.FromArgb(0xff, 0xd3, 0x65),
                                                                                                                  Color.FromArgb(0xff, 0xd3, 0x65),
		                                                                                                          Color.White,
		                                                                                                          SystemColors.Highlight };

			// The first three slots all hold 0xfb, 0x8c, 0x3c, the same value as
			// toolBorderMouseDown.
			outlookNavPaneHotSelectedGroupHeaderGradientDark = new Color[] { Color.FromArgb(0xfb, 0x8c, 0x3c),
                                                                                                                 Color.FromArgb(0xfb, 0x8c, 0x3c),
                                                                                                                 Color.FromArgb(0xfb, 0x8c, 0x3c),
		                                                                                                         Color.White,
		                                                                                                         SystemColors.Highlight };

			// Holds the same five values as outlookNavPaneSelectedGroupHeaderForecolor.
			outlookNavPaneHotSelectedGroupHeaderForecolor = new Color[] { Color.FromArgb(0x00, 0x00, 0x00),
                                                                                                              Color.FromArgb(0x00, 0x00, 0x00),
                                                                                                              Color.FromArgb(0x00, 0x00, 0x00),
		                                                                                                      Color.White,
		                                                                                                      SystemColors.HighlightText };

			// The first three slots all hold 0xff, 0xe6, 0x9f.
			outlookNavPaneHotGroupHeaderGradientLight = new Color[] { Color.FromArgb(0xff, 0xe6, 0x9f),
                                                                                                          Color.FromArgb(0xff, 0xe6, 0x9f),
                                                                                                          Color.FromArgb(0xff, 0xe6, 0x9f),
		                                                                                                  Color.White,
		                                                                                                 SystemColors.Highlight };

			// The first three slots all hold 0xff, 0xd7, 0x67.
			outlookNavPaneHotGroupHeaderGradientDark = new Color[] { Color.FromArgb(0xff, 0xd7, 0x67),
                                                                                                         Color.FromArgb(0xff, 0xd7, 0x67),
                                                                                                         Color.FromArgb(0xff, 0xd7, 0x67),
		                                                                                                 Color.White,
		                                                                                                 SystemColors.Highlight };

			// The second and third entries share 0x37, 0x3c, 0x43. The first, 0x20, 0x4d, 0x89, is
			// bluer.
			outlookNavPaneHotGroupHeaderForecolor = new Color[] { Color.FromArgb(0x20, 0x4d, 0x89),
                                                                                                      Color.FromArgb(0x37, 0x3c, 0x43),
                                                                                                      Color.FromArgb(0x37, 0x3c, 0x43),
		                                                                                              Color.White,
		                                                                                                 SystemColors.HighlightText };

			// The first three slots all hold 0xff, 0xbb, 0x67.
			outlookNavPanePressedGroupHeaderGradientLight = new Color[] { Color.FromArgb(0xff, 0xbb, 0x67),
                                                                                                              Color.FromArgb(0xff, 0xbb, 0x67),
                                                                                                              Color.FromArgb(0xff, 0xbb, 0x67),
		                                                                                                      Color.White,
		                                                                                                       SystemColors.Highlight };

			// The same five values as outlookNavPaneHotSelectedGroupHeaderGradientDark.
			outlookNavPanePressedGroupHeaderGradientDark = new Color[] { Color.FromArgb(0xfb, 0x8c, 0x3c),
                                                                                                             Color.FromArgb(0xfb, 0x8c, 0x3c),
                                                                                                             Color.FromArgb(0xfb, 0x8c, 0x3c),
		                                                                                                     Color.White,
		                                                                                                     SystemColors.Highlight };

			// Unlike outlookNavPaneHotGroupHeaderForecolor, the third entry here is 0x4c, 0x53,
			// 0x5c rather than 0x37, 0x3c, 0x43.
			outlookNavPanePressedGroupHeaderForecolor = new Color[] { Color.FromArgb(0x20, 0x4d, 0x89),
                                                                                                          Color.FromArgb(0x37, 0x3c, 0x43),
                                                                                                          Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                                                 Color.White,
		                                                                                                  SystemColors.HighlightText };

			// Three light fixed tones, then White and SystemColors.Control.
			outlookNavPaneGroupHeaderGradientLight = new Color[] {Color.FromArgb(0xc1, 0xdc, 0xff),
                                                                                                       Color.FromArgb(0xdc, 0xdf, 0xe2),
                                                                                                       Color.FromArgb(0xd4, 0xd8, 0xe2),
		                                                                                               Color.White,
		                                                                                                SystemColors.Control };

			// Darker than outlookNavPaneGroupHeaderGradientLight in each fixed slot. For example,
			// the first slot goes from 0xc1, 0xdc, 0xff to 0xAD, 0xD1, 0xFF.
			outlookNavPaneGroupHeaderGradientDark = new Color[] { Color.FromArgb(0xAD, 0xD1, 0xFF),
                                                                                                      Color.FromArgb(0xC7, 0xCB, 0xD1),
                                                                                                      Color.FromArgb(0xC5, 0xC7, 0xD1),
		                                                                                              Color.White,
		                                                                                                         SystemColors.Control };

			// The same first four entries as outlookNavPanePressedGroupHeaderForecolor. The fifth
			// differs: ControlText here, HighlightText there.
			outlookNavPaneGroupHeaderForecolor = new Color[] { Color.FromArgb(0x20, 0x4d, 0x89),
                                                                                                   Color.FromArgb(0x37, 0x3c, 0x43),
                                                                                                   Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                                           Color.White,
		                                                                                           SystemColors.ControlText };

			// The third entry, 0xA8, 0xA7, 0xBF, is much darker than the first two, which stay
			// above 0xE3 (227) in every channel.
			outlookNavPaneSplitterGradientLight = new Color[] { Color.FromArgb(0xE3, 0xEF, 0xFF),
                                                                                                    Color.FromArgb(0xF0, 0xF1, 0xF2),
                                                                                                    Color.FromArgb(0xA8, 0xA7, 0xBF),
		                                                                                            Color.White,
		                                                                                           SystemColors.ControlDark };

			// Darker counterpart to outlookNavPaneSplitterGradientLight. For example, the third
			// slot falls from 0xA8, 0xA7, 0xBF to 0x77, 0x76, 0x97.
			outlookNavPaneSplitterGradientDark = new Color[] { Color.FromArgb(0xB6, 0xD6, 0xFF),
                                                                                                   Color.FromArgb(0xC4, 0xC8, 0xCE),
                                                                                                   Color.FromArgb(0x77, 0x76, 0x97),
		                                                                                           Color.White,
		                                                                                            SystemColors.ControlDark };

			// The fifth entry is Color.Black, a fixed color that does not follow the system
			// palette. The first two entries are identical.
			outlookNavPaneSplitterDarkSquare = new Color[] { Color.FromArgb(0x65, 0x93, 0xcf),
                                                                                                 Color.FromArgb(0x65, 0x93, 0xcf),
                                                                                                 Color.FromArgb(0x7c, 0x7c, 0x7c),
		                                                                                         Color.White,
		                                                                                         Color.Black };

			// The three fixed entries are all 0xf9, 0xf9, 0xfb. The fifth entry is Color.White.
			outlookNavPaneSplitterLightSquare = new Color[] { Color.FromArgb(0xf9, 0xf9, 0xfb),
                                                                                                  Color.FromArgb(0xf9, 0xf9, 0xfb),
                                                                                                  Color.FromArgb(0xf9, 0xf9, 0xfb),
		                                                                                          Color.White,
		                                                                                          Color.White  };

			// The fifth entry repeats the third entry's gray, 0xcc in each channel (204), instead
			// of a system color.
			outlookNavPaneSplitterMiddleSquare = new Color[] { Color.FromArgb(0xad, 0xd1, 0xff),
                                                                                                   Color.FromArgb(0xad, 0xd1, 0xff),
                                                                                                   Color.FromArgb(0xcc, 0xcc, 0xcc),
		                                                                                           Color.White,
		                                                                                           Color.FromArgb(0xcc, 0xcc, 0xcc) };

			// The three fixed entries are pure white. The fifth is SystemColors.Window.
			outlookNavPaneItemAreaBackcolor = new Color[] {	Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                Color.FromArgb(0xff, 0xff, 0xff),
		                                                                                        Color.White,
		                                                                                             SystemColors.Window };

			// The same five values as outlookNavPaneSelectedGroupHeaderGradientLight.
			outlookNavPaneSelectedOverflowButtonGradientLight = new Color[] { Color.FromArgb(0xfe, 0xe1, 0x7b),
                                                                                                                  Color.FromArgb(0xfe, 0xe1, 0x7b),
                                                                                                                  Color.FromArgb(0xfe, 0xe1, 0x7b),
		                                                                                                          Color.White,
		                                                                                                          SystemColors.Highlight };

			// The same five values as outlookNavPaneSelectedGroupHeaderGradientDark.
			outlookNavPaneSelectedOverflowButtonGradientDark = new Color[] { Color.FromArgb(0xff, 0xab, 0x3f),
                                                                                                                 Color.FromArgb(0xff, 0xab, 0x3f),
                                                                                                                 Color.FromArgb(0xff, 0xab, 0x3f),
		                                                                                                         Color.White,
		                                                                                                         SystemColors.Highlight };

			// The first three entries match outlookNavPaneHotGroupHeaderGradientLight. The fifth
			// differs: SystemColors.Control here, Highlight there.
			outlookNavPaneHotOverflowButtonGradientLight = new Color[] { Color.FromArgb(0xff, 0xe6, 0x9f),
                                                                                                             Color.FromArgb(0xff, 0xe6, 0x9f),
                                                                                                             Color.FromArgb(0xff, 0xe6, 0x9f),
		                                                                                                     Color.White,
		                                                                                                      SystemColors.Control };

			// The first three entries match outlookNavPaneHotGroupHeaderGradientDark. The fifth is
			// Control instead of Highlight.
			outlookNavPaneHotOverflowButtonGradientDark = new Color[] { Color.FromArgb(0xff, 0xd7, 0x67),
                                                                                                            Color.FromArgb(0xff, 0xd7, 0x67),
                                                                                                            Color.FromArgb(0xff, 0xd7, 0x67),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.Control };

			// The middle entry, 0xf7, 0xda, 0x7c, differs from the first and third, which are both
			// 0xff, 0xba, 0x67.
			outlookNavPanePressedOverflowButtonGradientLight = new Color[] {	Color.FromArgb(0xff, 0xba, 0x67),
                                                                                                                  Color.FromArgb(0xf7, 0xda, 0x7c),
                                                                                                                  Color.FromArgb(0xff, 0xba, 0x67),
		                                                                                                          Color.White,
		                                                                                                          SystemColors.Highlight };

			// The middle entry is 0xff, 0xd7, 0x67. The first and third are both 0xfb, 0x8c, 0x3c.
			outlookNavPanePressedOverflowButtonGradientDark = new Color[] {	Color.FromArgb(0xfb, 0x8c, 0x3c),
                                                                                                                 Color.FromArgb(0xff, 0xd7, 0x67),
                                                                                                                 Color.FromArgb(0xfb, 0x8c, 0x3c),
		                                                                                                         Color.White,
		                                                                                                         SystemColors.Highlight };

			// Four of the five entries are Color.Transparent, which has alpha 0. Only the fourth
			// is White, so anything filled from the other slots draws nothing visible.
			outlookNavPaneOverflowButtonBackcolor = new Color[] {	Color.Transparent,
                                                                                                        Color.Transparent,
                                                                                                        Color.Transparent,
		                                                                                                Color.White,
		                                                                                                        Color.Transparent };

			// Pale fixed tones; the lowest channel value is 0xE3 (227).
			outlookNavPaneLabelItemGradientLight = new Color[] {	Color.FromArgb(0xE3, 0xEF, 0xFF),
                                                                                                        Color.FromArgb(0xF0, 0xF1, 0xF2),
                                                                                                        Color.FromArgb(0xF2, 0xF4, 0xF4),
		                                                                                                Color.White,
		                                                                                                       SystemColors.Control };

			// Slightly darker than outlookNavPaneLabelItemGradientLight in every fixed slot. For
			// example, the first slot goes from 0xE3, 0xEF, 0xFF to 0xd6, 0xE8, 0xFF.
			outlookNavPaneLabelItemGradientDark = new Color[] { Color.FromArgb(0xd6, 0xE8, 0xFF),
                                                                                                   Color.FromArgb(0xdd, 0xe0, 0xe3),
                                                                                                   Color.FromArgb(0xd5, 0xdb, 0xe7),
		                                                                                           Color.White,
		                                                                                                  SystemColors.Control };

			// The same five values as outlookNavPaneCurrentGroupHeaderForecolor.
			outlookNavPaneItemWithNoImageForeColor = new Color[] {	Color.FromArgb(0x08,0x37,0x72),
                                                                                                            Color.FromArgb(0x37,0x3c,0x43),
                                                                                                            Color.FromArgb(0x15,0x42,0x8b),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.ControlText };

			// The first two entries are pure white. The third, 0xfe, 0xfe, 0xfe, is one step below
			// white in each channel.
			outlookNavPaneHotLabelItemGradientLight = new Color[] { Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                        Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                        Color.FromArgb(0xfe, 0xfe, 0xfe),
		                                                                                                Color.White,
		                                                                                                       SystemColors.Control };

			// Darker than outlookNavPaneHotLabelItemGradientLight in every fixed slot. For
			// example, the second slot goes from white to 0xe8, 0xea, 0xec.
			outlookNavPaneHotLabelItemGradientDark = new Color[] {	Color.FromArgb(0xe3, 0xef, 0xff),
                                                                                                        Color.FromArgb(0xe8, 0xea, 0xec),
                                                                                                        Color.FromArgb(0xE7, 0xEA, 0xEE),
		                                                                                                Color.White,
		                                                                                                      SystemColors.Control };

			// The second and third entries share 0xeb in each channel (235).
			taskPaneScrollButton = new Color[] {	Color.FromArgb(0xa9, 0xc7, 0xf0),
                                                                                        Color.FromArgb(0xeb, 0xeb, 0xeb),
                                                                                        Color.FromArgb(0xeb, 0xeb, 0xeb),
		                                                                                Color.White,
		                                                                                     SystemColors.Control };

			// The second and third entries share 0xac in each channel (172). The fifth is
			// SystemColors.ControlDark.
			taskPaneScrollButtonBorder = new Color[] { Color.FromArgb(0x7f, 0x9d, 0xb9),
                                                                                           Color.FromArgb(0xac, 0xac, 0xac),
                                                                                           Color.FromArgb(0xac, 0xac, 0xac),
		                                                                                   Color.White,
		                                                                                           SystemColors.ControlDark };

			// The first three slots hold 0xff, 0xe7, 0xa2, as in highlightQuickCustomizeFloating.
			highlightTaskPaneScrollButton = new Color[] {	Color.FromArgb(0xff, 0xe7, 0xa2),
                                                                                                Color.FromArgb(0xff, 0xe7, 0xa2),
                                                                                                Color.FromArgb(0xff, 0xe7, 0xa2),
		                                                                                        Color.White,
		                                                                                        SystemColors.Highlight };

			// The first three slots hold 0xff, 0xBD, 0x69, the same value as the first two entries
			// of menuItemCheckmark.
			highlightTaskPaneScrollButtonBorder = new Color[] {	Color.FromArgb(0xff, 0xBD, 0x69),
                                                                                                    Color.FromArgb(0xff, 0xBD, 0x69),
                                                                                                    Color.FromArgb(0xff, 0xBD, 0x69),
		                                                                                            Color.White,
		                                                                                            SystemColors.Highlight };

			// The first three slots all hold 0xd5, 0xe4, 0xf2. The fifth is
			// SystemColors.ControlDark.
			taskPaneBorder = new Color[] {	Color.FromArgb(0xd5, 0xe4, 0xf2),
                                                                                Color.FromArgb(0xd5, 0xe4, 0xf2),
                                                                                Color.FromArgb(0xd5, 0xe4, 0xf2),
		                                                                        Color.White,
		                                                                                 SystemColors.ControlDark };

			// Shares its first entry with taskPaneBorder. The second and third entries are the
			// gray 0xeb, 0xeb, 0xeb, and the fifth is SystemColors.Window.
			taskPaneContentArea = new Color[] {	Color.FromArgb(0xd5, 0xe4, 0xf2),
                                                                                    Color.FromArgb(0xeb, 0xeb, 0xeb),
                                                                                    Color.FromArgb(0xeb, 0xeb, 0xeb),
		                                                                            Color.White,
		                                                                                 SystemColors.Window };

			// Darker fixed entries. The second, 0x32 in each channel (50), is near black.
			taskPaneNavigationArea = new Color[] {	Color.FromArgb(0x4a, 0x7a, 0xc9),
                                                                                        Color.FromArgb(0x32, 0x32, 0x32),
                                                                                        Color.FromArgb(0x7d, 0x7d, 0x7d),
		                                                                                Color.White,
		                                                                                 SystemColors.Control };
																												
			// The fifth entry is SystemColors.ControlDarkDark. The second entry, 0x1e in each
			// channel (30), is darker than the second entry of taskPaneNavigationArea.
			taskPaneNavigationToolSeparatorDark = new Color[] { Color.FromArgb(0x7b, 0xa4, 0xe0),
                                                                                                    Color.FromArgb(0x1e, 0x1e, 0x1e),
                                                                                                    Color.FromArgb(0x64, 0x64, 0x64),
		                                                                                            Color.White,
		                                                                                            SystemColors.ControlDarkDark };

			// Lighter counterpart to taskPaneNavigationToolSeparatorDark. For example, the second
			// slot goes from 30 to 0x50 (80) in each channel, and the fifth becomes
			// SystemColors.ControlLightLight.
			taskPaneNavigationToolSeparatorLight = new Color[] { Color.FromArgb(0xcb, 0xe1, 0xfc),
                                                                                                     Color.FromArgb(0x50, 0x50, 0x50),
                                                                                                     Color.FromArgb(0x96, 0x96, 0x96),
		                                                                                             Color.White,
		                                                                                             SystemColors.ControlLightLight };

			// The second and third entries share 0xff, 0xcb, 0x82. The first is slightly lighter:
			// 0xff, 0xd5, 0x8c.
			taskPaneActiveCaptionLight = new Color[] {	Color.FromArgb(0xff, 0xd5, 0x8c),
                                                                                            Color.FromArgb(0xff, 0xcb, 0x82),
                                                                                            Color.FromArgb(0xff, 0xcb, 0x82),
		                                                                                    Color.White,
		                                                                                          SystemColors.Highlight };

			// The second and third entries share 0xfb, 0x8c, 0x3c. The first is 0xff, 0xad, 0x55.
			taskPaneActiveCaptionDark = new Color[] {	Color.FromArgb(0xff, 0xad, 0x55),
                                                                                            Color.FromArgb(0xfb, 0x8c, 0x3c),
                                                                                            Color.FromArgb(0xfb, 0x8c, 0x3c),
		                                                                                    Color.White,
		                                                                                          SystemColors.Highlight };

			// The second and third entries share 0xd7, 0xa3, 0x60.
			highlightPressedTaskPaneNavigationAreaButton = new Color[] { Color.FromArgb(0xff, 0xcb, 0x88),
                                                                                                             Color.FromArgb(0xd7, 0xa3, 0x60),
                                                                                                             Color.FromArgb(0xd7, 0xa3, 0x60),
		                                                                                                     Color.White,
		                                                                                                     SystemColors.Highlight };

			// The second and third entries share 0xeb, 0xcb, 0x86, each channel lower than in the
			// first entry, 0xff, 0xdf, 0x9a.
			highlightNotPressedTaskPaneNavigationAreaButton = new Color[] {	Color.FromArgb(0xff, 0xdf, 0x9a),
                                                                                                                Color.FromArgb(0xeb, 0xcb, 0x86),
                                                                                                                Color.FromArgb(0xeb, 0xcb, 0x86),
		                                                                                                        Color.White,
		                                                                                                        SystemColors.Highlight };

			// Gray text tones. The fifth entry is SystemColors.GrayText, the system's
			// disabled-text color.
			mainMenuToolDisabledForecolor = new Color[] {	Color.FromArgb(0x8d, 0x8d, 0x8d),
                                                                                                Color.FromArgb(0xac, 0xac, 0xac),
                                                                                                Color.FromArgb(0x8d, 0x8d, 0x8d),
		                                                                                        Color.White,
		                                                                                                 SystemColors.GrayText };

			// The second entry is pure white, 0xff in each channel, while the first and third are
			// black. The fifth entry is SystemColors.ControlText.
			mainMenuToolForecolor = new Color[] { Color.FromArgb(0x00, 0x00, 0x00),
                                                                                      Color.FromArgb(0xff, 0xff, 0xff),
                                                                                      Color.FromArgb(0x00, 0x00, 0x00),
		                                                                              Color.White,
		                                                                                  SystemColors.ControlText };

			// The first three slots are black. The fifth is SystemColors.HighlightText.
			mainMenuToolHighlightForecolor = new Color[] { Color.FromArgb(0x00, 0x00, 0x00),
                                                                                               Color.FromArgb(0x00, 0x00, 0x00),
                                                                                               Color.FromArgb(0x00, 0x00, 0x00),
		                                                                                       Color.White,
		                                                                                        SystemColors.HighlightText };

			// The same five values as mainMenuToolHighlightForecolor.
			mainMenuToolHighlightPressedForecolor = new Color[] {	Color.FromArgb(0x00, 0x00, 0x00),
			                                                                                            Color.FromArgb(0x00, 0x00, 0x00),
		                                                                                                Color.FromArgb(0x00, 0x00, 0x00),
		                                                                                                Color.White,
		                                                                                                SystemColors.HighlightText };

			// The first three slots are black. The fifth is SystemColors.ControlText.
			popupMenuToolOpenForecolor = new Color[] { Color.FromArgb(0x00, 0x00, 0x00),
                                                                                           Color.FromArgb(0x00, 0x00, 0x00),
                                                                                           Color.FromArgb(0x00, 0x00, 0x00),
		                                                                                   Color.White,
		                                                                                           SystemColors.ControlText };

			// The first three slots all hold 0x8d in each channel (141). The fifth is
			// SystemColors.ControlDark, not GrayText as in mainMenuToolDisabledForecolor.
			toolDisabledForecolor = new Color[] { Color.FromArgb(0x8d, 0x8d, 0x8d),
                                                                                      Color.FromArgb(0x8d, 0x8d, 0x8d),
                                                                                      Color.FromArgb(0x8d, 0x8d, 0x8d),
		                                                                              Color.White,
		                                                                                  SystemColors.ControlDark };

			// The same five values as popupMenuToolOpenForecolor.
			toolForecolor = new Color[] {	Color.FromArgb(0x00, 0x00, 0x00),
                                                                                Color.FromArgb(0x00, 0x00, 0x00),
                                                                                Color.FromArgb(0x00, 0x00, 0x00),
		                                                                        Color.White,
		                                                                                 SystemColors.ControlText };

			// The same five values as mainMenuToolHighlightForecolor.
			toolHighlightForecolor = new Color[] { Color.FromArgb(0x00, 0x00, 0x00),
                                                                                       Color.FromArgb(0x00, 0x00, 0x00),
                                                                                       Color.FromArgb(0x00, 0x00, 0x00),
		                                                                               Color.White,
		                                                                                SystemColors.HighlightText };

			// The same five values as toolHighlightForecolor.
			toolHighlightPressedForecolor = new Color[] {	Color.FromArgb(0x00, 0x00, 0x00),
                                                                                                Color.FromArgb(0x00, 0x00, 0x00),
                                                                                                Color.FromArgb(0x00, 0x00, 0x00),
		                                                                                        Color.White,
		                                                                                          SystemColors.HighlightText };

			// The first three slots all hold 0x76 in each channel (118). The fifth is
			// SystemColors.InfoText.
			toolTipBorder = new Color[] {	Color.FromArgb(0x76, 0x76, 0x76),
                                                                                Color.FromArgb(0x76, 0x76, 0x76),
                                                                                Color.FromArgb(0x76, 0x76, 0x76),
		                                                                        Color.White,
		                                                                                SystemColors.InfoText };

			// The fifth entry is SystemColors.Info, the system tooltip background. The third fixed
			// entry, 0xfd, 0xfd, 0xfe, is just below white.
			toolTipGradientLight = new Color[] { Color.FromArgb(0xff, 0xff, 0xff),
                                                                                     Color.FromArgb(0xff, 0xff, 0xff),
                                                                                     Color.FromArgb(0xfd, 0xfd, 0xfe),
		                                                                             Color.White,
		                                                                                 SystemColors.Info };

			// Darker counterpart to toolTipGradientLight. For example, the first slot goes from
			// white to 0xc9, 0xd9, 0xef. Both end in SystemColors.Info.
			toolTipGradientDark = new Color[] {	Color.FromArgb(0xc9, 0xd9, 0xef),
                                                                                    Color.FromArgb(0xe4, 0xe4, 0xf0),
                                                                                    Color.FromArgb(0xe6, 0xe6, 0xf1),
		                                                                            Color.White,
		                                                                            SystemColors.Info };

			// The first three slots all hold 0x4c in each channel (76). The fifth is
			// SystemColors.InfoText.
			toolTipForecolor = new Color[] { Color.FromArgb(0x4c, 0x4c, 0x4c),
                                                                                 Color.FromArgb(0x4c, 0x4c, 0x4c),
                                                                                 Color.FromArgb(0x4c, 0x4c, 0x4c),
		                                                                         Color.White,
		                                                                         SystemColors.InfoText };

			// Mid-tone fixed entries. The fifth is SystemColors.ControlDark.
			editorBorder = new Color[] { Color.FromArgb(0xab, 0xc1, 0xde),
                                                                             Color.FromArgb(0x89, 0x89, 0x89),
                                                                             Color.FromArgb(0xa9, 0xb1, 0xb8),
		                                                                     Color.White,
		                                                                             SystemColors.ControlDark };

			// Pale fixed entries, with SystemColors.Control as the fifth.
			editorBackColor = new Color[] { Color.FromArgb(0xea, 0xf2, 0xfb),
                                                                                Color.FromArgb(0xe8, 0xe8, 0xe8),
                                                                                Color.FromArgb(0xe8, 0xea, 0xec),
		                                                                        Color.White,
		                                                                        SystemColors.Control };

			// The fifth entry repeats the fixed gray 0xef, 0xef, 0xef (239) instead of a system
			// color, so every entry except the fourth is that one gray.
			editorBackColorDisabled = new Color[] {	Color.FromArgb(0xef, 0xef, 0xef),
                                                                                        Color.FromArgb(0xef, 0xef, 0xef),       
                                                                                        Color.FromArgb(0xef, 0xef, 0xef),
		                                                                                Color.White,
		                                                                                       Color.FromArgb(0xef, 0xef, 0xef) };

			// The three fixed entries are pure white. The fifth is SystemColors.Control, not
			// Window.
			editorActiveBackColor = new Color[] { Color.FromArgb(0xff, 0xff, 0xff),
                                                                                      Color.FromArgb(0xff, 0xff, 0xff),
                                                                                      Color.FromArgb(0xff, 0xff, 0xff),
		                                                                              Color.White,
		                                                                                  SystemColors.Control };

			// The first three slots are black. The fifth is SystemColors.ControlText.
			editorForeColor = new Color[] { Color.FromArgb(0x00, 0x00, 0x00),
                                                                                Color.FromArgb(0x00, 0x00, 0x00),
                                                                                Color.FromArgb(0x00, 0x00, 0x00),
		                                                                        Color.White,
		                                                                                SystemColors.ControlText };

			// The first entry, 0xac, 0xa8, 0x99, differs from the rest. The second, third and
			// fifth entries all hold 0x8d, 0x8d, 0x8d, a fixed gray that replaces a system color
			// in the last slot.
			editorForeColorDisabled = new Color[] { Color.FromArgb(0xac, 0xa8, 0x99),
                                                                                        Color.FromArgb(0x8d, 0x8d, 0x8d),
                                                                                        Color.FromArgb(0x8d, 0x8d, 0x8d),
		                                                                                Color.White,
		                                                                                       Color.FromArgb(0x8d, 0x8d, 0x8d) };

			// The first three slots all hold 0xdb, 0xce, 0x99. The fifth is
			// SystemColors.HighlightText.
			editorButtonActiveBorder = new Color[]
                {	
					Color.FromArgb(0xdb, 0xce, 0x99),
                    Color.FromArgb(0xdb, 0xce, 0x99),
					Color.FromArgb(0xdb, 0xce, 0x99),
					Color.White,
					SystemColors.HighlightText   
                };

			// The first three slots all hold 0xa6, 0x9b, 0x6b, darker in each channel than
			// editorButtonActiveBorder. For example, red is 166 here against 219 there.
			editorButtonPressedBorder = new Color[]
                {	
					Color.FromArgb(0xa6, 0x9b, 0x6b),
                    Color.FromArgb(0xa6, 0x9b, 0x6b),          
					Color.FromArgb(0xa6, 0x9b, 0x6b),
					Color.White,
					SystemColors.HighlightText    
                };

			// Pale fixed entries. The second and third share 0xef, 0xf2, 0xf6. The fifth is
			// SystemColors.Highlight.
			editorButtonGradientLight = new Color[] {	Color.FromArgb(0xe8, 0xf1, 0xfd),
                                                                                            Color.FromArgb(0xef, 0xf2, 0xf6),      
                                                                                            Color.FromArgb(0xef, 0xf2, 0xf6),
		                                                                                    Color.White,
		                                                                                         SystemColors.Highlight };

			// The second and third entries share 0xda, 0xe0, 0xe7, darker than the matching slots
			// of editorButtonGradientLight.
			editorButtonGradientDark = new Color[] { Color.FromArgb(0xcf, 0xdf, 0xf3),
                                                                                         Color.FromArgb(0xda, 0xe0, 0xe7),      
                                                                                         Color.FromArgb(0xda, 0xe0, 0xe7),
		                                                                                 Color.White,
		                                                                                          SystemColors.Highlight };

			// The second and third entries share 0xff, 0xfc, 0xe2. The first, 0xff, 0xfc, 0xdc,
			// differs only in blue: 220 against 226.
			editorButtonActiveGradientLight = new Color[] { Color.FromArgb(0xff, 0xfc, 0xdc),
                                                                                                Color.FromArgb(0xff, 0xfc, 0xe2),      
                                                                                                Color.FromArgb(0xff, 0xfc, 0xe2),
		                                                                                        Color.White,
		                                                                                         SystemColors.Highlight };

			// The first three slots all hold 0xff, 0xd9, 0x75.
			editorButtonActiveGradientDark = new Color[] {	Color.FromArgb(0xff, 0xd9, 0x75),
                                                                                                Color.FromArgb(0xff, 0xd9, 0x75),      
                                                                                                Color.FromArgb(0xff, 0xd9, 0x75),
		                                                                                        Color.White,
		                                                                                        SystemColors.Highlight };

			// The first three slots all hold 0xe0, 0xd4, 0xb2.
			editorButtonPressedGradientLight = new Color[] {Color.FromArgb(0xe0, 0xd4, 0xb2),
                                                                                                Color.FromArgb(0xe0, 0xd4, 0xb2),      
                                                                                                Color.FromArgb(0xe0, 0xd4, 0xb2),
		                                                                                        Color.White,
		                                                                                         SystemColors.Highlight };

			// The first three slots all hold 0xff, 0xa8, 0x38.
			editorButtonPressedGradientDark = new Color[] {	Color.FromArgb(0xff, 0xa8, 0x38),
                                                                                                Color.FromArgb(0xff, 0xa8, 0x38),      
                                                                                                Color.FromArgb(0xff, 0xa8, 0x38),
		                                                                                        Color.White,
		                                                                                         SystemColors.Highlight };

			// The third entry, 0xe8, 0xea, 0xec, recurs in the spin-button arrays that follow.
			editorSpinUpButtonGradientLight = new Color[] { Color.FromArgb(0xe5, 0xf0, 0xff),
                                                                                                Color.FromArgb(0xed, 0xf1, 0xf6),
                                                                                                Color.FromArgb(0xe8, 0xea, 0xec),
		                                                                                        Color.White,
		                                                                                                   SystemColors.Control };

			// Shares its third entry, 0xe8, 0xea, 0xec, with editorSpinUpButtonGradientLight. The
			// first two entries are darker.
			editorSpinUpButtonGradientDark = new Color[] {	Color.FromArgb(0xd9, 0xe7, 0xf9),
                                                                                                Color.FromArgb(0xe3, 0xe8, 0xee),
                                                                                                Color.FromArgb(0xe8, 0xea, 0xec),
		                                                                                        Color.White,
		                                                                                               SystemColors.Control };

			// Nearly the same as editorSpinUpButtonGradientLight; the first two entries differ by
			// only 1 or 2 per channel.
			editorSpinDownButtonGradientLight = new Color[] {	Color.FromArgb(0xe7, 0xf1, 0xfd),
                                                                                                    Color.FromArgb(0xee, 0xf2, 0xf6),
                                                                                                    Color.FromArgb(0xe8, 0xea, 0xec),
		                                                                                            Color.White,
		                                                                                                   SystemColors.Control };

			// The first two entries match editorButtonGradientDark's first two. The third is 0xe8,
			// 0xea, 0xec.
			editorSpinDownButtonGradientDark = new Color[] {	Color.FromArgb(0xcf, 0xdf, 0xf3),
                                                                                                    Color.FromArgb(0xda, 0xe0, 0xe7),
                                                                                                    Color.FromArgb(0xe8, 0xea, 0xec),
		                                                                                            Color.White,
		                                                                                               SystemColors.Control };

			// The second and third entries share 0x7c in each channel (124). The fifth is
			// SystemColors.ControlText.
			editorDropDownButtonArrow = new Color[] { Color.FromArgb(0x56, 0x7d, 0xb1),
                                                                                          Color.FromArgb(0x7c, 0x7c, 0x7c),
                                                                                          Color.FromArgb(0x7c, 0x7c, 0x7c),
		                                                                                  Color.White,
		                                                                                  SystemColors.ControlText };

			// Three distinct dark fixed tones, then White and SystemColors.ControlText.
			editorSpinButtonArrow = new Color[] {	Color.FromArgb(0x15, 0x42, 0x8b),
                                                                                        Color.FromArgb(0x46, 0x46, 0x46),
                                                                                        Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                                Color.White,
		                                                                                 SystemColors.ControlText };

			// The same as editorSpinButtonArrow, except for the first entry, which is 0x00, 0x15,
			// 0x6e.
			editorSpinButtonActiveArrow = new Color[] {	Color.FromArgb(0x00, 0x15, 0x6e),
                                                                                            Color.FromArgb(0x46, 0x46, 0x46),
                                                                                            Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                                    Color.White,
		                                                                                     SystemColors.ControlText };

			// Four of the five entries are Color.Transparent, alpha 0. Only the fourth is White.
			buttonBackColor = new Color[] {	Color.Transparent,
                                                                                Color.Transparent,
                                                                                Color.Transparent,
		                                                                        Color.White,
		                                                                                 Color.Transparent  };

			// The second entry, 0x43, 0x42, 0x41, is the darkest. The fifth is
			// SystemColors.ControlDark.
			buttonBorderColor = new Color[] {	Color.FromArgb(0x77, 0x93, 0xb9),
                                                                                    Color.FromArgb(0x43, 0x42, 0x41),
                                                                                    Color.FromArgb(0x9d, 0x9e, 0x9f),
		                                                                            Color.White,
		                                                                                SystemColors.ControlDark };

			// The first three entries equal editorSpinButtonArrow's first three. The fifth is
			// SystemColors.ControlDark instead of ControlText.
			buttonForeColor = new Color[] { Color.FromArgb(0x15, 0x42, 0x8b),
                                                                                Color.FromArgb(0x46, 0x46, 0x46),
                                                                                Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                        Color.White,
		                                                                               SystemColors.ControlDark };

			// The fifth entry repeats the fixed gray 0x8d, 0x8d, 0x8d (141), so every entry except
			// the fourth is the same color.
			buttonForeColorDisabled = new Color[] {	Color.FromArgb(0x8d, 0x8d, 0x8d),
                                                                                        Color.FromArgb(0x8d, 0x8d, 0x8d),
                                                                                        Color.FromArgb(0x8d, 0x8d, 0x8d),
		                                                                                Color.White,
		                                                                                       Color.FromArgb(0x8d, 0x8d, 0x8d) };

			// The first three entries match editorSpinButtonActiveArrow's. The fifth is
			// SystemColors.HighlightText.
			buttonForeColorHighlight = new Color[] { Color.FromArgb(0x00, 0x15, 0x6e),
                                                                                         Color.FromArgb(0x46, 0x46, 0x46),
                                                                                         Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                                 Color.White,
		                                                                                  SystemColors.HighlightText  };

			// The first three slots all hold 0xff, 0xd7, 0x50. The Dark array here is assigned
			// before its Light counterpart, unlike most pairs above.
			buttonHighlightGradientDark = new Color[] {	Color.FromArgb(0xff, 0xd7, 0x50),
                                                                                            Color.FromArgb(0xff, 0xd7, 0x50),
                                                                                            Color.FromArgb(0xff, 0xd7, 0x50),
		                                                                                    Color.White,
		                                                                                    SystemColors.Highlight    };

			// The first three slots all hold 0xff, 0xe7, 0x94, lighter than
			// buttonHighlightGradientDark's 0xff, 0xd7, 0x50.
			buttonHighlightGradientLight = new Color[] {	Color.FromArgb(0xff, 0xe7, 0x94),
                                                                                                Color.FromArgb(0xff, 0xe7, 0x94),
                                                                                                Color.FromArgb(0xff, 0xe7, 0x94),
		                                                                                        Color.White,
		                                                                                              SystemColors.Highlight    };

			// The first three slots all hold 0xc0, 0xa7, 0x76. The fifth is
			// SystemColors.ControlDark.
			buttonHighlightBorderGradientDark = new Color[] {	Color.FromArgb(0xc0, 0xa7, 0x76),
                                                                                                    Color.FromArgb(0xc0, 0xa7, 0x76),
                                                                                                    Color.FromArgb(0xc0, 0xa7, 0x76),
		                                                                                            Color.White,
		                                                                                          SystemColors.ControlDark      };

			// The first three slots all hold 0xd3, 0xce, 0xb9. The fifth is
			// SystemColors.HighlightText rather than ControlDark as in the Dark counterpart.
			buttonHighlightBorderGradientLight = new Color[] {	Color.FromArgb(0xd3, 0xce, 0xb9),
                                                                                                    Color.FromArgb(0xd3, 0xce, 0xb9),
                                                                                                    Color.FromArgb(0xd3, 0xce, 0xb9),
		                                                                                            Color.White,
		                                                                                         SystemColors.HighlightText };

			// The first three slots all hold 0xfb, 0x8c, 0x3c.
			buttonPressedGradientDark = new Color[] {	Color.FromArgb(0xfb, 0x8c, 0x3c),
                                                                                            Color.FromArgb(0xfb, 0x8c, 0x3c),
                                                                                            Color.FromArgb(0xfb, 0x8c, 0x3c),
		                                                                                    Color.White,
		                                                                                         SystemColors.Highlight    };

			// The first three slots all hold 0xfe, 0xbc, 0x60.
			buttonPressedGradientLight = new Color[] {Color.FromArgb(0xfe, 0xbc, 0x60),
                                                                                           Color.FromArgb(0xfe, 0xbc, 0x60),
                                                                                           Color.FromArgb(0xfe, 0xbc, 0x60),
		                                                                                   Color.White,
		                                                                                       SystemColors.Highlight    };

			// The first three slots all hold 0x8b, 0x76, 0x54 (139, 118, 84).
			buttonPressedBorderGradientDark = new Color[] {	Color.FromArgb(0x8b, 0x76, 0x54),
                                                                                                Color.FromArgb(0x8b, 0x76, 0x54),
                                                                                                Color.FromArgb(0x8b, 0x76, 0x54),
		                                                                                        Color.White,
		                                                                                          SystemColors.Highlight     };

			// The first three slots all hold 0xc4, 0xb9, 0xa8, each channel higher than in
			// buttonPressedBorderGradientDark.
			buttonPressedBorderGradientLight = new Color[] { Color.FromArgb(0xc4, 0xb9, 0xa8),
                                                                                                Color.FromArgb(0xc4, 0xb9, 0xa8),
                                                                                                Color.FromArgb(0xc4, 0xb9, 0xa8),
		                                                                                        Color.White,
		                                                                                          SystemColors.Highlight     };

			// The second and third entries share 0xf8, 0x91, 0x2c. The first, 0xf8, 0xab, 0x48, is
			// lighter in green and blue.
			buttonCheckedGradientDark = new Color[] { Color.FromArgb(0xf8, 0xab, 0x48),
                                                                                          Color.FromArgb(0xf8, 0x91, 0x2c),
                                                                                          Color.FromArgb(0xf8, 0x91, 0x2c),
		                                                                                  Color.White,
		                                                                                  SystemColors.Highlight      };

			// The second and third entries share 0xfc, 0xe6, 0x9B. The first, 0xfc, 0xe2, 0x98, is
			// slightly darker.
			buttonCheckedGradientLight = new Color[] { Color.FromArgb(0xfc, 0xe2, 0x98),
                                                                                           Color.FromArgb(0xfc, 0xe6, 0x9B),
                                                                                           Color.FromArgb(0xfc, 0xe6, 0x9B),
		                                                                                   Color.White,
		                                                                                 SystemColors.Highlight        };

			// The first three slots all hold 0x8e, 0x81, 0x65. The fifth is
			// SystemColors.HighlightText.
			buttonCheckedBorderGradientDark = new Color[] {	Color.FromArgb(0x8e, 0x81, 0x65),
                                                                                                Color.FromArgb(0x8e, 0x81, 0x65),
                                                                                                Color.FromArgb(0x8e, 0x81, 0x65),
		                                                                                        Color.White,
		                                                                                       SystemColors.HighlightText      };

			// The first three slots all hold 0xc6, 0xc0, 0xb2. The fifth is
			// SystemColors.HighlightText.
			buttonCheckedBorderGradientLight = new Color[] {	Color.FromArgb(0xc6, 0xc0, 0xb2),
                                                                                                    Color.FromArgb(0xc6, 0xc0, 0xb2),
                                                                                                    Color.FromArgb(0xc6, 0xc0, 0xb2),
		                                                                                            Color.White,
		                                                                                         SystemColors.HighlightText        };

			// The first three slots all hold 0xdf, 0x78, 0x2e.
			buttonHighlightCheckedGradientDark = new Color[] {	Color.FromArgb(0xdf, 0x78, 0x2e),
                                                                                                    Color.FromArgb(0xdf, 0x78, 0x2e),
                                                                                                    Color.FromArgb(0xdf, 0x78, 0x2e),
		                                                                                            Color.White,
		                                                                                               SystemColors.Highlight   };

			// The first three slots all hold 0xf4, 0xbe, 0x5c.
			buttonHighlightCheckedGradientLight = new Color[] {	Color.FromArgb(0xf4, 0xbe, 0x5c),
                                                                                                        Color.FromArgb(0xf4, 0xbe, 0x5c),
                                                                                                        Color.FromArgb(0xf4, 0xbe, 0x5c),
		                                                                                                Color.White,
		                                                                                                   SystemColors.Highlight   };

			// The first four entries match buttonCheckedBorderGradientDark. The fifth differs:
			// SystemColors.Highlight here, HighlightText there.
			buttonHighlightCheckedBorderGradientDark = new Color[] {	Color.FromArgb(0x8e, 0x81, 0x65),
                                                                                                            Color.FromArgb(0x8e, 0x81, 0x65),
                                                                                                            Color.FromArgb(0x8e, 0x81, 0x65),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.Highlight   };

			// The first three slots all hold 0xb1, 0xa3, 0x89; the mixed letter case in 0xA3 does
			// not change the value.
			buttonHighlightCheckedBorderGradientLight = new Color[] {	Color.FromArgb(0xb1, 0xa3, 0x89),
                                                                                                            Color.FromArgb(0xb1, 0xa3, 0x89),
                                                                                                            Color.FromArgb(0xb1, 0xA3, 0x89),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.Highlight   };

			// The first three slots all hold 0xf2, 0x92, 0x36. The fifth is
			// SystemColors.WindowFrame.
			contextMenuImageBorderColor = new Color[] {	Color.FromArgb(0xf2, 0x92, 0x36),
                                                                                            Color.FromArgb(0xf2, 0x92, 0x36),
                                                                                            Color.FromArgb(0xf2, 0x92, 0x36),
		                                                                                    Color.White,
		                                                                                                   SystemColors.WindowFrame   };

			// Light fixed tones. The fifth is SystemColors.Control. Dark is assigned before Light
			// in this pair.
			ribbonGroupButtonGradientDark = new Color[] {	Color.FromArgb(0xBA, 0xD1, 0xF0),
                                                                                                Color.FromArgb(0xB9, 0xC0, 0xC9),
                                                                                                Color.FromArgb(0xC5, 0xCB, 0xD4),
		                                                                                        Color.White,
		                                                                                        SystemColors.Control  };

			// Lighter than ribbonGroupButtonGradientDark in every fixed slot. For example, the
			// first goes from 0xBA, 0xD1, 0xF0 to 0xd6, 0xee, 0xfc.
			ribbonGroupButtonGradientLight = new Color[] {	Color.FromArgb(0xd6, 0xee, 0xfc),
                                                                                                Color.FromArgb(0xeb, 0xeb, 0xeb),
                                                                                                Color.FromArgb(0xea, 0xeb, 0xeb),
		                                                                                        Color.White,
		                                                                                             SystemColors.Control  };

			// Mid-light grays. The fifth entry is SystemColors.ControlDark.
			ribbonGroupButtonBorderColor = new Color[] { Color.FromArgb(0xa5, 0xbf, 0xd5),
                                                                                             Color.FromArgb(0xb6, 0xb7, 0xb7),
                                                                                             Color.FromArgb(0xb7, 0xb7, 0xb7),
		                                                                                     Color.White,
		                                                                                            SystemColors.ControlDark  };

			// The fifth entry is SystemColors.ControlLightLight, the opposite end of the system
			// palette from ribbonGroupButtonBorderColor's ControlDark. The second fixed entry is
			// 0x70 in each channel (112).
			ribbonGroupButtonBorderColor2 = new Color[] {	Color.FromArgb(0x94, 0xb9, 0xd5),
                                                                                                Color.FromArgb(0x70, 0x70, 0x70),
                                                                                                Color.FromArgb(0x94, 0x96, 0x96),
		                                                                                        Color.White,
		                                                                                        SystemColors.ControlLightLight  };

			// Light fixed tones. The third, 0xea, 0xeb, 0xeb, is nearly neutral.
			ribbonGroupButtonHotTrackedGradientDark = new Color[] {	Color.FromArgb(0xd8, 0xe3, 0xf1),
                                                                                                        Color.FromArgb(0xcb, 0xd2, 0xdd),
                                                                                                        Color.FromArgb(0xea, 0xeb, 0xeb),
		                                                                                                Color.White,
		                                                                                                    SystemColors.Control  };

			// The second entry is neutral, 0xeb in each channel (235).
			ribbonGroupButtonHotTrackedGradientLight = new Color[] {Color.FromArgb(0xd6, 0xed, 0xfd),
                                                                                                        Color.FromArgb(0xeb, 0xeb, 0xeb),
                                                                                                        Color.FromArgb(0xee, 0xf1, 0xf5),
		                                                                                                 Color.White,
		                                                                                                 SystemColors.Control  };

			// Pale fixed borders. The fifth entry is SystemColors.HighlightText.
			ribbonGroupButtonHotTrackedBorderColor = new Color[] { Color.FromArgb(0xba, 0xcd, 0xe1),
                                                                                                       Color.FromArgb(0xbc, 0xc1, 0xd6),
                                                                                                       Color.FromArgb(0xbc, 0xc1, 0xd5),
		                                                                                               Color.White,
		                                                                                                   SystemColors.HighlightText   };

			// The first entry, 0xb1, 0xe6, 0xeb, has a much higher green than red. The fifth is
			// SystemColors.HighlightText.
			ribbonGroupButtonHotTrackedBorderColor2 = new Color[] {	Color.FromArgb(0xb1, 0xe6, 0xeb),
                                                                                                        Color.FromArgb(0x74, 0x8d, 0xbb),
                                                                                                        Color.FromArgb(0x8e, 0xb2, 0xb3),
		                                                                                                Color.White,
		                                                                                                    SystemColors.HighlightText   };

			// Mid-tone fixed entries, darker than the ribbon-group hot-tracked gradients above.
			// The fifth is SystemColors.Control.
			ribbonGroupButtonPressedGradientDark = new Color[] {Color.FromArgb(0x76, 0x99, 0xc8),
                                                                                                    Color.FromArgb(0x9e, 0xa3, 0xac),
                                                                                                    Color.FromArgb(0xb0, 0xb6, 0xc0),
		                                                                                            Color.White,
		                                                                                                 SystemColors.Control  };

			// Lighter than ribbonGroupButtonPressedGradientDark in every fixed slot. For example,
			// the first goes from 0x76, 0x99, 0xc8 to 0xbc, 0xdb, 0xfd.
			ribbonGroupButtonPressedGradientLight = new Color[] {Color.FromArgb(0xbc, 0xdb, 0xfd),
                                                                                                     Color.FromArgb(0xd6, 0xd9, 0xda),
                                                                                                     Color.FromArgb(0xdd, 0xe2, 0xe2),
		                                                                                             Color.White,
		                                                                                                   SystemColors.Control  };

			// The second and third entries are near-identical grays, 0x7c and 0x7d in each
			// channel. The fifth is SystemColors.ControlDark.
			ribbonGroupButtonPressedBorderColor = new Color[] {	Color.FromArgb(0x90, 0x97, 0xa0),
                                                                                                        Color.FromArgb(0x7c, 0x7c, 0x7c),
                                                                                                        Color.FromArgb(0x7d, 0x7d, 0x7d),
		                                                                                                Color.White,
		                                                                                                        SystemColors.ControlDark   };

			// Paler than ribbonGroupButtonPressedBorderColor. The fifth is again
			// SystemColors.ControlDark.
			ribbonGroupButtonPressedBorderColor2 = new Color[] {	Color.FromArgb(0xb1, 0xc6, 0xd8),
                                                                                                        Color.FromArgb(0xdd, 0xdf, 0xdf),
                                                                                                        Color.FromArgb(0xba, 0xba, 0xba),
		                                                                                                Color.White,
		                                                                                                SystemColors.ControlDark   };

			// Light fixed tones, with SystemColors.Control as the fifth.
			buttonGroupGradientDark = new Color[] { Color.FromArgb(0xbc, 0xd0, 0xe9),
                                                                                        Color.FromArgb(0xce, 0xD5, 0xD7),
                                                                                        Color.FromArgb(0xe7, 0xea, 0xEE),
		                                                                                Color.White,
		                                                                                SystemColors.Control  };

			// Lighter than buttonGroupGradientDark in every fixed slot. For example, the third
			// goes from 0xe7, 0xea, 0xEE to 0xf4, 0xf5, 0xf7.
			buttonGroupGradientLight = new Color[] { Color.FromArgb(0xd0, 0xe1, 0xf7),
                                                                                         Color.FromArgb(0xE0, 0xE5, 0xE7),
                                                                                         Color.FromArgb(0xf4, 0xf5, 0xf7),
		                                                                                 Color.White,
		                                                                                        SystemColors.Control  };

			// Mid-tone borders, with SystemColors.ControlDark as the fifth.
			buttonGroupBorderColor = new Color[] { Color.FromArgb(0x75, 0x96, 0xbf),
                                                                                       Color.FromArgb(0x91, 0x9C, 0x9F),
                                                                                       Color.FromArgb(0x9f, 0xa0, 0xa1),
		                                                                               Color.White,
		                                                                                    SystemColors.ControlDark  };

			// Lighter than buttonGroupBorderColor in each fixed slot. It also ends in
			// SystemColors.ControlDark.
			buttonGroupBorderColor2 = new Color[] { Color.FromArgb(0x9c, 0xb9, 0xdc),
                                                                                        Color.FromArgb(0xB5, 0xBF, 0xC2),
                                                                                        Color.FromArgb(0xc5, 0xc6, 0xc7),
		                                                                                Color.White,
		                                                                                        SystemColors.ControlDark  };

			// The fifth entry is Color.Transparent, alpha 0, rather than a system color. The same
			// holds for every ribbonCaptionButton array below.
			ribbonCaptionButtonHotTrackedGradientDark = new Color[] {	Color.FromArgb(0xd2, 0xe4, 0xfe),
                                                                                                            Color.FromArgb(0x5b, 0x69, 0x7b),
                                                                                                            Color.FromArgb(0xde, 0xe6, 0xf2),
		                                                                                                    Color.White,
		                                                                                                          Color.Transparent  };

			// The second entry, 0x97, 0xAA, 0xBA, is darker than the first and third. The fifth is
			// Color.Transparent.
			ribbonCaptionButtonHotTrackedGradientLight = new Color[] {	Color.FromArgb(0xd1, 0xe2, 0xfb),
                                                                                                            Color.FromArgb(0x97, 0xAA, 0xBA),
                                                                                                            Color.FromArgb(0xdb, 0xe3, 0xef),
		                                                                                                    Color.White,
		                                                                                                   Color.Transparent   };

			// The second entry, 0x58, 0x62, 0x6e, is the darkest. The fifth is Color.Transparent.
			ribbonCaptionButtonHotTrackedBorderColor = new Color[] {	Color.FromArgb(0xa8, 0xc8, 0xf3),
                                                                                                            Color.FromArgb(0x58, 0x62, 0x6e),
                                                                                                            Color.FromArgb(0xc8, 0xcd, 0xd4),
		                                                                                                    Color.White,
		                                                                                                        Color.Transparent   };

			// Close to ribbonCaptionButtonHotTrackedBorderColor, slot by slot. The fifth is
			// Color.Transparent.
			ribbonCaptionButtonHotTrackedBorderColor2 = new Color[] {	Color.FromArgb(0xa4, 0xc1, 0xe8),
                                                                                                            Color.FromArgb(0x5b, 0x61, 0x68),
                                                                                                            Color.FromArgb(0xb3, 0xbd, 0xcb),
		                                                                                                    Color.White,
		                                                                                                         Color.Transparent   };

			// The second entry is pure black, 0x00 in each channel. The fifth is
			// Color.Transparent.
			ribbonCaptionButtonPressedGradientDark = new Color[] {	Color.FromArgb(0x84, 0xb2, 0xe9),
                                                                                                        Color.FromArgb(0x00, 0x00, 0x00),
                                                                                                        Color.FromArgb(0x7d, 0x83, 0x8c),
		                                                                                                Color.White,
		                                                                                                      Color.Transparent   };

			// The second entry, 0x07, 0x09, 0x0b, is nearly black. The fifth is Color.Transparent.
			ribbonCaptionButtonPressedGradientLight = new Color[] { Color.FromArgb(0xaf, 0xd6, 0xf7),
                                                                                                        Color.FromArgb(0x07, 0x09, 0x0b),
                                                                                                        Color.FromArgb(0xbc, 0xc5, 0xcd),
		                                                                                                Color.White,
		                                                                                                         Color.Transparent   };

			// The second entry, 0x16, 0x17, 0x1b, is very dark. The fifth is Color.Transparent.
			ribbonCaptionButtonPressedBorderColor = new Color[] { Color.FromArgb(0xa1, 0xbf, 0xe4),
                                                                                                      Color.FromArgb(0x16, 0x17, 0x1b),
                                                                                                      Color.FromArgb(0x97, 0x9c, 0xa0),
		                                                                                              Color.White,
		                                                                                                     Color.Transparent   };

			// The second entry, 0x19 in each channel (25), is very dark. The fifth is
			// Color.Transparent.
			ribbonCaptionButtonPressedBorderColor2 = new Color[] {	Color.FromArgb(0xb0, 0xc8, 0xe7),
                                                                                                        Color.FromArgb(0x19, 0x19, 0x19),
                                                                                                        Color.FromArgb(0xad, 0xb2, 0xb8),
		                                                                                                Color.White,
		                                                                                                      Color.Transparent   };

			// The first three slots all hold 0xc3, 0xb9, 0xa7. The fifth is
			// SystemColors.ControlLightLight. BorderColor2 is assigned before BorderColor in this
			// group.
			pagerButtonPressedBorderColor2 = new Color[] {	Color.FromArgb(0xc3, 0xb9, 0xa7),
                                                                                                Color.FromArgb(0xc3, 0xb9, 0xa7),
                                                                                                Color.FromArgb(0xc3, 0xb9, 0xa7),
		                                                                                        Color.White,
		                                                                                                    SystemColors.ControlLightLight       };

			// The first three slots all hold 0x8b, 0x76, 0x54, the same as
			// buttonPressedBorderGradientDark. The fifth is SystemColors.ControlDark.
			pagerButtonPressedBorderColor = new Color[] { Color.FromArgb(0x8b, 0x76, 0x54),
                                                                                              Color.FromArgb(0x8b, 0x76, 0x54),
                                                                                              Color.FromArgb(0x8b, 0x76, 0x54),
		                                                                                      Color.White,
		                                                                                      SystemColors.ControlDark              };

			// The first three slots all hold 0xff, 0xce, 0x83.
			pagerButtonPressedGradientLight = new Color[] {	Color.FromArgb(0xff, 0xce, 0x83),
                                                                                                Color.FromArgb(0xff, 0xce, 0x83),
                                                                                                Color.FromArgb(0xff, 0xce, 0x83),
		                                                                                        Color.White,
		                                                                                        SystemColors.Highlight                };

			// The first three slots all hold 0xfE, 0xA1, 0x40; the mixed case in 0xfE still means
			// 254.
			pagerButtonPressedGradientDark = new Color[] {	Color.FromArgb(0xfE, 0xA1, 0x40),
                                                                                                Color.FromArgb(0xfE, 0xA1, 0x40),
                                                                                                Color.FromArgb(0xfE, 0xA1, 0x40),
		                                                                                        Color.White,
		                                                                                        SystemColors.Highlight                };

			// The second and third entries share 0x94, 0x98, 0x9e. The fifth is
			// SystemColors.ControlDark.
			pagerButtonHotTrackedBorderColor2 = new Color[] {	Color.FromArgb(0x8c, 0xa1, 0xbd),
                                                                                                    Color.FromArgb(0x94, 0x98, 0x9e),
                                                                                                    Color.FromArgb(0x94, 0x98, 0x9e),
		                                                                                            Color.White,
		                                                                                                  SystemColors.ControlDark        };

			// Lighter than pagerButtonHotTrackedBorderColor2 in each fixed slot. The fifth is
			// SystemColors.ControlLightLight.
			pagerButtonHotTrackedBorderColor = new Color[] { Color.FromArgb(0x8d, 0xb2, 0xe3),
                                                                                                Color.FromArgb(0x9b, 0xa3, 0xad),
                                                                                                Color.FromArgb(0xa3, 0xa9, 0xb2),
		                                                                                        Color.White,
		                                                                                        SystemColors.ControlLightLight };

			// The second and third entries share 0xff, 0xe9, 0xa4. The first, 0xff, 0xe8, 0x9d, is
			// one step lower in green.
			pagerButtonHotTrackedGradientLight = new Color[] {	Color.FromArgb(0xff, 0xe8, 0x9d),
                                                                                                    Color.FromArgb(0xff, 0xe9, 0xa4),
                                                                                                    Color.FromArgb(0xff, 0xe9, 0xa4),
		                                                                                            Color.White,
		                                                                                           SystemColors.Highlight };

			// Three nearly equal oranges. The third, 0xff, 0xd7, 0x61, has the lowest blue at 97.
			pagerButtonHotTrackedGradientDark = new Color[] {	Color.FromArgb(0xff, 0xd8, 0x6a),
                                                                                                    Color.FromArgb(0xff, 0xd7, 0x6a),
                                                                                                    Color.FromArgb(0xff, 0xd7, 0x61),
		                                                                                            Color.White,
		                                                                                            SystemColors.Highlight };

			// The second and third entries share 0x76, 0x7b, 0x82. The first matches
			// pagerButtonHotTrackedBorderColor2's first entry, 0x8c, 0xa1, 0xbd.
			pagerButtonBorderColor2 = new Color[] { Color.FromArgb(0x8c, 0xa1, 0xbd),
                                                                                        Color.FromArgb(0x76, 0x7b, 0x82),
                                                                                        Color.FromArgb(0x76, 0x7b, 0x82),
		                                                                                Color.White,
		                                                                                       SystemColors.ControlLightLight };

			// The second and third entries share 0x7e, 0x88, 0x94. The first matches
			// pagerButtonHotTrackedBorderColor's first entry.
			pagerButtonBorderColor = new Color[] {	Color.FromArgb(0x8d, 0xb2, 0xe3),
                                                                                        Color.FromArgb(0x7e, 0x88, 0x94),
                                                                                        Color.FromArgb(0x7e, 0x88, 0x94),
		                                                                                Color.White,
		                                                                                      SystemColors.ControlDark };

			// The second and third entries share 0xe5, 0xe8, 0xec. The fifth is
			// SystemColors.Control.
			pagerButtonGradientLight = new Color[] {Color.FromArgb(0xe8, 0xf2, 0xff),
                                                                                         Color.FromArgb(0xe5, 0xe8, 0xec),
                                                                                         Color.FromArgb(0xe5, 0xe8, 0xec),
		                                                                                 Color.White,
		                                                                                       SystemColors.Control };

			// The second and third entries share 0xbc, 0xc2, 0xc8, darker than in
			// pagerButtonGradientLight.
			pagerButtonGradientDark = new Color[] {	Color.FromArgb(0xc7, 0xd8, 0xed),
                                                                                        Color.FromArgb(0xbc, 0xc2, 0xc8),
                                                                                        Color.FromArgb(0xbc, 0xc2, 0xc8),
		                                                                                Color.White,
		                                                                                      SystemColors.Control };

			// The first three slots all hold 0xc5 in each channel (197). The fifth is
			// SystemColors.ControlDark.
			colorBoxBorder = new Color[] {	Color.FromArgb(0xc5, 0xc5, 0xc5),
                                                                                Color.FromArgb(0xc5, 0xc5, 0xc5),
                                                                                Color.FromArgb(0xc5, 0xc5, 0xc5),
		                                                                        Color.White,
		                                                                                SystemColors.ControlDark };

			// The first three slots all hold 0xf2, 0x94, 0x36, close to
			// contextMenuImageBorderColor's 0xf2, 0x92, 0x36.
			colorBoxHotTrackedBorder1 = new Color[] { Color.FromArgb(0xf2, 0x94, 0x36),
                                                                                          Color.FromArgb(0xf2, 0x94, 0x36),
                                                                                          Color.FromArgb(0xf2, 0x94, 0x36),
		                                                                                  Color.White,
		                                                                                  SystemColors.Highlight };

			// The first three slots all hold 0xff, 0xe2, 0x94.
			colorBoxHotTrackedBorder2 = new Color[] { Color.FromArgb(0xff, 0xe2, 0x94),
                                                                                          Color.FromArgb(0xff, 0xe2, 0x94),
                                                                                          Color.FromArgb(0xff, 0xe2, 0x94),
		                                                                                  Color.White,
		                                                                                  SystemColors.Highlight   };

			// The first three slots all hold 0xef, 0x48, 0x10, a strong red-orange.
			colorBoxSelectedBorder1 = new Color[] { Color.FromArgb(0xef, 0x48, 0x10),
                                                                                        Color.FromArgb(0xef, 0x48, 0x10),
                                                                                        Color.FromArgb(0xef, 0x48, 0x10),
		                                                                                Color.White,
		                                                                                SystemColors.Highlight  };

			// The same five values as colorBoxHotTrackedBorder2, so the second border does not
			// change between the hot-tracked and selected arrays.
			colorBoxSelectedBorder2 = new Color[] { Color.FromArgb(0xff, 0xe2, 0x94),
                                                                                        Color.FromArgb(0xff, 0xe2, 0x94),
                                                                                        Color.FromArgb(0xff, 0xe2, 0x94),
		                                                                                Color.White,
		                                                                                SystemColors.Highlight  };

			// The second and third entries share 0xda, 0xdb, 0xdd.
			scrollbarThumbVerticalBackColor = new Color[] {	Color.FromArgb(0xc8, 0xd4, 0xe1),
                                                                                                Color.FromArgb(0xda, 0xdb, 0xdd),
                                                                                                Color.FromArgb(0xda, 0xdb, 0xdd),
		                                                                                        Color.White,
		                                                                                           SystemColors.Control  };

			// Darker than scrollbarThumbVerticalBackColor in each fixed slot. The second and third
			// share 0xc1, 0xc1, 0xc5.
			scrollbarThumbVerticalBackColor2 = new Color[] { Color.FromArgb(0xb6, 0xc4, 0xd8),
                                                                                                Color.FromArgb(0xc1, 0xc1, 0xc5),
                                                                                                Color.FromArgb(0xc1, 0xc1, 0xc5),
		                                                                                        Color.White,
		                                                                                        SystemColors.Control  };

			// The second and third entries share 0xa9, 0xdb, 0xf6. The first uses 0xaA, which is
			// 170, the same as 0xaa.
			scrollbarThumbVerticalHighlightBackColor = new Color[] { Color.FromArgb(0xaA, 0xcb, 0xf6),
                                                                                                         Color.FromArgb(0xa9, 0xdb, 0xf6),
                                                                                                         Color.FromArgb(0xa9, 0xdb, 0xf6),
		                                                                                                 Color.White,
		                                                                                                    SystemColors.Control  };

			// The second and third entries share 0x94, 0xc0, 0xd8. The first, 0xd3, 0xe4, 0xfA, is
			// much lighter.
			scrollbarThumbVerticalHighlightBackColor2 = new Color[] {Color.FromArgb(0xd3, 0xe4, 0xfA),
                                                                                                         Color.FromArgb(0x94, 0xc0, 0xd8),
                                                                                                         Color.FromArgb(0x94, 0xc0, 0xd8),
		                                                                                                 Color.White,
		                                                                                                        SystemColors.Control  };

			// The second and third entries share 0x6f, 0xca, 0xf0.
			scrollbarThumbVerticalPressedBackColor = new Color[] {	Color.FromArgb(0x6e, 0xa6, 0xf0),
                                                                                                        Color.FromArgb(0x6f, 0xca, 0xf0),
                                                                                                        Color.FromArgb(0x6f, 0xca, 0xf0),
		                                                                                                Color.White,
		                                                                                                   SystemColors.Control  };

			// The second and third entries are both 0x62, 0xb1, 0xd3, written once in lower case
			// and once in upper case.
			scrollbarThumbVerticalPressedBackColor2 = new Color[] { Color.FromArgb(0xb4, 0xd1, 0xf7),
                                                                                                        Color.FromArgb(0x62, 0xb1, 0xd3),
                                                                                                        Color.FromArgb(0x62, 0xB1, 0xD3),
		                                                                                                Color.White,
		                                                                                                    SystemColors.Control  };

			// The fifth entry is Color.Transparent. The second entry, 0x40 in each channel (64),
			// is a dark gray.
			scrollbarTrackVerticalBackColor = new Color[] {	Color.FromArgb(0x73, 0x95, 0xc0),
                                                                                                Color.FromArgb(0x40, 0x40, 0x40),
                                                                                                Color.FromArgb(0xb4, 0xb7, 0xbf),
		                                                                                        Color.White,
		                                                                                             Color.Transparent  };

			// The third and fifth entries are Color.Transparent, alpha 0, so only the first two
			// fixed slots and the White slot are visible colors.
			scrollbarTrackVerticalBackColor2 = new Color[] {	Color.FromArgb(0x8d, 0xaa, 0xce),
                                                                                                Color.FromArgb(0x47, 0x47, 0x47),
                                                                                                Color.Transparent,
		                                                                                        Color.White,                                                              
		                                                                                             Color.Transparent  };

			// The second and third entries share 0xe2, 0xe2, 0xe4.
			scrollbarThumbHorizontalBackColor = new Color[] { Color.FromArgb(0xc6, 0xd2, 0xe0),
                                                                                                 Color.FromArgb(0xe2, 0xe2, 0xe4),
                                                                                                 Color.FromArgb(0xe2, 0xe2, 0xe4),
		                                                                                         Color.White,
		                                                                                                SystemColors.Control  };

			// The second and third entries share 0xc8, 0xc9, 0xcc.
			scrollbarThumbHorizontalBackColor2 = new Color[] { Color.FromArgb(0x9d, 0xaf, 0xc4),
                                                                                                 Color.FromArgb(0xc8, 0xc9, 0xcc),
                                                                                                 Color.FromArgb(0xc8, 0xc9, 0xcc),
		                                                                                         Color.White,
		                                                                                                SystemColors.Control  };

			// The first entry equals scrollbarThumbVerticalHighlightBackColor's first, 0xaa, 0xcb,
			// 0xf6. The second and third differ here: 0xb1, 0xde, 0xf7 and 0xa9, 0xdb, 0xf6.
			scrollbarThumbHorizontalHighlightBackColor = new Color[] { Color.FromArgb(0xaa, 0xcb, 0xf6),
                                                                                                           Color.FromArgb(0xb1, 0xde, 0xf7),
                                                                                                           Color.FromArgb(0xa9, 0xdb, 0xf6),
		                                                                                                   Color.White,
		                                                                                                          SystemColors.Control  };

			// The second and third entries share 0x94, 0xc0, 0xd8, as in
			// scrollbarThumbVerticalHighlightBackColor2.
			scrollbarThumbHorizontalHighlightBackColor2 = new Color[] {	Color.FromArgb(0x9d, 0xbc, 0xe4),
                                                                                                            Color.FromArgb(0x94, 0xc0, 0xd8),
                                                                                                            Color.FromArgb(0x94, 0xc0, 0xd8),
		                                                                                                    Color.White,
		                                                                                                          SystemColors.Control  };

			// The same five values as scrollbarThumbVerticalPressedBackColor.
			scrollbarThumbHorizontalPressedBackColor = new Color[] { Color.FromArgb(0x6e, 0xa6, 0xf0),
                                                                                                         Color.FromArgb(0x6f, 0xca, 0xf0),
                                                                                                         Color.FromArgb(0x6f, 0xca, 0xf0),
		                                                                                                 Color.White,
		                                                                                                        SystemColors.Control  };

			// The same values as scrollbarThumbVerticalPressedBackColor2, except for the first
			// entry, which is 0x66, 0x9a, 0xde.
			scrollbarThumbHorizontalPressedBackColor2 = new Color[] { Color.FromArgb(0x66, 0x9a, 0xde),
                                                                                                         Color.FromArgb(0x62, 0xb1, 0xd3),
                                                                                                         Color.FromArgb(0x62, 0xB1, 0xD3),
		                                                                                                 Color.White,
		                                                                                                        SystemColors.Control  };

			// The second entry, 0x3d in each channel (61), is very dark. The fifth is
			// Color.Transparent.
			scrollbarTrackHorizontalBackColor = new Color[] {	Color.FromArgb(0x73, 0x92, 0xba),
                                                                                                    Color.FromArgb(0x3d, 0x3d, 0x3d),
                                                                                                    Color.FromArgb(0x88, 0x8b, 0x8f),
		                                                                                            Color.White,
		                                                                                            Color.Transparent  };

			// The first and fifth entries are Color.Transparent, so the first slot has alpha 0
			// here while its vertical counterpart holds an opaque color.
			scrollbarTrackHorizontalBackColor2 = new Color[] {	Color.Transparent,
                                                                                                    Color.FromArgb(0x40, 0x40, 0x40),
                                                                                                    Color.FromArgb(0xa2, 0xa5, 0xa9),
		                                                                                            Color.White,
		                                                                                            Color.Transparent  };

			// Deep blue fixed borders. The fifth is SystemColors.Control.
			scrollbarButtonPressedBorderColor = new Color[] {	Color.FromArgb(0x17, 0x49, 0x8a),
                                                                                                    Color.FromArgb(0x18, 0x59, 0x8a),
                                                                                                    Color.FromArgb(0x3c, 0x7f, 0xb1),
		                                                                                            Color.White,
		                                                                                                SystemColors.Control  }; 

			// The third entry, 0x6a, 0x6c, 0x6f, is a gray. The first two are bluer.
			scrollbarButtonHighlightBorderColor = new Color[] { Color.FromArgb(0x58, 0x68, 0x91),
                                                                                                    Color.FromArgb(0x3c, 0x7f, 0xb1),
                                                                                                    Color.FromArgb(0x6a, 0x6c, 0x6f), 
		                                                                                            Color.White,
		                                                                                            SystemColors.Control  };

			// The second entry, 0x62 in each channel (98), is a mid gray. The fifth is
			// SystemColors.ControlText.
			scrollbarBorderColor = new Color[] { Color.FromArgb(0xb2, 0xd0, 0xf6),  
                                                                                     Color.FromArgb(0x62, 0x62, 0x62),
                                                                                     Color.FromArgb(0x9d, 0x9f, 0xa6),
		                                                                             Color.White,
		                                                                             SystemColors.ControlText };

			// The second entry is Color.Transparent, so that slot's thumb border has alpha 0. The
			// first and third are opaque.
			scrollbarThumbBorderColor = new Color[] {	Color.FromArgb(0x55, 0x67, 0x8e),
                                                                                            Color.Transparent,
                                                                                            Color.FromArgb(0x6e, 0x6f, 0x73),
		                                                                                    Color.White,
		                                                                                     SystemColors.ControlText   };

			// Three mid-blue fixed entries. The fifth is SystemColors.ControlText.
			scrollbarThumbHotTrackBorderColor = new Color[] {	Color.FromArgb(0x3c, 0x6e, 0xb0),
                                                                                                    Color.FromArgb(0x3c, 0x7f, 0xb1),
                                                                                                    Color.FromArgb(0x37, 0x75, 0xa2),
		                                                                                            Color.White,
		                                                                                                SystemColors.ControlText   };

			// The first two entries share 0x4d, 0x58, 0x74. The fifth is SystemColors.ControlText.
			outlookScrollbarButtonForeColor = new Color[] { Color.FromArgb(0x4d, 0x58, 0x74),
                                                                                                Color.FromArgb(0x4d, 0x58, 0x74),
                                                                                                Color.FromArgb(0x44, 0x51, 0x71),
		                                                                                        Color.White,
		                                                                                                  SystemColors.ControlText  };

			// The first three slots all hold 0xeb, 0xed, 0xef. The fifth is
			// SystemColors.ControlText.
			outlookScrollbarBorderColor = new Color[] {	Color.FromArgb(0xeb, 0xed, 0xef),
                                                                                            Color.FromArgb(0xeb, 0xed, 0xef),
                                                                                            Color.FromArgb(0xeb, 0xed, 0xef),
		                                                                                    Color.White,
		                                                                                            SystemColors.ControlText  };

			// Each fixed entry is a different dark tone. The fifth is SystemColors.ControlText.
			outlookScrollbarButtonHotTrackBorderColor = new Color[] { Color.FromArgb(0x66, 0x71, 0x7f),
                                                                                                          Color.FromArgb(0x37, 0x75, 0xa2),
                                                                                                          Color.FromArgb(0x18, 0x59, 0x8a),
		                                                                                                  Color.White,
		                                                                                                       SystemColors.ControlText  };

			// The second and third entries share 0xc1, 0xc1, 0xc5. The fifth is
			// SystemColors.Control.
			outlookScrollbarButtonSemiHighlightGradientDark = new Color[] {	Color.FromArgb(0xcf, 0xe1, 0xf8),
                                                                                                                Color.FromArgb(0xc1, 0xc1, 0xc5),
                                                                                                                Color.FromArgb(0xc1, 0xc1, 0xc5),
		                                                                                                        Color.White,
		                                                                                                        SystemColors.Control  };

			// Lighter than outlookScrollbarButtonSemiHighlightGradientDark in each fixed slot. For
			// example, the first goes from 0xcf, 0xe1, 0xf8 to 0xdf, 0xec, 0xfc.
			outlookScrollbarButtonSemiHighlightGradientLight = new Color[] { Color.FromArgb(0xdf, 0xec, 0xfc),
                                                                                                                Color.FromArgb(0xda, 0xdb, 0xdd),
                                                                                                                Color.FromArgb(0xd6, 0xd6, 0xd9),
		                                                                                                        Color.White,
		                                                                                                       SystemColors.Control };

			// The second and third entries differ by 1 per channel: 0x94, 0xc0, 0xd8 against 0x95,
			// 0xc1, 0xd9.
			outlookScrollbarButtonHighlightGradientDark = new Color[] { Color.FromArgb(0xba, 0xd0, 0xeb),
                                                                                                            Color.FromArgb(0x94, 0xc0, 0xd8),
                                                                                                            Color.FromArgb(0x95, 0xc1, 0xd9),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.Control };

			// Lighter than outlookScrollbarButtonHighlightGradientDark in each fixed slot. The
			// second entry is 0xa9, 0xdb, 0xf6.
			outlookScrollbarButtonHighlightGradientLight = new Color[] {	Color.FromArgb(0xcd, 0xde, 0xf3),
                                                                                                                Color.FromArgb(0xa9, 0xdb, 0xf6),
                                                                                                                Color.FromArgb(0xa5, 0xd6, 0xf0),
		                                                                                                        Color.White,
		                                                                                                        SystemColors.Control };

			// The second and third entries are nearly equal, 0x62, 0xb2, 0xd4 and 0x62, 0xb1,
			// 0xd3. The first is a gray-blue.
			outlookScrollbarButtonPressedGradientDark = new Color[] {	Color.FromArgb(0xc3, 0xca, 0xd2),
                                                                                                            Color.FromArgb(0x62, 0xb2, 0xd4),
                                                                                                            Color.FromArgb(0x62, 0xb1, 0xd3),
		                                                                                                    Color.White,
		                                                                                                        SystemColors.Control };

			// The second and third entries share 0x6f, 0xca, 0xf0.
			outlookScrollbarButtonPressedGradientLight = new Color[] {	Color.FromArgb(0xd7, 0xdc, 0xe1),
                                                                                                            Color.FromArgb(0x6f, 0xca, 0xf0),
                                                                                                            Color.FromArgb(0x6f, 0xca, 0xf0),
		                                                                                                    Color.White,
		                                                                                                        SystemColors.Control };

			// The second and third entries share 0xa4 in each channel (164). The fifth is
			// SystemColors.ControlText.
			outlookScrollbarThumbBorderColor = new Color[] { Color.FromArgb(0x60, 0x6f, 0x94),
                                                                                                 Color.FromArgb(0xa4, 0xa4, 0xa4),
                                                                                                 Color.FromArgb(0xa4, 0xa4, 0xa4),
		                                                                                         Color.White,
		                                                                                                   SystemColors.ControlText  };

			// The second and third entries share 0x37, 0x75, 0xa2. The first matches
			// scrollbarThumbHotTrackBorderColor's first, 0x3c, 0x6e, 0xb0.
			outlookScrollbarThumbHotTrackBorderColor = new Color[] {Color.FromArgb(0x3c, 0x6e, 0xb0),
                                                                                                        Color.FromArgb(0x37, 0x75, 0xa2),
                                                                                                        Color.FromArgb(0x37, 0x75, 0xa2),
		                                                                                                Color.White,
		                                                                                                      SystemColors.ControlText  };

			// The second and third entries share 0xc8, 0xc9, 0xcc, as in
			// scrollbarThumbHorizontalBackColor2.
			outlookScrollbarThumbHorizontalGradientDark = new Color[] {	Color.FromArgb(0xa5, 0xb4, 0xc6),
                                                                                                            Color.FromArgb(0xc8, 0xc9, 0xcc),
                                                                                                            Color.FromArgb(0xc8, 0xc9, 0xcc),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.Control  };

			// The second and third entries share 0xe2, 0xe2, 0xe4, as in
			// scrollbarThumbHorizontalBackColor.
			outlookScrollbarThumbHorizontalGradientLight = new Color[] { Color.FromArgb(0xcf, 0xd8, 0xe3),
                                                                                                            Color.FromArgb(0xe2, 0xe2, 0xe4),
                                                                                                            Color.FromArgb(0xe2, 0xe2, 0xe4),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.Control  };

			// The same five values as scrollbarThumbHorizontalHighlightBackColor2.
			outlookScrollbarThumbHorizontalHotTrackGradientDark = new Color[] {	Color.FromArgb(0x9d, 0xbc, 0xe4),
                                                                                                                    Color.FromArgb(0x94, 0xc0, 0xd8),
                                                                                                                    Color.FromArgb(0x94, 0xc0, 0xd8),
		                                                                                                            Color.White,
		                                                                                                            SystemColors.Control  };

			// The same five values as scrollbarThumbHorizontalHighlightBackColor.
			outlookScrollbarThumbHorizontalHotTrackGradientLight = new Color[] { Color.FromArgb(0xaa, 0xcb, 0xf6),
                                                                                                                    Color.FromArgb(0xb1, 0xde, 0xf7),
                                                                                                                    Color.FromArgb(0xa9, 0xdb, 0xf6),
		                                                                                                            Color.White,
		                                                                                                            SystemColors.Control  };

			// The second and third entries share 0x62, 0xb3, 0xd5.
			outlookScrollbarThumbHorizontalPressedGradientDark = new Color[] {	Color.FromArgb(0x64, 0x97, 0xda),
                                                                                                                    Color.FromArgb(0x62, 0xb3, 0xd5),
                                                                                                                    Color.FromArgb(0x62, 0xb3, 0xd5),
		                                                                                                            Color.White,
		                                                                                                           SystemColors.Control  };

			// The second and third entries share 0x7c, 0xcf, 0xf1. Each fixed slot is lighter than
			// its Dark counterpart.
			outlookScrollbarThumbHorizontalPressedGradientLight = new Color[] {	Color.FromArgb(0x6b, 0xa2, 0xea),
                                                                                                                    Color.FromArgb(0x7c, 0xcf, 0xf1),
                                                                                                                    Color.FromArgb(0x7c, 0xcf, 0xf1),
		                                                                                                            Color.White,
		                                                                                                            SystemColors.Control  };

			// Near-white grays. The fifth is Color.Transparent. The first two share 0xee in each
			// channel (238).
			outlookScrollbarTrackGradientDark = new Color[] { Color.FromArgb(0xee, 0xee, 0xee),
                                                                                                  Color.FromArgb(0xee, 0xee, 0xee),
                                                                                                  Color.FromArgb(0xf0, 0xf0, 0xf0),
		                                                                                          Color.White,
		                                                                                          Color.Transparent  };

			// The first two entries share 0xf2 in each channel (242), 4 above the matching slots
			// of outlookScrollbarTrackGradientDark.
			outlookScrollbarTrackGradientLight = new Color[] {Color.FromArgb(0xf2, 0xf2, 0xf2),
                                                                                                  Color.FromArgb(0xf2, 0xf2, 0xf2),
                                                                                                  Color.FromArgb(0xf0, 0xf0, 0xf0),
		                                                                                          Color.White,
		                                                                                          Color.Transparent  };

			// The first three slots all hold 0xcc in each channel (204). The fifth is
			// Color.Transparent.
			outlookScrollbarTrackPressedGradientDark = new Color[] {	Color.FromArgb(0xcc, 0xcc, 0xcc),
                                                                                                            Color.FromArgb(0xcc, 0xcc, 0xcc),
                                                                                                            Color.FromArgb(0xcc, 0xcc, 0xcc),
		                                                                                                    Color.White,
		                                                                                                     Color.Transparent  };

			// The first three slots all hold 0xdb in each channel (219), 15 lighter than
			// outlookScrollbarTrackPressedGradientDark.
			outlookScrollbarTrackPressedGradientLight = new Color[] {	Color.FromArgb(0xdb, 0xdb, 0xdb),
                                                                                                            Color.FromArgb(0xdb, 0xdb, 0xdb),
                                                                                                            Color.FromArgb(0xdb, 0xdb, 0xdb),
		                                                                                                    Color.White,
		                                                                                                     Color.Transparent  };

			// The third entry, 0xc1, 0xc1, 0xc5, matches the last fixed value in
			// outlookScrollbarButtonSemiHighlightGradientDark.
			outlookScrollbarThumbVerticalGradientDark = new Color[] {	Color.FromArgb(0xbe, 0xca, 0xdb),
                                                                                                            Color.FromArgb(0xc4, 0xc5, 0xc9),
                                                                                                            Color.FromArgb(0xc1, 0xc1, 0xc5),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.Control  };  

			// Lighter than outlookScrollbarThumbVerticalGradientDark in each fixed slot. For
			// example, the first goes from 0xbe, 0xca, 0xdb to 0xd1, 0xda, 0xe4.
			outlookScrollbarThumbVerticalGradientLight = new Color[] { Color.FromArgb(0xd1, 0xda, 0xe4),
                                                                                                            Color.FromArgb(0xe4, 0xe4, 0xe6),
                                                                                                            Color.FromArgb(0xda, 0xdb, 0xdd),
		                                                                                                    Color.White,
		                                                                                                     SystemColors.Control  };

			// Three distinct light blues, then White and SystemColors.Control.
			outlookScrollbarThumbVerticalHotTrackGradientDark = new Color[]	{	Color.FromArgb(0xaa, 0xc9, 0xf6),
                                                                                                                    Color.FromArgb(0x9d, 0xcc, 0xe5),
                                                                                                                    Color.FromArgb(0x94, 0xc0, 0xd8),
		                                                                                                            Color.White,
		                                                                                                            SystemColors.Control  };

			// Lighter than outlookScrollbarThumbVerticalHotTrackGradientDark in each fixed slot.
			// The third entry is 0xa9, 0xdb, 0xf6.
			outlookScrollbarThumbVerticalHotTrackGradientLight = new Color[] { Color.FromArgb(0xd3, 0xe4, 0xfa),
                                                                                                                    Color.FromArgb(0xbe, 0xe4, 0xf8),
                                                                                                                    Color.FromArgb(0xa9, 0xdb, 0xf6),
		                                                                                                            Color.White,
		                                                                                                            SystemColors.Control  };

			// The third entry, 0x62, 0xb1, 0xd3, recurs in several pressed-scrollbar arrays above.
			outlookScrollbarThumbVerticalPressedGradientDark = new Color[] {	Color.FromArgb(0x6e, 0xa6, 0xf0),
                                                                                                                    Color.FromArgb(0x67, 0xbc, 0xdf),
                                                                                                                    Color.FromArgb(0x62, 0xb1, 0xd3),
		                                                                                                            Color.White,
		                                                                                                            SystemColors.Control  };

			// The third entry, 0x6f, 0xca, 0xf0, recurs in the pressed-scrollbar arrays above.
			outlookScrollbarThumbVerticalPressedGradientLight = new Color[] { Color.FromArgb(0xb4, 0xd1, 0xf7),
                                                                                                                 Color.FromArgb(0x92, 0xd7, 0xf4),
                                                                                                                 Color.FromArgb(0x6f, 0xca, 0xf0),
		                                                                                                         Color.White,
		                                                                                                         SystemColors.Control  };

			// The first three slots all hold 0x1b, 0x2e, 0x7d. The fifth is
			// SystemColors.ControlText.
			contextMenuGlyphColor = new Color[] { Color.FromArgb(0x1b, 0x2e, 0x7d),   
                                                                                      Color.FromArgb(0x1b, 0x2e, 0x7d),
                                                                                      Color.FromArgb(0x1b, 0x2e, 0x7d),
		                                                                              Color.White,
		                                                                              SystemColors.ControlText };

			// The fifth entry is SystemColors.MenuText. The second entry is black, where
			// contextMenuGlyphColor has the dark blue.
			contextMenuForeColor = new Color[] {Color.FromArgb(0x1b, 0x2e, 0x7d),
                                                                                    Color.FromArgb(0x00,0x00,0x00),
                                                                                    Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                            Color.White, 
		                                                                            SystemColors.MenuText };

			// The first three slots all hold 0xff, 0xe3, 0x95. The fifth is SystemColors.Window.
			contextMenuImageAreaBackColor = new Color[] {	Color.FromArgb(0xff, 0xe3, 0x95),
                                                                                                Color.FromArgb(0xff, 0xe3, 0x95),
                                                                                                Color.FromArgb(0xff, 0xe3, 0x95),
		                                                                                        Color.White,
		                                                                                          SystemColors.Window };

			// The second entry, 0x30 in each channel (48), is near black. The fifth is
			// SystemColors.Control.
			statusBarGradientDark = new Color[] { Color.FromArgb(0xB3, 0xD0, 0xF5),
                                                                                      Color.FromArgb(0x30, 0x30, 0x30),
                                                                                      Color.FromArgb(0xa5, 0xab, 0xaf),
		                                                                              Color.White,
		                                                                               SystemColors.Control  };

			// The second entry, 0x4c in each channel (76), is lighter than the second entry of
			// statusBarGradientDark.
			statusBarGradientLight = new Color[] {	Color.FromArgb(0xdd, 0xec, 0xff),
                                                                                        Color.FromArgb(0x4c, 0x4c, 0x4c),
                                                                                        Color.FromArgb(0xae, 0xb4, 0xba),
		                                                                                Color.White,
		                                                                                     SystemColors.Control  };

			// The second entry is pure white, while the first and third are dark. The fifth is
			// SystemColors.ControlText.
			statusBarForeColor = new Color[] {	Color.FromArgb(0x29, 0x20, 0x7a),
                                                                                    Color.FromArgb(0xff, 0xff, 0xff),
                                                                                    Color.FromArgb(0x23, 0x26, 0x2a),
		                                                                            Color.White,
		                                                                                 SystemColors.ControlText  };

			// The second entry, 0x25 in each channel (37), is the darkest. The fifth is
			// SystemColors.ControlDark.
			statusBarGrabHandleDarkSquare = new Color[] { Color.FromArgb(0x45, 0x5d, 0x80),
                                                                                              Color.FromArgb(0x25, 0x25, 0x25),
                                                                                              Color.FromArgb(0x70, 0x76, 0x7e),
		                                                                                      Color.White,
		                                                                                         SystemColors.ControlDark  };

			// The second entry, 0x41 in each channel (65), is dark. The fifth is
			// SystemColors.ControlText.
			statusBarBorderColor = new Color[] {	Color.FromArgb(0x56, 0x7d, 0xb0),
                                                                                        Color.FromArgb(0x41, 0x41, 0x41),
                                                                                        Color.FromArgb(0xac, 0xaf, 0xb7),
		                                                                                Color.White,
		                                                                               SystemColors.ControlText  };

			// Light fixed entries. The fifth is SystemColors.Highlight.
			tabSelectedGradientDark = new Color[] {	Color.FromArgb(0xe2, 0xeb, 0xf7),
                                                                                        Color.FromArgb(0xd0, 0xd4, 0xda),
                                                                                        Color.FromArgb(0xe5, 0xea, 0xf1),
		                                                                                Color.White,
		                                                                                  SystemColors.Highlight  };

			// Lighter than tabSelectedGradientDark in every fixed slot. For example, the first
			// goes from 0xe2, 0xeb, 0xf7 to 0xf0, 0xf6, 0xfe.
			tabSelectedGradientLight = new Color[] {Color.FromArgb(0xf0, 0xf6, 0xfe),
                                                                                         Color.FromArgb(0xee, 0xef, 0xf0),
                                                                                         Color.FromArgb(0xf5, 0xf5, 0xf7),
		                                                                                 Color.White,
		                                                                                    SystemColors.Highlight  };

			// The second and third entries share 0xbe in each channel (190). The fifth is
			// SystemColors.ControlLight.
			tabBorderColor = new Color[] { Color.FromArgb(0x8d, 0xb2, 0xe3),
                                                                               Color.FromArgb(0xbe, 0xbe, 0xbe),
                                                                               Color.FromArgb(0xbe, 0xbe, 0xbe),
		                                                                       Color.White,
		                                                                              SystemColors.ControlLight };

			// The first three slots all hold 0xfe, 0xd1, 0x5e. The fifth is Color.Transparent.
			tabGlowBorderColor = new Color[] { Color.FromArgb(0xfe, 0xd1, 0x5e),
                                                                                   Color.FromArgb(0xfe, 0xd1, 0x5e),
                                                                                   Color.FromArgb(0xfe, 0xd1, 0x5e),
		                                                                           Color.White,
		                                                                           Color.Transparent  };

			// The second entry is black. The fifth is SystemColors.HighlightText.
			tabSelectedForeColor = new Color[] {	Color.FromArgb(0x15, 0x42, 0x8b),
                                                                                        Color.FromArgb(0x00, 0x00, 0x00),
                                                                                        Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                                Color.White,
		                                                                                 SystemColors.HighlightText  };

			// The same as tabSelectedForeColor, except the second entry is pure white and the
			// fifth is SystemColors.ControlText.
			tabNonSelectedForeColor = new Color[] {	Color.FromArgb(0x15, 0x42, 0x8b),
                                                                                        Color.FromArgb(0xff, 0xff, 0xff),
                                                                                        Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                                Color.White,
		                                                                                  SystemColors.ControlText  };

			// The second entry, 0xf5, 0xca, 0x32, is a saturated yellow, unlike the pale first and
			// third. The fifth is Color.Transparent.
			tabNonSelectedHotTrackedGlowColor = new Color[] {	Color.FromArgb(0xc8, 0xe0, 0xfe),
                                                                                                    Color.FromArgb(0xf5, 0xca, 0x32),
                                                                                                    Color.FromArgb(0xd3, 0xd7, 0xdf),
		                                                                                            Color.White,
		                                                                                            Color.Transparent  };

			// The first three entries equal dockAreaGradientLight's first three. The fifth is
			// SystemColors.Control.
			tabHeaderAreaBackColor = new Color[] {	Color.FromArgb(0xbf, 0xdb, 0xff),
                                                                                        Color.FromArgb(0x53, 0x53, 0x53),
                                                                                        Color.FromArgb(0xd0, 0xd4, 0xdd),
		                                                                                Color.White,
		                                                                                 SystemColors.Control  };

			// The second entry, 0x9b, 0x99, 0x95, is a warm gray. The fifth is
			// SystemColors.Highlight.
			tabNonSelectedHotTrackedBackColor = new Color[] {	Color.FromArgb(0xc8, 0xe0, 0xfe),
                                                                                                    Color.FromArgb(0x9b, 0x99, 0x95),
                                                                                                    Color.FromArgb(0xda, 0xd4, 0xc7),
		                                                                                            Color.White,
		                                                                                               SystemColors.Highlight  };

			// The second entry, 0x53 in each channel (83), is dark, while the other fixed entries
			// are warm light tones. The fifth is SystemColors.Highlight.
			tabNonSelectedHotTrackedBackColor2 = new Color[] {	Color.FromArgb(0xe2, 0xd1, 0x9e),
                                                                                                    Color.FromArgb(0x53, 0x53, 0x53),
                                                                                                    Color.FromArgb(0xe9, 0xce, 0x8d),
		                                                                                            Color.White,
		                                                                                           SystemColors.Highlight  };

			// Pale cyan fixed entries. The fifth is Color.Transparent.
			tabSelectedInnerBorderColor = new Color[] { Color.FromArgb(0xd1, 0xfb, 0xff),
                                                                                            Color.FromArgb(0xc7, 0xfa, 0xfe),
                                                                                            Color.FromArgb(0xc6, 0xfa, 0xff),
		                                                                                    Color.White,
		                                                                                    Color.Transparent  };

			// Near-white fixed entries, each channel at or above 0xf7 (247). The fifth is
			// Color.Transparent.
			tabSelectedInnerBorderColorLight = new Color[] {Color.FromArgb(0xf7, 0xfa, 0xff),
                                                                                                 Color.FromArgb(0xf9, 0xf9, 0xf9),
                                                                                                 Color.FromArgb(0xf7, 0xf8, 0xf9),
		                                                                                         Color.White,
		                                                                                         Color.Transparent  };

			// Mid-tone borders. The fifth is SystemColors.Control.
			tabNonSelectedHotTrackedBorderColor = new Color[] { Color.FromArgb(0x99, 0xbb, 0xe8),
                                                                                                    Color.FromArgb(0x9b, 0x99, 0x96),
                                                                                                    Color.FromArgb(0xbd, 0xbe, 0xc1),
		                                                                                            Color.White,
		                                                                                                 SystemColors.Control  };

			// The second entry, 0xd3 in each channel (211), is a neutral gray.
			dockManagerCaptionActiveGradientLight = new Color[] { Color.FromArgb(0xbd, 0xd6, 0xf5),
                                                                                                      Color.FromArgb(0xd3, 0xd3, 0xd3),
                                                                                                      Color.FromArgb(0xde, 0xe2, 0xee),
		                                                                                              Color.White,
		                                                                                                 SystemColors.Control  };

			// Darker than dockManagerCaptionActiveGradientLight in each fixed slot. For example,
			// the second goes from 0xd3 to 0x96 (150) in each channel.
			dockManagerCaptionActiveGradientDark = new Color[] {	Color.FromArgb(0xa5, 0xc6, 0xf7),
                                                                                                        Color.FromArgb(0x96, 0x96, 0x96),
                                                                                                        Color.FromArgb(0xce, 0xd5, 0xde),
		                                                                                                Color.White,
		                                                                                                    SystemColors.Control  };

			// The fifth entry is SystemColors.ControlText rather than Control, as also in
			// dockManagerCaptionInactiveGradientDark.
			dockManagerCaptionInactiveGradientLight = new Color[] {	Color.FromArgb(0x96, 0xb8, 0xec),
                                                                                                        Color.FromArgb(0xc3, 0xc3, 0xc3),
                                                                                                        Color.FromArgb(0xdb, 0xdc, 0xde),
		                                                                                                Color.White,
		                                                                                             SystemColors.ControlText  };

			// Darker than dockManagerCaptionInactiveGradientLight in each fixed slot. For example,
			// the second goes from 0xc3 to 0x7e (126) in each channel.
			dockManagerCaptionInactiveGradientDark = new Color[] {	Color.FromArgb(0x92, 0xb0, 0xd6),
                                                                                                        Color.FromArgb(0x7e, 0x7e, 0x7e),
                                                                                                        Color.FromArgb(0xb9, 0xc1, 0xca),
		                                                                                                Color.White,
		                                                                                            SystemColors.ControlText  };

			// Mid-tone border colors. The fifth is SystemColors.ControlDark.
			groupBoxBorderColorDark = new Color[] {	Color.FromArgb(0x8d, 0xb2, 0xe3),
                                                                                        Color.FromArgb(0xae, 0xb0, 0xb4),
                                                                                        Color.FromArgb(0x85, 0x85, 0x85),
		                                                                                Color.White,
		                                                                                     SystemColors.ControlDark  };

			// Lighter than groupBoxBorderColorDark in the first and third slots. The second rises
			// from 0xae, 0xb0, 0xb4 to 0xbe in each channel.
			groupBoxBorderColorLight = new Color[] {Color.FromArgb(0xb4, 0xc6, 0xd6),
                                                                                         Color.FromArgb(0xbe, 0xbe, 0xbe),
		                                                                                 Color.FromArgb(0xbd, 0xbf, 0xc1),
		                                                                                 Color.White,
		                                                                                 SystemColors.ControlDark  };

			// The first three entries match ribbonTabAreaBackColorGradientDark's first three
			// except the first, which is 0xc7, 0xd8, 0xed here.
			groupBoxContentAreaGradientDark = new Color[] {	Color.FromArgb(0xc7, 0xd8, 0xed),
                                                                                                Color.FromArgb(0xb4, 0xbb, 0xc5),
                                                                                                Color.FromArgb(0xd5, 0xdb, 0xe7),
		                                                                                        Color.White,
		                                                                                         SystemColors.Control  };

			// Lighter than groupBoxContentAreaGradientDark in each fixed slot. The fifth is
			// SystemColors.Control.
			groupBoxContentAreaGradientLight = new Color[] { Color.FromArgb(0xd8, 0xe8, 0xf5),
                                                                                                 Color.FromArgb(0xe5, 0xeb, 0xeb),
                                                                                                 Color.FromArgb(0xee, 0xf4, 0xf4),
		                                                                                         Color.White,
		                                                                                                SystemColors.Control  };

			// The second entry, 0x9e, 0xa0, 0xa0, is the darkest.
			groupBoxHeaderAreaGradientDark = new Color[] {	Color.FromArgb(0xc0, 0xd8, 0xef),
                                                                                                Color.FromArgb(0x9e, 0xa0, 0xa0),
                                                                                                Color.FromArgb(0xc3, 0xc7, 0xd1),
		                                                                                        Color.White,
		                                                                                          SystemColors.Control  };

			// Slightly lighter than groupBoxHeaderAreaGradientDark in each fixed slot. For
			// example, the second goes from 0x9e to 0xb6 in red.
			groupBoxHeaderAreaGradientLight = new Color[] {	Color.FromArgb(0xc2, 0xd9, 0xf1),
                                                                                                Color.FromArgb(0xb6, 0xb8, 0xb8),
                                                                                                Color.FromArgb(0xdf, 0xe3, 0xef),
		                                                                                        Color.White,
		                                                                                         SystemColors.Control  };

			// The second entry, 0x6d, 0x6e, 0x6e, is darker than in
			// groupBoxHeaderAreaGradientDark.
			groupBoxHotTrackedHeaderAreaGradientDark = new Color[] { Color.FromArgb(0xc8, 0xe0, 0xff),
                                                                                                         Color.FromArgb(0x6d, 0x6e, 0x6e),
                                                                                                         Color.FromArgb(0xb3, 0xb9, 0xc7),
		                                                                                                 Color.White,
		                                                                                                         SystemColors.Control  };

			// Lighter than groupBoxHotTrackedHeaderAreaGradientDark in each fixed slot. The second
			// entry is 0xaa, 0xab, 0xab.
			groupBoxHotTrackedHeaderAreaGradientLight = new Color[] {	Color.FromArgb(0xd6, 0xed, 0xff),
                                                                                                            Color.FromArgb(0xaa, 0xab, 0xab),
                                                                                                            Color.FromArgb(0xde, 0xe2, 0xee),
		                                                                                                    Color.White,
		                                                                                                         SystemColors.Control  };

			// The second and third entries match groupBoxBorderColorDark's. Only the first
			// differs, 0xad, 0xc7, 0xde here against 0x8d, 0xb2, 0xe3 there.
			ribbonGroupHotTrackedBorderColor = new Color[] { Color.FromArgb(0xad, 0xc7, 0xde),
                                                                                                 Color.FromArgb(0xae, 0xb0, 0xb4),
                                                                                                 Color.FromArgb(0x85, 0x85, 0x85),
		                                                                                         Color.White,
		                                                                                         SystemColors.ControlDark  };

			// The second entry is 0x81 in each channel (129). The third matches
			// groupBoxBorderColorLight's third.
			ribbonGroupHotTrackedBorderColor2 = new Color[] {	Color.FromArgb(0x7e, 0xad, 0xd3),
                                                                                                    Color.FromArgb(0x81, 0x81, 0x81),
                                                                                                    Color.FromArgb(0xbd, 0xbf, 0xc1),
		                                                                                            Color.White,
		                                                                                            SystemColors.ControlDark  };

			// The second and third entries match ribbonGroupHotTrackedBorderColor's. The first is
			// paler, 0xc5, 0xd2, 0xdf.
			ribbonGroupBorderColor = new Color[] {	Color.FromArgb(0xc5, 0xd2, 0xdf),
                                                                                        Color.FromArgb(0xae, 0xb0, 0xb4),
                                                                                        Color.FromArgb(0x85, 0x85, 0x85),
		                                                                                Color.White,
		                                                                                     SystemColors.ControlDark  };

			// Close to ribbonGroupHotTrackedBorderColor2. The second entry is 0x84 rather than
			// 0x81 in each channel.
			ribbonGroupBorderColor2 = new Color[] { Color.FromArgb(0x9e, 0xbf, 0xdb),
                                                                                        Color.FromArgb(0x84, 0x84, 0x84),
                                                                                        Color.FromArgb(0xbd, 0xbf, 0xc1),
		                                                                                Color.White,
		                                                                                        SystemColors.ControlDark  };

			// Pale fixed tones. The fifth is SystemColors.Control.
			ribbonGroupHotTrackedContentAreaGradientDark = new Color[] {Color.FromArgb(0xdc, 0xea, 0xfb),
                                                                                                             Color.FromArgb(0xe3, 0xe5, 0xe9),
                                                                                                             Color.FromArgb(0xee, 0xf0, 0xf5),
		                                                                                                     Color.White,
		                                                                                                    SystemColors.Control  };

			// Pale fixed tones that are lighter than the Dark counterpart in the second and third
			// slots. The fifth is SystemColors.Control.
			ribbonGroupHotTrackedContentAreaGradientLight = new Color[] {Color.FromArgb(0xdc, 0xe8, 0xf8),
                                                                                                              Color.FromArgb(0xf4, 0xf6, 0xf6),
                                                                                                              Color.FromArgb(0xf8, 0xf9, 0xf9),
		                                                                                                      Color.White,
		                                                                                                         SystemColors.Control  };

			// Light fixed entries. The second, 0xb4, 0xbb, 0xc5, is the darkest.
			ribbonTabAreaBackColorGradientDark = new Color[] {	Color.FromArgb(0xc9, 0xd9, 0xed),
                                                                                                    Color.FromArgb(0xb4, 0xbb, 0xc5),
                                                                                                    Color.FromArgb(0xd5, 0xdb, 0xe7),
		                                                                                            Color.White,
		                                                                                                     SystemColors.Control  };

			// Lighter than ribbonTabAreaBackColorGradientDark in each fixed slot. For example, the
			// second goes from 0xb4, 0xbb, 0xc5 to 0xe6, 0xf0, 0xf1.
			ribbonTabAreaBackColorGradientLight = new Color[] {	Color.FromArgb(0xe7, 0xf2, 0xff),
                                                                                                    Color.FromArgb(0xe6, 0xf0, 0xf1),
                                                                                                    Color.FromArgb(0xf0, 0xfa, 0xfb),
		                                                                                            Color.White,
		                                                                                                       SystemColors.Control  };

			// The fifth entry is SystemColors.ActiveCaption. The second fixed entry, 0x2f, 0x30,
			// 0x30, is near black.
			ribbonCaptionAreaBackColorGradientDark = new Color[] {	Color.FromArgb(0xca, 0xde, 0xf7),
                                                                                                        Color.FromArgb(0x2f, 0x30, 0x30),
                                                                                                        Color.FromArgb(0xba, 0xc1, 0xca),
		                                                                                                Color.White,
		                                                                                                  SystemColors.ActiveCaption  };

			// The second entry, 0x3e in each channel (62), is dark. The fifth is
			// SystemColors.ActiveCaption.
			ribbonCaptionAreaBackColorGradientLight = new Color[] {	Color.FromArgb(0xe4, 0xef, 0xfd),
                                                                                                        Color.FromArgb(0x3e, 0x3e, 0x3e),
                                                                                                        Color.FromArgb(0xe9, 0xee, 0xf7),
		                                                                                                Color.White,
		                                                                                                      SystemColors.ActiveCaption  };

			// The second entry is pure white. The fifth is SystemColors.ActiveCaptionText.
			ribbonCaptionAreaForeColor = new Color[] { Color.FromArgb(0x69, 0x70, 0x79),
                                                                                           Color.FromArgb(0xff, 0xff, 0xff),
                                                                                           Color.FromArgb(0x5c, 0x62, 0x6a),
		                                                                                   Color.White,
		                                                                                    SystemColors.ActiveCaptionText  };

			// The second entry, 0x4a in each channel (74), is dark. The fifth is
			// SystemColors.ActiveCaption.
			ribbonCaptionAreaBottomInnerBorder = new Color[] { Color.FromArgb(0xb0, 0xcf, 0xf7),
                                                                                                   Color.FromArgb(0x4a, 0x4a, 0x4a),
                                                                                                   Color.FromArgb(0xe9, 0xee, 0xf7),
		                                                                                           Color.White,
		                                                                                               SystemColors.ActiveCaption  };

			// The second entry, 0x41 in each channel (65), is dark. The fifth is
			// SystemColors.ActiveCaption.
			ribbonCaptionAreaBottomOuterBorder = new Color[] { Color.FromArgb(0xd5, 0xe3, 0xf5),
                                                                                                   Color.FromArgb(0x41, 0x41, 0x41),
                                                                                                   Color.FromArgb(0xac, 0xaf, 0xb7),
		                                                                                           Color.White,
		                                                                                                 SystemColors.ActiveCaption  };

			// Mid-tone fixed entries. The fifth is SystemColors.Control.
			ribbonQATBottomBackColorGradientDark = new Color[] {	Color.FromArgb(0xaa, 0xc5, 0xea),
                                                                                                        Color.FromArgb(0x85, 0x87, 0x89),
                                                                                                        Color.FromArgb(0xd6, 0xdb, 0xe3),
		                                                                                                Color.White,
		                                                                                                 SystemColors.Control  };

			// Slightly lighter than ribbonQATBottomBackColorGradientDark in each fixed slot. For
			// example, the first goes from 0xaa, 0xc5, 0xea to 0xb2, 0xcd, 0xed.
			ribbonQATBottomBackColorGradientLight = new Color[] {	Color.FromArgb(0xb2, 0xcd, 0xed),
                                                                                                        Color.FromArgb(0x8d, 0x90, 0x93),
                                                                                                        Color.FromArgb(0xd9, 0xde, 0xe6),
		                                                                                                Color.White,
		                                                                                                   SystemColors.Control  };

			// The fifth entry is Color.Transparent. The second fixed entry is 0x44 in each channel
			// (68).
			ribbonQATTopBackColorGradientDark = new Color[] {	Color.FromArgb(0xc9, 0xd9, 0xee),
                                                                                                    Color.FromArgb(0x44, 0x44, 0x44),
                                                                                                    Color.FromArgb(0xd2, 0xd7, 0xdd),
		                                                                                            Color.White,
		                                                                                             Color.Transparent  };

			// Lighter than ribbonQATTopBackColorGradientDark in each fixed slot. The fifth is
			// Color.Transparent.
			ribbonQATTopBackColorGradientLight = new Color[] {	Color.FromArgb(0xd8, 0xe5, 0xf5),
                                                                                                    Color.FromArgb(0x6d, 0x6e, 0x6e),
                                                                                                    Color.FromArgb(0xda, 0xdc, 0xe0),
		                                                                                            Color.White,
		                                                                                               Color.Transparent  };

			// The first two entries match buttonForeColor's. The third is 0x5a in each channel
			// (90). The fifth is SystemColors.ControlText.
			ribbonQATGlyphDark = new Color[] {	Color.FromArgb(0x15, 0x42, 0x8b),
                                                                                    Color.FromArgb(0x46, 0x46, 0x46),
                                                                                    Color.FromArgb(0x5a, 0x5a, 0x5a),
		                                                                            Color.White,
		                                                                                  SystemColors.ControlText  };

			// Light grays. The first and third share 0xcd in each channel (205). The fifth is
			// SystemColors.Control.
			ribbonQATGlyphLight = new Color[] {	Color.FromArgb(0xcd, 0xcd, 0xcd),
                                                                                    Color.FromArgb(0xdb, 0xdb, 0xdc),
                                                                                    Color.FromArgb(0xcd, 0xcd, 0xcd),
		                                                                            Color.White,
		                                                                                 SystemColors.Control  };

			// The second entry, 0x51, 0x54, 0x59, is the darkest. The fifth is
			// SystemColors.ControlText.
			ribbonQATBorderColor = new Color[] {	Color.FromArgb(0xba, 0xcd, 0xe6),
                                                                                        Color.FromArgb(0x51, 0x54, 0x59),
                                                                                        Color.FromArgb(0xc2, 0xc3, 0xc5),
		                                                                                Color.White,
		                                                                                SystemColors.ControlText  };

			// The second entry, 0x26 in each channel (38), is near black. The fifth is
			// Color.Transparent.
			ribbonQATLowerBorderColor = new Color[] { Color.FromArgb(0x9a, 0xb3, 0xd5),
                                                                                          Color.FromArgb(0x26, 0x26, 0x26),
                                                                                          Color.FromArgb(0xae, 0xae, 0xb0),
		                                                                                  Color.White,
		                                                                                             Color.Transparent  };

			// The fifth entry is SystemColors.ControlDark. The second fixed entry is 0x5d, 0x60,
			// 0x64.
			ribbonQATBottomBorderColor = new Color[] {	Color.FromArgb(0x7e, 0xa1, 0xcd),
                                                                                            Color.FromArgb(0x5d, 0x60, 0x64),
                                                                                            Color.FromArgb(0xc2, 0xc9, 0xd4),
		                                                                                    Color.White,
		                                                                                        SystemColors.ControlDark  };
                                                                             
			// The second and third entries share 0x65, 0x68, 0x70. The fifth is
			// SystemColors.ControlDarkDark.
			ribbonGroupDialogBoxLauncherOuterBorderColor = new Color[] { Color.FromArgb(0x66, 0x8e, 0xaf),
                                                                                                             Color.FromArgb(0x65, 0x68, 0x70),
                                                                                                             Color.FromArgb(0x65, 0x68, 0x70),
		                                                                                                     Color.White,
		                                                                                                         SystemColors.ControlDarkDark  };

			// The second and third entries share 0xeb in each channel (235). The first is almost
			// white, 0xfe, 0xff, 0xff.
			ribbonGroupDialogBoxLauncherInnerBorderColor = new Color[] {Color.FromArgb(0xfe, 0xff, 0xff),
                                                                                                             Color.FromArgb(0xeb, 0xeb, 0xeb),
                                                                                                             Color.FromArgb(0xeb, 0xeb, 0xeb),
		                                                                                                     Color.White,
		                                                                                                          SystemColors.Control  };

			// Holds the same five values as outlookNavPaneBorder.
			explorerBarBorderColor = new Color[] { Color.FromArgb(0x65, 0x93, 0xcf),
                                                                                       Color.FromArgb(0x4c, 0x53, 0x5c),
                                                                                       Color.FromArgb(0x6f, 0x70, 0x74),
		                                                                               Color.White,
		                                                                               SystemColors.ControlDark  };

			// Dark fixed entries. The fifth is SystemColors.ControlDark.
			dropdownResizeGrabHandleDarkSquare = new Color[] {	Color.FromArgb(0x45, 0x5d, 0x80),
                                                                                                    Color.FromArgb(0x23, 0x23, 0x25),
                                                                                                    Color.FromArgb(0x7c, 0x7c, 0x7c),
		                                                                                            Color.White,
		                                                                                                    SystemColors.ControlDark   };

			// Lighter than dropdownResizeGrabHandleDarkSquare in each fixed slot. The fifth is
			// SystemColors.ControlText.
			dropdownResizeGrabHandleLightSquare= new Color[] {	Color.FromArgb(0xb1, 0xc9, 0xe8),
                                                                                                    Color.FromArgb(0xc7, 0xc8, 0xce),
                                                                                                    Color.FromArgb(0xff, 0xff, 0xff),
		                                                                                            Color.White,
		                                                                                            SystemColors.ControlText   };

			// The second entry, 0x4d, 0x4c, 0x51, is the darkest. The fifth is
			// SystemColors.Control.
			dropDownResizeAreaHandleBackGradientDark = new Color[] {	Color.FromArgb(0x74, 0x95, 0xc2),
                                                                                                            Color.FromArgb(0x4d, 0x4c, 0x51),
                                                                                                            Color.FromArgb(0xae, 0xb4, 0xba),
		                                                                                                    Color.White,
		                                                                                                                 SystemColors.Control  };

			// Lighter than dropDownResizeAreaHandleBackGradientDark in each fixed slot. For
			// example, the first goes from 0x74, 0x95, 0xc2 to 0xc5, 0xdc, 0xf8.
			dropDownResizeAreaHandleBackGradientLight = new Color[] {	Color.FromArgb(0xc5, 0xdc, 0xf8),
                                                                                                            Color.FromArgb(0xa0, 0xa0, 0xa0),
                                                                                                            Color.FromArgb(0xe7, 0xe8, 0xeb),
		                                                                                                    Color.White,
		                                                                                                          SystemColors.Control  };

			// The same first entry as statusBarBorderColor, 0x56, 0x7d, 0xb0. The fifth is
			// SystemColors.ControlDark.
			dropDownResizeAreaHandleBorderColor = new Color[] {	Color.FromArgb(0x56, 0x7d, 0xb0),
                                                                                                    Color.FromArgb(0x2f, 0x2e, 0x33),
                                                                                                    Color.FromArgb(0x73, 0x7a, 0x81),
		                                                                                            Color.White,
		                                                                                        SystemColors.ControlDark  };

			// Holds the same five values as dropdownResizeGrabHandleDarkSquare.
			dropDownResizeAreaHandleForeColor = new Color[] {	Color.FromArgb(0x45, 0x5d, 0x80),
                                                                                                    Color.FromArgb(0x23, 0x23, 0x25),
                                                                                                    Color.FromArgb(0x7c, 0x7c, 0x7c),
		                                                                                            Color.White,
		                                                                                             SystemColors.ControlDark  };

			// The darkest of the four active rounded-form border arrays in the first slot, 0x3b,
			// 0x5a, 0x82. The fifth is SystemColors.ControlLight.
			roundedFormBorderOuter = new Color[] {	Color.FromArgb(0x3b, 0x5a, 0x82),
                                                                                        Color.FromArgb(0x2f, 0x2f, 0x2f),
                                                                                        Color.FromArgb(0x72, 0x78, 0x80),
		                                                                                Color.White,
		                                                                                 SystemColors.ControlLight  };

			// The fifth entry is SystemColors.ControlLightLight. The second entry is 0x4d in each
			// channel (77).
			roundedFormBorderMiddle = new Color[] { Color.FromArgb(0xb1, 0xc6, 0xe1),
                                                                                        Color.FromArgb(0x4d, 0x4d, 0x4d),
                                                                                        Color.FromArgb(0xde, 0xdd, 0xde),
		                                                                                Color.White,
		                                                                                  SystemColors.ControlLightLight  };

			// The second entry is 0x66 in each channel (102). The fifth is
			// SystemColors.ControlDark.
			roundedFormBorderInner = new Color[] {	Color.FromArgb(0xc2, 0xd9, 0xf7),
                                                                                        Color.FromArgb(0x66, 0x66, 0x66),
                                                                                        Color.FromArgb(0xbb, 0xba, 0xba),
		                                                                                Color.White,
		                                                                                SystemColors.ControlDark  };

			// The second entry is 0x40 in each channel (64). The fifth is SystemColors.Control.
			roundedFormBorderInnermost = new Color[] {	Color.FromArgb(0xb0, 0xcb, 0xef),
                                                                                            Color.FromArgb(0x40, 0x40, 0x40),
                                                                                            Color.FromArgb(0xde, 0xdd, 0xde),
		                                                                                    Color.White,
		                                                                                        SystemColors.Control  };

			// Paler than roundedFormBorderOuter in each fixed slot. For example, the first goes
			// from 0x3b, 0x5a, 0x82 to 0xc0, 0xc6, 0xce. The fifth is still
			// SystemColors.ControlLight.
			roundedFormBorderOuterInactive = new Color[] {	Color.FromArgb(0xc0, 0xc6, 0xce),
                                                                                                Color.FromArgb(0x92, 0x92, 0x92),
                                                                                                Color.FromArgb(0xb4, 0xb9, 0xc0),
		                                                                                        Color.White,
		                                                                                         SystemColors.ControlLight  };

			// Lighter than roundedFormBorderMiddle in its first two fixed slots. The fifth stays
			// SystemColors.ControlLightLight.
			roundedFormBorderMiddleInactive = new Color[] {	Color.FromArgb(0xcc, 0xd6, 0xe2),
                                                                                                Color.FromArgb(0x9f, 0x9f, 0x9f),
                                                                                                Color.FromArgb(0xf0, 0xf0, 0xf0),
		                                                                                        Color.White,
		                                                                                          SystemColors.ControlLightLight  };

			// The fifth entry is SystemColors.InactiveBorder, unlike the active inner border's
			// ControlDark.
			roundedFormBorderInnerInactive = new Color[] {	Color.FromArgb(0xd4, 0xde, 0xec),
                                                                                                Color.FromArgb(0xab, 0xab, 0xab),
                                                                                                Color.FromArgb(0xe0, 0xe0, 0xe0),
		                                                                                        Color.White,
		                                                                                               SystemColors.InactiveBorder  };

			// Lighter than roundedFormBorderInnermost in each fixed slot. For example, the second
			// goes from 0x40 to 0x99 (153) in each channel.
			roundedFormBorderInnermostInactive = new Color[] {	Color.FromArgb(0xcc, 0xd8, 0xe8),
                                                                                                    Color.FromArgb(0x99, 0x99, 0x99),
                                                                                                    Color.FromArgb(0xe6, 0xe5, 0xe5),
		                                                                                            Color.White,
		                                                                                                 SystemColors.Control  };

			// The second and third entries share 0xeb in each channel (235). The fifth is
			// SystemColors.ControlDark.
			menuHeaderBackColor = new Color[] {	Color.FromArgb(0xdd, 0xe7, 0xee),                      
                                                                                    Color.FromArgb(0xeb, 0xeb, 0xeb),
                                                                                    Color.FromArgb(0xeb, 0xeb, 0xeb),
		                                                                            Color.White,
		                                                                                SystemColors.ControlDark  };

			// The fifth entry is SystemColors.MenuText. The first entry is dark blue; the second
			// and third are black.
			menuItemForeColor = new Color[] {	Color.FromArgb(0x00, 0x15, 0x6E),  
                                                                                    Color.FromArgb(0x00,0x00,0x00),
                                                                                    Color.FromArgb(0x00,0x00,0x00),
		                                                                            Color.White, 
		                                                                            SystemColors.MenuText };

			// Unlike most arrays here, the fifth entry is a fixed color, not a system one. Written
			// as 0x0000, its green component is simply zero, giving 0xF7, 0x00, 0x00.
			contextualTabGroupBackColorFirstDefault = new Color[] { Color.FromArgb(0xF3, 0xB2, 0x18),
                                                                                                         Color.FromArgb(0xF2, 0xB1, 0x16),
                                                                                                         Color.FromArgb(0xF4, 0xB3, 0x18),
		                                                                                                 Color.White,    
                                                                                                         Color.FromArgb(0xF7, 0x0000, 0x00) };

			// The fifth entry is a fixed green, 0x1B, 0x89, 0x0E, not a system color. The first
			// and third fixed entries are identical.
			contextualTabGroupBackColorSecondDefault = new Color[] { Color.FromArgb(0xB8, 0x8E, 0xB6),
                                                                                                          Color.FromArgb(0xA4, 0x7C, 0xAF),
                                                                                                          Color.FromArgb(0xB8, 0x8E, 0xB6),
		                                                                                                  Color.White,
                                                                                                          Color.FromArgb(0x1B, 0x89, 0x0E) };

			// The fifth entry is a fixed 0x92, 0x00, 0xFF. The first three entries differ by at
			// most 1 per channel.
			contextualTabGroupBackColorThirdDefault = new Color[] {	Color.FromArgb(0x72, 0xA9, 0xB8),
                                                                                                        Color.FromArgb(0x71, 0xA8, 0xB7),
                                                                                                        Color.FromArgb(0x72, 0xAA, 0xB9),
		                                                                                                Color.White,
                                                                                                       Color.FromArgb(0x92, 0x00, 0xFF) };

			// The fifth entry is a fixed blue, 0x00, 0x00, 0xFB. The first and third fixed entries
			// are identical.
			contextualTabGroupBackColorFourthDefault = new Color[] { Color.FromArgb(0x6B, 0xB8, 0x54),
                                                                                                          Color.FromArgb(0x6A, 0xB7, 0x53),
                                                                                                          Color.FromArgb(0x6B, 0xB8, 0x54),
		                                                                                                  Color.White,
                                                                                                         Color.FromArgb(0x00, 0x00, 0xFB) };

			// The fifth entry is a fixed 0xF0, 0x00, 0xE9. The three fixed yellows differ by at
			// most 4 per channel.
			contextualTabGroupBackColorFifthDefault = new Color[] {	Color.FromArgb(0xFC, 0xE4, 0x1D),
                                                                                                        Color.FromArgb(0xFA, 0xE1, 0x19),
                                                                                                        Color.FromArgb(0xFE, 0xE5, 0x1D),
		                                                                                                Color.White,
			                                                                                           Color.FromArgb(0xF0, 0x00, 0xE9) };

			// The fifth entry is a fixed 0xF2, 0x63, 0x00. The three fixed reds differ by at most
			// 2 per channel.
			contextualTabGroupBackColorSixthDefault = new Color[] {	Color.FromArgb(0xF5, 0x51, 0x46),
                                                                                                        Color.FromArgb(0xF4, 0x50, 0x44),
                                                                                                        Color.FromArgb(0xF6, 0x52, 0x46),
		                                                                                                Color.White,
                                                                                                       Color.FromArgb(0xF2, 0x63, 0x00) };

			// The second and third entries share 0xc2 in each channel (194). The fifth is
			// SystemColors.Highlight.
			contextualTabSelectedBorderColor = new Color[] {Color.FromArgb(0xae, 0xae, 0xae),
                                                                                                 Color.FromArgb(0xc2, 0xc2, 0xc2),
                                                                                                 Color.FromArgb(0xc2, 0xc2, 0xc2),
		                                                                                         Color.White,
		                                                                                          SystemColors.Highlight  };

			// Near-white fixed entries. The fifth is SystemColors.Control.
			contextualTabClientAreaGradientDark = new Color[] {	Color.FromArgb(0xf3, 0xf1, 0xf6),
                                                                                                    Color.FromArgb(0xf7, 0xf6, 0xf5),
                                                                                                    Color.FromArgb(0xf3, 0xf3, 0xf3),
		                                                                                            Color.White,
		                                                                                            SystemColors.Control  };

			// The second entry is pure white. The fifth is SystemColors.Control.
			contextualTabClientAreaGradientLight = new Color[] { Color.FromArgb(0xfb, 0xfb, 0xfb),
                                                                                                     Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                     Color.FromArgb(0xf7, 0xf7, 0xf7),
		                                                                                             Color.White,
		                                                                                                     SystemColors.Control  };

			// The second entry, 0xa1 in each channel (161), is the darkest.
			contextualTabGroupCaptionGradientDark = new Color[] {	Color.FromArgb(0xd2, 0xdd, 0xf2),
                                                                                                        Color.FromArgb(0xa1, 0xa1, 0xa1),
                                                                                                        Color.FromArgb(0xba, 0xc1, 0xca),
		                                                                                                Color.White,
		                                                                                                         SystemColors.Control   };

			// Lighter than contextualTabGroupCaptionGradientDark in each fixed slot. For example,
			// the second goes from 0xa1 to 0xbe (190) in each channel.
			contextualTabGroupCaptionGradientLight = new Color[] {	Color.FromArgb(0xdf, 0xe9, 0xf5),
                                                                                                        Color.FromArgb(0xbe, 0xbe, 0xbe),
                                                                                                        Color.FromArgb(0xe9, 0xee, 0xf7),
		                                                                                                Color.White,
		                                                                                                         SystemColors.Control   };

			// The second entry is 0x6e in each channel (110). The fifth is SystemColors.Control.
			contextualTabGroupCaptionHotTrackGradientDark = new Color[] {	Color.FromArgb(0xc4, 0xdd, 0xfe),
                                                                                                                Color.FromArgb(0x6e, 0x6e, 0x6e),
                                                                                                                Color.FromArgb(0xd0, 0xd4, 0xdd),
		                                                                                                        Color.White,
		                                                                                                                  SystemColors.Control   };

			// Lighter than contextualTabGroupCaptionHotTrackGradientDark in each fixed slot. The
			// second entry is 0xae in each channel (174).
			contextualTabGroupCaptionHotTrackGradientLight = new Color[] {	Color.FromArgb(0xd6, 0xed, 0xff),
                                                                                                                Color.FromArgb(0xae, 0xae, 0xae),
                                                                                                                Color.FromArgb(0xe0, 0xde, 0xdc),
		                                                                                                        Color.White,
		                                                                                                                 SystemColors.Control   };

			// Three nearly equal golds: green is 0xd6, 0xd5 and 0xd5, and blue falls from 0x4b to
			// 0x46.
			popupGalleryItemHotTrackedGradientDark = new Color[] {	Color.FromArgb(0xff, 0xd6, 0x4b),
                                                                                                        Color.FromArgb(0xff, 0xd5, 0x49),
                                                                                                        Color.FromArgb(0xff, 0xd5, 0x46),
		                                                                                                Color.White,
		                                                                                                 SystemColors.Highlight  };

			// The first two entries are identical. The third, 0xff, 0xe6, 0x91, is 2 lower in
			// blue.
			popupGalleryItemHotTrackedGradientLight = new Color[] {	Color.FromArgb(0xff, 0xe6, 0x93),
                                                                                                        Color.FromArgb(0xff, 0xe6, 0x93),
                                                                                                        Color.FromArgb(0xff, 0xe6, 0x91),
		                                                                                                Color.White,
		                                                                                                 SystemColors.Highlight  };

			// The first three slots all hold 0xdb, 0xc5, 0x7b. The fifth is
			// SystemColors.HighlightText.
			popupGalleryItemHotTrackedBorderColor = new Color[] { Color.FromArgb(0xdb, 0xc5, 0x7b),
                                                                                                      Color.FromArgb(0xdb, 0xc5, 0x7b),
                                                                                                      Color.FromArgb(0xdb, 0xc5, 0x7b),
		                                                                                              Color.White,
		                                                                                               SystemColors.HighlightText  };

			// The first two entries share 0xe3, 0x7a, 0x2b. The third, 0xdf, 0x76, 0x2a, is
			// slightly darker.
			popupGalleryItemHotTrackedSelectedGradientDark = new Color[] {  Color.FromArgb(0xe3, 0x7a, 0x2b),
                                                                                                                Color.FromArgb(0xe3, 0x7a, 0x2b),
                                                                                                                Color.FromArgb(0xdf, 0x76, 0x2a),
		                                                                                                        Color.White,
		                                                                                                         SystemColors.Highlight  };

			// The first three slots all hold 0xf6, 0xbe, 0x5a.
			popupGalleryItemHotTrackedSelectedGradientLight = new Color[] {	Color.FromArgb(0xf6, 0xbe, 0x5a),
                                                                                                                Color.FromArgb(0xf6, 0xbe, 0x5a),
                                                                                                                Color.FromArgb(0xf6, 0xbe, 0x5a),
		                                                                                                        Color.White,
		                                                                                                         SystemColors.Highlight  };

			// The first three slots all hold 0xde, 0x74, 0x2b.
			popupGalleryItemPressedGradientDark = new Color[] {	Color.FromArgb(0xde, 0x74, 0x2b),
                                                                                                    Color.FromArgb(0xde, 0x74, 0x2b),
                                                                                                    Color.FromArgb(0xde, 0x74, 0x2b),
		                                                                                            Color.White,
		                                                                                             SystemColors.Highlight  };

			// The first three slots all hold 0xf5, 0xbc, 0x59.
			popupGalleryItemPressedGradientLight = new Color[] {Color.FromArgb(0xf5, 0xbc, 0x59),
                                                                                                     Color.FromArgb(0xf5, 0xbc, 0x59),
                                                                                                     Color.FromArgb(0xf5, 0xbc, 0x59),
		                                                                                             Color.White,
		                                                                                                 SystemColors.Highlight  };

			// Three close oranges. The second, 0xfa, 0x8e, 0x26, has the lowest green and blue.
			popupGalleryItemSelectedGradientDark = new Color[] {	Color.FromArgb(0xf9, 0x91, 0x2a),
                                                                                                        Color.FromArgb(0xfa, 0x8e, 0x26),
                                                                                                        Color.FromArgb(0xf8, 0x91, 0x29),
		                                                                                                Color.White,
		                                                                                            SystemColors.Highlight  };

			// The second and third entries share 0xfe, 0xe1, 0x83. The first is 0xfc, 0xdf, 0x94.
			popupGalleryItemSelectedGradientLight = new Color[] { Color.FromArgb(0xfc, 0xdf, 0x94),
                                                                                                      Color.FromArgb(0xfe, 0xe1, 0x83),
                                                                                                      Color.FromArgb(0xfe, 0xe1, 0x83),
		                                                                                              Color.White,
		                                                                                               SystemColors.Highlight  };

			// Holds the same five values as contextMenuImageAreaBackColor, except the fifth, which
			// is Highlight here and Window there.
			popupGalleryItemImageHighlightBackColor = new Color[] { Color.FromArgb(0xff, 0xe3, 0x95),
                                                                                                        Color.FromArgb(0xff, 0xe3, 0x95),
                                                                                                        Color.FromArgb(0xff, 0xe3, 0x95),
		                                                                                                Color.White,
		                                                                                                    SystemColors.Highlight  };

			// The first three slots all hold 0xf2, 0x95, 0x36. The fifth is
			// SystemColors.HighlightText.
			popupGalleryItemImageHighlightBorderColor = new Color[] {	Color.FromArgb(0xf2, 0x95, 0x36),
                                                                                                            Color.FromArgb(0xf2, 0x95, 0x36),
                                                                                                            Color.FromArgb(0xf2, 0x95, 0x36),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.HighlightText  };

			// Holds the same five values as menuHeaderBackColor.
			popupGalleryGroupHeaderBackColor = new Color[] {	Color.FromArgb(0xdd, 0xe7, 0xee),
                                                                                                    Color.FromArgb(0xeb, 0xeb, 0xeb),
                                                                                                    Color.FromArgb(0xeb, 0xeb, 0xeb),
		                                                                                            Color.White,
		                                                                                               SystemColors.ControlDark  };

			// The first three slots all hold 0xf5 in each channel (245). The fifth is
			// SystemColors.Menu.
			popupGalleryGroupHeaderBorderColor = new Color[] {	Color.FromArgb(0xf5, 0xf5, 0xf5),
                                                                                                    Color.FromArgb(0xf5, 0xf5, 0xf5),
                                                                                                    Color.FromArgb(0xf5, 0xf5, 0xf5),
		                                                                                            Color.White,
		                                                                                                SystemColors.Menu  };

			// The first three slots all hold 0xc5 in each channel (197). The fifth is
			// SystemColors.Menu.
			popupGalleryGroupHeaderBorderColor2 = new Color[] {	Color.FromArgb(0xc5, 0xc5, 0xc5),
                                                                                                    Color.FromArgb(0xc5, 0xc5, 0xc5),
                                                                                                    Color.FromArgb(0xc5, 0xc5, 0xc5),
		                                                                                            Color.White,
		                                                                                             SystemColors.Menu  };

			// The fifth entry is SystemColors.WindowText. The first is dark blue, the second
			// black, the third a blue-gray.
			popupGalleryGroupHeaderForeColor = new Color[] { Color.FromArgb(0x00, 0x15, 0x6e),
                                                                                                 Color.FromArgb(0x00, 0x00, 0x00),
                                                                                                 Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                                         Color.White,
		                                                                                            SystemColors.WindowText  };

			// The first three slots all hold 0xfa in each channel (250). The fifth is
			// SystemColors.Menu.
			popupGalleryGroupAreaBackColor = new Color[] { Color.FromArgb(0xfa, 0xfa, 0xfa),
                                                                                               Color.FromArgb(0xfa, 0xfa, 0xfa),
                                                                                               Color.FromArgb(0xfa, 0xfa, 0xfa),
		                                                                                       Color.White,
		                                                                                        SystemColors.Menu  };

			// Light fixed borders. The fifth is SystemColors.MenuText.
			popupGalleryPreviewBorderColor = new Color[] {	Color.FromArgb(0xb9, 0xd0, 0xed),
                                                                                                Color.FromArgb(0xac, 0xac, 0xac),
                                                                                                Color.FromArgb(0xa9, 0xb1, 0xb8),
		                                                                                        Color.White,
		                                                                                              SystemColors.MenuText  };

			// The first three slots all hold 0x86 in each channel (134). The fifth is
			// SystemColors.MenuText.
			popupGalleryControlBorderColor = new Color[] {	Color.FromArgb(0x86, 0x86, 0x86),
                                                                                                Color.FromArgb(0x86, 0x86, 0x86),
                                                                                                Color.FromArgb(0x86, 0x86, 0x86),
		                                                                                        Color.White,
		                                                                                            SystemColors.MenuText  };

			// Pale fixed tones. The fifth is SystemColors.Menu.
			popupGalleryPreviewItemAreaBackColor = new Color[] { Color.FromArgb(0xd4, 0xe6, 0xf8),
                                                                                                     Color.FromArgb(0xda, 0xe2, 0xe2),
                                                                                                     Color.FromArgb(0xe8, 0xea, 0xec),
		                                                                                             Color.White,
		                                                                                              SystemColors.Menu  };

			// The second and third entries share 0x95 in each channel (149). The fifth is
			// SystemColors.Window.
			popupGalleryFilterBarBackColor = new Color[] {	Color.FromArgb(0xb5, 0xd2, 0xf7),
                                                                                                Color.FromArgb(0x95, 0x95, 0x95),
                                                                                                Color.FromArgb(0x95, 0x95, 0x95),
		                                                                                        Color.White,
		                                                                                               SystemColors.Window  };

			// The first three slots all hold 0xf5 in each channel. The fifth is
			// SystemColors.Window.
			popupGalleryFilterBarBorderColor = new Color[] { Color.FromArgb(0xf5, 0xf5, 0xf5),
                                                                                                 Color.FromArgb(0xf5, 0xf5, 0xf5),
                                                                                                 Color.FromArgb(0xf5, 0xf5, 0xf5),
		                                                                                         Color.White,
		                                                                                              SystemColors.Window  };

			// The second and third entries are pure white, and the first is dark blue. The fifth
			// is SystemColors.WindowText.
			popupGalleryFilterBarForeColor = new Color[] {	Color.FromArgb(0x00, 0x15, 0x6e),
                                                                                                Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                Color.FromArgb(0xff, 0xff, 0xff),
		                                                                                        Color.White,
		                                                                                         SystemColors.WindowText  };

			// The second and third entries share 0xff, 0xd2, 0x32. The first is a bright blue,
			// 0x00, 0x66, 0xff.
			popupGalleryFilterBarHotTrackedForeColor = new Color[] { Color.FromArgb(0x00, 0x66, 0xff),
                                                                                                         Color.FromArgb(0xff, 0xd2, 0x32),
                                                                                                         Color.FromArgb(0xff, 0xd2, 0x32),
		                                                                                                 Color.White,
		                                                                                                 SystemColors.WindowText  };

			// The three fixed entries are pure white. The fifth is SystemColors.ControlText.
			popupGalleryResizeHandleGradientLight = new Color[] { Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                      Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                      Color.FromArgb(0xff, 0xff, 0xff),
		                                                                                              Color.White,
		                                                                                              SystemColors.ControlText  };

			// The second and third entries share 0xc6 in each channel (198). The fifth is
			// SystemColors.ControlDark.
			popupGalleryResizeHandleGradientDark = new Color[] {Color.FromArgb(0xe9, 0xe9, 0xef),
                                                                                                     Color.FromArgb(0xc6, 0xc6, 0xc6),
                                                                                                     Color.FromArgb(0xc6, 0xc6, 0xc6),
		                                                                                             Color.White,
		                                                                                                  SystemColors.ControlDark  };

			// Light fixed borders; the 0xdD in the first entry is 221. The fifth is
			// SystemColors.ControlDark.
			popupGalleryResizeHandleBorderColor = new Color[] {	Color.FromArgb(0xdD, 0xe7, 0xee),
                                                                                                    Color.FromArgb(0xe1, 0xe1, 0xe1),
                                                                                                    Color.FromArgb(0xf5, 0xf5, 0xf5),
		                                                                                            Color.White,
		                                                                                            SystemColors.ControlDark  };

			// Near-white fixed tones. The fifth is SystemColors.Menu.
			popupGalleryPreviewItemAreaHotTrackedBackColor = new Color[] {	Color.FromArgb(0xec, 0xf3, 0xfb),
                                                                                                                Color.FromArgb(0xf7, 0xf7, 0xf7),
                                                                                                                Color.FromArgb(0xf0, 0xf1, 0xf2),
		                                                                                                        Color.White,
		                                                                                                          SystemColors.Menu  };

			// The same first three entries as popupGalleryGroupHeaderForeColor. The fifth is
			// SystemColors.MenuText.
			popupGalleryItemForeColor = new Color[] { Color.FromArgb(0x00, 0x15, 0x6e),
                                                                                          Color.FromArgb(0x00, 0x00, 0x00),
                                                                                          Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                                  Color.White,
		                                                                                     SystemColors.MenuText  };

			// The second and third entries share 0xa9, 0xb1, 0xb8. The fifth is
			// SystemColors.ControlLightLight.
			galleryPreviewButtonBorderColor = new Color[] {	Color.FromArgb(0xb9, 0xd0, 0xed),
                                                                                                Color.FromArgb(0xa9, 0xb1, 0xb8),
                                                                                                Color.FromArgb(0xa9, 0xb1, 0xb8),
		                                                                                        Color.White,
		                                                                                                   SystemColors.ControlLightLight  };

			// The same first four entries as galleryPreviewButtonBorderColor. The fifth is
			// SystemColors.ControlDark instead of ControlLightLight.
			galleryPreviewButtonBorderColor2 = new Color[] { Color.FromArgb(0xb9, 0xd0, 0xed),
                                                                                                 Color.FromArgb(0xa9, 0xb1, 0xb8),
                                                                                                 Color.FromArgb(0xa9, 0xb1, 0xb8),
		                                                                                         Color.White,
		                                                                                                 SystemColors.ControlDark  };

			// Mid-tone fixed entries. The fifth is SystemColors.ControlText.
			galleryPreviewButtonForeColor = new Color[] {	Color.FromArgb(0x67, 0x8c, 0xbd),
                                                                                                Color.FromArgb(0x7f, 0x7f, 0x7f),
                                                                                                Color.FromArgb(0x70, 0x70, 0x70),
		                                                                                        Color.White,
		                                                                                              SystemColors.ControlText  };

			// Pale fixed tones. The fifth is Color.Transparent.
			galleryPreviewButtonForeColor2 = new Color[] { Color.FromArgb(0xea, 0xf2, 0xf9),
                                                                                               Color.FromArgb(0xe4, 0xe6, 0xe8),
                                                                                               Color.FromArgb(0xe4, 0xe6, 0xe8),
		                                                                                       Color.White,
		                                                                                                  Color.Transparent  };

			// Light fixed tones. The fifth is SystemColors.Control.
			galleryPreviewButtonGradientDark = new Color[] {	Color.FromArgb(0xd5, 0xe3, 0xf1),
                                                                                                Color.FromArgb(0xca, 0xcd, 0xd1),
                                                                                                Color.FromArgb(0xcb, 0xcf, 0xd2),
		                                                                                        Color.White,
		                                                                                                 SystemColors.Control  };
                                                                                                
			// The second and third entries share 0xdf, 0xe2, 0xe6. Each fixed slot is lighter than
			// in galleryPreviewButtonGradientDark.
			galleryPreviewButtonGradientLight = new Color[] {	Color.FromArgb(0xe3, 0xed, 0xfb),
                                                                                                    Color.FromArgb(0xdf, 0xe2, 0xe6),
                                                                                                    Color.FromArgb(0xdf, 0xe2, 0xe6),
		                                                                                            Color.White,
		                                                                                                    SystemColors.Control  };

			// The second and third entries share 0xb4, 0xb9, 0xc2.
			galleryPreviewButtonInnerGradientDark = new Color[] {	Color.FromArgb(0xc1, 0xd5, 0xf1),
                                                                                                        Color.FromArgb(0xb4, 0xb9, 0xc2),
                                                                                                        Color.FromArgb(0xb4, 0xb9, 0xc2),
		                                                                                                Color.White,
		                                                                                                    SystemColors.Control  };

			// The second and third entries share 0xca, 0xcf, 0xd4, lighter than in
			// galleryPreviewButtonInnerGradientDark.
			galleryPreviewButtonInnerGradientLight = new Color[] {	Color.FromArgb(0xcf, 0xe0, 0xf7),
                                                                                                        Color.FromArgb(0xca, 0xcf, 0xd4),
                                                                                                        Color.FromArgb(0xca, 0xcf, 0xd4),
		                                                                                                Color.White,
		                                                                                                    SystemColors.Control  };

			// The first three slots all hold 0xc5, 0xd1, 0xde. The fifth is SystemColors.GrayText.
			galleryPreviewButtonDisabledBorderColor = new Color[] {	Color.FromArgb(0xc5, 0xd1, 0xde),
                                                                                                        Color.FromArgb(0xc5, 0xd1, 0xde),
                                                                                                        Color.FromArgb(0xc5, 0xd1, 0xde),
		                                                                                                Color.White,
		                                                                                                       SystemColors.GrayText  };

			// Holds the same five values as galleryPreviewButtonDisabledBorderColor.
			galleryPreviewButtonDisabledBorderColor2 = new Color[] { Color.FromArgb(0xc5, 0xd1, 0xde),
                                                                                                         Color.FromArgb(0xc5, 0xd1, 0xde),
                                                                                                         Color.FromArgb(0xc5, 0xd1, 0xde),
		                                                                                                 Color.White,
		                                                                                                     SystemColors.GrayText  };

			// The first three slots all hold 0xb7 in each channel (183). The fifth is
			// SystemColors.GrayText.
			galleryPreviewButtonDisabledForeColor = new Color[] {	Color.FromArgb(0xb7, 0xb7, 0xb7),
                                                                                                        Color.FromArgb(0xb7, 0xb7, 0xb7),
                                                                                                        Color.FromArgb(0xb7, 0xb7, 0xb7),
		                                                                                                Color.White,
		                                                                                                        SystemColors.GrayText  };

			// The first three slots all hold 0xed in each channel (237). The fifth is
			// Color.Transparent.
			galleryPreviewButtonDisabledForeColor2 = new Color[] {	Color.FromArgb(0xed, 0xed, 0xed),
                                                                                                        Color.FromArgb(0xed, 0xed, 0xed),
                                                                                                        Color.FromArgb(0xed, 0xed, 0xed),
		                                                                                                Color.White,
		                                                                                                         Color.Transparent  };

			// The first three slots all hold 0xe8, 0xea, 0xed. The fifth is SystemColors.Menu.
			galleryPreviewButtonDisabledGradientDark = new Color[] {Color.FromArgb(0xe8, 0xea, 0xed),
                                                                                                         Color.FromArgb(0xe8, 0xea, 0xed),
                                                                                                         Color.FromArgb(0xe8, 0xea, 0xed),
		                                                                                                 Color.White,
		                                                                                                  SystemColors.Menu  };

			// The first three slots all hold 0xf1, 0xf3, 0xf5, lighter than in
			// galleryPreviewButtonDisabledGradientDark.
			galleryPreviewButtonDisabledGradientLight = new Color[] {	Color.FromArgb(0xf1, 0xf3, 0xf5),
                                                                                                            Color.FromArgb(0xf1, 0xf3, 0xf5),
                                                                                                            Color.FromArgb(0xf1, 0xf3, 0xf5),
		                                                                                                    Color.White,
		                                                                                                          SystemColors.Menu  };

			// The first three slots all hold 0xe0, 0xe4, 0xe8. The fifth is SystemColors.Menu.
			galleryPreviewButtonDisabledInnerGradientDark = new Color[] {	Color.FromArgb(0xe0, 0xe4, 0xe8),
                                                                                                                Color.FromArgb(0xe0, 0xe4, 0xe8),
                                                                                                                Color.FromArgb(0xe0, 0xe4, 0xe8),
		                                                                                                        Color.White,
		                                                                                                          SystemColors.Menu  };

			// The first three slots all hold 0xe8, 0xeb, 0xef.
			galleryPreviewButtonDisabledInnerGradientLight = new Color[] { Color.FromArgb(0xe8, 0xeb, 0xef),
                                                                                                                Color.FromArgb(0xe8, 0xeb, 0xef),
                                                                                                                Color.FromArgb(0xe8, 0xeb, 0xef),
		                                                                                                        Color.White,
		                                                                                                          SystemColors.Menu  };

			// The first entry, 0xdb, 0xce, 0x99, matches editorButtonActiveBorder. The second and
			// third are 0xdc, 0xd0, 0xa1.
			galleryPreviewButtonHotTrackedBorderColor = new Color[] { Color.FromArgb(0xdb, 0xce, 0x99),
                                                                                                          Color.FromArgb(0xdc, 0xd0, 0xa1),
                                                                                                          Color.FromArgb(0xdc, 0xd0, 0xa1),
		                                                                                                  Color.White,
		                                                                                                     SystemColors.ControlLightLight  };

			// The first three slots all hold 0xb4, 0x9e, 0x78. The fifth is
			// SystemColors.ControlDark.
			galleryPreviewButtonHotTrackedBorderColor2 = new Color[] {	Color.FromArgb(0xb4, 0x9e, 0x78),
                                                                                                            Color.FromArgb(0xb4, 0x9e, 0x78),
                                                                                                            Color.FromArgb(0xb4, 0x9e, 0x78),
		                                                                                                    Color.White,
		                                                                                                         SystemColors.ControlDark  };

			// The second and third entries share 0x70 in each channel (112). The fifth is
			// SystemColors.HighlightText.
			galleryPreviewButtonHotTrackedForeColor = new Color[] { Color.FromArgb(0x56, 0x7d, 0xb1),
                                                                                                        Color.FromArgb(0x70, 0x70, 0x70),
                                                                                                        Color.FromArgb(0x70, 0x70, 0x70),
		                                                                                                Color.White,
		                                                                                                  SystemColors.HighlightText  };

			// The first three slots all hold 0xff, 0xf8, 0xcb. The fifth is Color.Transparent.
			galleryPreviewButtonHotTrackedForeColor2 = new Color[] {Color.FromArgb(0xff, 0xf8, 0xcb),
                                                                                                         Color.FromArgb(0xff, 0xf8, 0xcb),
                                                                                                         Color.FromArgb(0xff, 0xf8, 0xcb),
		                                                                                                 Color.White,
		                                                                                                             Color.Transparent  };

			// Three close pale yellows. The third, 0xff, 0xf2, 0xc9, has the highest red.
			galleryPreviewButtonHotTrackedGradientDark = new Color[] {	Color.FromArgb(0xfe, 0xf5, 0xbd),
                                                                                                            Color.FromArgb(0xfe, 0xf5, 0xbf),
                                                                                                            Color.FromArgb(0xff, 0xf2, 0xc9),
		                                                                                                    Color.White,
		                                                                                                        SystemColors.Highlight  };

			// Near-white fixed tones. The third, 0xfe, 0xf9, 0xd2, has the most yellow.
			galleryPreviewButtonHotTrackedGradientLight = new Color[] {	Color.FromArgb(0xfc, 0xfd, 0xfA),
                                                                                                            Color.FromArgb(0xfc, 0xfc, 0xf8),
                                                                                                            Color.FromArgb(0xfe, 0xf9, 0xd2),
		                                                                                                    Color.White,
		                                                                                                            SystemColors.Highlight  };

			// Three close golds. Green rises from 0xd6 to 0xd8 across the fixed slots.
			galleryPreviewButtonHotTrackedInnerGradientDark = new Color[] {	Color.FromArgb(0xfc, 0xd6, 0x4a),
                                                                                                                Color.FromArgb(0xfc, 0xd7, 0x53),
                                                                                                                Color.FromArgb(0xfe, 0xd8, 0x50),
		                                                                                                        Color.White,
		                                                                                                            SystemColors.Highlight  };

			// Lighter than galleryPreviewButtonHotTrackedInnerGradientDark in each fixed slot. For
			// example, the first goes from 0xfc, 0xd6, 0x4a to 0xfd, 0xe3, 0x7d.
			galleryPreviewButtonHotTrackedInnerGradientLight = new Color[] {Color.FromArgb(0xfd, 0xe3, 0x7d),
                                                                                                                Color.FromArgb(0xfe, 0xe4, 0x81),
                                                                                                                Color.FromArgb(0xff, 0xe4, 0x7c),
		                                                                                                        Color.White,
		                                                                                                            SystemColors.Highlight  };

			// The first and third entries share 0x7b, 0x66, 0x45. The middle, 0x7d, 0x69, 0x49, is
			// slightly lighter.
			galleryPreviewButtonPressedBorderColor = new Color[] {Color.FromArgb(0x7b, 0x66, 0x45),
                                                                                                        Color.FromArgb(0x7d, 0x69, 0x49),
                                                                                                        Color.FromArgb(0x7b, 0x66, 0x45),
		                                                                                                Color.White,
		                                                                                                    SystemColors.ControlDark  };

			// The first two entries share 0x7c, 0x67, 0x45. The third, 0xa7, 0x8e, 0x66, is
			// lighter.
			galleryPreviewButtonPressedBorderColor2 = new Color[] {	Color.FromArgb(0x7c, 0x67, 0x45),
                                                                                                        Color.FromArgb(0x7c, 0x67, 0x45),
                                                                                                        Color.FromArgb(0xa7, 0x8e, 0x66),
		                                                                                                Color.White,
		                                                                                                    SystemColors.ControlDark  };

			// The same first four entries as galleryPreviewButtonHotTrackedForeColor. The fifth is
			// SystemColors.ControlDark.
			galleryPreviewButtonPressedForeColor = new Color[] {	Color.FromArgb(0x56, 0x7d, 0xb1),
                                                                                                        Color.FromArgb(0x70, 0x70, 0x70),
                                                                                                        Color.FromArgb(0x70, 0x70, 0x70),
		                                                                                                Color.White,
		                                                                                                        SystemColors.ControlDark  };

			// The first three slots all hold 0xff, 0xcd, 0x30. The fifth is Color.Transparent.
			galleryPreviewButtonPressedForeColor2 = new Color[] { Color.FromArgb(0xff, 0xcd, 0x30),
                                                                                                      Color.FromArgb(0xff, 0xcd, 0x30),
                                                                                                      Color.FromArgb(0xff, 0xcd, 0x30),
		                                                                                              Color.White,
		                                                                                                        Color.Transparent  };
                                                                                                    
			// The first three slots all hold 0xed, 0x76, 0x00, with no blue component.
			galleryPreviewButtonPressedGradientDark = new Color[] {	Color.FromArgb(0xed, 0x76, 0x00),
                                                                                                        Color.FromArgb(0xed, 0x76, 0x00),
                                                                                                        Color.FromArgb(0xed, 0x76, 0x00),
		                                                                                                Color.White,
		                                                                                                        SystemColors.Highlight  };

			// The first three slots all hold 0xfd, 0xad, 0x03.
			galleryPreviewButtonPressedGradientLight = new Color[] {Color.FromArgb(0xfd, 0xad, 0x03),
                                                                                                        Color.FromArgb(0xfd, 0xad, 0x03),
                                                                                                        Color.FromArgb(0xfd, 0xad, 0x03),
		                                                                                                Color.White,
		                                                                                                        SystemColors.Highlight  };

			// Three close deep oranges. Red rises from 0xdf to 0xe1 across the fixed slots.
			galleryPreviewButtonPressedInnerGradientDark = new Color[] {	Color.FromArgb(0xdf, 0x5b, 0x0d),
                                                                                                                Color.FromArgb(0xe0, 0x5b, 0x0d),
                                                                                                                Color.FromArgb(0xe1, 0x5c, 0x0e),
		                                                                                                        Color.White,
		                                                                                                            SystemColors.Highlight  };

			// Three close oranges. Lighter than galleryPreviewButtonPressedInnerGradientDark in
			// each fixed slot.
			galleryPreviewButtonPressedInnerGradientLight = new Color[] {	Color.FromArgb(0xf5, 0x96, 0x31),
                                                                                                                Color.FromArgb(0xf6, 0x96, 0x31),
                                                                                                                Color.FromArgb(0xf6, 0x97, 0x32),
		                                                                                                        Color.White,
		                                                                                                            SystemColors.Highlight  };

			// The second entry, 0x43, 0x42, 0x41, is the darkest. The fifth is
			// SystemColors.ControlLightLight.
			applicationMenuBorderColor = new Color[] {	Color.FromArgb(0x9b, 0xaf, 0xca),
                                                                                            Color.FromArgb(0x43, 0x42, 0x41),
                                                                                            Color.FromArgb(0xa9, 0xae, 0xb4),
		                                                                                    Color.White,
		                                                                                            SystemColors.ControlLightLight  };

			// The first entry is pure white. The fifth is SystemColors.WindowFrame.
			applicationMenuBorderColor2 = new Color[] { Color.FromArgb(0xff, 0xff, 0xff),
                                                                                            Color.FromArgb(0x6b, 0x6a, 0x6a),
                                                                                            Color.FromArgb(0xfa, 0xfa, 0xfa),
		                                                                                    Color.White,
		                                                                                    SystemColors.WindowFrame  };

			// The second entry, 0x2f in each channel (47), is near black. The fifth is
			// SystemColors.Menu.
			applicationMenuFooterGradientDark = new Color[] {	Color.FromArgb(0xb0, 0xc9, 0xea),
                                                                                                    Color.FromArgb(0x2f, 0x2f, 0x2f),
                                                                                                    Color.FromArgb(0xc2, 0xc8, 0xd0),
		                                                                                            Color.White,
		                                                                                               SystemColors.Menu  };

			// The second entry is 0x40 in each channel (64). The fifth is SystemColors.Menu.
			applicationMenuFooterGradientLight = new Color[] { Color.FromArgb(0xcf, 0xe0, 0xf5),
                                                                                                   Color.FromArgb(0x40, 0x40, 0x40),
                                                                                                   Color.FromArgb(0xd9, 0xdd, 0xe2),
		                                                                                           Color.White,
		                                                                                              SystemColors.Menu  };

			// Light fixed tones. The fifth is SystemColors.Menu.
			applicationMenuFooterToolGradientDark = new Color[] {Color.FromArgb(0xd2, 0xe1, 0xf4),
                                                                                                     Color.FromArgb(0xcb, 0xd5, 0xdf),
                                                                                                     Color.FromArgb(0xcb, 0xd2, 0xdb),
		                                                                                             Color.White,
		                                                                                                    SystemColors.Menu  };

			// The second entry is pure white. The fifth is SystemColors.Menu.
			applicationMenuFooterToolGradientLight = new Color[] {Color.FromArgb(0xeb, 0xf3, 0xfd),
                                                                                                      Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                      Color.FromArgb(0xf0, 0xf4, 0xf9),
		                                                                                              Color.White,
		                                                                                                 SystemColors.Menu  };

			// The second entry is 0x52 in each channel (82). The fifth is SystemColors.Menu.
			applicationMenuHeaderGradientDark = new Color[] {	Color.FromArgb(0xcc, 0xdc, 0xf2),
                                                                                                    Color.FromArgb(0x52, 0x52, 0x52),
                                                                                                    Color.FromArgb(0xd2, 0xd7, 0xdc),
		                                                                                            Color.White,
		                                                                                              SystemColors.Menu  };

			// The second entry is the same as in applicationMenuHeaderGradientDark. The first and
			// third differ slightly.
			applicationMenuHeaderGradientLight = new Color[] {	Color.FromArgb(0xc4, 0xd6, 0xed),
                                                                                                    Color.FromArgb(0x52, 0x52, 0x52),
                                                                                                    Color.FromArgb(0xd8, 0xdc, 0xe1),
		                                                                                            Color.White,
		                                                                                               SystemColors.Menu  };

			// The first three slots all hold 0xc5 in each channel. The fifth is
			// SystemColors.MenuText.
			applicationMenuMainAreaBorderColor = new Color[] {	Color.FromArgb(0xc5, 0xc5, 0xc5),
                                                                                                    Color.FromArgb(0xc5, 0xc5, 0xc5),
                                                                                                    Color.FromArgb(0xc5, 0xc5, 0xc5),
		                                                                                            Color.White,
		                                                                                                 SystemColors.MenuText  };

			// The first two entries share 0xf5 in each channel, and the third is pure white. The
			// fifth is SystemColors.MenuText.
			applicationMenuMainAreaBorderColor2 = new Color[] {	Color.FromArgb(0xf5, 0xf5, 0xf5),
                                                                                                    Color.FromArgb(0xf5, 0xf5, 0xf5),
                                                                                                    Color.FromArgb(0xff, 0xff, 0xff),
		                                                                                            Color.White,
		                                                                                                 SystemColors.MenuText  };

			// The first three slots all hold 0xfa in each channel. The fifth is SystemColors.Menu.
			applicationMenuMainAreaLeftBackColor = new Color[] { Color.FromArgb(0xfa, 0xfa, 0xfa),
                                                                                                     Color.FromArgb(0xfa, 0xfa, 0xfa),
                                                                                                     Color.FromArgb(0xfa, 0xfa, 0xfa),
		                                                                                             Color.White,
		                                                                                                SystemColors.Menu  };

			// The first two entries share 0xe9, 0xea, 0xee. The third is 0xf1, 0xf2, 0xf5.
			applicationMenuMainAreaRightBackColor = new Color[] {Color.FromArgb(0xe9, 0xea, 0xee),
                                                                                                     Color.FromArgb(0xe9, 0xea, 0xee),
                                                                                                     Color.FromArgb(0xf1, 0xf2, 0xf5),
		                                                                                             Color.White,
		                                                                                               SystemColors.Menu  };

			// The first entry equals applicationMenuHeaderGradientLight's first, and the last two
			// fixed entries equal applicationMenuHeaderGradientDark's second and third.
			applicationMenuSideStripGradientDark = new Color[] {Color.FromArgb(0xc4, 0xd6, 0xed),
                                                                                                     Color.FromArgb(0x52, 0x52, 0x52),
                                                                                                     Color.FromArgb(0xd2, 0xd7, 0xdc),
		                                                                                             Color.White,
		                                                                                                     SystemColors.Menu  };

			// The second entry, 0x43, 0x46, 0x52, is dark. The fifth is SystemColors.Menu.
			applicationMenuSideStripGradientLight = new Color[] {	Color.FromArgb(0xdb, 0xe7, 0xf6),
                                                                                                        Color.FromArgb(0x43, 0x46, 0x52),
                                                                                                        Color.FromArgb(0xd8, 0xdc, 0xe1),
		                                                                                                Color.White,
		                                                                                                     SystemColors.Menu  };

			// The second entry is 0x4c in each channel (76). The fifth is Color.Transparent.
			ribbonTabItemSeparatorLight = new Color[] { Color.FromArgb(0xa7, 0xc0, 0xe0),
                                                                                            Color.FromArgb(0x4c, 0x4c, 0x4c),
                                                                                            Color.FromArgb(0xc8, 0xcb, 0xd3),
		                                                                                    Color.White,
		                                                                                        Color.Transparent  };

			// Darker than ribbonTabItemSeparatorLight in each fixed slot. The fifth is
			// SystemColors.ControlText rather than Transparent.
			ribbonTabItemSeparatorDark = new Color[] {	Color.FromArgb(0x74, 0x99, 0xcb),
                                                                                            Color.FromArgb(0x36, 0x36, 0x36),
                                                                                            Color.FromArgb(0xaf, 0xb0, 0xb3),
		                                                                                    Color.White,
		                                                                                        SystemColors.ControlText  };

			// The second entry is 0x66 in each channel (102). The fifth is Color.Transparent.
			popupRibbonGroupButtonGradientDark = new Color[] { Color.FromArgb(0xe5, 0xed, 0xf6),
                                                                                                   Color.FromArgb(0x66, 0x66, 0x66),
                                                                                                   Color.FromArgb(0xec, 0xed, 0xee),
		                                                                                           Color.White,
		                                                                                                  Color.Transparent  };

			// Lighter than popupRibbonGroupButtonGradientDark in the first and second slots. The
			// fifth is Color.Transparent.
			popupRibbonGroupButtonGradientLight = new Color[] { Color.FromArgb(0xed, 0xf3, 0xfA),
                                                                                                    Color.FromArgb(0x88, 0x89, 0x89),
                                                                                                    Color.FromArgb(0xeb, 0xee, 0xf0),
		                                                                                            Color.White,
		                                                                                                   Color.Transparent  };

			// The second entry, 0x40, 0x40, 0x42, is the darkest. The fifth is
			// SystemColors.ControlDark.
			popupRibbonGroupButtonBorderColor = new Color[] { Color.FromArgb(0x7d, 0x9c, 0xc3),
                                                                                                  Color.FromArgb(0x40, 0x40, 0x42),
                                                                                                  Color.FromArgb(0xa4, 0xa4, 0xa5),
		                                                                                          Color.White,
		                                                                                              SystemColors.ControlDark  };

			// The second entry, 0x2d in each channel (45), is near black. The fifth is
			// SystemColors.ControlLightLight.
			popupRibbonGroupButtonBorderColor2 = new Color[] {Color.FromArgb(0x71, 0x92, 0xbe),
                                                                                                   Color.FromArgb(0x2d, 0x2d, 0x2d),
                                                                                                   Color.FromArgb(0x9c, 0x9c, 0x9c),
		                                                                                           Color.White,
		                                                                                            SystemColors.ControlLightLight  };

			// Mid-tone fixed entries. The fifth is SystemColors.Highlight.
			popupRibbonGroupButtonHotTrackedGradientDark = new Color[] {Color.FromArgb(0x82, 0x97, 0xb3),
                                                                                                            Color.FromArgb(0x4d, 0x54, 0x5c),
                                                                                                            Color.FromArgb(0x85, 0x86, 0x87),
		                                                                                                    Color.White,
		                                                                                                      SystemColors.Highlight  };

			// Near-white first entry, 0xfb, 0xfc, 0xfe. The fifth is SystemColors.Highlight.
			popupRibbonGroupButtonHotTrackedGradientLight = new Color[] {	Color.FromArgb(0xfb, 0xfc, 0xfe),
                                                                                                                Color.FromArgb(0xce, 0xcf, 0xd1),
                                                                                                                Color.FromArgb(0xf1, 0xf1, 0xf2),
		                                                                                                        Color.White,
		                                                                                                          SystemColors.Highlight  };

			// The second entry, 0x3a, 0x3b, 0x3c, is the darkest. The fifth is
			// SystemColors.HighlightText.
			popupRibbonGroupButtonHotTrackedBorderColor = new Color[] { Color.FromArgb(0x6c, 0x8f, 0xbc),
                                                                                                           Color.FromArgb(0x3a, 0x3b, 0x3c),
                                                                                                           Color.FromArgb(0xbc, 0xc1, 0xd5),
		                                                                                                   Color.White,
		                                                                                                     SystemColors.HighlightText  };

			// The second entry, 0x2f in each channel, is near black. The fifth is
			// Color.Transparent.
			popupRibbonGroupButtonHotTrackedBorderColor2 = new Color[] { Color.FromArgb(0x65, 0x89, 0xb9),
                                                                                                             Color.FromArgb(0x2f, 0x2f, 0x2f),
                                                                                                             Color.FromArgb(0x97, 0x97, 0x97),
		                                                                                                     Color.White,
		                                                                                                           Color.Transparent  };

			// The second entry, 0x42, 0x43, 0x44, is dark. The fifth is SystemColors.Highlight.
			popupRibbonGroupButtonPressedGradientDark = new Color[] {Color.FromArgb(0x93, 0xaf, 0xd8),
                                                                                                           Color.FromArgb(0x42, 0x43, 0x44),
                                                                                                           Color.FromArgb(0xad, 0xae, 0xb0),
		                                                                                                   Color.White,
		                                                                                                           SystemColors.Highlight  };

			// The second entry is 0x88 in each channel (136). The fifth is SystemColors.Highlight.
			popupRibbonGroupButtonPressedGradientLight = new Color[] {Color.FromArgb(0xdc, 0xe5, 0xf4),
                                                                                                            Color.FromArgb(0x88, 0x88, 0x88),
                                                                                                            Color.FromArgb(0xe6, 0xe8, 0xea),
		                                                                                                    Color.White,
		                                                                                                           SystemColors.Highlight  };

			// The second entry matches popupRibbonGroupButtonHotTrackedBorderColor's, 0x3a, 0x3b,
			// 0x3c. The fifth is SystemColors.ControlDark.
			popupRibbonGroupButtonPressedBorderColor = new Color[] {Color.FromArgb(0x70, 0x91, 0xbd),
                                                                                                         Color.FromArgb(0x3a, 0x3b, 0x3c),
                                                                                                         Color.FromArgb(0x9b, 0x9c, 0x9c),
		                                                                                                 Color.White,
		                                                                                                     SystemColors.ControlDark  };

			// The second and third entries match popupRibbonGroupButtonHotTrackedBorderColor2's.
			// The fifth is SystemColors.ControlDark.
			popupRibbonGroupButtonPressedBorderColor2 = new Color[] { Color.FromArgb(0x68, 0x8a, 0xba),
                                                                                                          Color.FromArgb(0x2f, 0x2f, 0x2f),
                                                                                                          Color.FromArgb(0x97, 0x97, 0x97),
		                                                                                                  Color.White,
		                                                                                                      SystemColors.ControlDark  };
			// Four-argument FromArgb takes alpha first. Here alpha 0xd9 is 217 of 255, about 85%
			// opaque, over pure white in the first three slots. The fifth entry is
			// Color.Transparent.
			editorButtonActiveBorderInner = new Color[]
                {	
					Color.FromArgb(0xd9, 0xff, 0xff, 0xff),
					Color.FromArgb(0xd9, 0xff, 0xff, 0xff),
					Color.FromArgb(0xd9, 0xff, 0xff, 0xff),
					Color.White,
					Color.Transparent
                };

			// Alpha 0x59 is 89 of 255, about 35% opaque white in the first three slots.
			editorButtonPressedBorderInner = new Color[]
                {	
					Color.FromArgb(0x59, 0xff, 0xff, 0xff),
					Color.FromArgb(0x59, 0xff, 0xff, 0xff),
					Color.FromArgb(0x59, 0xff, 0xff, 0xff),
					Color.White,
					Color.Transparent
                };

			// Alpha 0xa7 is 167 of 255, about 65% opaque white in the first three slots.
			buttonHighlightBorderInner = new Color[]
                {	
					Color.FromArgb(0xa7, 0xff, 0xff, 0xff),
					Color.FromArgb(0xa7, 0xff, 0xff, 0xff),
					Color.FromArgb(0xa7, 0xff, 0xff, 0xff),
					Color.White,
					Color.Transparent
                };

			// Alpha 0x19 is 25 of 255, about 10% opaque white in the first three slots.
			buttonPressedBorderInner = new Color[]
                {	
					Color.FromArgb(0x19, 0xff, 0xff, 0xff),
					Color.FromArgb(0x19, 0xff, 0xff, 0xff),
					Color.FromArgb(0x19, 0xff, 0xff, 0xff),
					Color.White,
					Color.Transparent
                };

			// Alpha 0x3c is 60 of 255, about 24% opaque white in the first three slots.
			buttonCheckedBorderInner = new Color[]
                {	
					Color.FromArgb(0x3c, 0xff, 0xff, 0xff),
					Color.FromArgb(0x3c, 0xff, 0xff, 0xff),
					Color.FromArgb(0x3c, 0xff, 0xff, 0xff),
					Color.White,
					Color.Transparent
                };

			// Alpha 0x1a is 26 of 255, about 10% opaque white in the first three slots.
			buttonHighlightCheckedBorderInner = new Color[]
                {	
					Color.FromArgb(0x1a, 0xff, 0xff, 0xff),
					Color.FromArgb(0x1a, 0xff, 0xff, 0xff),
					Color.FromArgb(0x1a, 0xff, 0xff, 0xff),
					Color.White,
					Color.Transparent
                };

			// The second entry alone is partly transparent: alpha 0xc8 is 200 of 255, about 78%,
			// over 0x2e gray. The first and third are fully opaque at alpha 0xff.
			scrollbarButtonBorderColor = new Color[]
                {	
					Color.FromArgb(0xFF ,0x59, 0x69, 0x91),
					Color.FromArgb(0xc8, 0x2e, 0x2e, 0x2e),
					Color.FromArgb(0xff, 0x6f, 0x70, 0x74),
					Color.White, 
					Color.Transparent
                };

			// Each fixed entry has alpha 0x96, 150 of 255, about 59% opaque. The second and third
			// share 0x5e, 0x64, 0x75.
			scrollbarTrackSectionGradientDark = new Color[] {	Color.FromArgb(0x96, 0x3d, 0x3d, 0x3d),
                                                                                                    Color.FromArgb(0x96, 0x5e, 0x64, 0x75),
                                                                                                    Color.FromArgb(0x96, 0x5e, 0x64, 0x75),
                                                                                                    Color.White, 
                                                                                                    Color.Transparent  };

			// The same colors as the second and third... rather, the same layout as
			// scrollbarTrackSectionGradientDark but at alpha 0x64, 100 of 255, about 39% opaque,
			// with 0x45, 0x59, 0x6b in the second and third slots.
			scrollbarTrackSectionGradientLight = new Color[] { Color.FromArgb(0x64, 0x3d, 0x3d, 0x3d),
                                                                                                   Color.FromArgb(0x64, 0x45, 0x59, 0x6b),
                                                                                                   Color.FromArgb(0x64, 0x45, 0x59, 0x6b),    
                                                                                                   Color.White, 
                                                                                                   Color.Transparent  };

			// Each fixed entry has alpha 0xc8, 200 of 255, about 78% opaque. The colors are three
			// different grays.
			scrollbarButtonForeColor = new Color[] {	Color.FromArgb(0xc8, 0x42, 0x42, 0x42),
                                                                                            Color.FromArgb(0xc8, 0x8d, 0x8d, 0x8d),
                                                                                            Color.FromArgb(0xc8, 0x57, 0x5c, 0x63),
                                                                                            Color.White,
                                                                                            Color.Transparent  };

			// Alpha 0x64 is 100 of 255, about 39% opaque white in the first three slots.
			statusBarGrabHandleLightSquare = new Color[] { Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                               Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                               Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                               Color.White,
                                                                                               Color.Transparent  };

			// The second entry has alpha 0x00, so it is fully transparent despite its white color
			// channels. The first is about 88% opaque white (225 of 255).
			tabNonSelectedInnerGlowBorderColor = new Color[] { Color.FromArgb(0xe1, 0xff, 0xff, 0xff),
                                                                                                   Color.FromArgb(0x00, 0xff, 0xff, 0xff),
                                                                                                   Color.FromArgb(0xc8, 0xef, 0xf1, 0xf3),
                                                                                                   Color.White,
                                                                                                   Color.Transparent  };

			// The second entry has alpha 0, fully transparent. The first and third have alpha
			// 0xaf, 175 of 255, about 69% opaque white.
			tabNonSelectedOuterGlowBorderColorStart = new Color[] {	Color.FromArgb(0xaf, 0xff, 0xff, 0xff),
                                                                                                        Color.FromArgb(0x00, 0xff, 0xff, 0xff),
                                                                                                        Color.FromArgb(0xaf, 0xff, 0xff, 0xff),
                                                                                                        Color.White,
                                                                                                        Color.Transparent  };

			// The same layout as tabNonSelectedOuterGlowBorderColorStart, but alpha 0x32, 50 of
			// 255, about 20% opaque, in the first and third slots.
			tabNonSelectedOuterGlowBorderColorEnd = new Color[] {	Color.FromArgb(0x32, 0xff, 0xff, 0xff),
                                                                                                        Color.FromArgb(0x00, 0xff, 0xff, 0xff),
                                                                                                        Color.FromArgb(0x32, 0xff, 0xff, 0xff),
                                                                                                        Color.White,
                                                                                                        Color.Transparent  };

			// Explicit alpha 0xff makes the three fixed entries fully opaque, the same as the
			// three-argument overload would. The fifth is SystemColors.InactiveCaption.
			ribbonCaptionAreaInactive = new Color[] {	Color.FromArgb(0xff, 0xe1, 0xe1, 0xe1),
                                                                                                     Color.FromArgb(0xff, 0xe1, 0xe1, 0xe1),
                                                                                                     Color.FromArgb(0xff, 0xe1, 0xe1, 0xe1),
                                                                                                     Color.White,
                                                                                                     SystemColors.InactiveCaption };

			// The first entry has alpha 0x73 (115); the second and third have 0x5c (92). All three
			// are white.
			ribbonGroupButtonBorderInner = new Color[] {Color.FromArgb(0x73, 0xff, 0xff, 0xff),
                                                                                            Color.FromArgb(0x5c, 0xff, 0xff, 0xff),
                                                                                            Color.FromArgb(0x5c, 0xff, 0xff, 0xff),
                                                                                            Color.White,
                                                                                            Color.Transparent  };

			// The first entry has alpha 0xa4 (164); the second and third have 0xac (172). All
			// three are white.
			ribbonGroupButtonHotTrackedBorderInner = new Color[] {	Color.FromArgb(0xa4, 0xff, 0xff, 0xff),
                                                                                                        Color.FromArgb(0xac, 0xff, 0xff, 0xff),
                                                                                                        Color.FromArgb(0xac, 0xff, 0xff, 0xff),
                                                                                                        Color.White,
                                                                                                        Color.Transparent  };

			// The first entry has alpha 0x1a (26), and the second and third 0x07 (7), so the last
			// two are barely visible white.
			ribbonGroupButtonPressedBorderInner = new Color[] { Color.FromArgb(0x1a, 0xff, 0xff, 0xff),
                                                                                                    Color.FromArgb(0x07, 0xff, 0xff, 0xff),
                                                                                                    Color.FromArgb(0x07, 0xff, 0xff, 0xff),
                                                                                                    Color.White,
                                                                                                    Color.Transparent  };

			// White at alpha 0x7d (125) in the first slot and 0x7c (124) in the second and third,
			// about 49% opaque.
			buttonGroupBorderInner = new Color[] { Color.FromArgb(0x7d, 0xff, 0xff, 0xff),
                                                                                       Color.FromArgb(0x7c, 0xff, 0xff, 0xff),
                                                                                       Color.FromArgb(0x7c, 0xff, 0xff, 0xff),
                                                                                       Color.White,
                                                                                       Color.Transparent  };

			// Black at very low alpha: 0x09 (9) in the first slot, 0x0a (10) in the next two. The
			// fifth is SystemColors.ControlDark.
			buttonGroupSeparatorDark = new Color[] {	Color.FromArgb(0x09, 0x00, 0x00, 0x00),
                                                                                            Color.FromArgb(0x0a, 0x00, 0x00, 0x00),
                                                                                            Color.FromArgb(0x0a, 0x00, 0x00, 0x00),
                                                                                            Color.White,
                                                                                            SystemColors.ControlDark  };

			// White at alpha 0x40 (64) in the first slot and 0x51 (81) in the next two. The fifth
			// is SystemColors.ControlDark.
			buttonGroupSeparatorLight = new Color[] {	Color.FromArgb(0x40, 0xff, 0xff, 0xff),
                                                                                            Color.FromArgb(0x51, 0xff, 0xff, 0xff),
                                                                                            Color.FromArgb(0x51, 0xff, 0xff, 0xff),
                                                                                            Color.White,
                                                                                            SystemColors.ControlDark  };

			// White at alpha 0x4b, 75 of 255, about 29% opaque, in each fixed slot.
			buttonHighlightGlow = new Color[] {Color.FromArgb(0x4b, 0xff, 0xff, 0xff),
                                                                                    Color.FromArgb(0x4b, 0xff, 0xff, 0xff),
                                                                                    Color.FromArgb(0x4b, 0xff, 0xff, 0xff),
                                                                                    Color.White,
                                                                                    Color.Transparent  };

			// White at alpha 0x64, 100 of 255, in each fixed slot.
			buttonPressedGlow = new Color[] {	Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                    Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                    Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                    Color.White,
                                                                                    Color.Transparent  };

			// Holds the same five values as buttonPressedGlow.
			buttonCheckedGlow = new Color[] {	Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                    Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                    Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                    Color.White,
                                                                                    Color.Transparent  };

			// Holds the same five values as buttonPressedGlow.
			buttonHighlightCheckedGlow = new Color[] {	Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                            Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                            Color.FromArgb(0x64, 0xff, 0xff, 0xff),
                                                                                            Color.White,
                                                                                            Color.Transparent  };

			// White at alpha 0x95 (149) in the first slot and 0x32 (50) in the next two.
			ribbonCaptionButtonHotTrackedBorderInner = new Color[] {Color.FromArgb(0x95, 0xff, 0xff, 0xff),
                                                                                                        Color.FromArgb(0x32, 0xff, 0xff, 0xff),
                                                                                                        Color.FromArgb(0x32, 0xff, 0xff, 0xff),
                                                                                                        Color.White,
                                                                                                        Color.Transparent  };

			// White at alpha 0x4d (77) in the first slot and 0x2f (47) in the next two.
			ribbonCaptionButtonPressedBorderInner = new Color[] { Color.FromArgb(0x4d, 0xff, 0xff, 0xff),
                                                                                                     Color.FromArgb(0x2f, 0xff, 0xff, 0xff),
                                                                                                     Color.FromArgb(0x2f, 0xff, 0xff, 0xff),
                                                                                                     Color.White,
                                                                                                     Color.Transparent  };

			// Black at alpha 0x1b, 27 of 255, about 11% opaque, in each fixed slot.
			pagerButtonPressedBorderInner = new Color[] {	Color.FromArgb(0x1b, 0x00, 0x00, 0x00),
                                                                                                Color.FromArgb(0x1b, 0x00, 0x00, 0x00),
                                                                                                Color.FromArgb(0x1b, 0x00, 0x00, 0x00),
                                                                                                Color.White,
                                                                                                Color.Transparent  };

			// White at alpha 0xc7 (199) in the first slot and 0xb8 (184) in the next two.
			pagerButtonHotTrackedBorderInner = new Color[] {	Color.FromArgb(0xc7, 0xff, 0xff, 0xff),
                                                                                                    Color.FromArgb(0xb8, 0xff, 0xff, 0xff),
                                                                                                    Color.FromArgb(0xb8, 0xff, 0xff, 0xff),
                                                                                                    Color.White,
                                                                                                    Color.Transparent  };

			// White at alpha 0x87 (135) in the first slot and 0x8a (138) in the next two.
			pagerButtonBorderInner = new Color[] { Color.FromArgb(0x87, 0xff, 0xff, 0xff),
                                                                                       Color.FromArgb(0x8a, 0xff, 0xff, 0xff),
                                                                                       Color.FromArgb(0x8a, 0xff, 0xff, 0xff),
                                                                                       Color.White,
                                                                                       Color.Transparent  };

			// The second and third entries share 0xb1 in each channel (177). The fifth is
			// SystemColors.Window.
			popupMenuScrollItemGradientDark = new Color[] {	Color.FromArgb(0xd5, 0xe4, 0xf8),
                                                                                                Color.FromArgb(0xb1, 0xb1, 0xb1),
                                                                                                Color.FromArgb(0xb1, 0xb1, 0xb1),
                                                                                                Color.White,
                                                                                                SystemColors.Window  };

			// The second and third entries are pure white. The fifth is SystemColors.Window.
			popupMenuScrollItemGradientLight = new Color[] {Color.FromArgb(0xe2, 0xee, 0xff),
                                                                                                 Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                 Color.FromArgb(0xff, 0xff, 0xff),
                                                                                                 Color.White,
                                                                                                 SystemColors.Window  };

			// The second and third entries share 0x95 in each channel. The fifth is
			// Color.Transparent.
			popupMenuScrollItemBorder = new Color[] {	Color.FromArgb(0xa7, 0xbe, 0xdb),
                                                                                            Color.FromArgb(0x95, 0x95, 0x95),
                                                                                            Color.FromArgb(0x95, 0x95, 0x95),
                                                                                            Color.White,
                                                                                            Color.Transparent  };

			// The first three slots all hold 0xff, 0xd5, 0x6a. The fifth is
			// SystemColors.Highlight.
			popupMenuScrollItemHotTrackedGradientDark = new Color[] {Color.FromArgb(0xff, 0xd5, 0x6a),
                                                                                                          Color.FromArgb(0xff, 0xd5, 0x6a),
                                                                                                          Color.FromArgb(0xff, 0xd5, 0x6a),
                                                                                                          Color.White,
                                                                                                          SystemColors.Highlight  };

			// The first three slots all hold 0xff, 0xe1, 0x93.
			popupMenuScrollItemHotTrackedGradientLight = new Color[] {	Color.FromArgb(0xff, 0xe1, 0x93),
                                                                                                            Color.FromArgb(0xff, 0xe1, 0x93),
                                                                                                            Color.FromArgb(0xff, 0xe1, 0x93),
                                                                                                            Color.White,
                                                                                                            SystemColors.Highlight  };

			// The first three slots all hold 0xd7, 0xc9, 0x90. The fifth is SystemColors.MenuText.
			popupMenuScrollItemHotTrackedBorder = new Color[] {	Color.FromArgb(0xd7, 0xc9, 0x90),
                                                                                                    Color.FromArgb(0xd7, 0xc9, 0x90),
                                                                                                    Color.FromArgb(0xd7, 0xc9, 0x90),
                                                                                                    Color.White,
                                                                                                    SystemColors.MenuText  };

			// The first three slots all hold 0xf5 in each channel. The fifth is
			// SystemColors.Window.
			miniToolbarBackColor = new Color[] {Color.FromArgb(0xf5, 0xf5, 0xf5),
                                                                                     Color.FromArgb(0xf5, 0xf5, 0xf5),
                                                                                     Color.FromArgb(0xf5, 0xf5, 0xf5),
		                                                                             Color.White,
		                                                                                 SystemColors.Window  };

			// Holds the same five values as popupGalleryControlBorderColor.
			miniToolbarBorderColor = new Color[] {	Color.FromArgb(0x86, 0x86, 0x86),
                                                                                        Color.FromArgb(0x86, 0x86, 0x86),
                                                                                        Color.FromArgb(0x86, 0x86, 0x86),
		                                                                                Color.White,
		                                                                                    SystemColors.MenuText  };

			// The first three slots all hold 0xff, 0xff, 0xdc. The fifth is Color.Black, a fixed
			// color.
			outlookNavPaneExpansionButtonHotGradientLight = new Color[] { Color.FromArgb(0xff, 0xff, 0xdc),
                                                                                                              Color.FromArgb(0xff, 0xff, 0xdc),
                                                                                                              Color.FromArgb(0xff, 0xff, 0xdc),
		                                                                                                      Color.White,
		                                                                                                               Color.Black  };   

			// The first three slots all hold 0xf7, 0xc1, 0x5e. The fifth is Color.Black.
			outlookNavPaneExpansionButtonHotGradientDark = new Color[] {  Color.FromArgb(0xf7, 0xc1, 0x5e),
                                                                                                              Color.FromArgb(0xf7, 0xc1, 0x5e),
                                                                                                              Color.FromArgb(0xf7, 0xc1, 0x5e),
		                                                                                                      Color.White,
		                                                                                                              Color.Black  };
                                                                                                        

			// The first three slots all hold 0xf7, 0xd8, 0x79. The fifth is Color.Black.
			outlookNavPaneExpansionButtonPressedGradientLight = new Color[] {	Color.FromArgb(0xf7, 0xd8, 0x79),
                                                                                                                    Color.FromArgb(0xf7, 0xd8, 0x79),
                                                                                                                    Color.FromArgb(0xf7, 0xd8, 0x79),
		                                                                                                            Color.White,
		                                                                                                                 Color.Black  };   

			// The first three slots all hold 0xe8, 0x7f, 0x08. The fifth is Color.Black.
			outlookNavPaneExpansionButtonPressedGradientDark = new Color[] { Color.FromArgb(0xe8, 0x7f, 0x08),
                                                                                                                Color.FromArgb(0xe8, 0x7f, 0x08),
                                                                                                                Color.FromArgb(0xe8, 0x7f, 0x08),
		                                                                                                        Color.White,
		                                                                                                                 Color.Black  };
                                                                                                           
			// The fifth entry repeats the second entry's fixed 0x31, 0x34, 0x31 rather than using
			// a system color.
			outlookNavPaneExpansionButtonForeColor = new Color[] {	Color.FromArgb(0x56, 0x7d, 0xb1),
                                                                                                        Color.FromArgb(0x31, 0x34, 0x31),
                                                                                                        Color.FromArgb(0x65, 0x68, 0x70),
		                                                                                                Color.White,
		                                                                                                        Color.FromArgb(0x31, 0x34, 0x31)  };  

			// The first entry matches taskPaneBorder's, 0xd5, 0xe4, 0xf2. The fifth is
			// SystemColors.Window.
			outlookNavPaneCollapsedGroupAreaBackColor = new Color[] {	Color.FromArgb(0xd5, 0xe4, 0xf2),
                                                                                                            Color.FromArgb(0xeb, 0xeb, 0xeb),
                                                                                                            Color.FromArgb(0xee, 0xee, 0xf4),
		                                                                                                    Color.White,
		                                                                                                        SystemColors.Window  };   

			// The first three slots all hold 0xfb, 0x8c, 0x3c. The fifth is
			// SystemColors.Highlight.
			outlookNavPaneCollapsedGroupAreaPressedBackColor = new Color[] { Color.FromArgb(0xfb, 0x8c, 0x3c),
                                                                                                                 Color.FromArgb(0xfb, 0x8c, 0x3c),
                                                                                                                 Color.FromArgb(0xfb, 0x8c, 0x3c),
		                                                                                                         Color.White,
		                                                                                                         SystemColors.Highlight  };

			// The first three slots all hold 0xff, 0xbd, 0x69. The fifth is
			// SystemColors.Highlight.
			outlookNavPaneCollapsedGroupAreaSelectedBackColor = new Color[] { Color.FromArgb(0xff, 0xbd, 0x69),
                                                                                                                  Color.FromArgb(0xff, 0xbd, 0x69),
                                                                                                                  Color.FromArgb(0xff, 0xbd, 0x69),
		                                                                                                          Color.White,
		                                                                                                         SystemColors.Highlight  };

			// The three fixed entries are pure white. The fifth is Color.Transparent.
			popupMenuSegmentedBorderLight = new Color[] { Color.FromArgb(0xff, 0xff, 0xff),
                                                                                              Color.FromArgb(0xff, 0xff, 0xff),
                                                                                              Color.FromArgb(0xff, 0xff, 0xff),
                                                                                              Color.White,
                                                                                              Color.Transparent  };

			// The first three slots all hold 0xb8, 0xb4, 0xa3. The fifth is
			// SystemColors.ControlDark.
			popupMenuSegmentedBorderDark = new Color[] { Color.FromArgb(0xb8, 0xb4, 0xa3),
                                                                                             Color.FromArgb(0xb8, 0xb4, 0xa3),
                                                                                             Color.FromArgb(0xb8, 0xb4, 0xa3),
                                                                                             Color.White,
                                                                                             SystemColors.ControlDark  };

			// The first entry matches floatingToolbarCaption's. The fifth is Color.Black.
			outlookDesktopAlertWindowBorder = new Color[] { Color.FromArgb(0x37, 0x64, 0xa0),
                                                                                               Color.FromArgb(0x37, 0x3c, 0x43),
                                                                                               Color.FromArgb(0x7a, 0x79, 0x99),
                                                                                               Color.White,
                                                                                               Color.Black  };

			// Mid-light fixed tones. The fifth is Color.Black.
			outlookDesktopAlertWindowGradientDark = new Color[] { Color.FromArgb(0xa8, 0xc6, 0xee),
                                                                                                      Color.FromArgb(0xbc, 0xc1, 0xc8),
                                                                                                      Color.FromArgb(0xb4, 0xb3, 0xcd),
                                                                                                      Color.White,
                                                                                                      Color.Black  };

			// Lighter than outlookDesktopAlertWindowGradientDark in each fixed slot. The fifth is
			// Color.Black.
			outlookDesktopAlertWindowGradientLight = new Color[] { Color.FromArgb(0xd6, 0xe7, 0xfc),
                                                                                                       Color.FromArgb(0xe3, 0xe5, 0xe8),
                                                                                                       Color.FromArgb(0xe8, 0xe8, 0xf2),
                                                                                                       Color.White,
                                                                                                       Color.Black  };

			// The third entry, 0x76, 0x75, 0x95, matches the third of
			// outlookNavPaneSplitterGradientDark only approximately (0x77, 0x76, 0x97 there). The
			// fifth is Color.Black.
			outlookDesktopAlertGripAreaGradientDark = new Color[] {	Color.FromArgb(0xb4, 0xd5, 0xff),
                                                                                                        Color.FromArgb(0xc2, 0xc7, 0xcd),
                                                                                                        Color.FromArgb(0x76, 0x75, 0x95),
                                                                                                        Color.White,
                                                                                                        Color.Black  };

			// The first three entries equal outlookNavPaneSplitterGradientLight's first three. The
			// fifth is Color.Black instead of ControlDark.
			outlookDesktopAlertGripAreaGradientLight = new Color[] { Color.FromArgb(0xe3, 0xef, 0xff),
                                                                                                         Color.FromArgb(0xf0, 0xf1, 0xf2),
                                                                                                         Color.FromArgb(0xa8, 0xa7, 0xbf),
                                                                                                         Color.White,
                                                                                                         Color.Black  };


			// The second and third entries share 0x25 in each channel (37). The fifth is
			// SystemColors.ControlLightLight.
			trackBarTrackGradientDark = new Color[] {	Color.FromArgb(0x74, 0x96, 0xc2),
                                                                                            Color.FromArgb(0x25, 0x25, 0x25),
                                                                                            Color.FromArgb(0x25, 0x25, 0x25),
                                                                                            Color.White,
                                                                                            SystemColors.ControlLightLight  };

			// The second and third entries share 0xcc in each channel (204). The fifth is
			// SystemColors.ControlLight.
			trackBarTrackGradientLight = new Color[] {	Color.FromArgb(0xde, 0xe2, 0xec),
                                                                                            Color.FromArgb(0xcc, 0xcc, 0xcc),
                                                                                            Color.FromArgb(0xcc, 0xcc, 0xcc),
                                                                                            Color.White,
                                                                                            SystemColors.ControlLight  };

			// Mid-tone fixed entries. The fifth is SystemColors.Control.
			trackBarGradientDark = new Color[] {	Color.FromArgb(0x90, 0xb6, 0xea),
                                                                                        Color.FromArgb(0x97, 0x98, 0x98),
                                                                                        Color.FromArgb(0xa5, 0xab, 0xaf),
                                                                                        Color.White,
                                                                                        SystemColors.Control  };

			// Unlike most Light/Dark pairs here, the fixed entries are darker than in
			// trackBarGradientDark. For example, the first is 0x78, 0x9a, 0xc8 against 0x90, 0xb6,
			// 0xea.
			trackBarGradientLight = new Color[] {Color.FromArgb(0x78, 0x9a, 0xc8),
                                                                                        Color.FromArgb(0x54, 0x5c, 0x66),
                                                                                        Color.FromArgb(0xae, 0xb4, 0xba),
                                                                                        Color.White,
                                                                                        SystemColors.Control  };

			// Holds the same five values as trackBarTrackGradientDark.
			trackBarMidpointTickmarkDark = new Color[] {Color.FromArgb(0x74, 0x96, 0xc2),
                                                                                            Color.FromArgb(0x25, 0x25, 0x25),
                                                                                            Color.FromArgb(0x25, 0x25, 0x25),
                                                                                            Color.White,
                                                                                            SystemColors.ControlLightLight  };

			// Holds the same five values as trackBarTrackGradientLight.
			trackBarMidpointTickmarkLight = new Color[] { Color.FromArgb(0xde, 0xe2, 0xec),
                                                                                              Color.FromArgb(0xcc, 0xcc, 0xcc),
                                                                                              Color.FromArgb(0xcc, 0xcc, 0xcc),
		                                                                                      Color.White,
		                                                                                      SystemColors.ControlLight  };

			// The same first three entries as outlookNavPaneGroupHeaderGradientDark, apart from
			// letter case. The fifth is SystemColors.Control.
			officeNavBarBackColor = new Color[] {Color.FromArgb(0xad, 0xd1, 0xff),
                                                                                    Color.FromArgb(0xc7, 0xcb, 0xd1),
                                                                                    Color.FromArgb(0xc5, 0xc7, 0xd1),
		                                                                            Color.White,
		                                                                            SystemColors.Control  };

			// Close to outlookNavPaneGroupHeaderGradientLight. The first two entries differ by 1
			// or 3 per channel.
			officeNavBarBackColor2 = new Color[] {Color.FromArgb(0xc0, 0xdb, 0xff),
                                                                                        Color.FromArgb(0xdb, 0xde, 0xe2),
                                                                                        Color.FromArgb(0xd4, 0xd8, 0xe2),
		                                                                                Color.White,
		                                                                                SystemColors.Control  };

			// The same first four entries as outlookNavPaneBorder. The fifth is
			// SystemColors.Control rather than ControlDark.
			officeNavBarBorderColor = new Color[] {	Color.FromArgb(0x65, 0x93, 0xcf),
                                                                                        Color.FromArgb(0x4c, 0x53, 0x5c),
                                                                                        Color.FromArgb(0x6f, 0x70, 0x74),
		                                                                                Color.White,
		                                                                                SystemColors.Control  };

			// Holds the same five values as outlookNavPaneGroupHeaderForecolor.
			officeNavBarForeColor = new Color[] {Color.FromArgb(0x20, 0x4d, 0x89),
                                                                                        Color.FromArgb(0x37, 0x3c, 0x43),
                                                                                        Color.FromArgb(0x4c, 0x53, 0x5c),
		                                                                                Color.White,
		                                                                                SystemColors.ControlText  };

			// The first three slots all hold 0xff, 0xab, 0x3f. The fifth is
			// SystemColors.ControlText.
			officeNavBarItemSelectedBackColor = new Color[] {Color.FromArgb(0xff, 0xab, 0x3f),
                                                                                                Color.FromArgb(0xff, 0xab, 0x3f),
                                                                                                Color.FromArgb(0xff, 0xab, 0x3f),
		                                                                                        Color.White,
		                                                                                        SystemColors.ControlText  };

			// The first three slots all hold 0xfe, 0xe1, 0x7a. The fifth is
			// SystemColors.ControlText.
			officeNavBarItemSelectedBackColor2 = new Color[] {	Color.FromArgb(0xfe, 0xe1, 0x7a),
                                                                                                    Color.FromArgb(0xfe, 0xe1, 0x7a),
                                                                                                    Color.FromArgb(0xfe, 0xe1, 0x7a),
		                                                                                            Color.White,
		                                                                                        SystemColors.ControlText  };

			// Nearly the same as officeNavBarBorderColor. The first entry is 0x66 rather than 0x65
			// in red, and the third is 0x6e, 0x6f, 0x73.
			officeNavBarItemSelectedBorderColor = new Color[] { Color.FromArgb(0x66, 0x93, 0xcf),
                                                                                                    Color.FromArgb(0x4c, 0x53, 0x5c),
                                                                                                    Color.FromArgb(0x6e, 0x6f, 0x73),
		                                                                                            Color.White,
		                                                                                            SystemColors.ControlText  };

			// Color.Black in the first three slots. The fifth is SystemColors.ControlText.
			officeNavBarItemSelectedForeColor = new Color[] {	Color.Black,
                                                                                                    Color.Black,
                                                                                                    Color.Black,
		                                                                                            Color.White,
		                                                                                          SystemColors.ControlText  };

			// The first three slots all hold 0xf4, 0xc2, 0x33.
			officeNavBarItemHotTrackedBackColor = new Color[] {	Color.FromArgb(0xf4, 0xc2, 0x33),
                                                                                                    Color.FromArgb(0xf4, 0xc2, 0x33),
                                                                                                    Color.FromArgb(0xf4, 0xc2, 0x33),
		                                                                                            Color.White,
		                                                                                          SystemColors.ControlText  };

			// The first three slots all hold 0xfc, 0xeb, 0xb7.
			officeNavBarItemHotTrackedBackColor2 = new Color[] {Color.FromArgb(0xfc, 0xeb, 0xb7),
                                                                                                     Color.FromArgb(0xfc, 0xeb, 0xb7),
                                                                                                     Color.FromArgb(0xfc, 0xeb, 0xb7),
		                                                                                             Color.White,
		                                                                                           SystemColors.ControlText  };

			// Holds the same five values as officeNavBarItemSelectedBorderColor.
			officeNavBarItemHotTrackedBorderColor = new Color[] { Color.FromArgb(0x66, 0x93, 0xcf),
                                                                                                      Color.FromArgb(0x4c, 0x53, 0x5c),
                                                                                                      Color.FromArgb(0x6e, 0x6f, 0x73),
		                                                                                              Color.White,
		                                                                                              SystemColors.ControlText  };

			// Holds the same five values as officeNavBarItemSelectedForeColor.
			officeNavBarItemHotTrackedForeColor = new Color[] {	Color.Black,
                                                                                                    Color.Black,
                                                                                                    Color.Black,
		                                                                                            Color.White,
		                                                                                            SystemColors.ControlText  };

			// Holds the same five values as officeNavBarItemSelectedForeColor.
			officeNavBarItemPressedForeColor = new Color[] {	Color.Black,
                                                                                                Color.Black,
                                                                                                Color.Black,
		                                                                                        Color.White,
		                                                                                        SystemColors.ControlText  };

			// Color.White fills the first four slots. The fifth is SystemColors.Window.
			officeNavBarPeekBackColor = new Color[] {	Color.White,
                                                                                            Color.White,
                                                                                            Color.White,
                                                                                            Color.White,
		                                                                                    SystemColors.Window  };

			// The same first four entries as officeNavBarBorderColor. The fifth is
			// SystemColors.ControlText.
			officeNavBarPeekBorderColor = new Color[] {	Color.FromArgb(0x65, 0x93, 0xcf),
                                                                                            Color.FromArgb(0x4c, 0x53, 0x5c),
                                                                                            Color.FromArgb(0x6f, 0x70, 0x74),
		                                                                                    Color.White,
		                                                                                    SystemColors.ControlText  };

			// The first three slots all hold 0xf6 in each channel (246). The fifth is
			// SystemColors.Menu.
			officeNavBarMenuBackColor = new Color[] {	Color.FromArgb(0xf6, 0xf6, 0xf6),
                                                                                            Color.FromArgb(0xf6, 0xf6, 0xf6),
                                                                                            Color.FromArgb(0xf6, 0xf6, 0xf6),
		                                                                                    Color.White,
		                                                                                    SystemColors.Menu  };

			// The first three slots all hold 0x17, 0x43, 0x8c. The fifth is SystemColors.MenuText.
			officeNavBarMenuForeColor = new Color[] {	Color.FromArgb(0x17, 0x43, 0x8c),
                                                                                            Color.FromArgb(0x17, 0x43, 0x8c),
                                                                                            Color.FromArgb(0x17, 0x43, 0x8c),
		                                                                                    Color.White,
		                                                                                    SystemColors.MenuText  };

			// The first three slots all hold 0x66, 0x94, 0xcf. The fifth is
			// SystemColors.ActiveBorder.
			officeNavBarMenuBorderColor = new Color[] {	Color.FromArgb(0x66, 0x94, 0xcf),
                                                                                            Color.FromArgb(0x66, 0x94, 0xcf),
                                                                                            Color.FromArgb(0x66, 0x94, 0xcf),
		                                                                                    Color.White,
		                                                                                    SystemColors.ActiveBorder  };

			// The first three slots all hold 0xc5 in each channel. The fifth is
			// SystemColors.MenuText.
			officeNavBarMenuSeparatorColor = new Color[] {	Color.FromArgb(0xc5, 0xc5, 0xc5),
                                                                                                Color.FromArgb(0xc5, 0xc5, 0xc5),
                                                                                                Color.FromArgb(0xc5, 0xc5, 0xc5),
		                                                                                        Color.White,
		                                                                                        SystemColors.MenuText  };

			// The first three slots all hold 0xff, 0xd7, 0x51. The fifth is
			// SystemColors.MenuHighlight.
			officeNavBarHotTrackedMenuItemBackColor = new Color[] {	Color.FromArgb(0xff, 0xd7, 0x51),
                                                                                                            Color.FromArgb(0xff, 0xd7, 0x51),
                                                                                                            Color.FromArgb(0xff, 0xd7, 0x51),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.MenuHighlight  };

			// The first three slots all hold 0xff, 0xe1, 0x7d. The fifth is
			// SystemColors.MenuHighlight.
			officeNavBarHotTrackedMenuItemBackColor2 = new Color[] { Color.FromArgb(0xff, 0xe1, 0x7d),
                                                                                                         Color.FromArgb(0xff, 0xe1, 0x7d),
                                                                                                         Color.FromArgb(0xff, 0xe1, 0x7d),
		                                                                                                 Color.White,
		                                                                                                 SystemColors.MenuHighlight  };

			// Color.Black in the first three slots. The fifth is SystemColors.MenuText.
			officeNavBarHotTrackedMenuItemForeColor = new Color[] { Color.Black,
                                                                                                        Color.Black,
                                                                                                        Color.Black,
		                                                                                                Color.White,
		                                                                                                    SystemColors.MenuText  };

			// The first three slots all hold 0xc0, 0xa8, 0x77. The fifth is
			// SystemColors.ActiveBorder.
			officeNavBarHotTrackedMenuItemBorderColor = new Color[] {	Color.FromArgb(0xc0, 0xa8, 0x77),
                                                                                                            Color.FromArgb(0xc0, 0xa8, 0x77),
                                                                                                            Color.FromArgb(0xc0, 0xa8, 0x77),
		                                                                                                    Color.White,
		                                                                                                    SystemColors.ActiveBorder  };

			// Color.Transparent in every slot except the fourth, so only that White slot gives a
			// visible border.
			officeNavBarHotTrackedMenuItemBorderColor2 = new Color[] {	Color.Transparent,
                                                                                                            Color.Transparent,
                                                                                                            Color.Transparent,
		                                                                                                    Color.White,
		                                                                                                    Color.Transparent  };
                                                         

            // Starts out null. Nothing in this constructor assigns it afterwards, so anything that
            // reads it must handle the null value.
            colors = null;

            // The scheme and its numeric index are set together, the default scheme with index 0,
            // so they start out consistent.
            colorScheme = Office2007ColorScheme.Default;
            // Index 0 addresses the first entry of each five-entry array above, if it is used as
            // an array index.
            colorSchemeIndex = 0;

			// Created here so the static event object exists before any code adds handlers to it.
			// It is given typeof(EventHandler) as its delegate type.
			colorSchemeChanged = new WeakReferenceMulticastDelegate<EventArgs>( typeof(EventHandler) );

			// Color.Empty is the uninitialized Color value. IsEmpty returns true for it, which
			// distinguishes it from Color.Transparent even though both have alpha 0.
			customBlendColor = Color.Empty;
			// Starts as true so the first custom refresh is treated as pending.
			isCustomRefreshNeeded = true;

			// The resolved scheme starts equal to the requested scheme, Default, so the two agree
			// before UpdateResolvedValues runs.
			colorSchemeResolved = Office2007ColorScheme.Default;
			// Matches customBlendColor, so both start as Color.Empty.
			customBlendColorResolved = Color.Empty;
			// Starts as false, unlike isCustomRefreshNeeded just above.
			isNonThemeRefreshNeeded = false;

			// Records the high-contrast setting at type initialization, giving later code a stored
			// value to compare against.
			lastIsHighContrast = Utilities.IsHighContrast;

			// Called only after every array and state field above has its initial value, so it
			// runs against the complete default state. Both flags are passed as false.
			UpdateResolvedValues(false,false);

			// Subscription is the last step, so by the time it succeeds the palette and state it
			// may touch are fully set.
			try
			{
				// SystemEvents.UserPreferenceChanged is a static event, so this handler stays
				// registered for the life of the process. If subscribing throws, the empty catch
				// swallows the exception, type initialization still completes, and the handler is
				// simply not registered.
				SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
			}
			catch 
			{
				// If we don't have an interactive windows station the above can cause a 
				// comm exception.
			}
		}

	}
		#endregion //Office2007ColorTable

}
