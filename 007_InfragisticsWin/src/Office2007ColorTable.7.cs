using System.Drawing;
using Infragistics.Shared;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region Office2007ColorTable class

	/// <summary>
	/// This class provides a set of color definitions that is used exclusively by the 
	/// Office2007RendererManager.
	/// </summary>
	public sealed partial class Office2007ColorTable : MicrosoftColorTable
	{
		#region Colors used by method drawing

		#region OutlookScrollbar

		/// <summary>
		/// Every getter in this class reads a per-scheme array at colorSchemeIndex. The result
		/// follows whatever scheme is selected at the moment of the call, not when the table was
		/// built. Each array needs an entry for every value colorSchemeIndex can take, or the read
		/// throws IndexOutOfRangeException.
		/// </summary>
		public Color OutlookScrollbarButtonPressedGradientLight
		{
			// Color is a struct, so the caller receives a copy, and changing it cannot alter the
			// value stored in the table.
			get { return this.outlookScrollbarButtonPressedGradientLight[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// Thumb border colors have no Horizontal or Vertical variant, so both orientations share
		/// them. The thumb gradients below are kept per orientation.
		/// </summary>
		public Color OutlookScrollbarThumbBorderColor
		{
			get { return this.outlookScrollbarThumbBorderColor[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbHotTrackBorderColor
		{
			get { return this.outlookScrollbarThumbHotTrackBorderColor[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// Each Dark and Light pair is two separate reads of colorSchemeIndex. Read both in the
		/// same drawing pass, because a scheme switch between the reads would mix endpoints from
		/// two schemes.
		/// </summary>
		public Color OutlookScrollbarThumbHorizontalGradientDark
		{
			get { return this.outlookScrollbarThumbHorizontalGradientDark[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbHorizontalGradientLight
		{
			get { return this.outlookScrollbarThumbHorizontalGradientLight[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbHorizontalHotTrackGradientDark
		{
			get { return this.outlookScrollbarThumbHorizontalHotTrackGradientDark[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbHorizontalHotTrackGradientLight
		{
			get { return this.outlookScrollbarThumbHorizontalHotTrackGradientLight[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbHorizontalPressedGradientDark
		{
			get { return this.outlookScrollbarThumbHorizontalPressedGradientDark[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbHorizontalPressedGradientLight
		{
			get { return this.outlookScrollbarThumbHorizontalPressedGradientLight[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarTrackGradientDark
		{
			get { return this.outlookScrollbarTrackGradientDark[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarTrackGradientLight
		{
			get { return this.outlookScrollbarTrackGradientLight[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarTrackPressedGradientDark
		{
			get { return this.outlookScrollbarTrackPressedGradientDark[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarTrackPressedGradientLight
		{
			get { return this.outlookScrollbarTrackPressedGradientLight[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// Vertical thumb gradients use their own arrays, apart from the horizontal ones, so a
		/// scheme may color the two orientations differently.
		/// </summary>
		public Color OutlookScrollbarThumbVerticalGradientDark
		{
			get { return this.outlookScrollbarThumbVerticalGradientDark[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbVerticalGradientLight
		{
			get { return this.outlookScrollbarThumbVerticalGradientLight[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbVerticalHotTrackGradientDark
		{
			get { return this.outlookScrollbarThumbVerticalHotTrackGradientDark[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbVerticalHotTrackGradientLight
		{
			get { return this.outlookScrollbarThumbVerticalHotTrackGradientLight[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbVerticalPressedGradientDark
		{
			get { return this.outlookScrollbarThumbVerticalPressedGradientDark[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbVerticalPressedGradientLight
		{
			get { return this.outlookScrollbarThumbVerticalPressedGradientLight[this.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarButtonForeColor
		{
			get { return this.outlookScrollbarButtonForeColor[this.colorSchemeIndex]; }
		}

		#endregion OutlookScrollbar

		#region OutlookNavPane

		/// <summary>
		/// These members override MicrosoftColorTable. Code that holds only a MicrosoftColorTable
		/// reference still gets the scheme-indexed value when the instance is an
		/// Office2007ColorTable.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientLight
		{
			get { return this.outlookNavPaneExpansionButtonHotGradientLight[this.colorSchemeIndex]; }
		}

		public override Color OutlookNavPaneExpansionButtonHotGradientDark
		{
			get { return this.outlookNavPaneExpansionButtonHotGradientDark[this.colorSchemeIndex]; }
		}

		public override Color OutlookNavPaneExpansionButtonPressedGradientLight
		{
			get { return this.outlookNavPaneExpansionButtonPressedGradientLight[this.colorSchemeIndex]; }
		}

		public override Color OutlookNavPaneExpansionButtonPressedGradientDark
		{
			get { return this.outlookNavPaneExpansionButtonPressedGradientDark[this.colorSchemeIndex]; }
		}

		public override Color OutlookNavPaneExpansionButtonForeColor
		{
			get { return this.outlookNavPaneExpansionButtonForeColor[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// Collapsed group area colors are single back colors for the normal, pressed and selected
		/// states, with no gradient pair.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaBackColor
		{
			get { return this.outlookNavPaneCollapsedGroupAreaBackColor[this.colorSchemeIndex]; }
		}

		public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor
		{
			get { return this.outlookNavPaneCollapsedGroupAreaPressedBackColor[this.colorSchemeIndex]; }
		}

		public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor
		{
			get { return this.outlookNavPaneCollapsedGroupAreaSelectedBackColor[this.colorSchemeIndex]; }
		}

		#endregion OutlookNavPane

		#region PopupMenu

		/// <summary>
		/// Like every member here, this is get-only. A color can change only through the backing
		/// array entry for the current scheme, never through the table's public surface.
		/// </summary>
		public Color MenuHeaderBackColor
		{
			get { return this.menuHeaderBackColor[this.colorSchemeIndex]; }
		}

		public Color MenuItemForeColor
		{
			get { return this.menuItemForeColor[this.colorSchemeIndex]; }
		}

		#endregion PopupMenu

		#region PopupGallery

		/// <summary>
		/// No member takes a state argument. The hot-tracked, selected, pressed and
		/// hot-tracked-selected colors are separate properties, so the calling code chooses among
		/// them by item state.
		/// </summary>
		public Color PopupGalleryItemHotTrackedGradientDark
		{
			get { return this.popupGalleryItemHotTrackedGradientDark[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemHotTrackedGradientLight
		{
			get { return this.popupGalleryItemHotTrackedGradientLight[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemHotTrackedBorderColor
		{
			get { return this.popupGalleryItemHotTrackedBorderColor[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// HotTrackedSelected has its own gradient pair rather than being blended from the
		/// HotTracked and Selected pairs at draw time.
		/// </summary>
		public Color PopupGalleryItemHotTrackedSelectedGradientDark
		{
			get { return this.popupGalleryItemHotTrackedSelectedGradientDark[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemHotTrackedSelectedGradientLight
		{
			get { return this.popupGalleryItemHotTrackedSelectedGradientLight[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemPressedGradientDark
		{
			get { return this.popupGalleryItemPressedGradientDark[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemPressedGradientLight
		{
			get { return this.popupGalleryItemPressedGradientLight[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemSelectedGradientDark
		{
			get { return this.popupGalleryItemSelectedGradientDark[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemSelectedGradientLight
		{
			get { return this.popupGalleryItemSelectedGradientLight[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemImageHighlightBackColor
		{
			get { return this.popupGalleryItemImageHighlightBackColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemImageHighlightBorderColor
		{
			get { return this.popupGalleryItemImageHighlightBorderColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryGroupHeaderBackColor
		{
			get { return this.popupGalleryGroupHeaderBackColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryGroupHeaderBorderColor
		{
			get { return this.popupGalleryGroupHeaderBorderColor[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// A member ending in 2 reads its own array. It is not derived from the member without the
		/// suffix, so changing one leaves the other as it was.
		/// </summary>
		public Color PopupGalleryGroupHeaderBorderColor2
		{
			get { return this.popupGalleryGroupHeaderBorderColor2[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryGroupHeaderForeColor
		{
			get { return this.popupGalleryGroupHeaderForeColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryGroupAreaBackColor
		{
			get { return this.popupGalleryGroupAreaBackColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryPreviewBorderColor
		{
			get { return this.popupGalleryPreviewBorderColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryControlBorderColor
		{
			get { return this.popupGalleryControlBorderColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryPreviewItemAreaBackColor
		{
			get { return this.popupGalleryPreviewItemAreaBackColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryFilterBarBackColor
		{
			get { return this.popupGalleryFilterBarBackColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryFilterBarBorderColor
		{
			get { return this.popupGalleryFilterBarBorderColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryFilterBarForeColor
		{
			get { return this.popupGalleryFilterBarForeColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryFilterBarHotTrackedForeColor
		{
			get { return this.popupGalleryFilterBarHotTrackedForeColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryResizeHandleGradientLight
		{
			get { return this.popupGalleryResizeHandleGradientLight[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryResizeHandleGradientDark
		{
			get { return this.popupGalleryResizeHandleGradientDark[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryResizeHandleBorderColor
		{
			get { return this.popupGalleryResizeHandleBorderColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryPreviewItemAreaHotTrackedBackColor
		{
			get { return this.popupGalleryPreviewItemAreaHotTrackedBackColor[this.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemForeColor
		{
			get { return this.popupGalleryItemForeColor[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// These gallery preview button members lack the Popup prefix of their neighbours. Search
		/// for both spellings when looking for gallery colors.
		/// </summary>
		public Color GalleryPreviewButtonBorderColor
		{
			get { return this.galleryPreviewButtonBorderColor[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonBorderColor2
		{
			get { return this.galleryPreviewButtonBorderColor2[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonForeColor
		{
			get { return this.galleryPreviewButtonForeColor[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonForeColor2
		{
			get { return this.galleryPreviewButtonForeColor2[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonGradientDark
		{
			get { return this.galleryPreviewButtonGradientDark[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonGradientLight
		{
			get { return this.galleryPreviewButtonGradientLight[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonInnerGradientDark
		{
			get { return this.galleryPreviewButtonInnerGradientDark[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonInnerGradientLight
		{
			get { return this.galleryPreviewButtonInnerGradientLight[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// The normal, Disabled, HotTracked and Pressed preview button groups each list the same
		/// eight members. Keep the groups parallel when adding one so that every state has a full
		/// set of colors to draw with.
		/// </summary>
		public Color GalleryPreviewButtonDisabledBorderColor
		{
			get { return this.galleryPreviewButtonDisabledBorderColor[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledBorderColor2
		{
			get { return this.galleryPreviewButtonDisabledBorderColor2[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledForeColor
		{
			get { return this.galleryPreviewButtonDisabledForeColor[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledForeColor2
		{
			get { return this.galleryPreviewButtonDisabledForeColor2[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledGradientDark
		{
			get { return this.galleryPreviewButtonDisabledGradientDark[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledGradientLight
		{
			get { return this.galleryPreviewButtonDisabledGradientLight[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledInnerGradientDark
		{
			get { return this.galleryPreviewButtonDisabledInnerGradientDark[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledInnerGradientLight
		{
			get { return this.galleryPreviewButtonDisabledInnerGradientLight[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedBorderColor
		{
			get { return this.galleryPreviewButtonHotTrackedBorderColor[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedBorderColor2
		{
			get { return this.galleryPreviewButtonHotTrackedBorderColor2[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedForeColor
		{
			get { return this.galleryPreviewButtonHotTrackedForeColor[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedForeColor2
		{
			get { return this.galleryPreviewButtonHotTrackedForeColor2[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedGradientDark
		{
			get { return this.galleryPreviewButtonHotTrackedGradientDark[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedGradientLight
		{
			get { return this.galleryPreviewButtonHotTrackedGradientLight[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedInnerGradientDark
		{
			get { return this.galleryPreviewButtonHotTrackedInnerGradientDark[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedInnerGradientLight
		{
			get { return this.galleryPreviewButtonHotTrackedInnerGradientLight[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedBorderColor
		{
			get { return this.galleryPreviewButtonPressedBorderColor[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedBorderColor2
		{
			get { return this.galleryPreviewButtonPressedBorderColor2[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedForeColor
		{
			get { return this.galleryPreviewButtonPressedForeColor[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedForeColor2
		{
			get { return this.galleryPreviewButtonPressedForeColor2[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedGradientDark
		{
			get { return this.galleryPreviewButtonPressedGradientDark[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedGradientLight
		{
			get { return this.galleryPreviewButtonPressedGradientLight[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedInnerGradientDark
		{
			get { return this.galleryPreviewButtonPressedInnerGradientDark[this.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedInnerGradientLight
		{
			get { return this.galleryPreviewButtonPressedInnerGradientLight[this.colorSchemeIndex]; }
		}

		#endregion PopupGallery

		#region ApplicationMenu

		/// <summary>
		/// The application menu has two border colors and separate header, footer, side strip and
		/// footer tool gradients, each indexed independently by scheme.
		/// </summary>
		public Color ApplicationMenuBorderColor
		{
			get { return this.applicationMenuBorderColor[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuBorderColor2
		{
			get { return this.applicationMenuBorderColor2[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuFooterGradientDark
		{
			get { return this.applicationMenuFooterGradientDark[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuFooterGradientLight
		{
			get { return this.applicationMenuFooterGradientLight[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuFooterToolGradientDark
		{
			get { return this.applicationMenuFooterToolGradientDark[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuFooterToolGradientLight
		{
			get { return this.applicationMenuFooterToolGradientLight[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuHeaderGradientDark
		{
			get { return this.applicationMenuHeaderGradientDark[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuHeaderGradientLight
		{
			get { return this.applicationMenuHeaderGradientLight[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuMainAreaBorderColor
		{
			get { return this.applicationMenuMainAreaBorderColor[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuMainAreaBorderColor2
		{
			get { return this.applicationMenuMainAreaBorderColor2[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// The left and right parts of the main area take separate back colors, so a scheme can
		/// give them different shades.
		/// </summary>
		public Color ApplicationMenuMainAreaLeftBackColor
		{
			get { return this.applicationMenuMainAreaLeftBackColor[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuMainAreaRightBackColor
		{
			get { return this.applicationMenuMainAreaRightBackColor[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuSideStripGradientDark
		{
			get { return this.applicationMenuSideStripGradientDark[this.colorSchemeIndex]; }
		}

		public Color ApplicationMenuSideStripGradientLight
		{
			get { return this.applicationMenuSideStripGradientLight[this.colorSchemeIndex]; }
		}

		#endregion ApplicationMenu

		#region PopupRibbonGroup

		/// <summary>
		/// The ribbon group button follows the pattern of the preview buttons, with a gradient pair
		/// and two border colors per state. It has no Disabled or ForeColor members.
		/// </summary>
		public Color PopupRibbonGroupButtonGradientDark
		{
			get { return this.popupRibbonGroupButtonGradientDark[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonGradientLight
		{
			get { return this.popupRibbonGroupButtonGradientLight[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonBorderColor
		{
			get { return this.popupRibbonGroupButtonBorderColor[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonBorderColor2
		{
			get { return this.popupRibbonGroupButtonBorderColor2[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonHotTrackedGradientDark
		{
			get { return this.popupRibbonGroupButtonHotTrackedGradientDark[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonHotTrackedGradientLight
		{
			get { return this.popupRibbonGroupButtonHotTrackedGradientLight[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonHotTrackedBorderColor
		{
			get { return this.popupRibbonGroupButtonHotTrackedBorderColor[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonHotTrackedBorderColor2
		{
			get { return this.popupRibbonGroupButtonHotTrackedBorderColor2[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonPressedGradientDark
		{
			get { return this.popupRibbonGroupButtonPressedGradientDark[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonPressedGradientLight
		{
			get { return this.popupRibbonGroupButtonPressedGradientLight[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonPressedBorderColor
		{
			get { return this.popupRibbonGroupButtonPressedBorderColor[this.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonPressedBorderColor2
		{
			get { return this.popupRibbonGroupButtonPressedBorderColor2[this.colorSchemeIndex]; }
		}
		#endregion PopupRibbonGroup

		#region PopupMenu + ScrollItems
		/// <summary>
		/// The normal and hot-tracked scroll items each have a gradient pair and one border. There
		/// is no pressed variant here.
		/// </summary>
		public Color PopupMenuScrollItemGradientDark
		{
			get { return this.popupMenuScrollItemGradientDark[this.colorSchemeIndex]; }
		}

		public Color PopupMenuScrollItemGradientLight
		{
			get { return this.popupMenuScrollItemGradientLight[this.colorSchemeIndex]; }
		}

		public Color PopupMenuScrollItemBorder
		{
			get { return this.popupMenuScrollItemBorder[this.colorSchemeIndex]; }
		}

		public Color PopupMenuScrollItemHotTrackedGradientDark
		{
			get { return this.popupMenuScrollItemHotTrackedGradientDark[this.colorSchemeIndex]; }
		}

		public Color PopupMenuScrollItemHotTrackedGradientLight
		{
			get { return this.popupMenuScrollItemHotTrackedGradientLight[this.colorSchemeIndex]; }
		}

		public Color PopupMenuScrollItemHotTrackedBorder
		{
			get { return this.popupMenuScrollItemHotTrackedBorder[this.colorSchemeIndex]; }
		}
		#endregion PopupMenu + ScrollItems

		#region MiniToolbar

		/// <summary>
		/// The mini toolbar exposes only a flat back color and a border, with no gradient or state
		/// variants.
		/// </summary>
		public Color MiniToolbarBackColor
		{
			get { return this.miniToolbarBackColor[this.colorSchemeIndex]; }
		}

		public Color MiniToolbarBorderColor
		{
			get { return this.miniToolbarBorderColor[this.colorSchemeIndex]; }
		}

		#endregion MiniToolbar

		#region SegmentedPopupMenu, iV-49987

		/// <summary>
		/// This border is split into a light and a dark color, both read by the same scheme index.
		/// </summary>
		public Color PopupMenuSegmentedBorderLight
		{
			get { return this.popupMenuSegmentedBorderLight[this.colorSchemeIndex]; }
		}

		public Color PopupMenuSegmentedBorderDark
		{
			get { return this.popupMenuSegmentedBorderDark[this.colorSchemeIndex]; }
		}
		#endregion SegmentedPopupMenu, iV-49987
		
		#region OutlookDesktopAlert,  IG2982
		/// <summary>
		/// The alert window border is a single color, while the window body and the grip area each
		/// take their own gradient pair.
		/// </summary>
		public Color OutlookDesktopAlertWindowBorder
		{
			get { return this.outlookDesktopAlertWindowBorder[this.colorSchemeIndex]; }
		}
		
		public Color OutlookDesktopAlertWindowGradientDark
		{
			get { return this.outlookDesktopAlertWindowGradientDark[this.colorSchemeIndex]; }
		}

		public Color OutlookDesktopAlertWindowGradientLight
		{
			get { return this.outlookDesktopAlertWindowGradientLight[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// The grip area gradient is separate from the window gradient, so the two can differ
		/// within one scheme.
		/// </summary>
		public Color OutlookDesktopAlertGripAreaGradientDark
		{
			get { return this.outlookDesktopAlertGripAreaGradientDark[this.colorSchemeIndex]; }		
		}

		public Color OutlookDesktopAlertGripAreaGradientLight
		{
			get { return this.outlookDesktopAlertGripAreaGradientLight[this.colorSchemeIndex]; }		
		}

		#endregion OutlookDesktopAlert, IG2982

		#region TrackBar

		/// <summary>
		/// The track gradient and the TrackBarGradient pair below are distinct arrays. Using one
		/// pair in place of the other would draw with the wrong colors.
		/// </summary>
		public Color TrackBarTrackGradientDark
		{
			get { return this.trackBarTrackGradientDark[this.colorSchemeIndex]; }
		}

		public Color TrackBarTrackGradientLight
		{
			get { return this.trackBarTrackGradientLight[this.colorSchemeIndex]; }
		}

		public Color TrackBarGradientDark
		{
			get { return this.trackBarGradientDark[this.colorSchemeIndex]; }
		}

		public Color TrackBarGradientLight
		{
			get { return this.trackBarGradientLight[this.colorSchemeIndex]; }
		}

		/// <summary>
		/// Midpoint tick marks take a dark and a light color of their own, separate from the track
		/// and bar gradients.
		/// </summary>
		public Color TrackBarMidpointTickmarkDark
		{
			get { return this.trackBarMidpointTickmarkDark[this.colorSchemeIndex]; }
		}

		public Color TrackBarMidpointTickmarkLight
		{
			get { return this.trackBarMidpointTickmarkLight[this.colorSchemeIndex]; }
		}

		#endregion TrackBar

		#endregion Colors used by method drawing

		
	}

	#endregion Office2007ColorTable class
}
