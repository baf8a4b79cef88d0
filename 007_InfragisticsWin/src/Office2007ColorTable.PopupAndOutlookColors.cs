/*
 * Exposes a set of named colors for scrollbars, navigation panes, popup menus, galleries, the
 * application menu, popup ribbon groups, the mini toolbar, desktop alerts and track bars, each as
 * a read-only property. Every getter here reads one element from a static Color array of
 * Office2007ColorTable, using the static colorSchemeIndex as the position. The result therefore
 * depends only on the currently selected scheme, not on which instance is queried. Nothing in
 * these properties writes the index or the arrays, so a scheme change made elsewhere changes what
 * all of them return at once.
 */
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
		/// Indexes the pressed-button light array with the shared scheme index. Color is a struct,
		/// so the caller gets its own copy and cannot alter the stored table entry by modifying the
		/// returned value. If colorSchemeIndex lies outside this array's bounds, the read throws
		/// IndexOutOfRangeException instead of falling back to a default color.
		/// </summary>
		public Color OutlookScrollbarButtonPressedGradientLight
		{
			get { return Office2007ColorTable.outlookScrollbarButtonPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Thumb border color for the normal state, read from its own array rather than derived
		/// from the gradient colors below. Changing one table entry therefore does not shift the
		/// others.
		/// </summary>
		public Color OutlookScrollbarThumbBorderColor
		{
			get { return Office2007ColorTable.outlookScrollbarThumbBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Separate hot-track border array. Normal and hot-tracked borders can differ per scheme
		/// only because they are stored independently at the same index.
		/// </summary>
		public Color OutlookScrollbarThumbHotTrackBorderColor
		{
			get { return Office2007ColorTable.outlookScrollbarThumbHotTrackBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// The horizontal and vertical thumbs read from distinct arrays, so the two orientations
		/// can use different gradients under the same scheme. A Dark/Light pair is two independent
		/// reads of the static index. A caller that needs a matched pair should read both while the
		/// scheme index stays unchanged, otherwise the two ends may come from different schemes.
		/// </summary>
		public Color OutlookScrollbarThumbHorizontalGradientDark
		{
			get { return Office2007ColorTable.outlookScrollbarThumbHorizontalGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbHorizontalGradientLight
		{
			get { return Office2007ColorTable.outlookScrollbarThumbHorizontalGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Hot-tracked horizontal thumb gradient, read the same way as the normal pair above. Only
		/// the array name differs, so adding a new state means adding a parallel array with an
		/// entry for every scheme index in use.
		/// </summary>
		public Color OutlookScrollbarThumbHorizontalHotTrackGradientDark
		{
			get { return Office2007ColorTable.outlookScrollbarThumbHorizontalHotTrackGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbHorizontalHotTrackGradientLight
		{
			get { return Office2007ColorTable.outlookScrollbarThumbHorizontalHotTrackGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Pressed horizontal thumb gradient. Normal, hot-tracked and pressed colors are three
		/// separate array pairs, and nothing here chooses between them; the drawing code picks the
		/// property that matches the thumb's state.
		/// </summary>
		public Color OutlookScrollbarThumbHorizontalPressedGradientDark
		{
			get { return Office2007ColorTable.outlookScrollbarThumbHorizontalPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbHorizontalPressedGradientLight
		{
			get { return Office2007ColorTable.outlookScrollbarThumbHorizontalPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// The track gradient has only normal and pressed pairs; there is no hot-tracked track
		/// array in this region. A caller wanting a hot-tracked track must reuse one of these.
		/// </summary>
		public Color OutlookScrollbarTrackGradientDark
		{
			get { return Office2007ColorTable.outlookScrollbarTrackGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarTrackGradientLight
		{
			get { return Office2007ColorTable.outlookScrollbarTrackGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Pressed track gradient, a distinct pair from the normal track pair above, looked up with
		/// the same shared index.
		/// </summary>
		public Color OutlookScrollbarTrackPressedGradientDark
		{
			get { return Office2007ColorTable.outlookScrollbarTrackPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarTrackPressedGradientLight
		{
			get { return Office2007ColorTable.outlookScrollbarTrackPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Vertical thumb gradients mirror the horizontal set: normal, hot-tracked and pressed,
		/// each a Dark/Light pair. All six arrays are indexed identically, so they must hold the
		/// same number of entries as the horizontal ones for every reachable scheme index.
		/// </summary>
		public Color OutlookScrollbarThumbVerticalGradientDark
		{
			get { return Office2007ColorTable.outlookScrollbarThumbVerticalGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbVerticalGradientLight
		{
			get { return Office2007ColorTable.outlookScrollbarThumbVerticalGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Hot-tracked vertical thumb gradient, indexed exactly as the horizontal hot-tracked pair.
		/// </summary>
		public Color OutlookScrollbarThumbVerticalHotTrackGradientDark
		{
			get { return Office2007ColorTable.outlookScrollbarThumbVerticalHotTrackGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbVerticalHotTrackGradientLight
		{
			get { return Office2007ColorTable.outlookScrollbarThumbVerticalHotTrackGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Pressed vertical thumb gradient, the last of the six vertical arrays.
		/// </summary>
		public Color OutlookScrollbarThumbVerticalPressedGradientDark
		{
			get { return Office2007ColorTable.outlookScrollbarThumbVerticalPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color OutlookScrollbarThumbVerticalPressedGradientLight
		{
			get { return Office2007ColorTable.outlookScrollbarThumbVerticalPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Fore color for the scrollbar button, read at the same index as the gradients. The glyph
		/// and the background therefore switch schemes together.
		/// </summary>
		public Color OutlookScrollbarButtonForeColor
		{
			get { return Office2007ColorTable.outlookScrollbarButtonForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		#endregion OutlookScrollbar

		#region OutlookNavPane

		/// <summary>
		/// The properties in this region are overrides, so code holding a MicrosoftColorTable
		/// reference gets these per-scheme values through virtual dispatch. The non-override
		/// properties elsewhere in this file are only reachable through an Office2007ColorTable
		/// reference.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneExpansionButtonHotGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		public override Color OutlookNavPaneExpansionButtonHotGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneExpansionButtonHotGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Pressed expansion-button gradient, overriding the base member with a lookup in a static
		/// array at the current scheme index.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientLight
		{
			get { return Office2007ColorTable.outlookNavPaneExpansionButtonPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		public override Color OutlookNavPaneExpansionButtonPressedGradientDark
		{
			get { return Office2007ColorTable.outlookNavPaneExpansionButtonPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Overridden fore color for the expansion button, resolved at call time so it tracks later
		/// scheme changes rather than a value captured earlier.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonForeColor
		{
			get { return Office2007ColorTable.outlookNavPaneExpansionButtonForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Three separate back colors, for the normal, pressed and selected states of the collapsed
		/// group area, each come from their own array. None is computed from another, so each can
		/// be tuned per scheme without affecting the rest.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaBackColor
		{
			get { return Office2007ColorTable.outlookNavPaneCollapsedGroupAreaBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor
		{
			get { return Office2007ColorTable.outlookNavPaneCollapsedGroupAreaPressedBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Selected back color for the collapsed group area. It is an override like the others in
		/// this region, so callers using the base type also see it.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor
		{
			get { return Office2007ColorTable.outlookNavPaneCollapsedGroupAreaSelectedBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		#endregion OutlookNavPane

		#region PopupMenu

		/// <summary>
		/// Only two popup menu colors are exposed here, a header back color and an item fore color.
		/// Both use the same scheme lookup as every other property in this class.
		/// </summary>
		public Color MenuHeaderBackColor
		{
			get { return Office2007ColorTable.menuHeaderBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color MenuItemForeColor
		{
			get { return Office2007ColorTable.menuItemForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		#endregion PopupMenu

		#region PopupGallery

		/// <summary>
		/// Gallery item colors are grouped by state: hot-tracked, hot-tracked-and-selected, pressed
		/// and selected. Each state is a Dark/Light pair from its own arrays, and the caller picks
		/// the pair for the item's current state.
		/// </summary>
		public Color PopupGalleryItemHotTrackedGradientDark
		{
			get { return Office2007ColorTable.popupGalleryItemHotTrackedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemHotTrackedGradientLight
		{
			get { return Office2007ColorTable.popupGalleryItemHotTrackedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Hot-tracked items also have a border color; no border array is exposed here for the
		/// pressed or selected states.
		/// </summary>
		public Color PopupGalleryItemHotTrackedBorderColor
		{
			get { return Office2007ColorTable.popupGalleryItemHotTrackedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// The combined hot-tracked-and-selected state has its own pair rather than being blended
		/// from the two single-state pairs, so its look is fixed by the table entry at the scheme
		/// index.
		/// </summary>
		public Color PopupGalleryItemHotTrackedSelectedGradientDark
		{
			get { return Office2007ColorTable.popupGalleryItemHotTrackedSelectedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemHotTrackedSelectedGradientLight
		{
			get { return Office2007ColorTable.popupGalleryItemHotTrackedSelectedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Pressed gallery item gradient, read with the same index as the other item states.
		/// </summary>
		public Color PopupGalleryItemPressedGradientDark
		{
			get { return Office2007ColorTable.popupGalleryItemPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemPressedGradientLight
		{
			get { return Office2007ColorTable.popupGalleryItemPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Selected gallery item gradient, the last of the four item-state pairs.
		/// </summary>
		public Color PopupGalleryItemSelectedGradientDark
		{
			get { return Office2007ColorTable.popupGalleryItemSelectedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemSelectedGradientLight
		{
			get { return Office2007ColorTable.popupGalleryItemSelectedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Back and border colors for the image highlight, stored independently of the item
		/// gradients above.
		/// </summary>
		public Color PopupGalleryItemImageHighlightBackColor
		{
			get { return Office2007ColorTable.popupGalleryItemImageHighlightBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryItemImageHighlightBorderColor
		{
			get { return Office2007ColorTable.popupGalleryItemImageHighlightBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Group header colors. The header has a back color, two border colors and a fore color,
		/// each from its own array.
		/// </summary>
		public Color PopupGalleryGroupHeaderBackColor
		{
			get { return Office2007ColorTable.popupGalleryGroupHeaderBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryGroupHeaderBorderColor
		{
			get { return Office2007ColorTable.popupGalleryGroupHeaderBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Second header border color, stored apart from the first so that two lines of the border
		/// can differ within one scheme.
		/// </summary>
		public Color PopupGalleryGroupHeaderBorderColor2
		{
			get { return Office2007ColorTable.popupGalleryGroupHeaderBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryGroupHeaderForeColor
		{
			get { return Office2007ColorTable.popupGalleryGroupHeaderForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Back color of the gallery group area, separate from the header back color above.
		/// </summary>
		public Color PopupGalleryGroupAreaBackColor
		{
			get { return Office2007ColorTable.popupGalleryGroupAreaBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Border colors for the preview area and for the gallery control as a whole are two
		/// distinct lookups. One can change without affecting the other.
		/// </summary>
		public Color PopupGalleryPreviewBorderColor
		{
			get { return Office2007ColorTable.popupGalleryPreviewBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryControlBorderColor
		{
			get { return Office2007ColorTable.popupGalleryControlBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Preview item area back color. A hot-tracked variant follows further down, outside this
		/// run of properties.
		/// </summary>
		public Color PopupGalleryPreviewItemAreaBackColor
		{
			get { return Office2007ColorTable.popupGalleryPreviewItemAreaBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Filter bar colors: back, border, fore and hot-tracked fore. The hot-tracked fore color
		/// is the only state-specific entry for the filter bar.
		/// </summary>
		public Color PopupGalleryFilterBarBackColor
		{
			get { return Office2007ColorTable.popupGalleryFilterBarBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryFilterBarBorderColor
		{
			get { return Office2007ColorTable.popupGalleryFilterBarBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryFilterBarForeColor
		{
			get { return Office2007ColorTable.popupGalleryFilterBarForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryFilterBarHotTrackedForeColor
		{
			get { return Office2007ColorTable.popupGalleryFilterBarHotTrackedForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Resize handle colors: a Light/Dark gradient pair plus a border color, all indexed by the
		/// same static scheme index.
		/// </summary>
		public Color PopupGalleryResizeHandleGradientLight
		{
			get { return Office2007ColorTable.popupGalleryResizeHandleGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryResizeHandleGradientDark
		{
			get { return Office2007ColorTable.popupGalleryResizeHandleGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupGalleryResizeHandleBorderColor
		{
			get { return Office2007ColorTable.popupGalleryResizeHandleBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Hot-tracked back color for the preview item area, paired with the normal back color
		/// above.
		/// </summary>
		public Color PopupGalleryPreviewItemAreaHotTrackedBackColor
		{
			get { return Office2007ColorTable.popupGalleryPreviewItemAreaHotTrackedBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Fore color for gallery items, read independently of the item state gradients.
		/// </summary>
		public Color PopupGalleryItemForeColor
		{
			get { return Office2007ColorTable.popupGalleryItemForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Gallery preview button colors come in four states: normal, disabled, hot-tracked and
		/// pressed. Each state has two borders, two fore colors, an outer gradient pair and an
		/// inner gradient pair, eight arrays per state. The second border and fore colors are
		/// separate lookups, not derived from the first.
		/// </summary>
		public Color GalleryPreviewButtonBorderColor
		{
			get { return Office2007ColorTable.galleryPreviewButtonBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonBorderColor2
		{
			get { return Office2007ColorTable.galleryPreviewButtonBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonForeColor
		{
			get { return Office2007ColorTable.galleryPreviewButtonForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonForeColor2
		{
			get { return Office2007ColorTable.galleryPreviewButtonForeColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Outer gradient pair for the normal preview button. The inner pair below is a separate
		/// lookup, so outer and inner fills can differ within one scheme.
		/// </summary>
		public Color GalleryPreviewButtonGradientDark
		{
			get { return Office2007ColorTable.galleryPreviewButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonGradientLight
		{
			get { return Office2007ColorTable.galleryPreviewButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Inner gradient pair for the normal preview button, read the same way as the outer pair.
		/// </summary>
		public Color GalleryPreviewButtonInnerGradientDark
		{
			get { return Office2007ColorTable.galleryPreviewButtonInnerGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonInnerGradientLight
		{
			get { return Office2007ColorTable.galleryPreviewButtonInnerGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// The disabled state repeats the normal layout with its own eight arrays. A disabled look
		/// is therefore fixed per scheme by the table rather than computed by greying the normal
		/// colors.
		/// </summary>
		public Color GalleryPreviewButtonDisabledBorderColor
		{
			get { return Office2007ColorTable.galleryPreviewButtonDisabledBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledBorderColor2
		{
			get { return Office2007ColorTable.galleryPreviewButtonDisabledBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledForeColor
		{
			get { return Office2007ColorTable.galleryPreviewButtonDisabledForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledForeColor2
		{
			get { return Office2007ColorTable.galleryPreviewButtonDisabledForeColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Outer gradient pair for the disabled preview button.
		/// </summary>
		public Color GalleryPreviewButtonDisabledGradientDark
		{
			get { return Office2007ColorTable.galleryPreviewButtonDisabledGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledGradientLight
		{
			get { return Office2007ColorTable.galleryPreviewButtonDisabledGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Inner gradient pair for the disabled preview button.
		/// </summary>
		public Color GalleryPreviewButtonDisabledInnerGradientDark
		{
			get { return Office2007ColorTable.galleryPreviewButtonDisabledInnerGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonDisabledInnerGradientLight
		{
			get { return Office2007ColorTable.galleryPreviewButtonDisabledInnerGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// The hot-tracked state, with the same eight-array layout as the normal and disabled
		/// states.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedBorderColor
		{
			get { return Office2007ColorTable.galleryPreviewButtonHotTrackedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedBorderColor2
		{
			get { return Office2007ColorTable.galleryPreviewButtonHotTrackedBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedForeColor
		{
			get { return Office2007ColorTable.galleryPreviewButtonHotTrackedForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedForeColor2
		{
			get { return Office2007ColorTable.galleryPreviewButtonHotTrackedForeColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Outer gradient pair for the hot-tracked preview button.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedGradientDark
		{
			get { return Office2007ColorTable.galleryPreviewButtonHotTrackedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedGradientLight
		{
			get { return Office2007ColorTable.galleryPreviewButtonHotTrackedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Inner gradient pair for the hot-tracked preview button.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedInnerGradientDark
		{
			get { return Office2007ColorTable.galleryPreviewButtonHotTrackedInnerGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonHotTrackedInnerGradientLight
		{
			get { return Office2007ColorTable.galleryPreviewButtonHotTrackedInnerGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// The pressed state, the fourth eight-array set, read with the same shared index as the
		/// other three.
		/// </summary>
		public Color GalleryPreviewButtonPressedBorderColor
		{
			get { return Office2007ColorTable.galleryPreviewButtonPressedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedBorderColor2
		{
			get { return Office2007ColorTable.galleryPreviewButtonPressedBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedForeColor
		{
			get { return Office2007ColorTable.galleryPreviewButtonPressedForeColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedForeColor2
		{
			get { return Office2007ColorTable.galleryPreviewButtonPressedForeColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Outer gradient pair for the pressed preview button.
		/// </summary>
		public Color GalleryPreviewButtonPressedGradientDark
		{
			get { return Office2007ColorTable.galleryPreviewButtonPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedGradientLight
		{
			get { return Office2007ColorTable.galleryPreviewButtonPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Inner gradient pair for the pressed preview button, the last entries of the preview
		/// button set.
		/// </summary>
		public Color GalleryPreviewButtonPressedInnerGradientDark
		{
			get { return Office2007ColorTable.galleryPreviewButtonPressedInnerGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color GalleryPreviewButtonPressedInnerGradientLight
		{
			get { return Office2007ColorTable.galleryPreviewButtonPressedInnerGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		#endregion PopupGallery

		#region ApplicationMenu

		/// <summary>
		/// Application menu colors: two outer borders, a footer gradient, a footer tool gradient, a
		/// header gradient, two main-area borders, left and right main-area back colors, and a side
		/// strip gradient.
		/// </summary>
		public Color ApplicationMenuBorderColor
		{
			get { return Office2007ColorTable.applicationMenuBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color ApplicationMenuBorderColor2
		{
			get { return Office2007ColorTable.applicationMenuBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Footer gradient pair. The footer tool pair that follows is separate, so the tool can be
		/// filled differently from the footer it sits on.
		/// </summary>
		public Color ApplicationMenuFooterGradientDark
		{
			get { return Office2007ColorTable.applicationMenuFooterGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color ApplicationMenuFooterGradientLight
		{
			get { return Office2007ColorTable.applicationMenuFooterGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Footer tool gradient pair, read independently of the footer background.
		/// </summary>
		public Color ApplicationMenuFooterToolGradientDark
		{
			get { return Office2007ColorTable.applicationMenuFooterToolGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color ApplicationMenuFooterToolGradientLight
		{
			get { return Office2007ColorTable.applicationMenuFooterToolGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Header gradient pair, stored independently of the footer pairs.
		/// </summary>
		public Color ApplicationMenuHeaderGradientDark
		{
			get { return Office2007ColorTable.applicationMenuHeaderGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color ApplicationMenuHeaderGradientLight
		{
			get { return Office2007ColorTable.applicationMenuHeaderGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Main-area border colors, a second pair of border lookups distinct from the outer
		/// application menu borders above.
		/// </summary>
		public Color ApplicationMenuMainAreaBorderColor
		{
			get { return Office2007ColorTable.applicationMenuMainAreaBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color ApplicationMenuMainAreaBorderColor2
		{
			get { return Office2007ColorTable.applicationMenuMainAreaBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// The left and right halves of the main area have separate back colors, so the two columns
		/// can be shaded differently within one scheme.
		/// </summary>
		public Color ApplicationMenuMainAreaLeftBackColor
		{
			get { return Office2007ColorTable.applicationMenuMainAreaLeftBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color ApplicationMenuMainAreaRightBackColor
		{
			get { return Office2007ColorTable.applicationMenuMainAreaRightBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Side strip gradient pair, the last application menu colors.
		/// </summary>
		public Color ApplicationMenuSideStripGradientDark
		{
			get { return Office2007ColorTable.applicationMenuSideStripGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color ApplicationMenuSideStripGradientLight
		{
			get { return Office2007ColorTable.applicationMenuSideStripGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		#endregion ApplicationMenu

		#region PopupRibbonGroup

		/// <summary>
		/// Popup ribbon group button colors in three states: normal, hot-tracked and pressed. Each
		/// state has a gradient pair and two border colors, all read at the current scheme index.
		/// </summary>
		public Color PopupRibbonGroupButtonGradientDark
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonGradientLight
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonBorderColor
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Second border color for the normal state, a separate lookup from the first so the two
		/// border lines can be drawn in different colors.
		/// </summary>
		public Color PopupRibbonGroupButtonBorderColor2
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Hot-tracked gradient pair, independent of the normal pair.
		/// </summary>
		public Color PopupRibbonGroupButtonHotTrackedGradientDark
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonHotTrackedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonHotTrackedGradientLight
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonHotTrackedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Hot-tracked border colors, following the same two-border layout as the normal state.
		/// </summary>
		public Color PopupRibbonGroupButtonHotTrackedBorderColor
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonHotTrackedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonHotTrackedBorderColor2
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonHotTrackedBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Pressed gradient pair, independent of the normal and hot-tracked pairs.
		/// </summary>
		public Color PopupRibbonGroupButtonPressedGradientDark
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonPressedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonPressedGradientLight
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonPressedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Pressed border colors, the last popup ribbon group entries.
		/// </summary>
		public Color PopupRibbonGroupButtonPressedBorderColor
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonPressedBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupRibbonGroupButtonPressedBorderColor2
		{
			get { return Office2007ColorTable.popupRibbonGroupButtonPressedBorderColor2[Office2007ColorTable.colorSchemeIndex]; }
		}
		#endregion PopupRibbonGroup

		#region PopupMenu + ScrollItems
		/// <summary>
		/// Scroll item colors for popup menus: a gradient pair and a border for the normal state,
		/// then the same three for the hot-tracked state. There is no pressed variant in this
		/// region.
		/// </summary>
		public Color PopupMenuScrollItemGradientDark
		{
			get { return Office2007ColorTable.popupMenuScrollItemGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupMenuScrollItemGradientLight
		{
			get { return Office2007ColorTable.popupMenuScrollItemGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Border for the normal scroll item, read on its own rather than derived from the
		/// gradient.
		/// </summary>
		public Color PopupMenuScrollItemBorder
		{
			get { return Office2007ColorTable.popupMenuScrollItemBorder[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Hot-tracked scroll item gradient pair and border, mirroring the normal set.
		/// </summary>
		public Color PopupMenuScrollItemHotTrackedGradientDark
		{
			get { return Office2007ColorTable.popupMenuScrollItemHotTrackedGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupMenuScrollItemHotTrackedGradientLight
		{
			get { return Office2007ColorTable.popupMenuScrollItemHotTrackedGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupMenuScrollItemHotTrackedBorder
		{
			get { return Office2007ColorTable.popupMenuScrollItemHotTrackedBorder[Office2007ColorTable.colorSchemeIndex]; }
		}
		#endregion PopupMenu + ScrollItems

		#region MiniToolbar

		/// <summary>
		/// Mini toolbar back and border colors. They are two flat colors with no gradient pair.
		/// </summary>
		public Color MiniToolbarBackColor
		{
			get { return Office2007ColorTable.miniToolbarBackColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color MiniToolbarBorderColor
		{
			get { return Office2007ColorTable.miniToolbarBorderColor[Office2007ColorTable.colorSchemeIndex]; }
		}

		#endregion MiniToolbar

		#region SegmentedPopupMenu

		/// <summary>
		/// The segmented popup menu border is split into a light and a dark color, read from two
		/// arrays at the same index.
		/// </summary>
		public Color PopupMenuSegmentedBorderLight
		{
			get { return Office2007ColorTable.popupMenuSegmentedBorderLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color PopupMenuSegmentedBorderDark
		{
			get { return Office2007ColorTable.popupMenuSegmentedBorderDark[Office2007ColorTable.colorSchemeIndex]; }
		}
		#endregion SegmentedPopupMenu
		
		#region OutlookDesktopAlert
		/// <summary>
		/// Desktop alert colors: a window border, a window gradient pair and a grip area gradient
		/// pair.
		/// </summary>
		public Color OutlookDesktopAlertWindowBorder
		{
			get { return Office2007ColorTable.outlookDesktopAlertWindowBorder[Office2007ColorTable.colorSchemeIndex]; }
		}
		
		/// <summary>
		/// Window gradient pair for the desktop alert, separate from the grip area pair below.
		/// </summary>
		public Color OutlookDesktopAlertWindowGradientDark
		{
			get { return Office2007ColorTable.outlookDesktopAlertWindowGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color OutlookDesktopAlertWindowGradientLight
		{
			get { return Office2007ColorTable.outlookDesktopAlertWindowGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// The grip area has its own gradient pair, independent of the window gradient, so the two
		/// regions can be shaded differently within one scheme.
		/// </summary>
		public Color OutlookDesktopAlertGripAreaGradientDark
		{
			get { return Office2007ColorTable.outlookDesktopAlertGripAreaGradientDark[Office2007ColorTable.colorSchemeIndex]; }		
		}

		public Color OutlookDesktopAlertGripAreaGradientLight
		{
			get { return Office2007ColorTable.outlookDesktopAlertGripAreaGradientLight[Office2007ColorTable.colorSchemeIndex]; }		
		}

		#endregion OutlookDesktopAlert

		#region TrackBar

		/// <summary>
		/// Track bar colors: a track gradient pair, a second gradient pair, and a Dark/Light pair
		/// for the midpoint tick mark.
		/// </summary>
		public Color TrackBarTrackGradientDark
		{
			get { return Office2007ColorTable.trackBarTrackGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color TrackBarTrackGradientLight
		{
			get { return Office2007ColorTable.trackBarTrackGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Second track bar gradient pair, independent of the track pair above.
		/// </summary>
		public Color TrackBarGradientDark
		{
			get { return Office2007ColorTable.trackBarGradientDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color TrackBarGradientLight
		{
			get { return Office2007ColorTable.trackBarGradientLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		/// <summary>
		/// Midpoint tick mark colors, a Dark/Light pair looked up like every other property here.
		/// </summary>
		public Color TrackBarMidpointTickmarkDark
		{
			get { return Office2007ColorTable.trackBarMidpointTickmarkDark[Office2007ColorTable.colorSchemeIndex]; }
		}

		public Color TrackBarMidpointTickmarkLight
		{
			get { return Office2007ColorTable.trackBarMidpointTickmarkLight[Office2007ColorTable.colorSchemeIndex]; }
		}

		#endregion TrackBar

		#endregion Colors used by method drawing

		
	}

	#endregion Office2007ColorTable class
}
