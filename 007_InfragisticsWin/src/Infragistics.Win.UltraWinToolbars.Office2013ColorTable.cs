/*
 * Supplies the Excel theme's Office 2013 colors. Each property here overrides a Color[] member
 * declared further up the Office2013ThemeTableBase chain. Its getter returns a static array that
 * belongs to Office2013ExcelThemeTable itself, and nothing is computed, copied or checked on the
 * way out. Callers that hold a base-typed reference to this table therefore get the Excel values
 * without knowing the concrete type. Because the fields are static and handed out by reference,
 * every instance of this theme table shares one array per property, and a write into a returned
 * array is seen by every later reader. ApplicationMenu2010FooterGradientLight and
 * ApplicationMenu2010NavigationAreaBackGroundGradientLight both read the same field.
 */
using System.Drawing;
using Infragistics.Shared.Serialization;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{	
	/// <summary>
	/// Represents static color table containing all of the global Office2013 colors.
	/// </summary>    
    public sealed partial class Office2013ColorTable : MicrosoftColorTable
    {
        /// <summary>
        /// Represents internal color table containing the Excel Theme colors.
        /// </summary>
        internal partial class Office2013ExcelThemeTable : Office2013ThemeTableBase
        {
			#region Infrastructure

			#region PopupMenuToolOpenGradientLight
			/// <summary>
			/// Every override in this region has the same shape: the getter names a static field of
			/// Office2013ExcelThemeTable through its full nested path and returns it unchanged.
			/// Nothing substitutes a default, so a null field would reach the caller as null, and
			/// no length or bounds check happens here.
			/// </summary>
			internal override Color[] PopupMenuToolOpenGradientLight
			{
				// The getter returns the field itself rather than a clone, so callers receive the
				// shared array instance; assigning to one of its elements would change this color
				// for every later caller and every instance of the Excel table.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.popupMenuToolOpenGradientLight; }
			}
			#endregion //PopupMenuToolOpenGradientLight

			#region QuickCustomizeOpenFloating
			/// <summary>
			/// The floating variant reads its own field, separate from the Dark and Light arrays
			/// returned by the next two properties, so each of the three can be edited without
			/// touching the others.
			/// </summary>
			internal override Color[] QuickCustomizeOpenFloating
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.quickCustomizeOpenFloating; }
			}
			#endregion //QuickCustomizeOpenFloating

			#region QuickCustomizeOpenGradientDark
			internal override Color[] QuickCustomizeOpenGradientDark
			{
				// The Dark and Light members of this pair read two unrelated fields. A caller that
				// needs both performs two lookups, and nothing in this class keeps the two arrays
				// the same length.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.quickCustomizeOpenGradientDark; }
			}

			#endregion //QuickCustomizeOpenGradientDark

			#region QuickCustomizeOpenGradientLight
			internal override Color[] QuickCustomizeOpenGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.quickCustomizeOpenGradientLight; }
			}

			#endregion //QuickCustomizeOpenGradientLight

			#region OfficeNavBarItemSelectedForeColor

			/// <summary>
			/// Returns the color to use for the foreground of a selected tab in a window.
			/// </summary>
			public override Color[] OfficeNavBarItemSelectedForeColor
			{
				// The OfficeNavBar members are public overrides while the rest of the class
				// overrides internal members. C# requires an override to keep the accessibility of
				// the member it overrides, so each modifier follows the base declaration and can't
				// be changed here on its own.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.officeNavBarItemSelectedForeColor; }
			}

			#endregion OfficeNavBarItemSelectedForeColor

			#region OfficeNavBarItemHotTrackedForeColor

			/// <summary>
			/// Returns the color to use for the foreground of a hot-tracked tab in a window.
			/// </summary>
			public override Color[] OfficeNavBarItemHotTrackedForeColor
			{
				// Like the selected fore color above, this returns a field dedicated to the
				// hot-tracked state. The two states can therefore carry different colors, and
				// changing one leaves the other as it is.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.officeNavBarItemHotTrackedForeColor; }
			}
			#endregion OfficeNavBarItemHotTrackedForeColor

			#region OfficeNavBarPeekBorderColor

			/// <summary>
			/// Returns the border color to use for pinned pop-ups within a window.
			/// </summary>
			public override Color[] OfficeNavBarPeekBorderColor
			{
				// The peek border reads its own field; no other property in this class returns it,
				// so editing that array affects only this member.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.officeNavBarPeekBorderColor; }
			}


			#endregion OfficeNavBarPeekBorderColor

			#region OfficeNavBarHotTrackedMenuItemBackColor

			/// <summary>
			/// Returns the color to use for a hot-tracked item in a ComboBox pop-up.
			/// </summary>
			public override Color[] OfficeNavBarHotTrackedMenuItemBackColor
			{
				// The plain and the "2" variants of the hot-tracked menu item back color come from
				// two distinct fields, so a caller asking for both gets two separate arrays.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.officeNavBarHotTrackedMenuItemBackColor; }
			}

			#endregion OfficeNavBarHotTrackedMenuItemBackColor

			#region OfficeNavBarHotTrackedMenuItemBackColor2

			/// <summary>
			/// Returns the second color to use for a hot-tracked item in a ComboBox pop-up.
			/// </summary>
			public override Color[] OfficeNavBarHotTrackedMenuItemBackColor2
			{
				// Returns the second of the two hot-tracked menu item arrays. Like its companion,
				// it is public because the base member is public.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.officeNavBarHotTrackedMenuItemBackColor2; }
			}
			#endregion OfficeNavBarHotTrackedMenuItemBackColor2

			#region ApplicationMenu2010FooterGradientLight
			/// <summary>
			/// The footer's light gradient has no field of its own: it returns
			/// applicationMenu2010NavigationAreaBackGroundGradientLight, the same reference that
			/// ApplicationMenu2010NavigationAreaBackGroundGradientLight returns further down. Both
			/// members therefore always yield identical values, and a change to that one array
			/// shows up in both.
			/// </summary>
			internal override Color[] ApplicationMenu2010FooterGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010NavigationAreaBackGroundGradientLight; }
			}
			#endregion //ApplicationMenu2010FooterGradientLight

			#region ApplicationMenu2010ButtonBackColorGradientDark
			internal override Color[] ApplicationMenu2010ButtonBackColorGradientDark
			{
				// The button back color gradient is split into a Dark and a Light member, each
				// backed by its own field, so one end can be retuned without moving the other.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010ButtonBackColorGradientDark; }
			}

			#endregion //ApplicationMenu2010ButtonBackColorGradientDark

			#region ApplicationMenu2010ButtonBackColorGradientLight
			internal override Color[] ApplicationMenu2010ButtonBackColorGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010ButtonBackColorGradientLight; }
			}

			#endregion //ApplicationMenu2010ButtonBackColorGradientLight

			#region ApplicationMenu2010ButtonHotTrackedBackColorGradientDark
			internal override Color[] ApplicationMenu2010ButtonHotTrackedBackColorGradientDark
			{
				// The hot-tracked button gradient uses fields of its own, separate from the
				// resting back color pair above. A renderer that switches between the two states
				// reads different arrays.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010ButtonHotTrackedBackColorGradientDark; }
			}

			#endregion //ApplicationMenu2010ButtonHotTrackedBackColorGradientDark

			#region ApplicationMenu2010ButtonHotTrackedBackColorGradientLight
			internal override Color[] ApplicationMenu2010ButtonHotTrackedBackColorGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010ButtonHotTrackedBackColorGradientLight; }
			}

			#endregion //ApplicationMenu2010ButtonHotTrackedBackColorGradientLight

			#region ApplicationMenu2010MenuSeparatorForeColor
			internal override Color[] ApplicationMenu2010MenuSeparatorForeColor
			{
				// The separator fore color is a single array with no Dark or Light counterpart
				// here.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010MenuSeparatorForeColor; }
			}

			#endregion //ApplicationMenu2010MenuSeparatorForeColor

			#region ApplicationMenu2010NavigationAreaSelectedItemGradientDark
			internal override Color[] ApplicationMenu2010NavigationAreaSelectedItemGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010NavigationAreaSelectedItemGradientDark; }
			}

			#endregion //ApplicationMenu2010NavigationAreaSelectedItemGradientDark

			#region ApplicationMenu2010NavigationAreaItemPressedBackgroundColor
			internal override Color[] ApplicationMenu2010NavigationAreaItemPressedBackgroundColor
			{
				// The pressed background for navigation-area items is read from its own field,
				// separate from the hot-track color returned two properties below.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010NavigationAreaItemPressedBackgroundColor; }
			}

			#endregion //ApplicationMenu2010NavigationAreaItemPressedBackgroundColor

			#region ApplicationMenu2010NavigationAreaBackGroundGradientLight
			internal override Color[] ApplicationMenu2010NavigationAreaBackGroundGradientLight
			{
				// This field is also what ApplicationMenu2010FooterGradientLight returns, so edits
				// made here for the navigation area background also land in the footer.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010NavigationAreaBackGroundGradientLight; }
			}

			#endregion //ApplicationMenu2010NavigationAreaBackGroundGradientLight

			#region ApplicationMenu2010NavigationAreaItemHotTrackColor
			internal override Color[] ApplicationMenu2010NavigationAreaItemHotTrackColor
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010NavigationAreaItemHotTrackColor; }
			}

			#endregion //ApplicationMenu2010NavigationAreaItemHotTrackColor

			#region ApplicationMenu2010ButtonPressedGradientDark
			internal override Color[] ApplicationMenu2010ButtonPressedGradientDark
			{
				// The pressed button pair follows the same Dark and Light split as the resting and
				// hot-tracked pairs above, each end with its own static field.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010ButtonPressedGradientDark; }
			}

			#endregion //ApplicationMenu2010ButtonPressedGradientDark

			#region ApplicationMenu2010ButtonPressedGradientLight
			internal override Color[] ApplicationMenu2010ButtonPressedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010ButtonPressedGradientLight; }
			}

			#endregion //ApplicationMenu2010ButtonPressedGradientLight

			#region ApplicationMenu2010NavigationAreaItemForeColorDisabled
			internal override Color[] ApplicationMenu2010NavigationAreaItemForeColorDisabled
			{
				// The disabled fore color for navigation-area items is held in a separate array. A
				// caller drawing a disabled item reads this member rather than deriving a color
				// from the enabled ones.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.applicationMenu2010NavigationAreaItemForeColorDisabled; }
			}

			#endregion //ApplicationMenu2010NavigationAreaItemForeColorDisabled

			#region ButtonCheckedGradientDark
			internal override Color[] ButtonCheckedGradientDark
			{
				// The ButtonChecked, ButtonHighlight, ButtonHighlightChecked and ButtonPressed
				// groups each read their own fields. No value here is derived from another, so
				// every state's colors are set independently.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonCheckedGradientDark; }
			}

			#endregion //ButtonCheckedGradientDark

			#region ButtonCheckedGradientLight
			internal override Color[] ButtonCheckedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonCheckedGradientLight; }
			}

			#endregion //ButtonCheckedGradientLight

			#region ButtonHighlightBorderColor
			internal override Color[] ButtonHighlightBorderColor
			{
				// The outer border and the inner border of a highlighted button come from two
				// different fields, so the two outlines can differ in color.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonHighlightBorderColor; }
			}

			#endregion //ButtonHighlightBorderColor

			#region ButtonHighlightBorderInner
			internal override Color[] ButtonHighlightBorderInner
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonHighlightBorderInner; }
			}

			#endregion //ButtonHighlightBorderInner

			#region ButtonHighlightCheckedBorderColor
			internal override Color[] ButtonHighlightCheckedBorderColor
			{
				// The checked-and-highlighted state has its own border and inner-border arrays,
				// separate from the plain highlight ones returned just above.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonHighlightCheckedBorderColor; }
			}

			#endregion //ButtonHighlightCheckedBorderColor

			#region ButtonHighlightCheckedBorderInner
			internal override Color[] ButtonHighlightCheckedBorderInner
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonHighlightCheckedBorderInner; }
			}

			#endregion //ButtonHighlightCheckedBorderInner

			#region ButtonHighlightCheckedGradientDark
			internal override Color[] ButtonHighlightCheckedGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonHighlightCheckedGradientDark; }
			}

			#endregion //ButtonHighlightCheckedGradientDark

			#region ButtonHighlightCheckedGradientLight
			internal override Color[] ButtonHighlightCheckedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonHighlightCheckedGradientLight; }
			}

			#endregion //ButtonHighlightCheckedGradientLight

			#region ButtonHighlightGradientDark
			internal override Color[] ButtonHighlightGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonHighlightGradientDark; }
			}

			#endregion //ButtonHighlightGradientDark

			#region ButtonHighlightGradientLight
			internal override Color[] ButtonHighlightGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonHighlightGradientLight; }
			}

			#endregion //ButtonHighlightGradientLight

			#region ButtonPressedGradientDark
			internal override Color[] ButtonPressedGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonPressedGradientDark; }
			}

			#endregion //ButtonPressedGradientDark

			#region ButtonPressedGradientLight
			internal override Color[] ButtonPressedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.buttonPressedGradientLight; }
			}

			#endregion //ButtonPressedGradientLight

			#region ContextMenuImageBorderColor
			internal override Color[] ContextMenuImageBorderColor
			{
				// The context menu image border color is a single array with no gradient pair in
				// this class.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.contextMenuImageBorderColor; }
			}

			#endregion //ContextMenuImageBorderColor

			#region EditorButtonActiveBorder

			internal override Color[] EditorButtonActiveBorder
			{
				// The editor button members follow the same pattern as the toolbar buttons: an
				// active border, an active Dark and Light gradient, and a pressed Dark and Light
				// gradient. Each is read from its own static field.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.editorButtonActiveBorder; }
			}

			#endregion //EditorButtonActiveBorder

			#region EditorButtonActiveGradientDark

			internal override Color[] EditorButtonActiveGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.editorButtonActiveGradientDark; }
			}

			#endregion //EditorButtonActiveGradientDark

			#region EditorButtonActiveGradientLight

			internal override Color[] EditorButtonActiveGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.editorButtonActiveGradientLight; }
			}

			#endregion //EditorButtonActiveGradientLight

			#region EditorButtonPressedGradientDark

			internal override Color[] EditorButtonPressedGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.editorButtonPressedGradientDark; }
			}

			#endregion //EditorButtonPressedGradientDark

			#region EditorButtonPressedGradientLight

			internal override Color[] EditorButtonPressedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.editorButtonPressedGradientLight; }
			}

			#endregion //EditorButtonPressedGradientLight

			#region GalleryPreviewButtonHotTrackedBorderColor
			internal override Color[] GalleryPreviewButtonHotTrackedBorderColor
			{
				// The gallery preview button has separate border and gradient fields for the
				// hot-tracked and pressed states. The six members from here to the pressed Light
				// gradient return six distinct arrays.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.galleryPreviewButtonHotTrackedBorderColor; }
			}

			#endregion //GalleryPreviewButtonHotTrackedBorderColor

			#region GalleryPreviewButtonHotTrackedGradientDark
			internal override Color[] GalleryPreviewButtonHotTrackedGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.galleryPreviewButtonHotTrackedGradientDark; }
			}

			#endregion //GalleryPreviewButtonHotTrackedGradientDark

			#region GalleryPreviewButtonHotTrackedGradientLight
			internal override Color[] GalleryPreviewButtonHotTrackedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.galleryPreviewButtonHotTrackedGradientLight; }
			}

			#endregion //GalleryPreviewButtonHotTrackedGradientLight

			#region GalleryPreviewButtonPressedBorderColor
			internal override Color[] GalleryPreviewButtonPressedBorderColor
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.galleryPreviewButtonPressedBorderColor; }
			}

			#endregion //GalleryPreviewButtonPressedBorderColor

			#region GalleryPreviewButtonPressedGradientDark
			internal override Color[] GalleryPreviewButtonPressedGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.galleryPreviewButtonPressedGradientDark; }
			}

			#endregion //GalleryPreviewButtonPressedGradientDark

			#region GalleryPreviewButtonPressedGradientLight
			internal override Color[] GalleryPreviewButtonPressedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.galleryPreviewButtonPressedGradientLight; }
			}

			#endregion //GalleryPreviewButtonPressedGradientLight

			#region MenuItemBackColor
			internal override Color[] MenuItemBackColor
			{
				// The menu item back color is one array, returned as the shared reference like
				// every other member here.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.menuItemBackColor; }
			}

			#endregion //MenuItemBackColor

			#region PagerButtonHotTrackedBorderColor
			internal override Color[] PagerButtonHotTrackedBorderColor
			{
				// The pager button members mirror the gallery preview ones, with a border plus a
				// Dark and Light gradient for hot-tracked and for pressed. Each getter returns its
				// own field.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.pagerButtonHotTrackedBorderColor; }
			}

			#endregion //PagerButtonHotTrackedBorderColor

			#region PagerButtonHotTrackedGradientDark
			internal override Color[] PagerButtonHotTrackedGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.pagerButtonHotTrackedGradientDark; }
			}

			#endregion //PagerButtonHotTrackedGradientDark

			#region PagerButtonHotTrackedGradientLight
			internal override Color[] PagerButtonHotTrackedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.pagerButtonHotTrackedGradientLight; }
			}

			#endregion //PagerButtonHotTrackedGradientLight

			#region PagerButtonPressedBorderColor
			internal override Color[] PagerButtonPressedBorderColor
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.pagerButtonPressedBorderColor; }
			}

			#endregion //PagerButtonPressedBorderColor

			#region PagerButtonPressedGradientDark
			internal override Color[] PagerButtonPressedGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.pagerButtonPressedGradientDark; }
			}

			#endregion //PagerButtonPressedGradientDark

			#region PagerButtonPressedGradientLight
			internal override Color[] PagerButtonPressedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.pagerButtonPressedGradientLight; }
			}

			#endregion //PagerButtonPressedGradientLight

			#region PopupGalleryItemHotTrackedGradientDark
			internal override Color[] PopupGalleryItemHotTrackedGradientDark
			{
				// The popup gallery item states (hot-tracked, hot-tracked while selected, pressed,
				// selected) each map to their own fields. Only the hot-tracked-selected state also
				// has a border member in this class.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.popupGalleryItemHotTrackedGradientDark; }
			}

			#endregion //PopupGalleryItemHotTrackedGradientDark

			#region PopupGalleryItemHotTrackedGradientLight
			internal override Color[] PopupGalleryItemHotTrackedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.popupGalleryItemHotTrackedGradientLight; }
			}

			#endregion //PopupGalleryItemHotTrackedGradientLight

			#region PopupGalleryItemHotTrackedSelectedBorderColor
			internal override Color[] PopupGalleryItemHotTrackedSelectedBorderColor
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.popupGalleryItemHotTrackedSelectedBorderColor; }
			}

			#endregion //PopupGalleryItemHotTrackedSelectedBorderColor

			#region PopupGalleryItemHotTrackedSelectedGradientDark
			internal override Color[] PopupGalleryItemHotTrackedSelectedGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.popupGalleryItemHotTrackedSelectedGradientDark; }
			}

			#endregion //PopupGalleryItemHotTrackedSelectedGradientDark

			#region PopupGalleryItemHotTrackedSelectedGradientLight
			internal override Color[] PopupGalleryItemHotTrackedSelectedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.popupGalleryItemHotTrackedSelectedGradientLight; }
			}

			#endregion //PopupGalleryItemHotTrackedSelectedGradientLight

			#region PopupGalleryItemPressedGradientDark
			internal override Color[] PopupGalleryItemPressedGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.popupGalleryItemPressedGradientDark; }
			}

			#endregion //PopupGalleryItemPressedGradientDark

			#region PopupGalleryItemPressedGradientLight
			internal override Color[] PopupGalleryItemPressedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.popupGalleryItemPressedGradientLight; }
			}

			#endregion //PopupGalleryItemPressedGradientLight

			#region PopupGalleryItemSelectedGradientDark
			internal override Color[] PopupGalleryItemSelectedGradientDark
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.popupGalleryItemSelectedGradientDark; }
			}

			#endregion //PopupGalleryItemSelectedGradientDark

			#region PopupGalleryItemSelectedGradientLight
			internal override Color[] PopupGalleryItemSelectedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.popupGalleryItemSelectedGradientLight; }
			}

			#endregion //PopupGalleryItemSelectedGradientLight

			#region RibbonCaptionButtonHotTrackedGradientLight
			internal override Color[] RibbonCaptionButtonHotTrackedGradientLight
			{
				// Only the Light end of the ribbon caption button's hot-tracked and pressed
				// gradients is overridden in this class.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.ribbonCaptionButtonHotTrackedGradientLight; }
			}

			#endregion //RibbonCaptionButtonHotTrackedGradientLight

			#region RibbonCaptionButtonPressedGradientLight
			internal override Color[] RibbonCaptionButtonPressedGradientLight
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.ribbonCaptionButtonPressedGradientLight; }
			}

			#endregion //RibbonCaptionButtonPressedGradientLight

			#region RoundedFormBorderOuter
			internal override Color[] RoundedFormBorderOuter
			{
				// The rounded form border is split into an outer and an inner array, each read
				// from its own field.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.roundedFormBorderOuter; }
			}

			#endregion //RoundedFormBorderOuter

			#region RoundedFormBorderInner
			internal override Color[] RoundedFormBorderInner
			{
				get { return Office2013ColorTable.Office2013ExcelThemeTable.roundedFormBorderInner; }
			}

			#endregion //RoundedFormBorderInner

			#region SelectedTabForeColor
			internal override Color[] SelectedTabForeColor
			{
				// The selected tab fore color closes the region. Like every member above, it
				// returns the static array directly with no fallback for a null field.
				get { return Office2013ColorTable.Office2013ExcelThemeTable.selectedTabForeColor; }
			}

			#endregion SelectedTabForeColor
			#endregion //Infrastructure				
        }
	}
}
