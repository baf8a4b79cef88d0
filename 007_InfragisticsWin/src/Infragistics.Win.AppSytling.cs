/*
 * Supplies fixed colour sets for the Office 2013 styling by overriding theme-table properties of
 * the base class, each returning a Color array. The Excel table's overrides return the array held
 * in the field of the same name on each read. The Word table declares its arrays as static
 * readonly fields, built once when the type is initialized and shared by every instance. Each Word
 * array has five entries: three fixed RGB colours, then a system colour, Color.Transparent or
 * Color.White, then one more. Many arrays repeat the same values, so they agree only because they
 * were written alike, not because they share storage.
 */
namespace Infragistics.Win {
    using System.Resources;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// A specialized ColorTable class for supporting Office 2013 applications.
    /// </summary>
    public sealed partial class Office2013ColorTable : MicrosoftColorTable
    {
	#region Office2013ExcelThemeTable Class
	internal partial class Office2013ExcelThemeTable : Office2013ColorTable.Office2013ThemeTableBase
	{
		/// <summary>
		/// Each override is expression-bodied and returns the field's array reference itself, not a
		/// copy. A caller that writes into the returned array changes the colour every later reader
		/// of this property sees.
		/// </summary>
		internal override Color[] PopupMenuToolOpenGradientDark => popupMenuToolOpenGradientDark;
		internal override Color[] HighlightPopupMenuItem => highlightPopupMenuItem;
		internal override Color[] AddRemoveHighlight => addRemoveHighlight;
		internal override Color[] AddRemoveOpenHighlight => addRemoveOpenHighlight;
		/// <summary>
		/// The same property name in the Word table is backed by its own private field. A private
		/// field of one nested class cannot be read from a sibling class, so this override cannot
		/// reach the Word table's array.
		/// </summary>
		internal override Color[] FloatingToolbarCaptionText => floatingToolbarCaptionText;
		internal override Color[] HighlightNotPressedGradientDark => highlightNotPressedGradientDark;
		internal override Color[] HighlightPressedGradientDark => highlightPressedGradientDark;
		internal override Color[] HighlightNotPressedGradientLight => highlightNotPressedGradientLight;
		internal override Color[] HighlightPressedGradientLight => highlightPressedGradientLight;
		/// <summary>
		/// The not-pressed and pressed navigation-area properties come as a pair. A renderer that
		/// wants both states calls both; neither property derives its value from the other.
		/// </summary>
		internal override Color[] HighlightNotPressedTaskPaneNavigationAreaButton => highlightNotPressedTaskPaneNavigationAreaButton;
		internal override Color[] HighlightPressedTaskPaneNavigationAreaButton => highlightPressedTaskPaneNavigationAreaButton;
		internal override Color[] HighlightQuickCustomizeFloating => highlightQuickCustomizeFloating;
		internal override Color[] HighlightQuickCustomizeGradientDark => highlightQuickCustomizeGradientDark;
		internal override Color[] HighlightQuickCustomizeGradientLight => highlightQuickCustomizeGradientLight;
		internal override Color[] HighlightTaskPaneScrollButton => highlightTaskPaneScrollButton;
		/// <summary>
		/// This is the last override in the Excel table. Any other property of the base class that
		/// is not overridden here keeps whatever the base class returns.
		/// </summary>
		internal override Color[] HighlightTaskPaneScrollButtonBorder => highlightTaskPaneScrollButtonBorder;
	} // Office2013ExcelThemeTable Class
    #endregion Office2013ExcelThemeTable Class

    #region Office2013WordThemeTable Class
    internal partial class Office2013WordThemeTable : Office2013ColorTable.Office2013ThemeTableBase
    {
        #region Color arrays

        /// <summary>
        /// static readonly stops the field from being reassigned but not its elements from being
        /// written. The first two entries have the same ARGB value: the three-argument
        /// Color.FromArgb(213,225,242) sets alpha to 255, giving 0xFFD5E1F2, exactly what the
        /// four-argument form with an explicit 255 gives.
        /// </summary>
        private static readonly Color[] addRemoveHighlight = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(255,213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// Holds the same five values as addRemoveHighlight but is a separate array instance.
        /// Editing an entry here leaves that array unchanged, and the reverse holds as well.
        /// </summary>
        private static readonly Color[] addRemoveOpenHighlight = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(255,213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The Dark and Light arrays for the button back colour hold equal values in every slot, so
        /// any blend from one to the other comes out as a single solid colour. The third entry is
        /// the grey 51,51,51 rather than a blue.
        /// </summary>
        private static readonly Color[] applicationMenu2010ButtonBackColorGradientDark = { 
            Color.FromArgb(45,88,155),
            Color.FromArgb(27,72,139),
            Color.FromArgb(51,51,51),
            SystemColors.Control,
            Color.White, }; 

        private static readonly Color[] applicationMenu2010ButtonBackColorGradientLight = { 
            Color.FromArgb(45,88,155),
            Color.FromArgb(27,72,139),
            Color.FromArgb(51,51,51),
            SystemColors.Control,
            Color.White, }; 

        /// <summary>
        /// All three fixed entries are the same 62,109,181, so the hot-tracked look does not vary
        /// across those slots. Only the fourth entry, SystemColors.Control, differs from them.
        /// </summary>
        private static readonly Color[] applicationMenu2010ButtonHotTrackedBackColorGradientDark = { 
            Color.FromArgb(62,109,181),
            Color.FromArgb(62,109,181),
            Color.FromArgb(62,109,181),
            SystemColors.Control,
            Color.White, }; 

        private static readonly Color[] applicationMenu2010ButtonHotTrackedBackColorGradientLight = { 
            Color.FromArgb(62,109,181),
            Color.FromArgb(62,109,181),
            Color.FromArgb(62,109,181),
            SystemColors.Control,
            Color.White, }; 

        /// <summary>
        /// Matches the back-colour arrays above value for value. A pressed button therefore shows
        /// no colour change from its resting state unless the drawing code adds one.
        /// </summary>
        private static readonly Color[] applicationMenu2010ButtonPressedGradientDark = { 
            Color.FromArgb(45,88,155),
            Color.FromArgb(27,72,139),
            Color.FromArgb(51,51,51),
            SystemColors.Control,
            Color.White, }; 

        private static readonly Color[] applicationMenu2010ButtonPressedGradientLight = { 
            Color.FromArgb(45,88,155),
            Color.FromArgb(27,72,139),
            Color.FromArgb(51,51,51),
            SystemColors.Control,
            Color.White, }; 

        /// <summary>
        /// Close to the button arrays but with 52,52,52 in the third slot instead of 51,51,51, and
        /// SystemColors.Menu instead of SystemColors.Control in the fourth.
        /// </summary>
        private static readonly Color[] applicationMenu2010NavigationAreaBackGroundGradientLight = { 
            Color.FromArgb(45,88,155),
            Color.FromArgb(27,72,139),
            Color.FromArgb(52,52,52),
            SystemColors.Menu,
            Color.White, }; 

        /// <summary>
        /// The third entry, 97,97,97, is lighter than the 52,52,52 navigation-area background
        /// above, so text drawn with it stays distinct from that background in that slot.
        /// </summary>
        private static readonly Color[] applicationMenu2010NavigationAreaItemForeColorDisabled = { 
            Color.FromArgb(61,108,178),
            Color.FromArgb(61,108,178),
            Color.FromArgb(97, 97, 97),
            SystemColors.Menu,
            Color.White, }; 

        /// <summary>
        /// The second entry, 19,51,97, is darker than the first and third, which both use
        /// 27,72,139. This is the only navigation-area array whose middle slot departs from its
        /// neighbours this way.
        /// </summary>
        private static readonly Color[] applicationMenu2010NavigationAreaItemHotTrackColor = { 
            Color.FromArgb(27,72,139),
            Color.FromArgb(19,51,97),
            Color.FromArgb(27,72,139),
            SystemColors.Menu,
            Color.White, }; 

        /// <summary>
        /// This array and the pressed-background array below share the RGB value 63,110,181 in the
        /// first three slots. They differ only in the fourth: SystemColors.Highlight here,
        /// SystemColors.Menu there.
        /// </summary>
        private static readonly Color[] applicationMenu2010NavigationAreaSelectedItemGradientDark = { 
            Color.FromArgb(63,110,181),
            Color.FromArgb(63,110,181),
            Color.FromArgb(63,110,181),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] applicationMenu2010NavigationAreaItemPressedBackgroundColor = { 
            Color.FromArgb(63,110,181),
            Color.FromArgb(63,110,181),
            Color.FromArgb(63,110,181),
            SystemColors.Menu,
            Color.White, }; 

        /// <summary>
        /// The three fixed entries all differ: 58,105,175, then 63,110,181, then the grey
        /// 103,103,103. The fourth entry is SystemColors.ControlDarkDark.
        /// </summary>
        private static readonly Color[] applicationMenu2010MenuSeparatorForeColor = { 
            Color.FromArgb(58,105,175),
            Color.FromArgb(63,110,181),
            Color.FromArgb(103,103,103),
            SystemColors.ControlDarkDark,
            Color.White, }; 

        /// <summary>
        /// The checked colour 194,213,242 is the same value the highlight-pressed and
        /// gallery-selected arrays use, so checked and pressed states look alike.
        /// </summary>
        private static readonly Color[] buttonCheckedGradientDark = { 
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] buttonCheckedGradientLight = { 
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The fourth entry is SystemColors.HighlightText rather than SystemColors.Highlight. The
        /// border therefore follows a different system setting than the highlighted fill arrays.
        /// </summary>
        private static readonly Color[] buttonHighlightBorderColor = { 
            Color.FromArgb(213, 225, 242),
            Color.FromArgb(213, 225, 242),
            Color.FromArgb(213, 225, 242),
            SystemColors.HighlightText,
            Color.White, }; 

        private static readonly Color[] buttonHighlightBorderInner = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.HighlightText,
            Color.White, }; 

        /// <summary>
        /// The checked border and checked fill arrays hold the same 213,225,242 values as the
        /// unchecked highlight border. A checked border drawn with them cannot be told apart from
        /// an unchecked one by colour alone.
        /// </summary>
        private static readonly Color[] buttonHighlightCheckedBorderColor = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] buttonHighlightCheckedBorderInner = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] buttonHighlightCheckedGradientDark = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] buttonHighlightCheckedGradientLight = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The second entry spells out alpha 255, but its ARGB value equals the three-argument
        /// entries beside it, so all three fixed slots are the same opaque colour.
        /// </summary>
        private static readonly Color[] buttonHighlightGradientDark = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(255,213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] buttonHighlightGradientLight = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(255,213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The pressed value 163,189,227 is darker in every channel than the highlight value
        /// 213,225,242, giving a visible step from hover to press.
        /// </summary>
        private static readonly Color[] buttonPressedGradientDark = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] buttonPressedGradientLight = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The red channel here is 164, one above the 163 used by the pressed arrays. The two
        /// colours are close but not equal, so code that compares colours for equality will treat
        /// them as different.
        /// </summary>
        private static readonly Color[] contextMenuImageBorderColor = { 
            Color.FromArgb(164,189,227),
            Color.FromArgb(164,189,227),
            Color.FromArgb(164,189,227),
            SystemColors.WindowFrame,
            Color.White, }; 

        /// <summary>
        /// The active editor border takes the pressed value 163,189,227, while the active fill
        /// arrays below use 213,225,242. The border is therefore darker than the area it surrounds.
        /// </summary>
        private static readonly Color[] editorButtonActiveBorder = { 
            Color.FromArgb(163, 189, 227),
            Color.FromArgb(163, 189, 227),
            Color.FromArgb(163, 189, 227),
            SystemColors.HighlightText,
            Color.White, }; 

        /// <summary>
        /// Every fixed entry gives alpha 255 explicitly. The result is the same opaque 0xFFD5E1F2
        /// that the three-argument calls elsewhere produce.
        /// </summary>
        private static readonly Color[] editorButtonActiveGradientDark = { 
            Color.FromArgb(255, 213, 225, 242),
            Color.FromArgb(255, 213, 225, 242),
            Color.FromArgb(255, 213, 225, 242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] editorButtonActiveGradientLight = { 
            Color.FromArgb(255, 213, 225, 242),
            Color.FromArgb(255, 213, 225, 242),
            Color.FromArgb(255, 213, 225, 242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] editorButtonPressedGradientDark = { 
            Color.FromArgb(163, 189, 227),
            Color.FromArgb(163, 189, 227),
            Color.FromArgb(163, 189, 227),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] editorButtonPressedGradientLight = { 
            Color.FromArgb(163, 189, 227),
            Color.FromArgb(163, 189, 227),
            Color.FromArgb(163, 189, 227),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The first entry, 85,87,171, differs from the next two, which share 72,71,158. The fourth
        /// entry is SystemColors.ControlLightLight, unlike the highlight arrays.
        /// </summary>
        private static readonly Color[] floatingToolbarCaptionText = { 
            Color.FromArgb(85,87,171),
            Color.FromArgb(72,71,158),
            Color.FromArgb(72,71,158),
            SystemColors.ControlLightLight,
            Color.White, }; 

        /// <summary>
        /// The first entry, 164,190,227, differs by one in red and green from the 163,189,227 in
        /// the next two entries. This border is drawn with SystemColors.ControlDark in the fourth
        /// slot.
        /// </summary>
        private static readonly Color[] galleryPreviewButtonHotTrackedBorderColor = { 
            Color.FromArgb(255,164,190,227),
            Color.FromArgb(255,163,189,227),
            Color.FromArgb(255,163,189,227),
            SystemColors.ControlDark,
            Color.White, }; 

        private static readonly Color[] galleryPreviewButtonHotTrackedGradientDark = { 
            Color.FromArgb(255,213,225,242),
            Color.FromArgb(255,213,225,242),
            Color.FromArgb(255,213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] galleryPreviewButtonHotTrackedGradientLight = { 
            Color.FromArgb(255,213,225,242),
            Color.FromArgb(255,213,225,242),
            Color.FromArgb(255,213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The pressed border matches the pressed fill arrays below in the first three slots, so a
        /// pressed preview button's border blends into its fill there.
        /// </summary>
        private static readonly Color[] galleryPreviewButtonPressedBorderColor = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.ControlDark,
            Color.White, }; 

        private static readonly Color[] galleryPreviewButtonPressedGradientDark = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] galleryPreviewButtonPressedGradientLight = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The not-pressed highlight uses the same value in all three fixed slots, and its Light
        /// twin below is identical.
        /// </summary>
        private static readonly Color[] highlightNotPressedGradientDark = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] highlightNotPressedGradientLight = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The task-pane navigation button reuses the plain highlight values, so it hovers in the
        /// same colour as other highlighted items.
        /// </summary>
        private static readonly Color[] highlightNotPressedTaskPaneNavigationAreaButton = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] highlightPopupMenuItem = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] highlightPressedGradientDark = { 
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] highlightPressedGradientLight = { 
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The pressed navigation button uses 194,213,242, the same value as the other
        /// pressed-highlight arrays, keeping pressed states consistent across controls.
        /// </summary>
        private static readonly Color[] highlightPressedTaskPaneNavigationAreaButton = { 
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The fourth entry is Color.Transparent, which has alpha 0. A fill drawn with that entry
        /// leaves whatever is beneath it showing rather than painting a colour.
        /// </summary>
        private static readonly Color[] highlightQuickCustomizeFloating = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(255,213,225,242),
            Color.FromArgb(213,225,242),
            Color.Transparent,
            Color.White, }; 

        private static readonly Color[] highlightQuickCustomizeGradientDark = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.Transparent,
            Color.White, }; 

        private static readonly Color[] highlightQuickCustomizeGradientLight = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.Transparent,
            Color.White, }; 

        /// <summary>
        /// The scroll button fill uses 164,189,227, matching the context-menu image border rather
        /// than the 163,189,227 pressed value.
        /// </summary>
        private static readonly Color[] highlightTaskPaneScrollButton = { 
            Color.FromArgb(164,189,227),
            Color.FromArgb(164,189,227),
            Color.FromArgb(164,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The scroll-button border uses the darker 63,110,181, so the border stands out against
        /// the 164,189,227 fill in the first three slots.
        /// </summary>
        private static readonly Color[] highlightTaskPaneScrollButtonBorder = { 
            Color.FromArgb(63,110,181),
            Color.FromArgb(63,110,181),
            Color.FromArgb(63,110,181),
            SystemColors.HighlightText,
            Color.White, }; 

        /// <summary>
        /// The menu item back colour equals the popup-menu highlight array, so a menu item's back
        /// colour matches its highlighted look in those slots.
        /// </summary>
        private static readonly Color[] menuItemBackColor = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The pager's hot-tracked border is the pressed value 163,189,227, while its hot-tracked
        /// fill below is the lighter 213,225,242.
        /// </summary>
        private static readonly Color[] pagerButtonHotTrackedBorderColor = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.ControlDark,
            Color.White, }; 

        private static readonly Color[] pagerButtonHotTrackedGradientDark = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] pagerButtonHotTrackedGradientLight = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The pressed border uses 63,110,181, darker than the hot-tracked border, so the border as
        /// well as the fill changes when the pager button is pressed.
        /// </summary>
        private static readonly Color[] pagerButtonPressedBorderColor = { 
            Color.FromArgb(63,110,181),
            Color.FromArgb(63,110,181),
            Color.FromArgb(63,110,181),
            SystemColors.ControlDark,
            Color.White, }; 

        private static readonly Color[] pagerButtonPressedGradientDark = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] pagerButtonPressedGradientLight = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The popup gallery hot-tracked Dark and Light arrays are identical, so a gradient between
        /// them draws as one flat colour.
        /// </summary>
        private static readonly Color[] popupGalleryItemHotTrackedGradientDark = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] popupGalleryItemHotTrackedGradientLight = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The hot-tracked-selected border uses SystemColors.HighlightText in the fourth slot,
        /// unlike the fills around it, which use SystemColors.Highlight.
        /// </summary>
        private static readonly Color[] popupGalleryItemHotTrackedSelectedBorderColor = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.HighlightText,
            Color.White, }; 

        /// <summary>
        /// The hot-tracked-selected fill equals the plain hot-tracked fill, so selection adds no
        /// colour change while the pointer is over an item.
        /// </summary>
        private static readonly Color[] popupGalleryItemHotTrackedSelectedGradientDark = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] popupGalleryItemHotTrackedSelectedGradientLight = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            Color.FromArgb(213,225,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] popupGalleryItemPressedGradientDark = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] popupGalleryItemPressedGradientLight = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The selected gallery item uses 194,213,242, between the hot-tracked 213,225,242 and the
        /// pressed 163,189,227 in lightness.
        /// </summary>
        private static readonly Color[] popupGalleryItemSelectedGradientDark = { 
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] popupGalleryItemSelectedGradientLight = { 
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The Excel table overrides a property of this name. In this table the value is simply the
        /// field, shared by every reader.
        /// </summary>
        private static readonly Color[] popupMenuToolOpenGradientDark = { 
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] popupMenuToolOpenGradientLight = { 
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            Color.FromArgb(194,213,242),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// The quick-customize open arrays all use the pressed value 163,189,227, and the floating
        /// variant holds the same values as the gradient pair.
        /// </summary>
        private static readonly Color[] quickCustomizeOpenFloating = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] quickCustomizeOpenGradientDark = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        private static readonly Color[] quickCustomizeOpenGradientLight = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            SystemColors.Highlight,
            Color.White, }; 

        /// <summary>
        /// Like the quick-customize floating highlight, the fourth entry here is Color.Transparent,
        /// so in that slot the caption button draws no hot-track fill.
        /// </summary>
        private static readonly Color[] ribbonCaptionButtonHotTrackedGradientLight = { 
            Color.FromArgb(213,225,242),
            Color.FromArgb(255,213,225,242),
            Color.FromArgb(213,225,242),
            Color.Transparent,
            Color.White, }; 

        /// <summary>
        /// The pressed caption button keeps Color.Transparent in the fourth slot as well, so in
        /// that slot neither hover nor press paints a fill.
        /// </summary>
        private static readonly Color[] ribbonCaptionButtonPressedGradientLight = { 
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.FromArgb(163,189,227),
            Color.Transparent,
            Color.White, }; 

        /// <summary>
        /// The outer and inner border arrays share their first three entries. They differ only in
        /// the fourth, SystemColors.Control versus SystemColors.ControlDark.
        /// </summary>
        private static readonly Color[] roundedFormBorderOuter = { 
            Color.FromArgb(45,88,155),
            Color.FromArgb(27,72,139),
            Color.FromArgb(51,51,51),
            SystemColors.Control,
            Color.White, }; 

        private static readonly Color[] roundedFormBorderInner = { 
            Color.FromArgb(45,88,155),
            Color.FromArgb(27,72,139),
            Color.FromArgb(51,51,51),
            SystemColors.ControlDark,
            Color.White, }; 

        /// <summary>
        /// The third entry returns to 45,88,155 instead of the grey 51,51,51 used by the form
        /// border. Selected tab text therefore stays blue in that slot.
        /// </summary>
        private static readonly Color[] selectedTabForeColor = { 
            Color.FromArgb(45,88,155),
            Color.FromArgb(27,72,139),
            Color.FromArgb(45,88,155),
            SystemColors.HighlightText,
            Color.White, }; 

        /// <summary>
        /// In the nav-bar arrays the fourth entry is Color.White and the fifth is a system colour,
        /// the reverse of the order in the arrays above. Code reading a given slot gets a different
        /// kind of colour here.
        /// </summary>
        private static readonly Color[] officeNavBarItemSelectedForeColor = {
            Color.FromArgb(45, 89, 152),
            Color.FromArgb(45, 89, 152),
            Color.FromArgb(45, 89, 152),
            Color.White,
            SystemColors.ControlText};

        private static readonly Color[] officeNavBarItemHotTrackedForeColor = {
            Color.FromArgb(45, 89, 152),
            Color.FromArgb(45, 89, 152),
            Color.FromArgb(45, 89, 152),
            Color.White,
            SystemColors.ControlText};

        /// <summary>
        /// The peek border 25,67,133 is darker than the 45,89,152 used for nav-bar item text, and
        /// keeps the same swapped fourth and fifth slots.
        /// </summary>
        private static readonly Color[] officeNavBarPeekBorderColor = {
            Color.FromArgb(25, 67, 133),
            Color.FromArgb(25, 67, 133),
            Color.FromArgb(25, 67, 133),
            Color.White,
            SystemColors.ControlText};

        /// <summary>
        /// Ends with SystemColors.MenuHighlight rather than SystemColors.ControlText, while keeping
        /// the nav-bar slot order with Color.White fourth.
        /// </summary>
        private static readonly Color[] officeNavBarHotTrackedMenuItemBackColor = {
            Color.FromArgb(208, 224, 240),
            Color.FromArgb(208, 224, 240),
            Color.FromArgb(208, 224, 240),
            Color.White,
            SystemColors.MenuHighlight};

        /// <summary>
        /// Holds the same values as officeNavBarHotTrackedMenuItemBackColor but as its own array. A
        /// blend between the two therefore yields one solid colour.
        /// </summary>
        private static readonly Color[] officeNavBarHotTrackedMenuItemBackColor2 = {
            Color.FromArgb(208, 224, 240),
            Color.FromArgb(208, 224, 240),
            Color.FromArgb(208, 224, 240),
            Color.White,
            SystemColors.MenuHighlight};


        #endregion Color arrays
    } // Office2013WordThemeTable Class
    #endregion Office2013WordThemeTable Class
    } // Office2013ColorTable class
} // Infragistics.Win  namespace
