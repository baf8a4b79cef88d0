using Win=Infragistics.Win;
using System.Drawing;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
	/// <summary>
	/// Office2010ColorTable class. 
	/// </summary>
	public sealed partial class Office2010ColorTable : MicrosoftColorTable
	{
		#region Public Members

		#region Button

		/// <summary>
		/// Gets the color to use for the border on a button in the highlighted state when button is checked.
		/// </summary>
		public Color ButtonHighlightCheckedBorderColor
		{
			get
			{
				// Every property in this class reads its array at colorSchemeIndex when it is
				// called, and nothing is cached. A caller that reads the property again after the
				// scheme changes gets the new scheme's color. Each array needs one entry per
				// scheme index, or the lookup throws IndexOutOfRangeException. For example, if
				// colorSchemeIndex is 2, the third element is returned.
				return buttonHighlightCheckedBorderColor[colorSchemeIndex];

			}
		}

		/// <summary>
		/// Gets the inner button border color for a highlighted button with checked state.
		/// </summary>
		public Color ButtonHighlightCheckedBorderInner
		{
			get
			{
				// The outer and inner checked-highlight borders come from separate arrays indexed
				// by the same scheme. Adding a scheme therefore means adding an entry to both, or
				// the two rings stop matching.
				return buttonHighlightCheckedBorderInner[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the dark color of the button gradient when button is checked.
		/// </summary>
		public Color ButtonHighlightCheckedGradientDark
		{
			get
			{
				// The dark and light gradient ends come from two parallel arrays. Both must hold
				// the same number of entries so that every valid scheme index resolves in each of
				// them.
				return buttonHighlightCheckedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the light color of the button gradient when button is checked.
		/// </summary>
		public Color ButtonHighlightCheckedGradientLight
		{
			get
			{
				return buttonHighlightCheckedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the dark color of the button gradient when highlighted.
		/// </summary>
		public Color ButtonHighlightGradientDark
		{
			get
			{
				return buttonHighlightGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the light color of the button gradient when button is hightlighted.
		/// </summary>
		public Color ButtonHighlightGradientLight
		{
			get
			{
				return buttonHighlightGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the color to use to lighten a button color when highlighted.
		/// </summary>
		public Color ButtonHighlightLightenColor
		{
			get
			{
				// This is a single color used to lighten a button when it is highlighted, not a
				// gradient pair. It needs only one entry per scheme.
				return buttonHighlightLightenColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the color to use for the border on a button in the pressed state.
		/// </summary>
		public Color ButtonPressedBorderColor
		{
			get
			{
				// System.Drawing.Color is a struct, so the caller gets a copy. Nothing the caller
				// does with the returned value can change the stored table entry.
				return buttonPressedBorderColor[colorSchemeIndex];

			}
		}

		/// <summary>
		/// Gets the inner button border color for a button in the pressed state.
		/// </summary>
		public Color ButtonPressedBorderInner
		{
			get
			{
				return buttonPressedBorderInner[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the dark color of the button gradient when button is pressed.
		/// </summary>
		public Color ButtonPressedGradientDark
		{
			get
			{
				return buttonPressedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the light color of the button gradient when button is pressed.
		/// </summary>
		public Color ButtonPressedGradientLight
		{
			get
			{
				return buttonPressedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the lighter color that surrounds the rim of the button highlight.
		/// </summary>
		public Color ButtonHighlightGlow
		{
			get
			{
				// There are three glow colors: highlighted, checked and highlighted, and checked
				// only. Each has its own array, so each state can be tuned per scheme without
				// affecting the others.
				return buttonHighlightGlow[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the lighter color that surrounds the rim of the checked and highlighted button.
		/// </summary>
		public Color ButtonHighlightCheckedGlow
		{
			get
			{
				return buttonHighlightCheckedGlow[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the lighter color that surrounds the rim of the checked, but not highlighted button.
		/// </summary>
		public Color ButtonCheckedGlow
		{
			get
			{
				return buttonCheckedGlow[colorSchemeIndex];
			}
		}

		#endregion

		#region Context Menu

		/// <summary>
		/// Gets the color to use for the context menu image area.
		/// </summary>
		public Color ContextMenuImageBackColor
		{
			get
			{
				return contextMenuImageBackColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the color to use for the context menu image area border.
		/// </summary>
		public Color ContextMenuImageBorderColor
		{
			get
			{
				return contextMenuImageBorderColor[colorSchemeIndex];
			}
		}

		#endregion // Context Menu

		#region Editor

		/// <summary>
		/// Gets the editor background color in the "Active" state.
		/// </summary>
		public Color EditorActiveBackColor
		{
			get
			{
				// The editor colors follow the same rule as the rest of the class: the value comes
				// from whichever scheme is selected when it is read.
				return editorActiveBackColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor background color.
		/// </summary>
		public Color EditorBackColor
		{
			get
			{
				// The normal and disabled editor backgrounds are separate lookups. A disabled
				// editor never falls back to this value by way of this class.
				return editorBackColor[colorSchemeIndex];

			}
		}

		/// <summary>
		/// Gets the editor background color in the disabled color.
		/// </summary>
		public Color EditorBackColorDisabled
		{
			get
			{
				return editorBackColorDisabled[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor border color.
		/// </summary>
		public Color EditorBorder
		{
			get
			{
				return editorBorder[colorSchemeIndex];

			}
		}

		/// <summary>
		/// Gets the dropdown arrow color of an editor.
		/// </summary>
		public Color EditorDropDownButtonArrow
		{
			get
			{
				return editorDropDownButtonArrow[colorSchemeIndex];

			}
		}

		/// <summary>
		/// Gets the editor border color of the editor in the active state.
		/// </summary>
		public Color EditorButtonActiveBorder
		{
			get
			{
				// Despite the "Editor" prefix, the active, hot-tracked and pressed groups below
				// each give their own border and gradient colors for the same scheme index.
				return editorButtonActiveBorder[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor inner border color of the editor in the active state.
		/// </summary>
		public Color EditorButtonActiveBorderInner
		{
			get
			{
				return editorButtonActiveBorderInner[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor dark gradient color of the editor in the active state.
		/// </summary>
		public Color EditorButtonActiveGradientDark
		{
			get
			{
				return editorButtonActiveGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor light gradient color of the editor in the active state.
		/// </summary>
		public Color EditorButtonActiveGradientLight
		{
			get
			{
				return editorButtonActiveGradientLight[colorSchemeIndex];
			}
		}


		/// <summary>
		/// Gets the editor border color of the editor in the highlighted state.
		/// </summary>
		public Color EditorButtonHotTrackEditorBorder
		{
			get
			{
				return editorButtonHotTrackEditorBorder[colorSchemeIndex];

			}
		}

		/// <summary>
		/// Gets the editor dark gradient color of the editor in the highlighted state.
		/// </summary>
		public Color EditorButtonHotTrackEditorGradientDark
		{
			get
			{
				return editorButtonHotTrackEditorGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor light gradient color of the editor in the highlighted state.
		/// </summary>
		public Color EditorButtonHotTrackEditorGradientLight
		{
			get
			{
				return editorButtonHotTrackEditorGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor border color of the editor in the pressed state.
		/// </summary>
		public Color EditorButtonPressedBorder
		{
			get
			{
				return editorButtonPressedBorder[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor inner border color of the editor in the pressed state.
		/// </summary>
		public Color EditorButtonPressedBorderInner
		{
			get
			{
				return editorButtonPressedBorderInner[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor dark gradient color of the editor in the pressed state.
		/// </summary>
		public Color EditorButtonPressedGradientDark
		{
			get
			{
				return editorButtonPressedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor light gradient color of the editor in the pressed state.
		/// </summary>
		public Color EditorButtonPressedGradientLight
		{
			get
			{
				return editorButtonPressedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor foreground color.
		/// </summary>
		public Color EditorForeColor
		{
			get
			{
				return editorForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the editor foreground color in the disabled state.
		/// </summary>
		public Color EditorForeColorDisabled
		{
			get
			{
				return editorForeColorDisabled[colorSchemeIndex];
			}
		}

		#endregion EditorColors

		#region Gallery

		/// <summary>
		/// Gets the color of the gallery preview area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreview
		{
			get
			{
				// The gallery preview colors are read per scheme. The area, its border and its
				// buttons are separate arrays that must stay the same length.
				return galleryPreview[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color of the gallery preview area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewBorderColor
		{
			get
			{
				return galleryPreviewBorderColor[colorSchemeIndex];
			}
		}



		/// <summary>
		/// Gets the gradient dark color of the gallery preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonAreaGradientDark
		{
			get
			{
				return galleryPreviewButtonAreaGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the gradient light color of the gallery preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonAreaGradientLight
		{
			get
			{
				return galleryPreviewButtonAreaGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color of the preview buttons area of a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonBorderColor
		{
			get
			{
				return galleryPreviewButtonBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the disabled color of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonDisabled
		{
			get
			{
				return galleryPreviewButtonDisabled[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color of a disabled buttons in the preview area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonDisabledBorderColor
		{
			get
			{
				return galleryPreviewButtonDisabledBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the text color of a disabled button in the preview are for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonDisabledForeColor
		{
			get
			{
				return galleryPreviewButtonDisabledForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the second text color of a disabled button in the preview area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonDisabledForeColor2
		{
			get
			{
				// The "2" variants are a second color for the same element and state. They are
				// kept apart from the primary color so that each can differ per scheme.
				return galleryPreviewButtonDisabledForeColor2[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the text color of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonForeColor
		{
			get
			{
				return galleryPreviewButtonForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the second text color of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonForeColor2
		{
			get
			{
				return galleryPreviewButtonForeColor2[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the gradient dark color of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonGradientDark
		{
			get
			{
				return galleryPreviewButtonGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the gradient light color of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonGradientLight
		{
			get
			{
				return galleryPreviewButtonGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color when hot tracked of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedBorderColor
		{
			get
			{
				return galleryPreviewButtonHotTrackedBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the text color when hot tracked of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedForeColor
		{
			get
			{
				return galleryPreviewButtonHotTrackedForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the gradient dark color when hot tracked of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedGradientDark
		{
			get
			{
				return galleryPreviewButtonHotTrackedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the gradient ligth color when hot tracked of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedGradientLight
		{
			get
			{
				return galleryPreviewButtonHotTrackedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color when pressed of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonPressedBorderColor
		{
			get
			{
				return galleryPreviewButtonPressedBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the second text color when pressed of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonPressedForeColor2
		{
			get
			{
				// The pressed state here exposes only the second text color and the border and
				// gradient colors. Every one of them indexes its own array by the current scheme.
				return galleryPreviewButtonPressedForeColor2[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the gradient dark color when pressed of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonPressedGradientDark
		{
			get
			{
				return galleryPreviewButtonPressedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the gradient light color when pressed of the preview buttons area for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonPressedGradientLight
		{
			get
			{
				return galleryPreviewButtonPressedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the color of the task buttons gradient when inactive for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonToolInactive
		{
			get
			{
				return galleryPreviewButtonToolInactive[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color of preview buttons when selected for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonSelectedBorderColor
		{
			get
			{
				return galleryPreviewButtonSelectedBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the second border color of preview buttons when selected for a RibbonGalleryTool.
		/// </summary>
		public Color GalleryPreviewButtonSelectedBorderColor2
		{
			get
			{
				return galleryPreviewButtonSelectedBorderColor2[colorSchemeIndex];
			}
		}

		#endregion Gallery

		#region Group

		/// <summary>
		/// Gets the foreground color of the group caption.
		/// </summary>
		public Color GroupCaptionForeColor
		{
			get
			{
				return groupCaptionForeColor[colorSchemeIndex];
			}
		}

		#endregion Group

		#region Menu

		#region MenuHeaderBackColor

		/// <summary>
		/// Gets the background color for menu headers.
		/// </summary>
		public Color MenuHeaderBackColor
		{
			get
			{
				// Menu header colors are looked up afresh on each read, so a scheme switch takes
				// effect on the next paint that reads them.
				return menuHeaderBackColor[colorSchemeIndex];
			}
		}

		#endregion MenuHeaderBackColor

		#region MenuHeaderBorderColor

		/// <summary>
		/// gets the border color for the menu header.
		/// </summary>
		public Color MenuHeaderBorderColor
		{
			get
			{
				return menuHeaderBorderColor[colorSchemeIndex];
			}
		}

		#endregion MenuHeaderBorderColor

		#region MenuHeaderBorderColor2

		/// <summary>
		/// gets the border color for the menu header.
		/// </summary>
		public Color MenuHeaderBorderColor2
		{
			get
			{
				return menuHeaderBorderColor2[colorSchemeIndex];
			}
		}

		#endregion MenuHeaderBorderColor2

		#region MenuHeaderForeColor

		/// <summary>
		/// gets the foreground color for the menu header.
		/// </summary>
		public Color MenuHeaderForeColor
		{
			get
			{
				return menuHeaderForeColor[colorSchemeIndex];
			}
		}

		#endregion MenuHeaderForeColor

		#region MenuIconAreaBorderColor

		/// <summary>
		/// gets the border color for the menu icon area.
		/// </summary>
		public Color MenuIconAreaBorderColor
		{
			get
			{
				return menuIconAreaBorderColor[colorSchemeIndex];
			}
		}

		#endregion MenuIconAreaBorderColor

		#region MenuItemForeColor

		/// <summary>
		/// gets the foreground color for the menu item.
		/// </summary>
		public Color MenuItemForeColor
		{
			get
			{
				return menuItemForeColor[colorSchemeIndex];
			}
		}

		#endregion MenuItemForeColor

		#region MenuItemForeColorDisabled

		/// <summary>
		/// gets the foreground color for the menu item disabled.
		/// </summary>
		public Color MenuItemForeColorDisabled
		{
			get
			{
				return menuItemForeColorDisabled[colorSchemeIndex];
			}
		}

		#endregion MenuItemForeColorDisabled

		#endregion Menu

		#region Pager

		/// <summary>
		/// Gets the border color a pager button in the normal or disabled state.
		/// </summary>
		public Color PagerButtonBorderColor
		{
			get
			{
				// The same pager border and gradient colors serve both the normal and the disabled
				// state. Only the hot-tracked and pressed states have their own arrays.
				return pagerButtonBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the dark color of the pager button gradient when a button is in 
		/// the normal or disabled state.
		/// </summary>
		public Color PagerButtonGradientDark
		{
			get
			{
				return pagerButtonGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the light color of the pager button gradient when a button is in 
		/// the normal or disabled state.
		/// </summary>
		public Color PagerButtonGradientLight
		{
			get
			{
				return pagerButtonGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color a pager button in the highlighted state.
		/// </summary>
		public Color PagerButtonHotTrackedBorderColor
		{
			get
			{
				return pagerButtonHotTrackedBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the dark color of the pager button gradient when the button
		/// is in the highlighted state.
		/// </summary> 
		public Color PagerButtonHotTrackedGradientDark
		{
			get
			{
				return pagerButtonHotTrackedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the light color of the pager button gradient when the button
		/// is in the highlighted state.
		/// </summary> 
		public Color PagerButtonHotTrackedGradientLight
		{
			get
			{
				return pagerButtonHotTrackedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color a pager button in the pressed state.
		/// </summary>
		public Color PagerButtonPressedBorderColor
		{
			get
			{
				return pagerButtonPressedBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the dark color of the pager button gradient when the button
		/// is in the pressed state.
		/// </summary>
		public Color PagerButtonPressedGradientDark
		{
			get
			{
				return pagerButtonPressedGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the light color of the pager button gradient when the button
		/// is in the pressed state.
		/// </summary>
		public Color PagerButtonPressedGradientLight
		{
			get
			{
				return pagerButtonPressedGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the inner border color a pager button.
		/// </summary>
		public Color PagerButtonHotTrackBorderInner
		{
			get
			{
				// Of the inner pager border colors, only the hot-tracked one is given here. It is
				// indexed by the same scheme as the outer border.
				return pagerButtonHotTrackBorderInner[colorSchemeIndex];
			}
		}

		#endregion Pager

		#region PopupMenu

		#region PopupMenuScrollItemBorder

		/// <summary>
		/// gets the border color for a menu scroll item.
		/// </summary>
		public Color PopupMenuScrollItemBorder
		{
			get
			{
				// The scroll item has three states, normal, hot tracked and pressed, and each
				// state has a border and two gradient ends. All of them index by colorSchemeIndex.
				return popupMenuScrollItemBorder[colorSchemeIndex];
			}
		}

		#endregion PopupMenuScrollItemBorder

		#region PopupMenuScrollItemGradientLight

		/// <summary>
		/// Gets the light color of the gradient for a menu scroll item.
		/// </summary>
		public Color PopupMenuScrollItemGradientLight
		{
			get
			{
				return popupMenuScrollItemGradientLight[colorSchemeIndex];
			}
		}

		#endregion PopupMenuScrollItemGradientLight

		#region PopupMenuScrollItemGradientDark

		/// <summary>
		/// Gets the dark color of the gradient for a menu scroll item.
		/// </summary>
		public Color PopupMenuScrollItemGradientDark
		{
			get
			{
				return popupMenuScrollItemGradientDark[colorSchemeIndex];
			}
		}

		#endregion PopupMenuScrollItemGradientDark

		#region PopupMenuScrollItemHotTrackedBorder

		/// <summary>
		/// gets the border color for a menu scroll item when hot tracked.
		/// </summary>
		public Color PopupMenuScrollItemHotTrackedBorder
		{
			get
			{
				return popupMenuScrollItemHotTrackedBorder[colorSchemeIndex];
			}
		}

		#endregion PopupMenuScrollItemHotTrackedBorder

		#region PopupMenuScrollItemHotTrackedGradientDark

		/// <summary>
		/// Gets the dark color of the gradient for a menu scroll item when hot tracked.
		/// </summary>
		public Color PopupMenuScrollItemHotTrackedGradientDark
		{
			get
			{
				return popupMenuScrollItemHotTrackedGradientDark[colorSchemeIndex];
			}
		}

		#endregion PopupMenuScrollItemHotTrackedGradientDark

		#region PopupMenuScrollItemHotTrackedGradientLight

		/// <summary>
		/// Gets the light color of the gradient for a menu scroll item when hot tracked.
		/// </summary>
		public Color PopupMenuScrollItemHotTrackedGradientLight
		{
			get
			{
				return popupMenuScrollItemHotTrackedGradientLight[colorSchemeIndex];
			}
		}

		#endregion PopupMenuScrollItemHotTrackedGradientLight

		#region PopupMenuScrollItemPressedBorder

		/// <summary>
		/// gets the border color for a menu scroll item when pressed.
		/// </summary>
		public Color PopupMenuScrollItemPressedBorder
		{
			get
			{
				return popupMenuScrollItemPressedBorder[colorSchemeIndex];
			}
		}

		#endregion PopupMenuScrollItemPressedBorder

		#region PopupMenuScrollItemPressedGradientDark

		/// <summary>
		/// Gets the dark color of the gradient for a menu scroll item when pressed.
		/// </summary>
		public Color PopupMenuScrollItemPressedGradientDark
		{
			get
			{
				return popupMenuScrollItemPressedGradientDark[colorSchemeIndex];
			}
		}

		#endregion PopupMenuScrollItemPressedGradientDark

		#region PopupMenuScrollItemPressedGradientLight

		/// <summary>
		/// Gets the light color of the gradient for a menu scroll item when pressed.
		/// </summary>
		public Color PopupMenuScrollItemPressedGradientLight
		{
			get
			{
				return popupMenuScrollItemPressedGradientLight[colorSchemeIndex];
			}
		}

		#endregion PopupMenuScrollItemPressedGradientLight

		#endregion PopupMenu

		#region PopupGallery

		/// <summary>
		/// Gets the color for the border surrounding the entire gallery.
		/// </summary>
		public Color PopupGalleryControlBorderColor
		{
			get
			{
				// The border around the whole popup gallery is a separate lookup from the filter
				// bar and group header borders.
				return popupGalleryControlBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color for the filter bar area of the gallery.
		/// </summary>
		public Color PopupGalleryFilterBarBorderColor
		{
			get
			{
				return popupGalleryFilterBarBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the foreground color for the filter bar area of the gallery.
		/// </summary>
		public Color PopupGalleryFilterBarForeColor
		{
			get
			{
				return popupGalleryFilterBarForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the gradient dark color of the filter bar area of the gallery.
		/// </summary>
		public Color PopupGalleryFilterBarGradientDark
		{
			get
			{
				return popupGalleryFilterBarGradientDark[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the gradient light color of the filter bar area of the gallery.
		/// </summary>
		public Color PopupGalleryFilterBarGradientLight
		{
			get
			{
				return popupGalleryFilterBarGradientLight[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the hot tracked foreground color of the filter bar area of the gallery.
		/// </summary>
		public Color PopupGalleryFilterBarHotTrackedForeColor
		{
			get
			{
				return popupGalleryFilterBarHotTrackedForeColor[colorSchemeIndex];
			}
		}

		#region PopupGalleryGroupAreaBackColor

		/// <summary>
		/// Gets the background color of the group area in the gallery.
		/// </summary>
		public Color PopupGalleryGroupAreaBackColor
		{
			get
			{
				return popupGalleryGroupAreaBackColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryGroupAreaBackColor

		#region PopupGalleryGroupHeaderBackColor

		/// <summary>
		/// Gets the background color of the group header in the gallery.
		/// </summary>
		public Color PopupGalleryGroupHeaderBackColor
		{
			get
			{
				return popupGalleryGroupHeaderBackColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryGroupHeaderBackColor

		#region PopupGalleryGroupHeaderBorderColor

		/// <summary>
		/// Gets the border color of the group header in the gallery.
		/// </summary>
		public Color PopupGalleryGroupHeaderBorderColor
		{
			get
			{
				return popupGalleryGroupHeaderBorderColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryGroupHeaderBorderColor

		#region PopupGalleryGroupHeaderBorderColor2

		/// <summary>
		/// Gets the second border color of the group header in the gallery.
		/// </summary>
		public Color PopupGalleryGroupHeaderBorderColor2
		{
			get
			{
				return popupGalleryGroupHeaderBorderColor2[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryGroupHeaderBorderColor2

		#region PopupGalleryGroupHeaderForeColor

		/// <summary>
		/// Gets the foreground color of the group header in the gallery.
		/// </summary>
		public Color PopupGalleryGroupHeaderForeColor
		{
			get
			{
				return popupGalleryGroupHeaderForeColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryGroupHeaderForeColor

		#region PopupGalleryItemForeColor

		/// <summary>
		/// Gets the foreground color of the items in the gallery
		/// </summary>
		public Color PopupGalleryItemForeColor
		{
			get
			{
				return popupGalleryItemForeColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemForeColor

		#region PopupGalleryItemHotTrackedBorderColor

		/// <summary>
		/// Gets the hot tracked border color of the items in the gallery
		/// </summary>
		public Color PopupGalleryItemHotTrackedBorderColor
		{
			get
			{
				return popupGalleryItemHotTrackedBorderColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemHotTrackedBorderColor

		#region PopupGalleryItemHotTrackedGradientDark

		/// <summary>
		/// Gets the hot tracked gradient dark color of the items in the gallery.
		/// </summary>
		public Color PopupGalleryItemHotTrackedGradientDark
		{
			get
			{
				return popupGalleryItemHotTrackedGradientDark[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemHotTrackedGradientDark

		#region PopupGalleryItemHotTrackedGradientLight

		/// <summary>
		/// Gets the hot tracked gradient light color of the items in the gallery.
		/// </summary>
		public Color PopupGalleryItemHotTrackedGradientLight
		{
			get
			{
				return popupGalleryItemHotTrackedGradientLight[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemHotTrackedGradientLight

		#region PopupGalleryItemHotTrackedSelectedBorderColor

		/// <summary>
		/// Gets the hot tracked border color of a selected item in the gallery
		/// </summary>
		public Color PopupGalleryItemHotTrackedSelectedBorderColor
		{
			get
			{
				// A selected item that is also hot tracked has its own border and gradient arrays,
				// apart from the plain selected and the plain hot-tracked ones.
				return popupGalleryItemHotTrackedSelectedBorderColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemHotTrackedSelectedBorderColor

		#region PopupGalleryItemHotTrackedSelectedGradientDark

		/// <summary>
		/// Gets the hot tracked gradient dark color of a selected item in the gallery.
		/// </summary>
		public Color PopupGalleryItemHotTrackedSelectedGradientDark
		{
			get
			{
				return popupGalleryItemHotTrackedSelectedGradientDark[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemHotTrackedSelectedGradientDark

		#region PopupGalleryItemHotTrackedSelectedGradientLight

		/// <summary>
		/// Gets the hot tracked gradient light color of a selected item in the gallery.
		/// </summary>
		public Color PopupGalleryItemHotTrackedSelectedGradientLight
		{
			get
			{
				return popupGalleryItemHotTrackedSelectedGradientLight[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemHotTrackedSelectedGradientLight

		#region PopupGalleryItemPressedBorderColor

		/// <summary>
		/// Gets the pressed border color of the items in the gallery.
		/// </summary>
		public Color PopupGalleryItemPressedBorderColor
		{
			get
			{
				return popupGalleryItemPressedBorderColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemPressedBorderColor

		#region PopupGalleryItemPressedGradientDark

		/// <summary>
		/// Gets the pressed gradient dark color of the items in the gallery.
		/// </summary>
		public Color PopupGalleryItemPressedGradientDark
		{
			get
			{
				return popupGalleryItemPressedGradientDark[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemPressedGradientDark

		#region PopupGalleryItemPressedGradientLight

		/// <summary>
		/// Gets the pressed gradient light color of the items in the gallery. 
		/// </summary>
		public Color PopupGalleryItemPressedGradientLight
		{
			get
			{
				return popupGalleryItemPressedGradientLight[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemPressedGradientLight

		#region PopupGalleryItemSelectedBorderColor

		/// <summary>
		/// Gets the border color of a selected item in the gallery.
		/// </summary>
		public Color PopupGalleryItemSelectedBorderColor
		{
			get
			{
				return popupGalleryItemSelectedBorderColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemSelectedBorderColor

		#region PopupGalleryItemSelectedGradientDark

		/// <summary>
		/// Gets the gradient dark color of a selected item in the gallery.
		/// </summary>
		public Color PopupGalleryItemSelectedGradientDark
		{
			get
			{
				return popupGalleryItemSelectedGradientDark[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemSelectedGradientDark

		#region PopupGalleryItemSelectedGradientLight

		/// <summary>
		/// Gets the gradient light color of a selected item in the gallery.
		/// </summary>
		public Color PopupGalleryItemSelectedGradientLight
		{
			get
			{
				return popupGalleryItemSelectedGradientLight[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemSelectedGradientLight

		#region PopupGalleryPreviewItemAreaBackColor

		/// <summary>
		/// Gets the background color of the preview area when a group area is active.
		/// </summary>
		public Color PopupGalleryPreviewItemAreaBackColor
		{
			get
			{
				// The preview area has a plain back color and a hot-tracked back color, each read
				// from its own array.
				return popupGalleryPreviewItemAreaBackColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryItemPreviewItemAreaBackColor

		#region PopupGalleryPreviewItemAreaHotTrackedBackColor

		/// <summary>
		/// Gets the background color of the preview area when a group item is hovered over.
		/// </summary>
		public Color PopupGalleryPreviewItemAreaHotTrackedBackColor
		{
			get
			{
				return popupGalleryPreviewItemAreaHotTrackedBackColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryPreviewItemAreaHotTrackedBackColor

		#region PopupGalleryResizeHandleBorderColor

		/// <summary>
		/// Gets the border color of the resize handle.
		/// </summary>
		public Color PopupGalleryResizeHandleBorderColor
		{
			get
			{
				return popupGalleryResizeHandleBorderColor[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryResizeHandleBorderColor

		#region PopupGalleryResizeHandleGradientDark

		/// <summary>
		/// Gets the gradient dark color of the resize handle.
		/// </summary>
		public Color PopupGalleryResizeHandleGradientDark
		{
			get
			{
				return popupGalleryResizeHandleGradientDark[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryResizeHandleGradientDark

		#region PopupGalleryResizeHandleGradientLight

		/// <summary>
		/// Gets the gradient light color of the resize handle.
		/// </summary>
		public Color PopupGalleryResizeHandleGradientLight
		{
			get
			{
				return popupGalleryResizeHandleGradientLight[colorSchemeIndex];
			}
		}

		#endregion PopupGalleryResizeHandleGradientLight

		#endregion PopupGallery

		#region Ribbon

		#region RibbonCaptionAreaActiveBackColor

		/// <summary>
		/// Gets the background color of the ribbon caption area when the form is active.
		/// </summary>
		public Color RibbonCaptionAreaActiveBackColor
		{
			get
			{
				// The ribbon caption area colors differ for an active and an inactive form. The
				// active background also has a second color.
				return ribbonCaptionAreaActiveBackColor[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionAreaActiveBackColor

		#region RibbonCaptionAreaActiveBackColor2

		/// <summary>
		/// Gets the second background color of the ribbon caption area when the form is active.
		/// </summary>
		public Color RibbonCaptionAreaActiveBackColor2
		{
			get
			{
				return ribbonCaptionAreaActiveBackColor2[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionAreaActiveBackColor2

		#region RibbonCaptionAreaInactiveBackColor
		
		/// <summary>
		/// Gets the background color of the ribbon caption area when the form is inactive.
		/// </summary>
		public Color RibbonCaptionAreaInactiveBackColor
		{
			get
			{
				// Only one inactive background color is given. There is no inactive second color
				// to go with the active pair.
				return ribbonCaptionAreaInactiveBackColor[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionAreaInactiveBackColor

		#region RibbonCaptionAreaActiveForeColor

		/// <summary>
		/// Gets the foreground color of the ribbon caption area when the form is active.
		/// </summary>
		public Color RibbonCaptionAreaActiveForeColor
		{
			get
			{
				return ribbonCaptionAreaActiveForeColor[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionAreaActiveForeColor

		#region RibbonCaptionAreaInactiveForeColor

		/// <summary>
		/// Gets the foreground color of the ribbon caption area when the form is inactive.
		/// </summary>
		public Color RibbonCaptionAreaInactiveForeColor
		{
			get
			{
				return ribbonCaptionAreaInactiveForeColor[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionAreaInactiveForeColor

		#region RibbonCaptionButtonHotTrackedGradientDark

		/// <summary>
		/// Gets the gradient dark color of a ribbon caption button when hot tracked.
		/// </summary>
		public Color RibbonCaptionButtonHotTrackedGradientDark
		{
			get
			{
				return ribbonCaptionButtonHotTrackedGradientDark[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionButtonHotTrackedGradientDark

		#region RibbonCaptionButtonHotTrackedGradientLight

		/// <summary>
		/// Gets the gradient light color of a ribbon caption button when hot tracked.
		/// </summary>
		public Color RibbonCaptionButtonHotTrackedGradientLight
		{
			get
			{
				return ribbonCaptionButtonHotTrackedGradientLight[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionButtonHotTrackedGradientLight

		#region RibbonCaptionButtonHotTrackedBorderColor

		/// <summary>
		/// Gets the border color of a ribbon caption button when hot tracked.
		/// </summary>
		public Color RibbonCaptionButtonHotTrackedBorderColor
		{
			get
			{
				// The caption button border, dark gradient and light gradient are looked up
				// separately for the hot-tracked and the pressed states.
				return ribbonCaptionButtonHotTrackedBorderColor[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionButtonHotTrackedBorderColor

		#region RibbonCaptionButtonPressedGradientDark

		/// <summary>
		/// Gets the pressed gradient dark color of a ribbon caption button when pressed.
		/// </summary>
		public Color RibbonCaptionButtonPressedGradientDark
		{
			get
			{
				return ribbonCaptionButtonPressedGradientDark[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionButtonPressedGradientDark

		#region RibbonCaptionButtonPressedGradientLight

		/// <summary>
		/// Gets the pressed gradient light color of a ribbon caption button when pressed.
		/// </summary>
		public Color RibbonCaptionButtonPressedGradientLight
		{
			get
			{
				return ribbonCaptionButtonPressedGradientLight[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionButtonPressedGradientLight

		#region RibbonCaptionButtonPressedBorderColor

		/// <summary>
		/// Gets the pressed border color of a ribbon caption button when pressed.
		/// </summary>
		public Color RibbonCaptionButtonPressedBorderColor
		{
			get
			{
				return ribbonCaptionButtonPressedBorderColor[colorSchemeIndex];
			}
		}

		#endregion RibbonCaptionButtonPressedBorderColor

		#region RibbonGroupButtonBorderColor

		/// <summary>
		/// Gets the border color of ribbon group button.
		/// </summary>
		public Color RibbonGroupButtonBorderColor
		{
			get
			{
				return ribbonGroupButtonBorderColor[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonBorderColor

		#region RibbonGroupButtonBorderColor2

		/// <summary>
		/// Gets the second border color of a ribbon group button.
		/// </summary>
		public Color RibbonGroupButtonBorderColor2
		{
			get
			{
				return ribbonGroupButtonBorderColor2[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonBorderColor2

		#region RibbonGroupButtonForeColor

		/// <summary>
		/// Gets the foreground color of a ribbon group button.
		/// </summary>
		public Color RibbonGroupButtonForeColor
		{
			get
			{
				return ribbonGroupButtonForeColor[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonForeColor

		#region RibbonGroupButtonGradientDark

		/// <summary>
		/// Gets the dark color of the gradient for a ribbon group button.
		/// </summary>
		public Color RibbonGroupButtonGradientDark
		{
			get
			{
				return ribbonGroupButtonGradientDark[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonGradientDark

		#region RibbonGroupButtonGradientLight

		/// <summary>
		/// Gets the light color of the gradient for a ribbon group button.
		/// </summary>
		public Color RibbonGroupButtonGradientLight
		{
			get
			{
				return ribbonGroupButtonGradientLight[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonGradientLight

		#region RibbonGroupButtonHotTrackedBorderColor

		/// <summary>
		/// Gets the border color of a ribbon group button when button is highlighted.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedBorderColor
		{
			get
			{
				return ribbonGroupButtonHotTrackedBorderColor[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonHotTrackedBorderColor

		#region RibbonGroupButtonHotTrackedBorderColor2

		/// <summary>
		/// Gets the second border color of a ribbon group button when button is highlighted.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedBorderColor2
		{
			get
			{
				return ribbonGroupButtonHotTrackedBorderColor2[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonHotTrackedBorderColor2

		#region RibbonGroupButtonHotTrackedGradientDark

		/// <summary>
		/// Gets the hot tracked dark color of the gradient for a ribbon group button.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedGradientDark
		{
			get
			{
				return ribbonGroupButtonHotTrackedGradientDark[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonHotTrackedGradientDark

		#region RibbonGroupButtonHotTrackedGradientLight

		/// <summary>
		/// Gets the hot tracked light color of the gradient for a ribbon group button.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedGradientLight
		{
			get
			{
				return ribbonGroupButtonHotTrackedGradientLight[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonHotTrackedGradientLight

		#region RibbonGroupButtonPressedBorderColor

		/// <summary>
		/// Gets the border color of a ribbon group button when pressed.
		/// </summary>
		public Color RibbonGroupButtonPressedBorderColor
		{
			get
			{
				return ribbonGroupButtonPressedBorderColor[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonPressedBorderColor

		#region RibbonGroupButtonPressedBorderColor2

		/// <summary>
		/// Gets the second border color of a ribbon group button when pressed.
		/// </summary>
		public Color RibbonGroupButtonPressedBorderColor2
		{
			get
			{
				return ribbonGroupButtonPressedBorderColor2[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonPressedBorderColor2

		#region RibbonGroupButtonPressedGradientDark

		/// <summary>
		/// Gets the pressed dark color of the gradient for a ribbon group button.
		/// </summary>
		public Color RibbonGroupButtonPressedGradientDark
		{
			get
			{
				return ribbonGroupButtonPressedGradientDark[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonPressedGradientDark

		#region RibbonGroupButtonPressedGradientLight

		/// <summary>
		/// Gets the pressed light color of the gradient for a ribbon group button.
		/// </summary>
		public Color RibbonGroupButtonPressedGradientLight
		{
			get
			{
				return ribbonGroupButtonPressedGradientLight[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupButtonPressedGradientLight

		#region RibbonGroupDropDownBorderColor

		/// <summary>
		/// Gets the border color of a ribbon group drop down.
		/// </summary>
		public Color RibbonGroupDropDownBorderColor
		{
			get
			{
				// Like the other properties, this one returns the entry of the current scheme.
				return ribbonGroupDropDownBorderColor[colorSchemeIndex];
			}

		}

		#endregion RibbonGroupDropDownBorderColor

		#region RibbonGroupDropDownGradientDark

		/// <summary>
		/// Gets the dark color of the gradient of a ribbon group drop down.
		/// </summary>
		public Color RibbonGroupDropDownGradientDark
		{
			get
			{
				return ribbonGroupDropDownGradientDark[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupDropDownGradientDark

		#region RibbonGroupDropDownGradientLight

		/// <summary>
		/// Gets the light color of the gradient of a ribbon group drop down.
		/// </summary>
		public Color RibbonGroupDropDownGradientLight
		{
			get
			{
				return ribbonGroupDropDownGradientLight[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupDropDownGradientLight

		#region RibbonGroupSeparatorDark

		/// <summary>
		/// Gets the dark color used for group separators.
		/// </summary>
		public Color RibbonGroupSeparatorDark
		{
			get
			{
				return ribbonGroupSeparatorDark[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupSeparatorDark

		#region RibbonGroupSeparatorLight

		/// <summary>
		/// Gets the light color used for group separators.
		/// </summary>
		public Color RibbonGroupSeparatorLight
		{
			get
			{
				return ribbonGroupSeparatorLight[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupSeparatorLight

		#region RibbonGroupSeparatorBorderColor

		/// <summary>
		/// This property returns the separator border color for the current scheme, alongside the
		/// dark and light separator colors.
		/// </summary>
		public Color RibbonGroupSeparatorBorderColor
		{
			get
			{
				return ribbonGroupSeparatorBorderColor[colorSchemeIndex];
			}
		}

		#endregion RibbonGroupSeparatorBorderColor

		#region RibbonQATBottomBackColor

		/// <summary>
		/// Gets the background color of the quick access toolbar when it is on the bottom of the ribbon.
		/// </summary>
		public Color RibbonQATBottomBackColor
		{
			get
			{
				// The quick access toolbar has separate back and border colors for its bottom
				// placement. Only a back color is given for the top.
				return ribbonQATBottomBackColor[colorSchemeIndex];
			}
		}

		#endregion RibbonQATBottomBackColor

		#region RibbonQATBottomBorderColor

		/// <summary>
		/// Gets the border color of the quick access toolbar when it is on the bottom of the ribbon.
		/// </summary>
		public Color RibbonQATBottomBorderColor
		{
			get
			{
				return ribbonQATBottomBorderColor[colorSchemeIndex];
			}
		}

		#endregion RibbonQATBottomBorderColor

		#region RibbonQATGlyphDark

		/// <summary>
		/// Gets the dark color of the glyph used on the quick access toolbar when it is on the top of the ribbon.
		/// </summary>
		public Color RibbonQATGlyphDark
		{
			get
			{
				// The dark and light glyph colors are paired for the quick access toolbar. Both
				// must have an entry for every scheme index.
				return ribbonQATGlyphDark[colorSchemeIndex];
			}
		}

		#endregion RibbonQATGlyphDark

		#region RibbonQATGlyphLight

		/// <summary>
		/// Gets the light color of the glyph used on the quick access toolbar when it is on the top of the ribbon.
		/// </summary>
		public Color RibbonQATGlyphLight
		{
			get
			{
				return ribbonQATGlyphLight[colorSchemeIndex];
			}
		}

		#endregion RibbonQATGlyphLight

		#region RibbonQATTopBackColor

		/// <summary>
		/// Gets the background color of the quick access toolbar when it is on the top of the ribbon.
		/// </summary>
		public Color RibbonQATTopBackColor
		{
			get
			{
				return ribbonQATTopBackColor[colorSchemeIndex];
			}
		}

		#endregion RibbonQATTopBackColor

		#region RibbonTabAreaBackColorGradientDark

		/// <summary>
		/// Gets the gradient dark color of the background of the tab area.
		/// </summary>
		public Color RibbonTabAreaBackColorGradientDark
		{
			get
			{
				return ribbonTabAreaBackColorGradientDark[colorSchemeIndex];
			}
		}

		#endregion RibbonTabAreaBackColorGradientDark

		#region RibbonTabAreaBackColorGradientLight

		/// <summary>
		/// Gets the gradient light color of the background of the tab area.
		/// </summary>
		public Color RibbonTabAreaBackColorGradientLight
		{
			get
			{
				return ribbonTabAreaBackColorGradientLight[colorSchemeIndex];
			}
		}
		#endregion RibbonTabAreaBackColorGradientLight
		
		#endregion Ribbon

		#region RoundedForm

		/// <summary>
		/// Gets the outside border color of a form for the CaptionReservationMode Auto and RoundedForm.
		/// </summary>
		public Color RoundedFormBorderOuter
		{
			get
			{
				// The rounded form has outer and inner border colors, plus an outer color for an
				// inactive form. Only those three are looked up here.
				return roundedFormBorderOuter[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the inside border color of a form for the CaptionReservationMode Auto and RoundedForm.
		/// </summary>
		public Color RoundedFormBorderInner
		{
			get
			{
				return roundedFormBorderInner[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color of a form for the CaptionReservationMode Auto and RoundedForm when the form is inactive.
		/// </summary>
		public Color RoundedFormBorderOuterInactive
		{
			get
			{
				return roundedFormBorderOuterInactive[colorSchemeIndex];
			}
		}

		#endregion RoundedForm

		#region Scrollbar

		#region ScrollbarBorderColor

		/// <summary>
		/// Gets the border color for the scrollbar.
		/// </summary>
		public Color ScrollbarBorderColor
		{
			get
			{
				// All scrollbar colors are indexed by the same scheme, so a single scheme change
				// updates the border, buttons, thumb and track together.
				return scrollbarBorderColor[colorSchemeIndex];
			}
		}

		#endregion ScrollbarBorderColor

		#region ScrollbarButtonForeColor

		/// <summary>
		/// Gets the foreground color of scroll buttons when normal.
		/// </summary>
		public Color ScrollbarButtonForeColor
		{
			get
			{
				return scrollbarButtonForeColor[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonForeColor

		#region ScrollbarButtonForeColorDisabled

		/// <summary>
		/// Gets the foreground color of scroll buttons when disabled.
		/// </summary>
		public Color ScrollbarButtonForeColorDisabled
		{
			get
			{
				return scrollbarButtonForeColorDisabled[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonForeColorDisabled

		#region ScrollbarButtonPressedBorderColor

		/// <summary>
		/// Gets the border color of scroll buttons when pressed.
		/// </summary>
		public Color ScrollbarButtonPressedBorderColor
		{
			get
			{
				return scrollbarButtonPressedBorderColor[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonPressedBorderColor

		#region ScrollbarButtonPressedGradientDark

		/// <summary>
		/// Gets the gradient dark color of the background of a scroll button when pressed.
		/// </summary>
		public Color ScrollbarButtonPressedGradientDark
		{
			get
			{
				return scrollbarButtonPressedGradientDark[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonPressedGradientDark

		#region ScrollbarButtonPressedGradientLight

		/// <summary>
		/// Gets the gradient light color of the background of a scroll button when pressed.
		/// </summary>
		public Color ScrollbarButtonPressedGradientLight
		{
			get
			{
				return scrollbarButtonPressedGradientLight[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonPressedGradientLight

		#region ScrollbarButtonPressedInnerBorderColor

		/// <summary>
		/// Gets the inner border color of a scroll button when pressed.
		/// </summary>
		public Color ScrollbarButtonPressedInnerBorderColor
		{
			get
			{
				return scrollbarButtonPressedInnerBorderColor[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonPressedInnerBorderColor

		#region ScrollbarButtonHotTrackedBorderColor

		/// <summary>
		/// Gets the outer border color of a scroll button when hovered over.
		/// </summary>
		public Color ScrollbarButtonHotTrackedBorderColor
		{
			get
			{
				return scrollbarButtonHotTrackedBorderColor[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonHotTrackedBorderColor

		#region ScrollbarButtonHotTrackedGradientDark

		/// <summary>
		/// Gets the gradient dark color of a scroll button when hovered over.
		/// </summary>
		public Color ScrollbarButtonHotTrackedGradientDark
		{
			get
			{
				return scrollbarButtonHotTrackedGradientDark[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonHotTrackedGradientDark

		#region ScrollbarButtonHotTrackedGradientLight

		/// <summary>
		/// Gets the light color of a scroll button when hovered over.
		/// </summary>
		public Color ScrollbarButtonHotTrackedGradientLight
		{
			get
			{
				return scrollbarButtonHotTrackedGradientLight[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonHotTrackedGradientLight

		#region ScrollbarButtonHotTrackedInnerBorderColor

		/// <summary>
		/// Gets the inner border color of a scroll button when hovered over.
		/// </summary>
		public Color ScrollbarButtonHotTrackedInnerBorderColor
		{
			get
			{
				return scrollbarButtonHotTrackedInnerBorderColor[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonHotTrackedInnerBorderColor

		#region ScrollbarButtonScrollbarHotTrackedBorderColor

		/// <summary>
		/// Gets the border color of a scroll button when the scrollbar is hovered over.
		/// </summary>
		public Color ScrollbarButtonScrollbarHotTrackedBorderColor
		{
			get
			{
				// These colors apply to a scroll button while the scrollbar as a whole is hovered
				// over. They are distinct from the button's own hot-tracked colors.
				return scrollbarButtonScrollbarHotTrackedBorderColor[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonScrollbarHotTrackedBorderColor

		#region ScrollbarButtonScrollbarHotTrackedGradientDark

		/// <summary>
		/// Gets the gradient dark color of a scroll button when the scrollbar is hovered over.
		/// </summary>
		public Color ScrollbarButtonScrollbarHotTrackedGradientDark
		{
			get
			{
				return scrollbarButtonScrollbarHotTrackedGradientDark[colorSchemeIndex];
			}

		}

		#endregion ScrollbarButtonScrollbarHotTrackedGradientDark

		#region ScrollbarButtonScrollbarHotTrackedGradientLight

		/// <summary>
		/// Gets the light color of a scroll button when the scrollbar is hovered over.
		/// </summary>
		public Color ScrollbarButtonScrollbarHotTrackedGradientLight
		{
			get
			{
				return scrollbarButtonScrollbarHotTrackedGradientLight[colorSchemeIndex];
			}
		}

		#endregion ScrollbarButtonScrollbarHotTrackedGradientLight

		#region ScrollbarThumbBorderColor

		/// <summary>
		/// Gets the border color of the scrollbar thumb.
		/// </summary>
		public Color ScrollbarThumbBorderColor
		{
			get
			{
				return scrollbarThumbBorderColor[colorSchemeIndex];
			}
		}

		#endregion ScrollbarThumbBorderColor

		#region ScrollbarThumbGradientDark

		/// <summary>
		/// Gets the gradient dark color of the scrollbar thumb.
		/// </summary>
		public Color ScrollbarThumbGradientDark
		{
			get
			{
				return scrollbarThumbGradientDark[colorSchemeIndex];
			}

		}

		#endregion ScrollbarThumbGradientDark

		#region ScrollbarThumbGradientLight

		/// <summary>
		/// Gets the gradient light color of the scrollbar thumb.
		/// </summary>
		public Color ScrollbarThumbGradientLight
		{
			get
			{
				return scrollbarThumbGradientLight[colorSchemeIndex];
			}
		}

		#endregion ScrollbarThumbGradientLight

		#region ScrollBarTrackBackColor

		/// <summary>
		/// Gets the backcolor for a scrollbar.
		/// </summary>
		public Color ScrollBarTrackBackColor
		{
			get
			{
				// The scrollbar track has one back color, and a gradient pair only for the pressed
				// state.
				return scrollBarTrackBackColor[colorSchemeIndex];
			}
		}

		#endregion ScrollBarTrackBackColor

		#region ScrollBarTrackPressedGradientDark

		/// <summary>
		/// Gets the gradient dark color of the scrollbar track when pressed.
		/// </summary>
		public Color ScrollBarTrackPressedGradientDark
		{
			get
			{
				return scrollBarTrackPressedGradientDark[colorSchemeIndex];
			}
		}

		#endregion ScrollBarTrackPressedGradientDark

		#region ScrollBarTrackPressedGradientLight

		/// <summary>
		/// Gets the gradient light color of the scrollbar track when pressed.
		/// </summary>
		public Color ScrollBarTrackPressedGradientLight
		{
			get
			{
				return scrollBarTrackPressedGradientLight[colorSchemeIndex];
			}
		}

		#endregion ScrollBarTrackPressedGradientLight

		#endregion Scrollbar

		#region Tab

		/// <summary>
		/// Gets the foreground color of the selected tab header.
		/// </summary>
		public Color SelectedTabForeColor
		{
			get
			{
				// The selected and unselected tab text colors are separate lookups, so they can
				// differ within a scheme.
				return selectedTabForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color of the tab and the bottom part of the tab area.
		/// </summary>
		public Color TabBorderColor
		{
			get
			{
				return tabBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the foreground color of the tab header.
		/// </summary>
		public Color TabForeColor
		{
			get
			{
				return tabForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the top color of the border when the tab header is hovered over.
		/// </summary>
		public Color TabHotTrackedBorderColor1
		{
			get
			{
				// The top and bottom border colors of a hot-tracked tab come from two arrays that
				// must line up by scheme index.
				return tabHotTrackedBorderColor1[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the bottom color of the border when the tab header is hovered over.
		/// </summary>
		public Color TabHotTrackedBorderColor2
		{
			get
			{
				return tabHotTrackedBorderColor2[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the backcolor of a non-selected tab header when hovered over.
		/// </summary>
		public Color TabNonSelectedHotTrackedBackColor
		{
			get
			{
				return tabNonSelectedHotTrackedBackColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the background color of a selected tab header.
		/// </summary>
		public Color TabSelectedBackColor
		{
			get
			{
				return tabSelectedBackColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the border color of a selected tab header.
		/// </summary>
		public Color TabSelectedBorderColor
		{
			get
			{
				return tabSelectedBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the color of the tab separator that appears between two tabs.
		/// </summary>
		public Color TabItemSeparatorColor
		{
			get
			{
				return tabItemSeparatorColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Gets the second color of the tab separator that appears between two tabs.
		/// </summary>
		public Color TabItemSeparatorColor2
		{
			get
			{
				return tabItemSeparatorColor2[colorSchemeIndex];
			}
		}

		#endregion Tab

		#endregion Public Members

		#region Overrides

		#region OfficeNavBarBackColor

		/// <summary>
		/// Gets the backcolor of a nav bar.
		/// </summary>
		public override Color OfficeNavBarBackColor
		{
			get
			{
				// This override replaces the base color table's nav bar color with the value from
				// this class's array for the current scheme.
				return Office2010ColorTable.officeNavBarBackColor[colorSchemeIndex];
			}
		}

		#endregion //OfficeNavBarBackColor	

		#region OfficeNavBarBackColor2

		/// <summary>
		/// Gets the second backcolor of the nav bar.
		/// </summary>
		public override Color OfficeNavBarBackColor2
		{
			get
			{
				return Office2010ColorTable.officeNavBarBackColor2[colorSchemeIndex];
			}
		}

		#endregion //OfficeNavBarBackColor2	

		#region OfficeNavBarBorderColor

		/// <summary>
		/// Gets the border color for a nav bar.
		/// </summary>
		public override Color OfficeNavBarBorderColor
		{
			get
			{
				return Office2010ColorTable.officeNavBarBorderColor[colorSchemeIndex];
			}
		}

		#endregion //OfficeNavBarBorderColor	

		#region OfficeNavBarForeColor

		/// <summary>
		/// Gets the foreground color of a nav bar.
		/// </summary>
		public override Color OfficeNavBarForeColor
		{
			get
			{
				return Office2010ColorTable.officeNavBarForeColor[colorSchemeIndex];
			}
		}

		#endregion //OfficeNavBarForeColor	

		#region OfficeNavBarItemSelectedBackColor

		/// <summary>
		/// Gets the backcolor of a selected nav bar item.
		/// </summary>
		public override Color OfficeNavBarItemSelectedBackColor
		{
			get
			{
				// The selected nav bar item has back, border and fore colors, and the back and
				// border colors each come with a second color. All are overridden here and indexed
				// by colorSchemeIndex.
				return Office2010ColorTable.officeNavBarItemSelectedBackColor[colorSchemeIndex];
			}
		}

		#endregion //OfficeNavBarItemSelectedBackColor	

		#region OfficeNavBarItemSelectedBackColor2

		/// <summary>
		/// Gets the second backcolor of a selected nav bar item.
		/// </summary>
		public override Color OfficeNavBarItemSelectedBackColor2
		{
			get
			{
				return Office2010ColorTable.officeNavBarItemSelectedBackColor2[colorSchemeIndex];
			}
		}

		#endregion //OfficeNavBarItemSelectedBackColor2	

		#region OfficeNavBarItemSelectedBorderColor

		/// <summary>
		/// Gets the border color of a selected nav bar item.
		/// </summary>
		public override Color OfficeNavBarItemSelectedBorderColor
		{
			get
			{
				return Office2010ColorTable.officeNavBarItemSelectedBorderColor[colorSchemeIndex];
			}
		}

		#endregion //OfficeNavBarItemSelectedBorderColor	

		#region OfficeNavBarItemSelectedBorderColor2

		/// <summary>
		/// Gets the second border color of a selected nav bar item.
		/// </summary>
		public override Color OfficeNavBarItemSelectedBorderColor2
		{
			get
			{
				return Office2010ColorTable.officeNavBarItemSelectedBorderColor2[colorSchemeIndex];
			}
		}

		#endregion //OfficeNavBarItemSelectedBorderColor2	

		#region OfficeNavBarItemSelectedForeColor

		/// <summary>
		/// Gets the foreground color of a selected nav bar item.
		/// </summary>
		public override Color OfficeNavBarItemSelectedForeColor
		{
			get
			{
				return Office2010ColorTable.officeNavBarItemSelectedForeColor[colorSchemeIndex];
			}
		}

		#endregion //OfficeNavBarItemSelectedForeColor	

		#endregion Overrides
	}
}
