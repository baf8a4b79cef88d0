/*
 * Supplies fixed color arrays for two Office 2013 theme tables nested inside Office2013ColorTable.
 * The Excel table declares static five-entry Color arrays, one per visual element. Static
 * initializers build them once, when the type is first used, and every instance shares them. The
 * Outlook table overrides a set of virtual properties from Office2013ThemeTableBase, and each
 * getter hands back one of that table's own static arrays by reference. A property the class does
 * not override uses the base implementation, so callers typed as the base class get the Outlook
 * values only for the members overridden here.
 */
namespace Infragistics.Win
{

	#region Office2013ColorTable

	/// <summary>
	/// Represents a set of mananged colors for office 2013 theme.
	/// </summary>
	public sealed partial class Office2013ColorTable : MicrosoftColorTable
	{
		#region Office2013ExcelThemeTable

		internal partial class Office2013ExcelThemeTable : Office2013ThemeTableBase
		{
			#region Fields

			/// <summary>
			/// Every array from here through selectedTabForeColor uses the same slot order: three
			/// fixed RGB colors in slots 0 to 2, a SystemColors value or Color.Transparent in slot
			/// 3, and Color.White in slot 4. Code that indexes by slot depends on that order. For
			/// example, reading slot 3 of this array gives SystemColors.Highlight, and reading any
			/// of slots 0 to 2 gives (211,240,224).
			/// </summary>
			private static System.Drawing.Color[] addRemoveHighlight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// Same five values as addRemoveHighlight but a separate array object, so a change made
			/// to one array is not seen through the other.
			/// </summary>
			private static System.Drawing.Color[] addRemoveOpenHighlight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// Unlike the highlight arrays, the three leading slots differ here. Slot 0 is
			/// (35,116,71), slot 1 is (12,100,51) and slot 2 is (52,52,52), so the color a reader
			/// gets depends on which of the first three slots it picks.
			/// </summary>
			private static System.Drawing.Color[] applicationMenu2010ButtonBackColorGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(35, 116, 71), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.Color.FromArgb(52, 52, 52), System.Drawing.SystemColors.Control, System.Drawing.Color.White };
			/// <summary>
			/// Holds the same values as the Dark array above, slot for slot. Any blend between the
			/// two therefore yields the same color at every point.
			/// </summary>
			private static System.Drawing.Color[] applicationMenu2010ButtonBackColorGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(35, 116, 71), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.Color.FromArgb(52, 52, 52), System.Drawing.SystemColors.Control, System.Drawing.Color.White };
			/// <summary>
			/// All three leading slots are (68,149,104), so for this element the choice among slots
			/// 0 to 2 makes no difference and only slots 3 and 4 change the result.
			/// </summary>
			private static System.Drawing.Color[] applicationMenu2010ButtonHotTrackedBackColorGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.SystemColors.Control, System.Drawing.Color.White };
			private static System.Drawing.Color[] applicationMenu2010ButtonHotTrackedBackColorGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.SystemColors.Control, System.Drawing.Color.White };
			/// <summary>
			/// The pressed pair repeats the values of
			/// applicationMenu2010ButtonBackColorGradientDark and Light exactly. Editing one of
			/// these arrays does not update its look-alike, so both must be changed to keep them
			/// equal.
			/// </summary>
			private static System.Drawing.Color[] applicationMenu2010ButtonPressedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(35, 116, 71), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.Color.FromArgb(52, 52, 52), System.Drawing.SystemColors.Control, System.Drawing.Color.White };
			private static System.Drawing.Color[] applicationMenu2010ButtonPressedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(35, 116, 71), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.Color.FromArgb(52, 52, 52), System.Drawing.SystemColors.Control, System.Drawing.Color.White };
			/// <summary>
			/// Slot 3 is SystemColors.ControlDarkDark rather than Control. It follows the current
			/// Windows system palette instead of a fixed RGB value.
			/// </summary>
			private static System.Drawing.Color[] applicationMenu2010MenuSeparatorForeColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.SystemColors.ControlDarkDark, System.Drawing.Color.White };
			/// <summary>
			/// Reuses the three leading values of the button back color arrays, (35,116,71),
			/// (12,100,51) and (52,52,52), with SystemColors.Menu in slot 3.
			/// </summary>
			private static System.Drawing.Color[] applicationMenu2010NavigationAreaBackGroundGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(35, 116, 71), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.Color.FromArgb(52, 52, 52), System.Drawing.SystemColors.Menu, System.Drawing.Color.White };
			/// <summary>
			/// Slots 0 and 1 are (68,149,104), and slot 2 is (63,110,181), a value that appears in
			/// no other array in this table. Editing slot 2 affects only whatever reads that slot.
			/// </summary>
			private static System.Drawing.Color[] applicationMenu2010NavigationAreaItemForeColorDisabled = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(63, 110, 181), System.Drawing.SystemColors.Menu, System.Drawing.Color.White };
			/// <summary>
			/// Slots 0 and 2 are both (12,100,51), while slot 1 is (9,70,37), so the middle slot is
			/// the one that stands apart.
			/// </summary>
			private static System.Drawing.Color[] applicationMenu2010NavigationAreaItemHotTrackColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.Color.FromArgb(9, 70, 37), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.SystemColors.Menu, System.Drawing.Color.White };
			private static System.Drawing.Color[] applicationMenu2010NavigationAreaItemPressedBackgroundColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.SystemColors.Menu, System.Drawing.Color.White };
			/// <summary>
			/// Slot 3 switches to SystemColors.Highlight here, as it does in most of the button and
			/// highlight arrays that follow.
			/// </summary>
			private static System.Drawing.Color[] applicationMenu2010NavigationAreaSelectedItemGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// The checked state uses (160,213,183) in all three leading slots, the same value used
			/// by the pressed-highlight and selected gallery arrays further down.
			/// </summary>
			private static System.Drawing.Color[] buttonCheckedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] buttonCheckedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// For the border arrays slot 3 is SystemColors.HighlightText instead of Highlight,
			/// while the leading slots keep (211,240,224).
			/// </summary>
			private static System.Drawing.Color[] buttonHighlightBorderColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.HighlightText, System.Drawing.Color.White };
			private static System.Drawing.Color[] buttonHighlightBorderInner = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.HighlightText, System.Drawing.Color.White };
			/// <summary>
			/// The checked-highlight border arrays go back to SystemColors.Highlight in slot 3.
			/// They differ from buttonHighlightBorderColor and buttonHighlightBorderInner only in
			/// that slot.
			/// </summary>
			private static System.Drawing.Color[] buttonHighlightCheckedBorderColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] buttonHighlightCheckedBorderInner = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] buttonHighlightCheckedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] buttonHighlightCheckedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// The plain and checked highlight gradients hold identical contents. Which array a
			/// reader chooses changes nothing unless one of them is edited.
			/// </summary>
			private static System.Drawing.Color[] buttonHighlightGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] buttonHighlightGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// Pressed states use (135,191,161) in the leading slots, and the same value appears in
			/// the editor, gallery preview, pager, popup gallery and quick customize pressed
			/// arrays.
			/// </summary>
			private static System.Drawing.Color[] buttonPressedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] buttonPressedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// Slot 3 is SystemColors.WindowFrame, the only place this table uses that system
			/// color.
			/// </summary>
			private static System.Drawing.Color[] contextMenuImageBorderColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.WindowFrame, System.Drawing.Color.White };
			/// <summary>
			/// The active editor button border pairs (135,191,161) with SystemColors.HighlightText.
			/// The active gradients that follow pair (211,240,224) with Highlight.
			/// </summary>
			private static System.Drawing.Color[] editorButtonActiveBorder = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.HighlightText, System.Drawing.Color.White };
			private static System.Drawing.Color[] editorButtonActiveGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] editorButtonActiveGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] editorButtonPressedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] editorButtonPressedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// Slot 0 is (77,116,105) while slots 1 and 2 are both (12,100,51). Slot 3 is
			/// SystemColors.ControlLightLight.
			/// </summary>
			private static System.Drawing.Color[] floatingToolbarCaptionText = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(77, 116, 105), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.White };
			/// <summary>
			/// Gallery preview borders take SystemColors.ControlDark in slot 3, matching the pager
			/// button borders below.
			/// </summary>
			private static System.Drawing.Color[] galleryPreviewButtonHotTrackedBorderColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.ControlDark, System.Drawing.Color.White };
			private static System.Drawing.Color[] galleryPreviewButtonHotTrackedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] galleryPreviewButtonHotTrackedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] galleryPreviewButtonPressedBorderColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.ControlDark, System.Drawing.Color.White };
			private static System.Drawing.Color[] galleryPreviewButtonPressedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] galleryPreviewButtonPressedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// The not-pressed highlight arrays, including the task pane navigation button and
			/// popup menu item variants, all carry (211,240,224) with SystemColors.Highlight.
			/// </summary>
			private static System.Drawing.Color[] highlightNotPressedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] highlightNotPressedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] highlightNotPressedTaskPaneNavigationAreaButton = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] highlightPopupMenuItem = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// The pressed highlight arrays step to (160,213,183) while keeping the same slot 3 and
			/// slot 4 values as the not-pressed ones.
			/// </summary>
			private static System.Drawing.Color[] highlightPressedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] highlightPressedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] highlightPressedTaskPaneNavigationAreaButton = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// Slot 3 is Color.Transparent, whose alpha is 0, so painting with that slot leaves the
			/// background showing. The other two QuickCustomize highlight arrays and both ribbon
			/// caption button arrays below use it too.
			/// </summary>
			private static System.Drawing.Color[] highlightQuickCustomizeFloating = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.Transparent, System.Drawing.Color.White };
			private static System.Drawing.Color[] highlightQuickCustomizeGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.Transparent, System.Drawing.Color.White };
			private static System.Drawing.Color[] highlightQuickCustomizeGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.Transparent, System.Drawing.Color.White };
			/// <summary>
			/// The scroll button fill uses (135,191,161), while its border array on the next line
			/// uses the darker-numbered (68,149,104) with HighlightText in slot 3.
			/// </summary>
			private static System.Drawing.Color[] highlightTaskPaneScrollButton = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] highlightTaskPaneScrollButtonBorder = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.SystemColors.HighlightText, System.Drawing.Color.White };
			/// <summary>
			/// Same contents as highlightPopupMenuItem, kept as its own array.
			/// </summary>
			private static System.Drawing.Color[] menuItemBackColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// Hot-tracked pager borders use (135,191,161). The pressed pager border below uses
			/// (68,149,104), so the two states differ in their leading slots as well as their
			/// fills.
			/// </summary>
			private static System.Drawing.Color[] pagerButtonHotTrackedBorderColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.ControlDark, System.Drawing.Color.White };
			private static System.Drawing.Color[] pagerButtonHotTrackedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] pagerButtonHotTrackedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// Slot 3 is SystemColors.ControlDark here, as it is for the hot-tracked pager border.
			/// </summary>
			private static System.Drawing.Color[] pagerButtonPressedBorderColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.Color.FromArgb(68, 149, 104), System.Drawing.SystemColors.ControlDark, System.Drawing.Color.White };
			private static System.Drawing.Color[] pagerButtonPressedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] pagerButtonPressedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// The popup gallery arrays follow the three-state pattern used throughout:
			/// (211,240,224) for hot tracked, (135,191,161) for pressed and (160,213,183) for
			/// selected.
			/// </summary>
			private static System.Drawing.Color[] popupGalleryItemHotTrackedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] popupGalleryItemHotTrackedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// The hot-tracked selected border pairs (135,191,161) with SystemColors.HighlightText,
			/// while its gradients on the next lines keep (211,240,224).
			/// </summary>
			private static System.Drawing.Color[] popupGalleryItemHotTrackedSelectedBorderColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.HighlightText, System.Drawing.Color.White };
			private static System.Drawing.Color[] popupGalleryItemHotTrackedSelectedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] popupGalleryItemHotTrackedSelectedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] popupGalleryItemPressedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] popupGalleryItemPressedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] popupGalleryItemSelectedGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] popupGalleryItemSelectedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// The open state of a popup menu tool uses the same (160,213,183) as the checked and
			/// selected arrays.
			/// </summary>
			private static System.Drawing.Color[] popupMenuToolOpenGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] popupMenuToolOpenGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.Color.FromArgb(160, 213, 183), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// The open quick customize arrays use SystemColors.Highlight in slot 3, unlike the
			/// Transparent slot 3 of the highlightQuickCustomize arrays above.
			/// </summary>
			private static System.Drawing.Color[] quickCustomizeOpenFloating = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] quickCustomizeOpenGradientDark = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			private static System.Drawing.Color[] quickCustomizeOpenGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.SystemColors.Highlight, System.Drawing.Color.White };
			/// <summary>
			/// Slot 3 is Color.Transparent, so that slot contributes nothing opaque. The leading
			/// slots hold (211,240,224).
			/// </summary>
			private static System.Drawing.Color[] ribbonCaptionButtonHotTrackedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.FromArgb(211, 240, 224), System.Drawing.Color.Transparent, System.Drawing.Color.White };
			/// <summary>
			/// Same layout as the hot-tracked caption array, with (135,191,161) in the leading
			/// slots.
			/// </summary>
			private static System.Drawing.Color[] ribbonCaptionButtonPressedGradientLight = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.FromArgb(135, 191, 161), System.Drawing.Color.Transparent, System.Drawing.Color.White };
			/// <summary>
			/// The outer and inner border arrays match in every slot except slot 3, which is
			/// SystemColors.Control for the outer border and SystemColors.ControlDark for the inner
			/// one.
			/// </summary>
			private static System.Drawing.Color[] roundedFormBorderOuter = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(35, 116, 71), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.Color.FromArgb(52, 52, 52), System.Drawing.SystemColors.Control, System.Drawing.Color.White };
			private static System.Drawing.Color[] roundedFormBorderInner = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(35, 116, 71), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.Color.FromArgb(52, 52, 52), System.Drawing.SystemColors.ControlDark, System.Drawing.Color.White };
			/// <summary>
			/// Slots 0 and 2 are (35,116,71) and slot 1 is (12,100,51). Slot 3 is
			/// SystemColors.HighlightText.
			/// </summary>
			private static System.Drawing.Color[] selectedTabForeColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(35, 116, 71), System.Drawing.Color.FromArgb(12, 100, 51), System.Drawing.Color.FromArgb(35, 116, 71), System.Drawing.SystemColors.HighlightText, System.Drawing.Color.White };
			/// <summary>
			/// From here to the end of the table the last two slots are reversed: slot 3 is
			/// Color.White and slot 4 is a SystemColors value. Code that reads these arrays by slot
			/// finds the system color at index 4 rather than 3. The leading slots here are
			/// (35,117,68).
			/// </summary>
			private static System.Drawing.Color[] officeNavBarItemSelectedForeColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(35, 117, 68), System.Drawing.Color.FromArgb(35, 117, 68), System.Drawing.Color.FromArgb(35, 117, 68), System.Drawing.Color.White, System.Drawing.SystemColors.ControlText };
			/// <summary>
			/// Identical to officeNavBarItemSelectedForeColor, so the hot-tracked and selected item
			/// text get the same values.
			/// </summary>
			private static System.Drawing.Color[] officeNavBarItemHotTrackedForeColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(35, 117, 68), System.Drawing.Color.FromArgb(35, 117, 68), System.Drawing.Color.FromArgb(35, 117, 68), System.Drawing.Color.White, System.Drawing.SystemColors.ControlText };
			/// <summary>
			/// The leading slots are (10,97,50), and slot 4 is SystemColors.ControlText, following
			/// the reversed order above.
			/// </summary>
			private static System.Drawing.Color[] officeNavBarPeekBorderColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(10, 97, 50), System.Drawing.Color.FromArgb(10, 97, 50), System.Drawing.Color.FromArgb(10, 97, 50), System.Drawing.Color.White, System.Drawing.SystemColors.ControlText };
			/// <summary>
			/// The leading value (208,240,224) differs from the (211,240,224) used by the highlight
			/// arrays in its first component only. Slot 4 is SystemColors.MenuHighlight.
			/// </summary>
			private static System.Drawing.Color[] officeNavBarHotTrackedMenuItemBackColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(208, 240, 224), System.Drawing.Color.FromArgb(208, 240, 224), System.Drawing.Color.FromArgb(208, 240, 224), System.Drawing.Color.White, System.Drawing.SystemColors.MenuHighlight };
			/// <summary>
			/// Same five values as officeNavBarHotTrackedMenuItemBackColor, held in a separate
			/// array.
			/// </summary>
			private static System.Drawing.Color[] officeNavBarHotTrackedMenuItemBackColor2 = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(208, 240, 224), System.Drawing.Color.FromArgb(208, 240, 224), System.Drawing.Color.FromArgb(208, 240, 224), System.Drawing.Color.White, System.Drawing.SystemColors.MenuHighlight };
			#endregion //Fields

		}
		#endregion // Office2013ExcelThemeTable

		#region Office2013OutlookThemeTable

		internal partial class Office2013OutlookThemeTable : Office2013ThemeTableBase
		{
			#region Properties

			/// <summary>
			/// Returns the Outlook table's own static addRemoveHighlight array, because the field
			/// access is qualified with Office2013OutlookThemeTable. The reference is handed out as
			/// is, so writing into the returned array changes that color for every reader of this
			/// table.
			/// </summary>
			internal override System.Drawing.Color[] AddRemoveHighlight
			{
				// Only a getter is declared, so callers cannot replace the array through this
				// property. Only the contents of the shared array can change.
				get
				{
					return Office2013OutlookThemeTable.addRemoveHighlight;
				}
			}

			/// <summary>
			/// Virtual dispatch selects this override whenever the instance is an
			/// Office2013OutlookThemeTable, even when the caller holds it typed as
			/// Office2013ThemeTableBase.
			/// </summary>
			internal override System.Drawing.Color[] AddRemoveOpenHighlight
			{
				get
				{
					return Office2013OutlookThemeTable.addRemoveOpenHighlight;
				}
			}

			/// <summary>
			/// Each override returns the same static array on every call, so two reads compare
			/// equal by reference.
			/// </summary>
			internal override System.Drawing.Color[] FloatingToolbarCaptionText
			{
				get
				{
					return Office2013OutlookThemeTable.floatingToolbarCaptionText;
				}
			}

			/// <summary>
			/// Dark and Light are separate overrides, so changing the array behind one end of the
			/// pair leaves the other end at its current Outlook value.
			/// </summary>
			internal override System.Drawing.Color[] HighlightNotPressedGradientDark
			{
				get
				{
					return Office2013OutlookThemeTable.highlightNotPressedGradientDark;
				}
			}

			internal override System.Drawing.Color[] HighlightNotPressedGradientLight
			{
				get
				{
					return Office2013OutlookThemeTable.highlightNotPressedGradientLight;
				}
			}

			/// <summary>
			/// The task pane navigation button gets its own not-pressed array, so it can be changed
			/// without touching the general not-pressed gradient.
			/// </summary>
			internal override System.Drawing.Color[] HighlightNotPressedTaskPaneNavigationAreaButton
			{
				get
				{
					return Office2013OutlookThemeTable.highlightNotPressedTaskPaneNavigationAreaButton;
				}
			}

			/// <summary>
			/// Popup menu item highlighting comes from a separate Outlook array rather than the
			/// gradient pair above.
			/// </summary>
			internal override System.Drawing.Color[] HighlightPopupMenuItem
			{
				get
				{
					return Office2013OutlookThemeTable.highlightPopupMenuItem;
				}
			}

			/// <summary>
			/// The pressed pair mirrors the not-pressed pair above. Each getter reads a distinct
			/// static field, so the two states can differ freely.
			/// </summary>
			internal override System.Drawing.Color[] HighlightPressedGradientDark
			{
				get
				{
					return Office2013OutlookThemeTable.highlightPressedGradientDark;
				}
			}

			internal override System.Drawing.Color[] HighlightPressedGradientLight
			{
				get
				{
					return Office2013OutlookThemeTable.highlightPressedGradientLight;
				}
			}

			/// <summary>
			/// The pressed task pane navigation button has its own array, separate from the general
			/// pressed gradient pair.
			/// </summary>
			internal override System.Drawing.Color[] HighlightPressedTaskPaneNavigationAreaButton
			{
				get
				{
					return Office2013OutlookThemeTable.highlightPressedTaskPaneNavigationAreaButton;
				}
			}

			/// <summary>
			/// Three quick customize highlight members are overridden together, for the floating
			/// case and the Dark and Light gradient ends.
			/// </summary>
			internal override System.Drawing.Color[] HighlightQuickCustomizeFloating
			{
				get
				{
					return Office2013OutlookThemeTable.highlightQuickCustomizeFloating;
				}
			}

			internal override System.Drawing.Color[] HighlightQuickCustomizeGradientDark
			{
				get
				{
					return Office2013OutlookThemeTable.highlightQuickCustomizeGradientDark;
				}
			}

			internal override System.Drawing.Color[] HighlightQuickCustomizeGradientLight
			{
				get
				{
					return Office2013OutlookThemeTable.highlightQuickCustomizeGradientLight;
				}
			}

			/// <summary>
			/// The scroll button fill and its border on the next property come from two different
			/// arrays, so border and fill can be adjusted independently.
			/// </summary>
			internal override System.Drawing.Color[] HighlightTaskPaneScrollButton
			{
				get
				{
					return Office2013OutlookThemeTable.highlightTaskPaneScrollButton;
				}
			}

			/// <summary>
			/// Returns the Outlook border array for the task pane scroll button. Any change to its
			/// slots shows up in every later read, because the array is shared.
			/// </summary>
			internal override System.Drawing.Color[] HighlightTaskPaneScrollButtonBorder
			{
				get
				{
					return Office2013OutlookThemeTable.highlightTaskPaneScrollButtonBorder;
				}
			}

			/// <summary>
			/// The open popup menu tool gradient is overridden as a Dark and Light pair, like the
			/// other gradient members in this class.
			/// </summary>
			internal override System.Drawing.Color[] PopupMenuToolOpenGradientDark
			{
				get
				{
					return Office2013OutlookThemeTable.popupMenuToolOpenGradientDark;
				}
			}

			/// <summary>
			/// The Light end of the open popup menu tool gradient, read from the Outlook table's
			/// own static field.
			/// </summary>
			internal override System.Drawing.Color[] PopupMenuToolOpenGradientLight
			{
				get
				{
					return Office2013OutlookThemeTable.popupMenuToolOpenGradientLight;
				}
			}
			#endregion // Properties

		}
		#endregion // Office2013OutlookThemeTable
	}
	#endregion // Office2013ColorTable
}
