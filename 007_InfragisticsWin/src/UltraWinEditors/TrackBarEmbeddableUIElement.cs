/*
 * Lays out and styles an embeddable track bar. It computes the track, effective track, tickmark
 * and button rectangles from the element's Rect, the owner's padding, the button settings and the
 * thumb size, then creates or reuses child elements for the track area, the tickmark areas, the
 * buttons and the thumb. Values map to pixel positions and back through step distances, which
 * split the track in half at an optional midpoint value. Clicks on the track and wheel events from
 * the owning control become editor actions. Appearance resolution for buttons, thumb, tickmarks
 * and track runs role styling, then owner and editor settings, then per-view-style defaults; those
 * defaults use bitmaps loaded lazily from manifest resources. Computed rectangles and bitmaps are
 * cached and reset when Rect is assigned, when Rect differs from the last cached one, or when the
 * editor's cache version changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
 
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The UIElement object that is returned by GetUIElement on the TrackBarEditor instance.
    /// It is the container element for all other elements which comprise the visual representation 
    /// of the editor. 
	/// </summary>
    public class TrackBarEmbeddableUIElement : EmbeddableUIElementBase
    {
        #region Private Class Members

        /// <summary>
        /// Lazily loaded bitmaps, indexed by CachedBitmapIndex. The length 108 equals
        /// CachedBitmapIndex.NextPosition, because the enum's 108 image members are numbered 0 to
        /// 107. A null slot means not loaded yet: GetCachedBitmap fills it, and ResetCache and
        /// ClearCachedBitmaps empty it.
        /// </summary>
        private Image[] cachedBitmaps = new Image[108];
        /// <summary>
        /// The resource stream each bitmap was built from, stored at the same index. An image
        /// created with Image.FromStream needs its stream to stay open for the image's lifetime, so
        /// the stream is closed only in ClearCachedBitmaps, after the image is disposed.
        /// </summary>
        private Stream[] cachedBitmapStreams = new Stream[108];
        /// <summary>
        /// The element Rect at the time TrackArea or EffectiveTrackArea last computed a value. When
        /// Rect no longer matches it, both properties call ResetCache before they read their
        /// caches.
        /// </summary>
        private Rectangle lastCachedRect = Rectangle.Empty;
        /// <summary>
        /// The editor's EmbeddableElementCacheVersion recorded by the last ResetCache. It starts at
        /// int.MaxValue, so the first VerifyCache resets unless the editor's version happens to be
        /// int.MaxValue too.
        /// </summary>
        private int lastEditorVersion = int.MaxValue;
        /// <summary>
        /// Records whether OnOwningControlMouseWheel is attached to the owning control's MouseWheel
        /// event, so that OnBeforeEnterEditMode subscribes only once between a hook and an unhook.
        /// </summary>
        private bool haveHookedOnMouseWheel = false;
        /// <summary>
        /// Cached result of TrackArea. Rectangle.Empty also serves as the "not computed" marker, so
        /// a computed area that equals Empty is recomputed on every read.
        /// </summary>
        private Rectangle cachedTrackArea;
        /// <summary>
        /// Cached result of EffectiveTrackArea, using the same Rectangle.Empty marker as
        /// cachedTrackArea.
        /// </summary>
        private Rectangle cachedEffectiveTrackArea;
        /// <summary>
        /// Only stored here. The IsThumbDragging property is the field's only accessor in this
        /// class.
        /// </summary>
        private bool isThumbDragging;
        /// <summary>
        /// Component role taken from the parent element at construction and also handed to the
        /// editor. GetResolutionOrder uses it to decide when role styling runs; when it is null,
        /// the order falls back to ControlOnly.
        /// </summary>
        private AppStyling.ComponentRole componentRole;
        /// <summary>
        /// Horizontally mirrored copies of thumb images, used for vertical right-to-left layout.
        /// They are keyed by the source image instance, so each source is copied and flipped only
        /// once. ClearCachedBitmaps disposes the copies.
        /// </summary>
        private Dictionary<Image, Image> flippedThumbImages = new Dictionary<Image, Image>();

        #endregion Private Class Members

        #region CachedBitmapIndex

        /// <summary>
        /// Slot numbers for cachedBitmaps and cachedBitmapStreams. Members are numbered implicitly
        /// from 0, so inserting or reordering entries shifts every slot after the change.
        /// NextPosition must stay last, because it bounds the clearing loops and equals the number
        /// of real slots.
        /// </summary>
        private enum CachedBitmapIndex
        {
            /// <summary>
            /// The six no-theme button images come first. The Standard view style uses them for
            /// every button state.
            /// </summary>
            DecrementImageNoTheme = 0,
            IncrementImageNoTheme,
            MaxHorizontalImageNoTheme,
            MaxVerticalImageNoTheme,
            MinHorizontalImageNoTheme,
            MinVerticalImageNoTheme,
            /// <summary>
            /// Each Office2007 color scheme (Black, Blue, Silver) uses the same 24-slot layout: six
            /// button kinds times three states (Normal, HotTrack, Pressed), followed by six thumb
            /// images (three states times two orientations).
            /// </summary>
            Office2007BlackDecrementImageNormal,
            Office2007BlackDecrementImageHotTrack,
            Office2007BlackDecrementImagePressed,
            Office2007BlackIncrementImageNormal,
            Office2007BlackIncrementImageHotTrack,
            Office2007BlackIncrementImagePressed,
            Office2007BlackMaxHorizontalImageNormal,
            Office2007BlackMaxHorizontalImageHotTrack,
            Office2007BlackMaxHorizontalImagePressed,
            Office2007BlackMaxVerticalImageNormal,
            Office2007BlackMaxVerticalImageHotTrack,
            Office2007BlackMaxVerticalImagePressed,
            Office2007BlackMinHorizontalImageNormal,
            Office2007BlackMinHorizontalImageHotTrack,
            Office2007BlackMinHorizontalImagePressed,
            Office2007BlackMinVerticalImageNormal,
            Office2007BlackMinVerticalImageHotTrack,
            Office2007BlackMinVerticalImagePressed,
            Office2007BlackThumbNormalImageHorizontal,
            Office2007BlackThumbHotTrackImageHorizontal,
            Office2007BlackThumbPressedImageHorizontal,
            Office2007BlackThumbNormalImageVertical,
            Office2007BlackThumbHotTrackImageVertical,
            Office2007BlackThumbPressedImageVertical,
            Office2007BlueDecrementImageNormal,
            Office2007BlueDecrementImageHotTrack,
            Office2007BlueDecrementImagePressed,
            Office2007BlueIncrementImageNormal,
            Office2007BlueIncrementImageHotTrack,
            Office2007BlueIncrementImagePressed,
            Office2007BlueMaxHorizontalImageNormal,
            Office2007BlueMaxHorizontalImageHotTrack,
            Office2007BlueMaxHorizontalImagePressed,
            Office2007BlueMaxVerticalImageNormal,
            Office2007BlueMaxVerticalImageHotTrack,
            Office2007BlueMaxVerticalImagePressed,
            Office2007BlueMinHorizontalImageNormal,
            Office2007BlueMinHorizontalImageHotTrack,
            Office2007BlueMinHorizontalImagePressed,
            Office2007BlueMinVerticalImageNormal,
            Office2007BlueMinVerticalImageHotTrack,
            Office2007BlueMinVerticalImagePressed,
            Office2007BlueThumbNormalImageHorizontal,
            Office2007BlueThumbHotTrackImageHorizontal,
            Office2007BlueThumbPressedImageHorizontal,
            Office2007BlueThumbNormalImageVertical,
            Office2007BlueThumbHotTrackImageVertical,
            Office2007BlueThumbPressedImageVertical,
            Office2007SilverDecrementImageNormal,
            Office2007SilverDecrementImageHotTrack,
            Office2007SilverDecrementImagePressed,
            Office2007SilverIncrementImageNormal,
            Office2007SilverIncrementImageHotTrack,
            Office2007SilverIncrementImagePressed,
            Office2007SilverMaxHorizontalImageNormal,
            Office2007SilverMaxHorizontalImageHotTrack,
            Office2007SilverMaxHorizontalImagePressed,
            Office2007SilverMaxVerticalImageNormal,
            Office2007SilverMaxVerticalImageHotTrack,
            Office2007SilverMaxVerticalImagePressed,
            Office2007SilverMinHorizontalImageNormal,
            Office2007SilverMinHorizontalImageHotTrack,
            Office2007SilverMinHorizontalImagePressed,
            Office2007SilverMinVerticalImageNormal,
            Office2007SilverMinVerticalImageHotTrack,
            Office2007SilverMinVerticalImagePressed,
            Office2007SilverThumbNormalImageHorizontal,
            Office2007SilverThumbHotTrackImageHorizontal,
            Office2007SilverThumbPressedImageHorizontal,
            Office2007SilverThumbNormalImageVertical,
            Office2007SilverThumbHotTrackImageVertical,
            Office2007SilverThumbPressedImageVertical,
            /// <summary>
            /// The Vista entries follow the same 24-slot layout as each Office2007 color scheme.
            /// </summary>
            VistaDecrementImageNormal,
            VistaDecrementImageHotTrack,
            VistaDecrementImagePressed,
            VistaIncrementImageNormal,
            VistaIncrementImageHotTrack,
            VistaIncrementImagePressed,
            VistaMaxHorizontalImageNormal,
            VistaMaxHorizontalImageHotTrack,
            VistaMaxHorizontalImagePressed,
            VistaMaxVerticalImageNormal,
            VistaMaxVerticalImageHotTrack,
            VistaMaxVerticalImagePressed,
            VistaMinHorizontalImageNormal,
            VistaMinHorizontalImageHotTrack,
            VistaMinHorizontalImagePressed,
            VistaMinVerticalImageNormal,
            VistaMinVerticalImageHotTrack,
            VistaMinVerticalImagePressed,
            VistaThumbNormalImageHorizontal,
            VistaThumbHotTrackImageHorizontal,
            VistaThumbPressedImageHorizontal,
            VistaThumbNormalImageVertical,
            VistaThumbHotTrackImageVertical,
            VistaThumbPressedImageVertical,
            /// <summary>
            /// Standard-style thumbs have only normal and pressed variants; there is no hot-track
            /// image for them.
            /// </summary>
            ThumbHorizontalNoTheme,
            ThumbHorizontalNoThemePressed,
            ThumbVerticalNoTheme,
            ThumbVerticalNoThemePressed,
            /// <summary>
            /// Vista track backgrounds, which ResolveTrackAppearanceDefaults assigns as stretched
            /// background images.
            /// </summary>
            VistaTrackHorizontal,
            VistaTrackVertical,
            /// <summary>
            /// Not an image. Its value, 108, is the number of slots, and it bounds the loops in
            /// ClearCachedBitmaps and ResetCache.
            /// </summary>
            NextPosition
        }

        #endregion CachedBitmapIndex

        #region Constructors

        /// <summary>
        /// The TrackBarEmbeddableUIElement class constructor.
        /// </summary>
        public TrackBarEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {
            // The role is captured once, here. This element keeps it for its whole lifetime.
            this.componentRole = parentElement.GetComponentRole();
           
            // The editor parameter is typed as the base editor, so this cast can fail. When it
            // does, only this element keeps the role.
            TrackBarEditor tbe = editor as TrackBarEditor;
            if (tbe != null)
            {
                // Shares the captured role with the editor, so the editor and this element resolve
                // against the same role.
                tbe.componentRole = this.componentRole;
            }
        }

		#endregion Constructors

        #region Methods

        #region Private Methods

        #region ClearCachedBitmaps

        /// <summary>
        /// Disposes any Image objects we have loaded internally, and ensures that disposing of these
        /// objects doesn't cause exceptions on reference to items which are first disposed. 
        /// </summary>
        private void ClearCachedBitmaps()
        {
            // Walks every real slot, from 0 up to NextPosition minus 1. Each image is disposed
            // before its stream is closed, because the stream must outlive the image created from
            // it.
            for (int i = 0; i < (int)CachedBitmapIndex.NextPosition; i++)
            {
                if (this.cachedBitmaps[i] != null)
                {
                    this.cachedBitmaps[i].Dispose();
                    // Nulling the slot makes a later GetCachedBitmap reload the resource instead
                    // of returning a disposed image.
                    this.cachedBitmaps[i] = null;
                }

                if (this.cachedBitmapStreams[i] != null)
                {
                    this.cachedBitmapStreams[i].Close();
                    this.cachedBitmapStreams[i] = null;
                }
            }

            // The flipped thumbs are Bitmap copies created and owned by this element, so they are
            // disposed here and the dictionary is emptied. Their keys are cached bitmaps that the
            // loop above has already disposed.
            foreach (Image flipped in this.flippedThumbImages.Values)
                flipped.Dispose();
            this.flippedThumbImages.Clear();
        }

        #endregion ClearCachedBitmaps

        #region DecrementImageNoTheme

        /// <summary>
        /// No-theme decrement button image. ResolveButtonAppearanceDefaults uses it for the
        /// Standard view style in every button state.
        /// </summary>
        private Image DecrementImageNoTheme
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.DecrementImageNoTheme); }
        }

        #endregion DecrementImageNoTheme

        #region GetCachedBitmap

        /// <summary>
        /// Maps a slot to an embedded PNG name, then returns the cached image or loads it from the
        /// assembly that defines UltraControlBase. Thumb images (rotate is true) are turned 180
        /// degrees at load time when the smallest visible tickmark set sits at TopOrLeft. Because
        /// the result is cached, that orientation stays until ResetCache clears the slot. An
        /// unknown index or a missing resource returns null and caches nothing, so a missing
        /// resource is looked up again on every call.
        /// </summary>
        private Image GetCachedBitmap(CachedBitmapIndex index)
        {
            // Retrieve the image based on the index value.
            string fileName = string.Empty;
            // Set only for thumb images, which are the only ones this method may turn 180 degrees
            // depending on tickmark placement.
            bool rotate = false;
            // The name is resolved before the cache lookup, so cache hits also pass through this
            // switch. Every case only chooses a resource name and the rotate flag.
            switch (index)
            {
                // No-theme button images: one per button kind, with horizontal and vertical
                // variants for Max and Min. They are never rotated.
                case CachedBitmapIndex.DecrementImageNoTheme:
                    fileName = "Graphics.TrackBar.Decrement_NoTheme.png";
                    break;
                case CachedBitmapIndex.IncrementImageNoTheme:
                    fileName = "Graphics.TrackBar.Increment_NoTheme.png";
                    break;
                case CachedBitmapIndex.MaxHorizontalImageNoTheme:
                    fileName = "Graphics.TrackBar.MaxHorizontal_NoTheme.png";
                    break;
                case CachedBitmapIndex.MaxVerticalImageNoTheme:
                    fileName = "Graphics.TrackBar.MaxVertical_NoTheme.png";
                    break;
                case CachedBitmapIndex.MinHorizontalImageNoTheme:
                    fileName = "Graphics.TrackBar.MinHorizontal_NoTheme.png";
                    break;
                case CachedBitmapIndex.MinVerticalImageNoTheme:
                    fileName = "Graphics.TrackBar.MinVertical_NoTheme.png";
                    break;
                // Office2007 Black button images. The HotTrack slots load the files whose names
                // end in Hover.
                case CachedBitmapIndex.Office2007BlackDecrementImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Black_Decrement_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlackDecrementImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Black_Decrement_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlackDecrementImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Black_Decrement_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlackIncrementImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Black_Increment_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlackIncrementImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Black_Increment_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlackIncrementImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Black_Increment_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMaxHorizontalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Black_Max_Horizontal_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMaxHorizontalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Black_Max_Horizontal_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMaxHorizontalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Black_Max_Horizontal_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMaxVerticalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Black_Max_Vertical_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMaxVerticalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Black_Max_Vertical_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMaxVerticalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Black_Max_Vertical_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMinHorizontalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Black_Min_Horizontal_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMinHorizontalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Black_Min_Horizontal_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMinHorizontalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Black_Min_Horizontal_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMinVerticalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Black_Min_Vertical_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMinVerticalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Black_Min_Vertical_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlackMinVerticalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Black_Min_Vertical_Pressed.png";
                    break;
                // The thumb cases set rotate, so the loaded image is turned 180 degrees when the
                // smallest visible tickmark set is at TopOrLeft.
                case CachedBitmapIndex.Office2007BlackThumbHotTrackImageHorizontal:
                    fileName = "Graphics.TrackBar.Office2007Black_Thumb_Horizontal_Hover.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007BlackThumbNormalImageHorizontal:
                    fileName = "Graphics.TrackBar.Office2007Black_Thumb_Horizontal_Normal.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007BlackThumbPressedImageHorizontal:
                    fileName = "Graphics.TrackBar.Office2007Black_Thumb_Horizontal_Pressed.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007BlackThumbHotTrackImageVertical:
                    fileName = "Graphics.TrackBar.Office2007Black_Thumb_Vertical_Hover.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007BlackThumbNormalImageVertical:
                    fileName = "Graphics.TrackBar.Office2007Black_Thumb_Vertical_Normal.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007BlackThumbPressedImageVertical:
                    fileName = "Graphics.TrackBar.Office2007Black_Thumb_Vertical_Pressed.png";
                    rotate = true;
                    break;
                // The Blue scheme mirrors the Black cases slot for slot. Only the scheme prefix in
                // the resource name differs.
                case CachedBitmapIndex.Office2007BlueDecrementImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Blue_Decrement_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlueDecrementImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Blue_Decrement_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlueDecrementImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Blue_Decrement_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlueIncrementImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Blue_Increment_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlueIncrementImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Blue_Increment_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlueIncrementImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Blue_Increment_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMaxHorizontalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Blue_Max_Horizontal_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMaxHorizontalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Blue_Max_Horizontal_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMaxHorizontalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Blue_Max_Horizontal_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMaxVerticalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Blue_Max_Vertical_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMaxVerticalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Blue_Max_Vertical_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMaxVerticalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Blue_Max_Vertical_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMinHorizontalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Blue_Min_Horizontal_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMinHorizontalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Blue_Min_Horizontal_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMinHorizontalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Blue_Min_Horizontal_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMinVerticalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Blue_Min_Vertical_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMinVerticalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Blue_Min_Vertical_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007BlueMinVerticalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Blue_Min_Vertical_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007BlueThumbHotTrackImageHorizontal:
                    fileName = "Graphics.TrackBar.Office2007Blue_Thumb_Horizontal_Hover.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007BlueThumbNormalImageHorizontal:
                    fileName = "Graphics.TrackBar.Office2007Blue_Thumb_Horizontal_Normal.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007BlueThumbPressedImageHorizontal:
                    fileName = "Graphics.TrackBar.Office2007Blue_Thumb_Horizontal_Pressed.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007BlueThumbHotTrackImageVertical:
                    fileName = "Graphics.TrackBar.Office2007Blue_Thumb_Vertical_Hover.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007BlueThumbNormalImageVertical:
                    fileName = "Graphics.TrackBar.Office2007Blue_Thumb_Vertical_Normal.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007BlueThumbPressedImageVertical:
                    fileName = "Graphics.TrackBar.Office2007Blue_Thumb_Vertical_Pressed.png";
                    rotate = true;
                    break;
                // The Silver scheme follows the same pattern as Black and Blue, including rotate
                // on its thumb images.
                case CachedBitmapIndex.Office2007SilverDecrementImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Silver_Decrement_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007SilverDecrementImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Silver_Decrement_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007SilverDecrementImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Silver_Decrement_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007SilverIncrementImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Silver_Increment_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007SilverIncrementImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Silver_Increment_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007SilverIncrementImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Silver_Increment_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMaxHorizontalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Silver_Max_Horizontal_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMaxHorizontalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Silver_Max_Horizontal_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMaxHorizontalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Silver_Max_Horizontal_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMaxVerticalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Silver_Max_Vertical_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMaxVerticalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Silver_Max_Vertical_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMaxVerticalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Silver_Max_Vertical_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMinHorizontalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Silver_Min_Horizontal_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMinHorizontalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Silver_Min_Horizontal_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMinHorizontalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Silver_Min_Horizontal_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMinVerticalImageHotTrack:
                    fileName = "Graphics.TrackBar.Office2007Silver_Min_Vertical_Hover.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMinVerticalImageNormal:
                    fileName = "Graphics.TrackBar.Office2007Silver_Min_Vertical_Normal.png";
                    break;
                case CachedBitmapIndex.Office2007SilverMinVerticalImagePressed:
                    fileName = "Graphics.TrackBar.Office2007Silver_Min_Vertical_Pressed.png";
                    break;
                case CachedBitmapIndex.Office2007SilverThumbHotTrackImageHorizontal:
                    fileName = "Graphics.TrackBar.Office2007Silver_Thumb_Horizontal_Hover.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007SilverThumbNormalImageHorizontal:
                    fileName = "Graphics.TrackBar.Office2007Silver_Thumb_Horizontal_Normal.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007SilverThumbPressedImageHorizontal:
                    fileName = "Graphics.TrackBar.Office2007Silver_Thumb_Horizontal_Pressed.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007SilverThumbHotTrackImageVertical:
                    fileName = "Graphics.TrackBar.Office2007Silver_Thumb_Vertical_Hover.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007SilverThumbNormalImageVertical:
                    fileName = "Graphics.TrackBar.Office2007Silver_Thumb_Vertical_Normal.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.Office2007SilverThumbPressedImageVertical:
                    fileName = "Graphics.TrackBar.Office2007Silver_Thumb_Vertical_Pressed.png";
                    rotate = true;
                    break;
                // Vista button images, which need no color-scheme selection. As elsewhere,
                // HotTrack maps to the files named Hover.
                case CachedBitmapIndex.VistaDecrementImageHotTrack:
                    fileName = "Graphics.TrackBar.Vista_Decrement_Hover.png";
                    break;
                case CachedBitmapIndex.VistaDecrementImageNormal:
                    fileName = "Graphics.TrackBar.Vista_Decrement_Normal.png";
                    break;
                case CachedBitmapIndex.VistaDecrementImagePressed:
                    fileName = "Graphics.TrackBar.Vista_Decrement_Pressed.png";
                    break;
                case CachedBitmapIndex.VistaIncrementImageHotTrack:
                    fileName = "Graphics.TrackBar.Vista_Increment_Hover.png";
                    break;
                case CachedBitmapIndex.VistaIncrementImageNormal:
                    fileName = "Graphics.TrackBar.Vista_Increment_Normal.png";
                    break;
                case CachedBitmapIndex.VistaIncrementImagePressed:
                    fileName = "Graphics.TrackBar.Vista_Increment_Pressed.png";
                    break;
                case CachedBitmapIndex.VistaMaxHorizontalImageHotTrack:
                    fileName = "Graphics.TrackBar.Vista_Max_Horizontal_Hover.png";
                    break;
                case CachedBitmapIndex.VistaMaxHorizontalImageNormal:
                    fileName = "Graphics.TrackBar.Vista_Max_Horizontal_Normal.png";
                    break;
                case CachedBitmapIndex.VistaMaxHorizontalImagePressed:
                    fileName = "Graphics.TrackBar.Vista_Max_Horizontal_Pressed.png";
                    break;
                case CachedBitmapIndex.VistaMaxVerticalImageHotTrack:
                    fileName = "Graphics.TrackBar.Vista_Max_Vertical_Hover.png";
                    break;
                case CachedBitmapIndex.VistaMaxVerticalImageNormal:
                    fileName = "Graphics.TrackBar.Vista_Max_Vertical_Normal.png";
                    break;
                case CachedBitmapIndex.VistaMaxVerticalImagePressed:
                    fileName = "Graphics.TrackBar.Vista_Max_Vertical_Pressed.png";
                    break;
                case CachedBitmapIndex.VistaMinHorizontalImageHotTrack:
                    fileName = "Graphics.TrackBar.Vista_Min_Horizontal_Hover.png";
                    break;
                case CachedBitmapIndex.VistaMinHorizontalImageNormal:
                    fileName = "Graphics.TrackBar.Vista_Min_Horizontal_Normal.png";
                    break;
                case CachedBitmapIndex.VistaMinHorizontalImagePressed:
                    fileName = "Graphics.TrackBar.Vista_Min_Horizontal_Pressed.png";
                    break;
                case CachedBitmapIndex.VistaMinVerticalImageHotTrack:
                    fileName = "Graphics.TrackBar.Vista_Min_Vertical_Hover.png";
                    break;
                case CachedBitmapIndex.VistaMinVerticalImageNormal:
                    fileName = "Graphics.TrackBar.Vista_Min_Vertical_Normal.png";
                    break;
                case CachedBitmapIndex.VistaMinVerticalImagePressed:
                    fileName = "Graphics.TrackBar.Vista_Min_Vertical_Pressed.png";
                    break;
                case CachedBitmapIndex.VistaThumbHotTrackImageHorizontal:
                    fileName = "Graphics.TrackBar.Vista_Thumb_Horizontal_Hover.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.VistaThumbNormalImageHorizontal:
                    fileName = "Graphics.TrackBar.Vista_Thumb_Horizontal_Normal.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.VistaThumbPressedImageHorizontal:
                    fileName = "Graphics.TrackBar.Vista_Thumb_Horizontal_Pressed.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.VistaThumbHotTrackImageVertical:
                    fileName = "Graphics.TrackBar.Vista_Thumb_Vertical_Hover.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.VistaThumbNormalImageVertical:
                    fileName = "Graphics.TrackBar.Vista_Thumb_Vertical_Normal.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.VistaThumbPressedImageVertical:
                    fileName = "Graphics.TrackBar.Vista_Thumb_Vertical_Pressed.png";
                    rotate = true;
                    break;
                // No-theme thumbs are also rotated with tickmark placement, in both their normal
                // and pressed variants.
                case CachedBitmapIndex.ThumbHorizontalNoTheme:
                    fileName = "Graphics.TrackBar.ThumbHorizontal_NoTheme.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.ThumbHorizontalNoThemePressed:
                    fileName = "Graphics.TrackBar.ThumbHorizontal_NoTheme_Pressed.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.ThumbVerticalNoTheme:
                    fileName = "Graphics.TrackBar.ThumbVertical_NoTheme.png";
                    rotate = true;
                    break;
                case CachedBitmapIndex.ThumbVerticalNoThemePressed:
                    fileName = "Graphics.TrackBar.ThumbVertical_NoTheme_Pressed.png";
                    rotate = true;
                    break;
                // Vista track images keep their stored orientation, whatever the tickmark
                // location.
                case CachedBitmapIndex.VistaTrackHorizontal:
                    fileName = "Graphics.TrackBar.Vista_Track_Horizontal.png";
                    break;
                case CachedBitmapIndex.VistaTrackVertical:
                    fileName = "Graphics.TrackBar.Vista_Track_Vertical.png";
                    break;
                default:
                    // Any unlisted index, including NextPosition, raises an assertion in debug
                    // builds and returns null in release builds, where Debug.Assert is compiled
                    // out.
                    Debug.Assert(false, String.Format("Cached Bitmap Index [{0}] not handled", index.ToString()));
                    return null;
            }

            // any UltraControlBase derived control will work for getting the assembly
            Type type = typeof(UltraControlBase);

            // Cache hit: the stored image, possibly already rotated when it was loaded, is
            // returned unchanged.
            if (this.cachedBitmaps[(int)index] != null)
                return this.cachedBitmaps[(int)index];

            // This overload prefixes the name with the namespace of the given type, so the lookup
            // is that namespace followed by "Graphics.TrackBar..." inside UltraControlBase's
            // assembly.
            Stream stream = type.Module.Assembly.GetManifestResourceStream(type, fileName);

            // A missing resource yields null rather than an exception, and the slot stays empty.
            if (stream == null)
                return null;

            // save a reference to the stream (so we can close it later) and create a new bitmap
            this.cachedBitmapStreams[(int)index] = stream;
            // The stream is stored before Image.FromStream runs, so ClearCachedBitmaps still
            // closes it even if decoding throws.
            Image image = Image.FromStream(stream);

            if (rotate)
			{
				// Tickmark settings are read at load time. When no tickmark set is visible,
				// settings is null and the image keeps its stored orientation.
				TickmarkSettingsBase settings = this.GetSmallestVisibleTickMarkSettings();
				// RotateFlip changes the image in place, so the cached instance itself carries the
				// rotation.
				if(settings != null && settings.LocationResolved == TickmarkLocation.TopOrLeft)
					image.RotateFlip(RotateFlipType.Rotate180FlipNone);
			}

            // The image is cached only after any rotation, so later callers get the same oriented
            // instance.
            this.cachedBitmaps[(int)index] = image;
            return image;
        }

        #endregion GetCachedBitmap

        #region GetSmallestVisibleTickMarkSettings

        /// <summary>
        /// Returns the first visible tickmark set in the order minor, major, midpoint, or null when
        /// none is visible. GetCachedBitmap reads its LocationResolved to decide whether thumb
        /// images are rotated.
        /// </summary>
        private TickmarkSettingsBase GetSmallestVisibleTickMarkSettings()
        {
            TickmarkSettingsBase result = null;
            if (this.TrackBarEditor.TickmarkSettingsMinor.VisibleResolved)
            {
                result = this.TrackBarEditor.TickmarkSettingsMinor;
            }
            else if (this.TrackBarEditor.TickmarkSettingsMajor.VisibleResolved)
            {
                result = this.TrackBarEditor.TickmarkSettingsMajor;
            }
            else if (this.TrackBarEditor.MidpointSettings.VisibleResolved)
            {
                result = this.TrackBarEditor.MidpointSettings;
            }
            return result;
        }

        #endregion GetSmallestVisibleTickMarkSettings

        #region IncrementImageNoTheme

        /// <summary>
        /// No-theme increment button image, used by the Standard view style in every button state.
        /// </summary>
        private Image IncrementImageNoTheme
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.IncrementImageNoTheme); }
        }

        #endregion IncrementImageNoTheme

        #region IsThumbDragging

        /// <summary>
        /// A plain get/set over isThumbDragging. Nothing in this class changes the value.
        /// </summary>
        internal bool IsThumbDragging
        {
            get { return this.isThumbDragging; }
            set { this.isThumbDragging = value; }
        }

        #endregion IsThumbDragging

        #region LogicalThumbOffset

        /// <summary>
        /// Returns the normalized offset of the thumb from its logical position. 
        /// </summary>
        internal int LogicalThumbOffset
        {
            // Horizontally, half the thumb width is subtracted from ThumbOffset.X, and any result
            // below zero becomes 0. For example, width 11 gives an adjustment of 5, so X offsets
            // of 8 and 4 yield 3 and 0. Vertically, half the height plus one more pixel is
            // subtracted: height 21 and Y offset 14 give 14 - 10 - 1 = 3. PositionChildElements
            // adds the result to the thumb's along-track coordinate.
            get
            {
                // Although the designer allows us to specify whatever values we wish
                // for ThumbOffset as well as ThumbSize, there are instances where the
                // logical center of the TrackBar control precedes the center we're using
                // to render the thumb. If this is the case, we must normalize the value
                // of the offset we provide to the renderer based on the properties the
                // user has set.
                Point offset = this.TrackBarEditor.ThumbOffset;

                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    // Integer division rounds odd thumb sizes down: width 11 gives 5.
                    int adjustment = this.TrackBarEditor.ThumbSizeResolved.Width / 2;
                    // Offsets smaller than half the thumb, including zero and negative offsets,
                    // produce no shift.
                    if (offset.X <= 0 || offset.X < adjustment)
                        return 0;

                    return offset.X - adjustment;
                }

                int _adjustment = this.TrackBarEditor.ThumbSizeResolved.Height / 2;
                if (offset.Y <= 0 || offset.Y < _adjustment)
                    return 0; 

                // The extra 1 is subtracted only on the vertical path.
                return offset.Y - _adjustment - 1;
            }
        }

        #endregion LogicalThumbOffset

        #region MaxHorizontalImageNoTheme

        /// <summary>
        /// No-theme Maximum button image for horizontal orientation, used by the Standard view
        /// style.
        /// </summary>
        private Image MaxHorizontalImageNoTheme
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.MaxHorizontalImageNoTheme); }
        }

        #endregion MaxHorizontalImageNoTheme

        #region MaxValue

        /// <summary>
        /// Without an owner or owner context, the editor's own MaxValue is used. Otherwise the
        /// owner's value must be a boxed int exactly: null or DBNull falls back to 10, and any
        /// other type, even a long or short within range, throws InvalidCastException with a
        /// localized message. The value is read on every call, so every value-to-position
        /// conversion sees the owner's current maximum without a cache reset.
        /// </summary>
        internal int MaxValue 
        {
            get 
            {
				if ( null == this.Owner || null == this.OwnerContext )
					return this.TrackBarEditor.MaxValue;
				else
				{

					object val = this.Owner.GetMaxValue( this.OwnerContext );
					
					if ( null == val || DBNull.Value == val )
					{
						// Fallback maximum when the owner supplies no value. Together with
						// MinValue's fallback of 0, this gives a range of 0 to 10.
						return 10;
					}
					else if( typeof( int ) != val.GetType( ) )
					{
						// The exact type comparison rejects any boxed type other than int.
						throw new InvalidCastException( Infragistics.Shared.SR.GetString( "LE_InvalidCastException_TrackBarOwner_MaxValue" ) );
					}

					return (int)val;
				}					
            }
        }

        #endregion MaxValue

        #region MaxVerticalImageNoTheme

        /// <summary>
        /// No-theme Maximum button image for vertical orientation, used by the Standard view style.
        /// </summary>
        private Image MaxVerticalImageNoTheme
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.MaxVerticalImageNoTheme); }
        }

        #endregion MaxVerticalImageNoTheme

        #region MidpointTickmarkArea

        /// <summary>
        /// A strip as wide as the midpoint thickness, centered on TrackArea (not
        /// EffectiveTrackArea) along the axis and spanning the full inner height (horizontal) or
        /// inner width (vertical). For example, with track X 36, width 128 and thickness 3, the
        /// start is 36 + 64 - 1 = 99, so the strip covers x 99 to 101.
        /// </summary>
        private Rectangle MidpointTickmarkArea
        {
            get
            {
                Rectangle trackArea = this.TrackArea;

                int thickness = this.TrackBarEditor.MidpointSettings.ThicknessResolved;
                TickmarkLocation location = this.TrackBarEditor.MidpointSettings.LocationResolved;
                int offset = (TickmarkLocation.Center == location) ? 0 : this.TrackBarEditor.MidpointSettings.TrackOffset;
                int extent = this.TrackBarEditor.MidpointSettings.ExtentResolved;

                if (this.TrackBarEditor.MidpointSettings.LocationResolved != TickmarkLocation.Center)
                    extent = (extent + offset) * 2;

                // Unlike TickmarkArea, the cross-axis span comes from RectInsideBorders, so the
                // borders are excluded from the midpoint strip.
                Rectangle rect = this.RectInsideBorders;
                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    int centerX = trackArea.X + trackArea.Width / 2 - thickness / 2;
                    return new Rectangle( centerX, rect.Y, thickness, rect.Height );
                }

                int centerY = trackArea.Y + trackArea.Height / 2 - thickness / 2;
                return new Rectangle(rect.X, centerY, rect.Width, thickness);
            }
        }

        #endregion MidpointTickmarkArea

        #region MinHorizontalImageNoTheme

        /// <summary>
        /// No-theme Minimum button image for horizontal orientation, used by the Standard view
        /// style.
        /// </summary>
        private Image MinHorizontalImageNoTheme
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.MinHorizontalImageNoTheme); }
        }

        #endregion MinHorizontalImageNoTheme

        #region MinValue

        /// <summary>
        /// Follows the same rules as MaxValue: without an owner or context the editor's MinValue is
        /// used; a null or DBNull owner value falls back to 0; any non-int value throws
        /// InvalidCastException.
        /// </summary>
        internal int MinValue
        {
            get
            {
				if ( null == this.Owner || null == this.OwnerContext )
					return this.TrackBarEditor.MinValue;
				else
				{

					object val = this.Owner.GetMinValue( this.OwnerContext );

					if ( null == val || DBNull.Value == val )
					{
						return 0;
					}
					else if( typeof( int ) != val.GetType( ) )
					{
						throw new InvalidCastException( Infragistics.Shared.SR.GetString( "LE_InvalidCastException_TrackBarOwner_MinValue" ) );
					}

					return (int)val;
				}
            }
        }

        #endregion MinValue

        #region MinVerticalImageNoTheme

        /// <summary>
        /// No-theme Minimum button image for vertical orientation, used by the Standard view style.
        /// </summary>
        private Image MinVerticalImageNoTheme
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.MinVerticalImageNoTheme); }
        }

        #endregion MinVerticalImageNoTheme

        #region Office2007DecrementImageHotTrack

        /// <summary>
        /// Chooses the slot for the resolved Office2007 color scheme. A scheme other than Black,
        /// Blue or Silver returns null without touching the cache, and
        /// ResolveButtonAppearanceDefaults then assigns that null image. The scheme is resolved on
        /// every call, so a scheme change selects different slots without a reset.
        /// </summary>
        private Image Office2007DecrementImageHotTrack
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackDecrementImageHotTrack;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueDecrementImageHotTrack;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverDecrementImageHotTrack;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007DecrementImageHotTrack

        #region Office2007DecrementImageNormal

        /// <summary>
        /// Same scheme-to-slot mapping as the hot-track decrement image, for a decrement button
        /// that is neither pressed nor hot.
        /// </summary>
        private Image Office2007DecrementImageNormal
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackDecrementImageNormal;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueDecrementImageNormal;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverDecrementImageNormal;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007DecrementImageNormal

        #region Office2007DecrementImagePressed

        /// <summary>
        /// Pressed decrement image for the current Office2007 scheme. It takes precedence over hot
        /// tracking in ResolveButtonAppearanceDefaults.
        /// </summary>
        private Image Office2007DecrementImagePressed
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackDecrementImagePressed;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueDecrementImagePressed;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverDecrementImagePressed;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007DecrementImagePressed

        #region Office2007IncrementImageHotTrack

        /// <summary>
        /// Hot-track increment image for the current Office2007 scheme; returns null for any other
        /// scheme.
        /// </summary>
        private Image Office2007IncrementImageHotTrack
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackIncrementImageHotTrack;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueIncrementImageHotTrack;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverIncrementImageHotTrack;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007IncrementImageHotTrack

        #region Office2007IncrementImageNormal

        /// <summary>
        /// Normal increment image for the current Office2007 scheme; used when the button is
        /// neither pressed nor hot.
        /// </summary>
        private Image Office2007IncrementImageNormal
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackIncrementImageNormal;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueIncrementImageNormal;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverIncrementImageNormal;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007IncrementImageNormal

        #region Office2007IncrementImagePressed

        /// <summary>
        /// Pressed increment image for the current Office2007 scheme.
        /// </summary>
        private Image Office2007IncrementImagePressed
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackIncrementImagePressed;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueIncrementImagePressed;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverIncrementImagePressed;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007IncrementImagePressed

        #region Office2007MaxHorizontalImageHotTrack

        /// <summary>
        /// Hot-track Maximum button image for horizontal track bars in the current Office2007
        /// scheme.
        /// </summary>
        private Image Office2007MaxHorizontalImageHotTrack
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMaxHorizontalImageHotTrack;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMaxHorizontalImageHotTrack;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMaxHorizontalImageHotTrack;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MaxHorizontalImageHotTrack

        #region Office2007MaxHorizontalImageNormal

        /// <summary>
        /// Normal Maximum button image for horizontal track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007MaxHorizontalImageNormal
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMaxHorizontalImageNormal;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMaxHorizontalImageNormal;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMaxHorizontalImageNormal;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MaxHorizontalImageNormal

        #region Office2007MaxHorizontalImagePressed

        /// <summary>
        /// Pressed Maximum button image for horizontal track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007MaxHorizontalImagePressed
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMaxHorizontalImagePressed;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMaxHorizontalImagePressed;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMaxHorizontalImagePressed;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MaxHorizontalImagePressed

        #region Office2007MaxVerticalImageHotTrack

        /// <summary>
        /// Hot-track Maximum button image for vertical track bars. The Maximum and Minimum buttons
        /// have separate art for each orientation, while the increment and decrement buttons do
        /// not.
        /// </summary>
        private Image Office2007MaxVerticalImageHotTrack
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMaxVerticalImageHotTrack;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMaxVerticalImageHotTrack;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMaxVerticalImageHotTrack;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MaxVerticalImageHotTrack

        #region Office2007MaxVerticalImageNormal

        /// <summary>
        /// Normal Maximum button image for vertical track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007MaxVerticalImageNormal
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMaxVerticalImageNormal;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMaxVerticalImageNormal;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMaxVerticalImageNormal;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MaxVerticalImageNormal

        #region Office2007MaxVerticalImagePressed

        /// <summary>
        /// Pressed Maximum button image for vertical track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007MaxVerticalImagePressed
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMaxVerticalImagePressed;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMaxVerticalImagePressed;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMaxVerticalImagePressed;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MaxVerticalImagePressed

        #region Office2007MinHorizontalImageHotTrack

        /// <summary>
        /// Hot-track Minimum button image for horizontal track bars in the current Office2007
        /// scheme.
        /// </summary>
        private Image Office2007MinHorizontalImageHotTrack
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMinHorizontalImageHotTrack;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMinHorizontalImageHotTrack;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMinHorizontalImageHotTrack;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MinHorizontalImageHotTrack

        #region Office2007MinHorizontalImageNormal

        /// <summary>
        /// Normal Minimum button image for horizontal track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007MinHorizontalImageNormal
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMinHorizontalImageNormal;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMinHorizontalImageNormal;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMinHorizontalImageNormal;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MinHorizontalImageNormal

        #region Office2007MinHorizontalImagePressed

        /// <summary>
        /// Pressed Minimum button image for horizontal track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007MinHorizontalImagePressed
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMinHorizontalImagePressed;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMinHorizontalImagePressed;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMinHorizontalImagePressed;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MinHorizontalImagePressed

        #region Office2007MinVerticalImageHotTrack

        /// <summary>
        /// Hot-track Minimum button image for vertical track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007MinVerticalImageHotTrack
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMinVerticalImageHotTrack;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMinVerticalImageHotTrack;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMinVerticalImageHotTrack;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MinVerticalImageHotTrack

        #region Office2007MinVerticalImageNormal

        /// <summary>
        /// Normal Minimum button image for vertical track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007MinVerticalImageNormal
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMinVerticalImageNormal;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMinVerticalImageNormal;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMinVerticalImageNormal;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MinVerticalImageNormal

        #region Office2007MinVerticalImagePressed

        /// <summary>
        /// Pressed Minimum button image for vertical track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007MinVerticalImagePressed
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackMinVerticalImagePressed;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueMinVerticalImagePressed;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverMinVerticalImagePressed;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007MinVerticalImagePressed

        #region Office2007ThumbHotTrackImageHorizontal

        /// <summary>
        /// Hot-track thumb for horizontal track bars. The slot is a rotate slot, so its orientation
        /// is fixed when the image is first loaded.
        /// </summary>
        private Image Office2007ThumbHotTrackImageHorizontal
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackThumbHotTrackImageHorizontal;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueThumbHotTrackImageHorizontal;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverThumbHotTrackImageHorizontal;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007ThumbHotTrackImageHorizontal

        #region Office2007ThumbHotTrackImageVertical

        /// <summary>
        /// Hot-track thumb for vertical track bars in the current Office2007 scheme. Under
        /// right-to-left it may be replaced by a mirrored copy in ResolveThumbAppearanceDefaults.
        /// </summary>
        private Image Office2007ThumbHotTrackImageVertical
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackThumbHotTrackImageVertical;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueThumbHotTrackImageVertical;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverThumbHotTrackImageVertical;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007ThumbHotTrackImageVertical

        #region Office2007ThumbNormalImageHorizontal

        /// <summary>
        /// Normal thumb for horizontal track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007ThumbNormalImageHorizontal
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackThumbNormalImageHorizontal;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueThumbNormalImageHorizontal;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverThumbNormalImageHorizontal;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007ThumbNormalImageHorizontal

        #region Office2007ThumbNormalImageVertical

        /// <summary>
        /// Normal thumb for vertical track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007ThumbNormalImageVertical
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackThumbNormalImageVertical;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueThumbNormalImageVertical;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverThumbNormalImageVertical;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007ThumbNormalImageVertical

        #region Office2007ThumbPressedImageHorizontal

        /// <summary>
        /// Pressed thumb for horizontal track bars. It is chosen over the hot-track image whenever
        /// the mouse is down.
        /// </summary>
        private Image Office2007ThumbPressedImageHorizontal
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackThumbPressedImageHorizontal;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueThumbPressedImageHorizontal;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverThumbPressedImageHorizontal;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007ThumbPressedImageHorizontal

        #region Office2007ThumbPressedImageVertical

        /// <summary>
        /// Pressed thumb for vertical track bars in the current Office2007 scheme.
        /// </summary>
        private Image Office2007ThumbPressedImageVertical
        {
            get
            {
                CachedBitmapIndex index;
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                        index = CachedBitmapIndex.Office2007BlackThumbPressedImageVertical;
                        break;
                    case Office2007ColorScheme.Blue:
                        index = CachedBitmapIndex.Office2007BlueThumbPressedImageVertical;
                        break;
                    case Office2007ColorScheme.Silver:
                        index = CachedBitmapIndex.Office2007SilverThumbPressedImageVertical;
                        break;
                    default:
                        return null;
                }
                return this.GetCachedBitmap(index);
            }
        }

        #endregion Office2007ThumbPressedImageVertical

        #region StepDistanceEnd

        /// <summary>
        /// Pixels per value above the midpoint. The upper half of the effective track is shared
        /// among (Max - midpoint) values, which is written as the full length divided by 2 * (Max -
        /// midpoint). For example, with min 0, max 100, midpoint 20 and width 200, the count is 160
        /// and the step is 1.25, so the 80 values above the midpoint fill the remaining 100 pixels.
        /// Without a midpoint value the step equals StepDistanceStart. A midpoint at or above Max
        /// gives 0.
        /// </summary>
        private double StepDistanceEnd
        {
            get
            {
                // Both checks are needed, because midpoint settings can exist without a Value.
                if (!this.TrackBarEditor.HasMidpointSettings || !this.TrackBarEditor.MidpointSettings.Value.HasValue)
                    return this.StepDistanceStart;

                int count = 2 * (this.MaxValue - this.TrackBarEditor.MidpointSettings.Value.Value);
                if (count <= 0)
                    return 0d;

                if ( this.TrackBarEditor.Orientation == Orientation.Horizontal )
                    return (double)this.EffectiveTrackArea.Width / (double)count;

                return (double)this.EffectiveTrackArea.Height / (double)count;
            }
        }

        #endregion StepDistanceEnd

        #region StepDistanceStart

        /// <summary>
        /// Pixels per value from Min up to the midpoint, or across the whole range when there is no
        /// midpoint. With a midpoint the count is doubled so that the midpoint lands halfway along
        /// the track: min 0, midpoint 20 and width 200 give a count of 40 and a step of 5, placing
        /// value 20 at 100 pixels. Without a midpoint, min 0, max 100 and width 200 give a step of
        /// 2. A non-positive count, such as Max at or below Min, gives 0.
        /// </summary>
        private double StepDistanceStart
        {
            get
            {
                int count = 0;
                if (this.TrackBarEditor.HasMidpointSettings && this.TrackBarEditor.MidpointSettings.Value.HasValue)
                    count += 2 * (this.TrackBarEditor.MidpointSettings.Value.Value - this.MinValue);
                else
                    count += this.MaxValue - this.MinValue;

                if (count <= 0)
                    return 0d;

                // The horizontal step uses the width of EffectiveTrackArea, and the vertical step
                // uses its height, so both follow that rectangle's caching.
                if ( this.TrackBarEditor.Orientation == Orientation.Horizontal )
                    return (double)this.EffectiveTrackArea.Width / (double)count;

                return (double)this.EffectiveTrackArea.Height / (double)count;
            }
        }

        #endregion StepDistanceStart
    
        #region ThumbHorizontalNoTheme

        /// <summary>
        /// No-theme horizontal thumb, used by the Standard view style when the thumb is not pressed
        /// or when themed drawing is off.
        /// </summary>
        private Image ThumbHorizontalNoTheme
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.ThumbHorizontalNoTheme); }
        }

        #endregion ThumbHorizontalNoTheme

        #region ThumbHorizontalNoThemePressed

        /// <summary>
        /// No-theme horizontal thumb for the pressed state. Standard style has no hot-track
        /// variant.
        /// </summary>
        private Image ThumbHorizontalNoThemePressed
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.ThumbHorizontalNoThemePressed); }
        }

        #endregion ThumbHorizontalNoThemePressed

        #region ThumbVerticalNoTheme

        /// <summary>
        /// No-theme vertical thumb for the normal and hot states of the Standard view style.
        /// </summary>
        private Image ThumbVerticalNoTheme
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.ThumbVerticalNoTheme); }
        }

        #endregion ThumbVerticalNoTheme

        #region ThumbVerticalNoThemePressed

        /// <summary>
        /// No-theme vertical thumb for the pressed state.
        /// </summary>
        private Image ThumbVerticalNoThemePressed
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.ThumbVerticalNoThemePressed); }
        }

        #endregion ThumbVerticalNoThemePressed

        #region TickmarkArea

        /// <summary>
        /// Combines TrackArea's extent along the axis with the element's full Rect across it,
        /// borders included, so tickmarks can draw on either side of the track. The major and minor
        /// tickmark elements both receive this same rectangle.
        /// </summary>
        private Rectangle TickmarkArea
        {
            get
            {
                Rectangle area = this.TrackArea;
                if ( this.TrackBarEditor.Orientation == Orientation.Horizontal )
                    return new Rectangle(area.X, this.Rect.Y, area.Width, this.Rect.Height);

                return new Rectangle(this.Rect.X, area.Y, this.Rect.Width, area.Height);
            }
        }

        #endregion TickmarkArea

        #region VistaDecrementImageHotTrack

        /// <summary>
        /// Vista images need no scheme switch: one slot per button kind, state and, where relevant,
        /// orientation.
        /// </summary>
        private Image VistaDecrementImageHotTrack
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaDecrementImageHotTrack); }
        }

        #endregion VistaDecrementImageHotTrack

        #region VistaDecrementImageNormal

        /// <summary>
        /// Normal Vista decrement image, used when the button is neither pressed nor hot.
        /// </summary>
        private Image VistaDecrementImageNormal
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaDecrementImageNormal); }
        }

        #endregion VistaDecrementImageNormal

        #region VistaDecrementImagePressed

        /// <summary>
        /// Pressed Vista decrement image. Pressed takes precedence over hot tracking.
        /// </summary>
        private Image VistaDecrementImagePressed
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaDecrementImagePressed); }
        }

        #endregion VistaDecrementImagePressed

        #region VistaIncrementImageHotTrack

        /// <summary>
        /// Hot-track Vista increment image.
        /// </summary>
        private Image VistaIncrementImageHotTrack
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaIncrementImageHotTrack); }
        }

        #endregion VistaIncrementImageHotTrack

        #region VistaIncrementImageNormal

        /// <summary>
        /// Normal Vista increment image.
        /// </summary>
        private Image VistaIncrementImageNormal
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaIncrementImageNormal); }
        }

        #endregion VistaIncrementImageNormal

        #region VistaIncrementImagePressed

        /// <summary>
        /// Pressed Vista increment image.
        /// </summary>
        private Image VistaIncrementImagePressed
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaIncrementImagePressed); }
        }

        #endregion VistaIncrementImagePressed

        #region VistaMaxHorizontalImageHotTrack

        /// <summary>
        /// Hot-track Vista Maximum button image for horizontal track bars.
        /// </summary>
        private Image VistaMaxHorizontalImageHotTrack
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMaxHorizontalImageHotTrack); }
        }

        #endregion VistaMaxHorizontalImageHotTrack

        #region VistaMaxHorizontalImageNormal

        /// <summary>
        /// Normal Vista Maximum button image for horizontal track bars.
        /// </summary>
        private Image VistaMaxHorizontalImageNormal
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMaxHorizontalImageNormal); }
        }

        #endregion VistaMaxHorizontalImageNormal

        #region VistaMaxHorizontalImagePressed

        /// <summary>
        /// Pressed Vista Maximum button image for horizontal track bars.
        /// </summary>
        private Image VistaMaxHorizontalImagePressed
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMaxHorizontalImagePressed); }
        }

        #endregion VistaMaxHorizontalImagePressed

        #region VistaMaxVerticalImageHotTrack

        /// <summary>
        /// Hot-track Vista Maximum button image for vertical track bars.
        /// </summary>
        private Image VistaMaxVerticalImageHotTrack
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMaxVerticalImageHotTrack); }
        }

        #endregion VistaMaxVerticalImageHotTrack

        #region VistaMaxVerticalImageNormal

        /// <summary>
        /// Normal Vista Maximum button image for vertical track bars.
        /// </summary>
        private Image VistaMaxVerticalImageNormal
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMaxVerticalImageNormal); }
        }

        #endregion VistaMaxVerticalImageNormal

        #region VistaMaxVerticalImagePressed

        /// <summary>
        /// Pressed Vista Maximum button image for vertical track bars.
        /// </summary>
        private Image VistaMaxVerticalImagePressed
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMaxVerticalImagePressed); }
        }

        #endregion VistaMaxVerticalImagePressed

        #region VistaMinHorizontalImageHotTrack

        /// <summary>
        /// Hot-track Vista Minimum button image for horizontal track bars.
        /// </summary>
        private Image VistaMinHorizontalImageHotTrack
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMinHorizontalImageHotTrack); }
        }

        #endregion VistaMinHorizontalImageHotTrack

        #region VistaMinHorizontalImageNormal

        /// <summary>
        /// Normal Vista Minimum button image for horizontal track bars.
        /// </summary>
        private Image VistaMinHorizontalImageNormal
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMinHorizontalImageNormal); }
        }

        #endregion VistaMinHorizontalImageNormal

        #region VistaMinHorizontalImagePressed

        /// <summary>
        /// Pressed Vista Minimum button image for horizontal track bars.
        /// </summary>
        private Image VistaMinHorizontalImagePressed
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMinHorizontalImagePressed); }
        }

        #endregion VistaMinHorizontalImagePressed

        #region VistaMinVerticalImageHotTrack

        /// <summary>
        /// Hot-track Vista Minimum button image for vertical track bars.
        /// </summary>
        private Image VistaMinVerticalImageHotTrack
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMinVerticalImageHotTrack); }
        }

        #endregion VistaMinVerticalImageHotTrack

        #region VistaMinVerticalImageNormal

        /// <summary>
        /// Normal Vista Minimum button image for vertical track bars.
        /// </summary>
        private Image VistaMinVerticalImageNormal
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMinVerticalImageNormal); }
        }

        #endregion VistaMinVerticalImageNormal

        #region VistaMinVerticalImagePressed

        /// <summary>
        /// Pressed Vista Minimum button image for vertical track bars.
        /// </summary>
        private Image VistaMinVerticalImagePressed
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaMinVerticalImagePressed); }
        }

        #endregion VistaMinVerticalImagePressed

        #region VistaThumbHotTrackImageHorizontal

        /// <summary>
        /// Hot-track Vista thumb for horizontal track bars; rotated at load when the tickmarks sit
        /// at TopOrLeft.
        /// </summary>
        private Image VistaThumbHotTrackImageHorizontal
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaThumbHotTrackImageHorizontal); }
        }

        #endregion VistaThumbHotTrackImageHorizontal

        #region VistaThumbHotTrackImageVertical

        /// <summary>
        /// Hot-track Vista thumb for vertical track bars; may be mirrored for right-to-left in
        /// ResolveThumbAppearanceDefaults.
        /// </summary>
        private Image VistaThumbHotTrackImageVertical
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaThumbHotTrackImageVertical); }
        }

        #endregion VistaThumbHotTrackImageVertical

        #region VistaThumbNormalImageHorizontal

        /// <summary>
        /// Normal Vista thumb for horizontal track bars.
        /// </summary>
        private Image VistaThumbNormalImageHorizontal
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaThumbNormalImageHorizontal); }
        }

        #endregion VistaThumbNormalImageHorizontal

        #region VistaThumbNormalImageVertical

        /// <summary>
        /// Normal Vista thumb for vertical track bars.
        /// </summary>
        private Image VistaThumbNormalImageVertical
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaThumbNormalImageVertical); }
        }

        #endregion VistaThumbNormalImageVertical

        #region VistaThumbPressedImageHorizontal

        /// <summary>
        /// Pressed Vista thumb for horizontal track bars.
        /// </summary>
        private Image VistaThumbPressedImageHorizontal
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaThumbPressedImageHorizontal); }
        }

        #endregion VistaThumbPressedImageHorizontal

        #region VistaThumbPressedImageVertical

        /// <summary>
        /// Pressed Vista thumb for vertical track bars.
        /// </summary>
        private Image VistaThumbPressedImageVertical
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaThumbPressedImageVertical); }
        }

        #endregion VistaThumbPressedImageVertical

        #region VistaTrackHorizontal

        /// <summary>
        /// Vista horizontal track background, assigned as ImageBackground in
        /// ResolveTrackAppearanceDefaults.
        /// </summary>
        private Image VistaTrackHorizontal
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaTrackHorizontal); }
        }

        #endregion VistaTrackHorizontal

        #region VistaTrackVertical

        /// <summary>
        /// Vista vertical track background.
        /// </summary>
        private Image VistaTrackVertical
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.VistaTrackVertical); }
        }

        #endregion VistaTrackVertical

        #region TrackArea

        /// <summary>
        /// Returns the area where the track is located
        /// </summary>
        internal Rectangle TrackArea
        {
            get
            {
                // Verifies the cached data is up to date.
                this.VerifyCache();

                // Verify whether or not the entire track area has changed in size.
                // Verifies the cached values are updated if the track area's rect
                //  has changed since the last call.
                if (this.Rect != this.lastCachedRect)
                    this.ResetCache();

                // Return the cached value if it's valid
                if (this.cachedTrackArea != Rectangle.Empty)
                    return this.cachedTrackArea;

                // Actually calculate the TrackArea rect
                Rectangle inset = this.RectInsideBorders;
                // An empty inner rectangle is returned without being cached. Because Empty is also
                // the cache marker, the next call computes again.
                if (inset == Rectangle.Empty)
                    return inset;

                // The Rect for clickable middle portion of the TrackBar is the inset rect, minus 
                // half the buttonsize, and minus the tick mark areas, and the track size itself.
                Size padding;
                // The owner's padding is removed on both sides along both axes.
                Owner.GetPadding(this.OwnerContext, out padding);

                bool horizontal = this.TrackBarEditor.Orientation == Orientation.Horizontal;
                Size buttonSize = this.TrackBarEditor.ButtonSettings.ButtonSizeResolved;
                int buttonExtent = this.TrackBarEditor.Orientation == Orientation.Horizontal ? buttonSize.Width : buttonSize.Height;
                int spacing = this.TrackBarEditor.ButtonSettings.ButtonSpacing;
                bool showIncrements = this.TrackBarEditor.ButtonSettings.ShowIncrementButtonsResolved;
                bool showMinMax = this.TrackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved;
                TrackBarButtonLocation location = this.TrackBarEditor.ButtonSettings.ButtonLocationResolved;

                // Space reserved for buttons before and after the track. Horizontally, the first
                // extent is on the left and the last on the right. Vertically, the last extent is
                // added at the top and the first is removed at the bottom, matching
                // PositionButtons, which places Near buttons below the track and Far buttons above
                // it. Each button takes its extent plus the spacing.
                int firstTrackExtent = 0;
                int lastTrackExtent = 0;
                switch (location)
                {
                    // Near puts all reserved space before the track. For example, with both button
                    // pairs, extent 15 and spacing 2, the reservation is 2*17 + 2*17 = 68 pixels.
                    case TrackBarButtonLocation.Near:
                        if (showMinMax)
                            firstTrackExtent += 2 * (buttonExtent + spacing);

                        if (showIncrements)
                            firstTrackExtent += 2 * (buttonExtent + spacing);

                        break;
                    // Far puts the same total after the track instead.
                    case TrackBarButtonLocation.Far:
                        if (showMinMax)
                            lastTrackExtent += 2 * (buttonExtent + spacing);

                        if (showIncrements)
                            lastTrackExtent += 2 * (buttonExtent + spacing);

                        break;
                    // Split reserves one button of each shown pair per side. In the same example
                    // that is 17 + 17 = 34 pixels on each side.
                    case TrackBarButtonLocation.Split:
                        if (showMinMax)
                        {
                            firstTrackExtent += buttonExtent + spacing;
                            lastTrackExtent += buttonExtent + spacing;
                        }

                        if (showIncrements)
                        {
                            firstTrackExtent += buttonExtent + spacing;
                            lastTrackExtent += buttonExtent + spacing;
                        }

                        break;
                }

                // The cross-axis size comes from the editor's preferred thickness, not from the
                // inner rectangle, so a taller element does not make the track area thicker.
                int trackBreadth = this.TrackBarEditor.CalculatePreferredThickness();
                if (horizontal)
                {
                    // Example: inset (0,0,200,30), padding (2,2) and Split with all buttons (34 on
                    // each side) give X = 0+2+34 = 36, Y = 2, width = 200 - (4 + 68) = 128, and
                    // height = preferred thickness - 4.
                    this.cachedTrackArea = new Rectangle(inset.Left + padding.Width + firstTrackExtent, inset.Y + padding.Height,
                        inset.Width - (2 * padding.Width + (firstTrackExtent + lastTrackExtent)), trackBreadth - (2 * padding.Height));
                }
                else
                {
                    // The vertical layout starts below the top reservation, and the button space
                    // is removed from the height rather than the width.
                    this.cachedTrackArea = new Rectangle(inset.X + padding.Width, inset.Top + padding.Height + lastTrackExtent,
                        trackBreadth - (2 * padding.Width), inset.Height - (2 * padding.Height + (firstTrackExtent + lastTrackExtent)));
                }

                // Recording Rect here lets later calls skip the computation until Rect changes or
                // a reset occurs.
                this.lastCachedRect = this.Rect;
                return this.cachedTrackArea;
            }
        }

        #endregion TrackArea

        #region TrackRect

        /// <summary>
        /// Returns the dimensions of the track rect (the rect over which the thumb slides).
        /// Note: this is not the same as the TrackArea, which is used for hit checking
        /// </summary>
        internal Rectangle TrackRect
        {
            // The bar the thumb slides over, TrackThicknessResolved thick, pushed below the track
            // area's top (or right of its left edge when vertical) by upperExtent. upperExtent
            // starts as the largest tickmark extent above or left of the track, reduced by half
            // the track thickness when that tickmark set is visible at TopOrLeft or Both. It is
            // then raised if needed so that half a button and the thumb's upper part fit around
            // the track's center line.
            get
            {
                Rectangle area = this.TrackArea;
                int thickness = this.TrackBarEditor.TrackThicknessResolved;
                double halfThickness = (double)thickness / 2.0;

                // Respecting the logical position
                TickmarkType type;
                // The out type reports which tickmark set produced the extent, so the
                // half-thickness correction checks that set's own visibility and location.
                int upperExtent = this.TrackBarEditor.GetLargestUpperTickmarkExtent(out type);
                if (upperExtent > 0)
                {
                    TickmarkLocation location;
                    switch (type)
                    {
                        case TickmarkType.Major:
                            location = this.TrackBarEditor.TickmarkSettingsMajor.LocationResolved;
                            if (this.TrackBarEditor.TickmarkSettingsMajor.VisibleResolved &&
                                (location == TickmarkLocation.TopOrLeft || location == TickmarkLocation.Both))
                                upperExtent -= (int)halfThickness;
                            break;
                        case TickmarkType.Minor:
                            location = this.TrackBarEditor.TickmarkSettingsMinor.LocationResolved;
                            if (this.TrackBarEditor.TickmarkSettingsMinor.VisibleResolved &&
                                (location == TickmarkLocation.TopOrLeft || location == TickmarkLocation.Both))
                                upperExtent -= (int)halfThickness;
                            break;
                        case TickmarkType.Midpoint:
                            location = this.TrackBarEditor.MidpointSettings.LocationResolved;
                            if (this.TrackBarEditor.MidpointSettings.VisibleResolved &&
                                (location == TickmarkLocation.TopOrLeft || location == TickmarkLocation.Both))
                                upperExtent -= (int)halfThickness;

                            break;
                    }
                }

                Rectangle result;
                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    if (this.TrackBarEditor.ButtonSettings.ShowIncrementButtonsResolved || this.TrackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved)
                    { // increments are showing
                        double half = (double)this.TrackBarEditor.ButtonSettings.ButtonSizeResolved.Height / 2.0;
                        // Example: thickness 4 (half 2.0) and button height 15 (half 7.5) give
                        // Math.Round(5.5) = 6, using .NET's default round-half-to-even. A thumb
                        // upper extent of 10 then gives max(10 - 2, 6) = 8, so the bar starts 8
                        // pixels below the track area's top.
                        upperExtent = Math.Max(upperExtent, (int)Math.Round(half - halfThickness));
                    }
                    upperExtent = Math.Max(this.TrackBarEditor.GetUpperThumbExtent() - (int)halfThickness, upperExtent);
                    result = new Rectangle(area.X, area.Y + upperExtent, area.Width, thickness);
                }
                else
                {
                    if (this.TrackBarEditor.ButtonSettings.ShowIncrementButtonsResolved || this.TrackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved)
                    { // increments are showing
                        double half = (double)this.TrackBarEditor.ButtonSettings.ButtonSizeResolved.Width / 2.0;
                        // In vertical layout the button width plays the role of the height, and
                        // the offset shifts the bar along X.
                        upperExtent = Math.Max(upperExtent, (int)Math.Round(half - halfThickness));
                    }
                    upperExtent = Math.Max(this.TrackBarEditor.GetUpperThumbExtent() - (int)halfThickness, upperExtent);
                    result = new Rectangle(area.X + upperExtent, area.Y, thickness, area.Height);
                }
                return result;
            }
        }

        #endregion TrackRect

        #region TrackBarEditor

        /// <summary>
        /// A hard cast of Editor. Many members depend on it, so this element requires its editor to
        /// be a TrackBarEditor.
        /// </summary>
        internal TrackBarEditor TrackBarEditor
        {
            get { return (TrackBarEditor)this.Editor; }
        }

        #endregion TrackBarEditor

        #region PositionButtons

        /// <summary>
        /// Positions the buttons within the allocated space.
        /// </summary>
        private void PositionButtons(List<TrackBarButtonUIElement> buttons)
        {
            // Places the list built by PositionChildElements (Minimum, Decrement, Increment,
            // Maximum when all are shown) and adds each button to ChildElements. Buttons are
            // centered across the track on TrackRect's center line and stepped along the axis by
            // button extent plus spacing, starting either at the inner edge or just past the track
            // area. This mirrors the space TrackArea reserved. A null or empty list does nothing.
            if (buttons == null || buttons.Count == 0)
                return;

            Size padding;
            Owner.GetPadding(this.OwnerContext, out padding);

            int spacing = this.TrackBarEditor.ButtonSettings.ButtonSpacing;
            Size buttonSize = this.TrackBarEditor.ButtonSettings.ButtonSizeResolved;
            int buttonExtent = this.TrackBarEditor.Orientation == Orientation.Horizontal ? buttonSize.Width : buttonSize.Height;
            Rectangle inset = this.RectInsideBorders;
            Rectangle trackRect = this.TrackRect;
            Orientation orientation = this.TrackBarEditor.Orientation;
            // Center of the track bar minus half a button. For example, TrackRect Y 10 with height
            // 4 and a button 15 high gives 12 - 7 = 5.
            int centeredX = trackRect.X + trackRect.Width / 2 - buttonSize.Width / 2;
            int centeredY = trackRect.Y + trackRect.Height / 2 - buttonSize.Height / 2;
            Rectangle trackArea = this.TrackArea;

            TrackBarButtonLocation buttonLocation = this.TrackBarEditor.ButtonSettings.ButtonLocationResolved;
            switch (buttonLocation)
            {
                case TrackBarButtonLocation.Near:
                    if (orientation == Orientation.Horizontal)
                    { // place buttons to the left
                        // The first button sits at the left inner edge. With padding 2, extent 15
                        // and spacing 2, the four buttons get x = 2, 19, 36 and 53.
                        for (int elementIndex = 0; elementIndex < buttons.Count; elementIndex++)
                        {
                            buttons[elementIndex].Rect = new Rectangle(
                                inset.X + padding.Width + elementIndex * (buttonExtent + spacing),
                                centeredY, buttonSize.Width, buttonSize.Height);

                            this.ChildElements.Add(buttons[elementIndex]);
                        }
                    }
                    else
                    { // place buttons below
                        // Iterating backward with offset count - i - 1 puts the last button
                        // (Maximum) directly below the track and the first (Minimum) furthest
                        // down.
                        for (int elementIndex = buttons.Count - 1; elementIndex >= 0; elementIndex--)
                        {
                            buttons[elementIndex].Rect = new Rectangle(
                                centeredX,
                                trackArea.Bottom + spacing + (buttons.Count - elementIndex - 1) * (buttonExtent + spacing),
                                buttonSize.Width, buttonSize.Height);

                            this.ChildElements.Add(buttons[elementIndex]);
                        }
                    }
                    break;
                case TrackBarButtonLocation.Far:
                    if (orientation == Orientation.Horizontal)
                    { // place buttons to the right
                        for (int elementIndex = 0; elementIndex < buttons.Count; elementIndex++)
                        {
                            // The first button sits just right of the track area, so Minimum is
                            // nearest the track and Maximum is at the far right.
                            buttons[elementIndex].Rect = new Rectangle(
                                trackArea.Right + spacing + elementIndex * (buttonExtent + spacing), centeredY,
                                buttonSize.Width, buttonSize.Height);

                            this.ChildElements.Add(buttons[elementIndex]);
                        }
                    }
                    else
                    { // place buttons above
                        for (int elementIndex = buttons.Count - 1; elementIndex >= 0; elementIndex--)
                        {
                            // Counted from the top inner edge: Maximum sits at the top (offset 0)
                            // and Minimum lowest, directly above the track.
                            buttons[elementIndex].Rect = new Rectangle(
                                 centeredX,
                                 inset.Y + padding.Height + (buttons.Count - elementIndex - 1) * (buttonExtent + spacing),
                                 buttonSize.Width, buttonSize.Height);

                            this.ChildElements.Add(buttons[elementIndex]);
                        }
                    }
                    break;
                case TrackBarButtonLocation.Split:
                    // PositionChildElements adds buttons in pairs, so the count is 2 or 4 and each
                    // side gets the same number.
                    int half = buttons.Count / 2;
                    if (orientation == Orientation.Horizontal)
                    { // place buttons to the left and right
                        for (int elementIndex = 0; elementIndex < buttons.Count; elementIndex++)
                        {
                            // The first half of the list goes left from the inner edge and the
                            // rest right of the track. With four buttons, Min and Dec are on the
                            // left and Inc and Max on the right; with two, one button goes on each
                            // side.
                            int offset = elementIndex < half ? elementIndex : elementIndex - half;
                            int startX = elementIndex < half
                                ? inset.X + padding.Width
                                : trackArea.Right + spacing;

                            buttons[elementIndex].Rect = new Rectangle(
                                startX + offset * (buttonExtent + spacing), centeredY,
                                buttonSize.Width, buttonSize.Height);

                            this.ChildElements.Add(buttons[elementIndex]);
                        }
                    }
                    else
                    { // place buttons above and below
                        for (int elementIndex = buttons.Count - 1; elementIndex >= 0; elementIndex--)
                        {
                            // Buttons with an index of at least half go above the track, counted
                            // from the top (Max at offset 0, Inc at 1). The others start just
                            // below the track (Dec at offset 0, Min at 1).
                            int offset = elementIndex >= half ? buttons.Count - elementIndex - 1 : half - elementIndex - 1;
                            int startY = elementIndex >= half
                                ? inset.Y + padding.Height
                                : trackArea.Bottom + spacing;

                            buttons[elementIndex].Rect = new Rectangle(
                                 centeredX,
                                 startY + offset * (buttonExtent + spacing),
                                 buttonSize.Width, buttonSize.Height);

                            this.ChildElements.Add(buttons[elementIndex]);
                        }
                    }
                    break;
            }
        }

        #endregion PositionButtons

        #region VerifyCache

        private void VerifyCache()
        {
            // A hard cast like the TrackBarEditor property. Any difference from the recorded
            // version, in either direction, triggers ResetCache, which records the new version.
            TrackBarEditor editor = (TrackBarEditor)this.Editor;

            if (this.lastEditorVersion != editor.EmbeddableElementCacheVersion)
                this.ResetCache();
        }

        #endregion VerifyCache

        #endregion Private Methods

        #region Internal Methods

        #region HookOwningControlOnMouseWheel

        /// <summary>
        /// Pass unhook as false to attach and true to detach. The owning control is looked up on
        /// each call; when the owner has none, nothing happens and the flag keeps its value.
        /// Detaching builds a new delegate, which still removes the attached one because delegates
        /// with the same target and method compare equal. Removing a handler that is not attached
        /// leaves the event unchanged.
        /// </summary>
        internal void HookOwningControlOnMouseWheel(bool unhook)
        {
            if (this.Owner.GetControl(this.OwnerContext) == null)
                return;

            if (!unhook)
            {
                // Attaching twice would run the handler twice per wheel event.
                // OnBeforeEnterEditMode prevents that through haveHookedOnMouseWheel.
                this.Owner.GetControl(this.OwnerContext).MouseWheel += new MouseEventHandler(OnOwningControlMouseWheel);
                this.haveHookedOnMouseWheel = true;
            }
            else
            {
                this.Owner.GetControl(this.OwnerContext).MouseWheel -= new MouseEventHandler(OnOwningControlMouseWheel);
                this.haveHookedOnMouseWheel = false;
            }
        }

        #endregion HookOwningControlOnMouseWheel

        #region IsDefaultNonThemeImage

        /// <summary>
        /// Returns true if the image passed in is the image that the control uses by default,
        /// when no theme is active.
        /// </summary>
        internal bool IsDefaultNonThemeImage(Image image)
        {
            // Compares references against the ten no-theme slots only: six buttons and four
            // thumbs. A slot that is not loaded never matches, nor does a separately loaded copy
            // of the same picture. After ResetCache, images handed out earlier no longer match.
            return
                (this.cachedBitmaps[(int)CachedBitmapIndex.DecrementImageNoTheme] != null && this.cachedBitmaps[(int)CachedBitmapIndex.DecrementImageNoTheme] == image) ||
                (this.cachedBitmaps[(int)CachedBitmapIndex.IncrementImageNoTheme] != null && this.cachedBitmaps[(int)CachedBitmapIndex.IncrementImageNoTheme] == image) ||
                (this.cachedBitmaps[(int)CachedBitmapIndex.MaxHorizontalImageNoTheme] != null && this.cachedBitmaps[(int)CachedBitmapIndex.MaxHorizontalImageNoTheme] == image) ||
                (this.cachedBitmaps[(int)CachedBitmapIndex.MaxVerticalImageNoTheme] != null && this.cachedBitmaps[(int)CachedBitmapIndex.MaxVerticalImageNoTheme] == image) ||
                (this.cachedBitmaps[(int)CachedBitmapIndex.MinHorizontalImageNoTheme] != null && this.cachedBitmaps[(int)CachedBitmapIndex.MinHorizontalImageNoTheme] == image) ||
                (this.cachedBitmaps[(int)CachedBitmapIndex.MinVerticalImageNoTheme] != null && this.cachedBitmaps[(int)CachedBitmapIndex.MinVerticalImageNoTheme] == image) ||
                (this.cachedBitmaps[(int)CachedBitmapIndex.ThumbHorizontalNoTheme] != null && this.cachedBitmaps[(int)CachedBitmapIndex.ThumbHorizontalNoTheme] == image) ||
                (this.cachedBitmaps[(int)CachedBitmapIndex.ThumbHorizontalNoThemePressed] != null && this.cachedBitmaps[(int)CachedBitmapIndex.ThumbHorizontalNoThemePressed] == image) ||
                (this.cachedBitmaps[(int)CachedBitmapIndex.ThumbVerticalNoTheme] != null && this.cachedBitmaps[(int)CachedBitmapIndex.ThumbVerticalNoTheme] == image) ||
                (this.cachedBitmaps[(int)CachedBitmapIndex.ThumbVerticalNoThemePressed] != null && this.cachedBitmaps[(int)CachedBitmapIndex.ThumbVerticalNoThemePressed] == image);
        }

        #endregion IsDefaultNonThemeImage

        #region OnTrackMouseDown

        /// <summary>
        /// Actions performed when the mouse is clicked over the track area
        /// </summary>
        /// <param name="location">Mouse down location</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502")]
        internal bool OnTrackMouseDown(Point location)
        {
            // The location is mirrored for right-to-left and divided by the zoom factor before the
            // hit test, so it is in the same space as TrackArea.
            bool rtl = RightToLeftResolved;
            if (rtl)
                UIElementDrawParams.MirrorPoint(this.TrackArea, ref location);

            ControlUIElementBase controlElement = this.ControlElement;
            float zoom = controlElement != null ? controlElement.ZoomFactor : 1f;
            // For example, with zoom 1.25 a click at x 100 becomes x 80.
            location.X = (int)(Math.Round(location.X * (1f / zoom)));
            location.Y = (int)(Math.Round(location.Y * (1f / zoom)));

            // No action if the click was not in the TrackArea
            if (this.TrackBarEditor.ElementBeingEdited != this || !this.TrackArea.Contains(location))
                return false;

            // if the element was clicked while in edit mode, focus the control
            if (controlElement != null && controlElement.Control != null &&
                controlElement.Control.CanSelect && !controlElement.Control.Focused && !controlElement.Control.ContainsFocus)
                OnControlFocus(controlElement);

            int min = this.TrackBarEditor.Orientation == Orientation.Horizontal
                ? this.EffectiveTrackArea.X + this.AdditionalTrackExtentMin
                : this.EffectiveTrackArea.Y + this.AdditionalTrackExtentMax;

            int value, logicalOffset;
            // Without a usable value, or when the action is SetValue, the click sets the value
            // under the pointer directly through GetValueFromPoint, with Track as the source.
            if ((this.EditorValue == null) || (this.EditorValue == DBNull.Value) ||
                this.TrackBarEditor.TrackClickActionResolved == TrackClickAction.SetValue)
            {
                value = this.GetValueFromPoint(location);
                this.TrackBarEditor.SetEditorValueWithEvents(value, TrackBarActionSource.Track);
                return true;
            }

            // Retrieve the screen location for the point, and normalize it to the logical thumb offset.
            bool increment;
            // This path is reached only when EditorValue is an int within range, so the editor's
            // value can be cast. The position is unmirrored, because the location was already
            // mirrored above.
            logicalOffset = this.GetPointFromValueInternal((int)this.TrackBarEditor.EditorValue, false);
            if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
            {
                logicalOffset += this.TrackArea.X;
                // Horizontally, a click to the right of the thumb's logical position increments.
                increment = logicalOffset < location.X;
            }
            else
            {
                // Vertically, positions grow downward while values grow upward, so a click above
                // the thumb (smaller Y) increments.
                logicalOffset += ( this.TrackArea.Y - 1);
                increment = logicalOffset > location.Y;
            }

            // Returns the result of PerformAction for large or small changes. Any other click
            // action returns false.
            switch (this.TrackBarEditor.TrackClickActionResolved)
            {
                case TrackClickAction.UseLargeChange:
                    return this.TrackBarEditor.PerformAction(increment ? TrackBarAction.LargeIncrement : TrackBarAction.LargeDecrement, TrackBarActionSource.Track);
                case TrackClickAction.UseSmallChange:
                    return this.TrackBarEditor.PerformAction(increment ? TrackBarAction.SmallIncrement : TrackBarAction.SmallDecrement, TrackBarActionSource.Track);
            }

            return false;
        }

        #endregion OnTrackMouseDown

        #region ResetCache

        internal void ResetCache()
        {
            // Empties both computed rectangles, all bitmap and stream slots and the flipped
            // thumbs, then records the editor's current version so VerifyCache stays quiet until
            // that version changes again. lastCachedRect is left as it was. Callers include the
            // Rect setter, VerifyCache, TrackArea and EffectiveTrackArea.
            this.cachedTrackArea = Rectangle.Empty;
            this.cachedEffectiveTrackArea = Rectangle.Empty;

            // Clearing the slots makes every image getter reload its resource on the next request.
            if (this.cachedBitmaps != null)
                Array.Clear(this.cachedBitmaps, 0, (int)CachedBitmapIndex.NextPosition);

            if (this.cachedBitmapStreams != null)
                Array.Clear(this.cachedBitmapStreams, 0, (int)CachedBitmapIndex.NextPosition);

            this.flippedThumbImages.Clear();

            TrackBarEditor editor = (TrackBarEditor)this.Editor;
            this.lastEditorVersion = editor.EmbeddableElementCacheVersion;
        }

        #endregion ResetCache

        #endregion Internal Methods

        #region Public Methods

        #region GetPointFromValue

        /// <summary>
        /// Public form of the conversion. It applies right-to-left mirroring around TrackArea on
        /// the horizontal path; the vertical path has no mirroring.
        /// </summary>
        public int GetPointFromValue(int value)
        {
            return this.GetPointFromValueInternal(value, true);
        }

        #endregion GetPointFromValue
        
        #region GetPointFromValueInternal

        /// <summary>
        /// Returns a position relative to the start of EffectiveTrackArea, or -1 for values below
        /// MinValue. Horizontally it is round(base + distance * step), minus 1 when positive: with
        /// no midpoint, min 0, max 100 and width 200, value 30 gives 60 and then 59, and value 0
        /// gives 0. Vertically it is measured from the top, with Max at 0 and Min at the height:
        /// with height 200, value 30 gives 140.
        /// </summary>
        internal int GetPointFromValueInternal(int value, bool displayPosition = false)
        {
            int extraneous = value - this.MinValue;
            if (extraneous < 0)
                return -1;

            int baseValue = 0;
            double stepDistance;
            // Above the midpoint, the position is the midpoint's own position plus the distance
            // beyond it at StepDistanceEnd. With min 0, max 100, midpoint 20 and width 200, the
            // midpoint maps to 99, and value 60 gives round(99 + 40*1.25) = 149, then 148.
            if (this.TrackBarEditor.HasMidpoint)
            {
                if (value <= this.TrackBarEditor.MidpointSettings.Value.Value)
                {
                    stepDistance = this.StepDistanceStart;
                }
                else
                {
                    int midpoint = this.TrackBarEditor.MidpointSettings.Value.Value;
                    // The recursion ends after one level, because the midpoint value itself takes
                    // the value-at-or-below-midpoint branch.
                    baseValue = this.GetPointFromValueInternal(this.TrackBarEditor.MidpointSettings.Value.Value, false);
                    stepDistance = this.StepDistanceEnd;
                    extraneous = value - midpoint;
                }
            }
            else
            {
                stepDistance = this.StepDistanceStart;
            }

            Rectangle rect = this.EffectiveTrackArea;
            if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
            {
                int result = (int)Math.Round(baseValue + extraneous * stepDistance);
                // Align the thumb with the focus rect.
                if (result > 0)
                    result--;

                // Only GetPointFromValue passes true. Internal callers want unmirrored logical
                // offsets.
                if (displayPosition)
                {
                    bool rtl = RightToLeftResolved;
                    if (rtl)
                        UIElementDrawParams.MirrorPoint(this.TrackArea, ref result);
                }
                return result;
            }
            // Vertical example with a midpoint: height 200 and midpoint 20 put the midpoint at 200
            // - 100 = 100, and value 60 gives round(200 - 100 - 40*1.25) = 50. The vertical path
            // ignores displayPosition.
            return (int)Math.Round(rect.Height - baseValue - extraneous * stepDistance);
        }

        #endregion GetPointFromValueInternal

        #region GetValueFromPoint

        /// <summary>
        /// Return a value based on a point in the coordinate space of the track element.
        /// </summary>
        public int GetValueFromPoint(Point location)
        {
            // Measures the location from the start of EffectiveTrackArea along the active axis, in
            // the same coordinates as that rectangle.
            return this.GetValueFromPoint(location, this.TrackBarEditor.Orientation == Orientation.Horizontal ? this.EffectiveTrackArea.X : this.EffectiveTrackArea.Y);
        }

        #endregion GetValueFromPoint

        #region GetValueFromPoint

        /// <summary>
        /// Subtracts offset, then clamps: horizontally, at or before the start gives Min and at or
        /// past the width gives Max; vertically, at or above the top gives Max and at or below the
        /// height gives Min. Otherwise the distance is divided by the step, rounded half to even,
        /// and Min is added back. With a step of 2, locations 61 and 63 give round(30.5) = 30 and
        /// round(31.5) = 32.
        /// </summary>
        internal int GetValueFromPoint(Point location, int offset)
        {
            Orientation orientation = this.TrackBarEditor.Orientation;
            double stepDistance;
            int value, extraneous = 0;

            Rectangle rect = this.EffectiveTrackArea;
            if (orientation == Orientation.Horizontal)
            {
                int loc = location.X - offset;
                if (loc <= 0)
                    return this.MinValue;

                if (loc >= rect.Width)
                    return this.MaxValue;

                // Past the midpoint's position, the distance is measured from it at
                // StepDistanceEnd and counted from the midpoint value. With min 0, midpoint 20,
                // width 200 and the midpoint at 99, location 149 gives 50/1.25 = 40, so the value
                // is 20 + 40 = 60.
                if (this.TrackBarEditor.HasMidpoint)
                {
                    int midpoint = this.TrackBarEditor.MidpointSettings.Value.Value;
                    int midpointLoc = this.GetPointFromValueInternal(midpoint, false);
                    if (loc <= midpointLoc)
                    {
                        stepDistance = this.StepDistanceStart;
                    }
                    else
                    {
                        loc -= midpointLoc;
                        stepDistance = this.StepDistanceEnd;
                        extraneous = midpoint - this.MinValue;
                    }
                }
                else
                {
                    stepDistance = this.StepDistanceStart;
                }
                value = extraneous + (int)Math.Round(loc / stepDistance);
            }
            else
            {
                int loc = location.Y - offset;
                if (loc <= 0)
                    return this.MaxValue;

                if (loc >= rect.Height)
                    return this.MinValue;

                // Positions at or above the midpoint (smaller loc) hold values above it. With the
                // midpoint at 100 on a height of 200, loc 50 becomes 150 and gives (200-150)/1.25
                // = 40, so 60. A loc of 150 below the midpoint gives (200-150)/5 = 10.
                if (this.TrackBarEditor.HasMidpoint)
                {
                    int midpoint = this.TrackBarEditor.MidpointSettings.Value.Value;
                    int midpointLoc = this.GetPointFromValueInternal(midpoint, false);
                    if (loc <= midpointLoc)
                    {
                        loc += midpointLoc;
                        stepDistance = this.StepDistanceEnd;
                        extraneous = midpoint - this.MinValue;
                    }
                    else
                    {
                        stepDistance = this.StepDistanceStart;
                    }
                }
                else
                {
                    stepDistance = this.StepDistanceStart;
                }

                value = extraneous + (int)Math.Round((rect.Height - loc) / stepDistance);
            }

            // Both axes compute an offset from Min, so Min is added once here.
            return value + this.MinValue;
        }

        #endregion GetValueFromPoint

        #region ResolveButtonAppearance

        public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState, Infragistics.Win.AppStyling.UIRole role, TrackBarButtonType type)
        {
            // Pressed wins over hot: a button that is both under the mouse and pressed resolves
            // with the Pressed role state.
            bool hot = (buttonState & UIElementButtonState.MouseOver) != 0;
            bool pressed = (buttonState & UIElementButtonState.MouseDown) != 0;

            // determine role state
            RoleState roleState = RoleState.Normal;
            if (pressed)
                roleState = RoleState.Pressed;
            else if (hot)
                roleState = RoleState.HotTracked;

            // Role styling runs before or after the control-level sources, as the resolution order
            // allows. The defaults always run last.
            ResolutionOrderInfo roleResolution = GetResolutionOrder();

            if (roleResolution.UseStyleBefore)
            {
                if (role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, roleState);
            }

            if (roleResolution.UseControlInfo)
            {
                // The owner resolves the Button area first. Then, only when button settings exist,
                // the editor's settings for this button type are applied.
                this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Button, hot);

                if (this.TrackBarEditor.HasButtonSettings)
                    this.TrackBarEditor.ButtonSettings.ResolveAppearance(ref appearance, ref requestedProps, buttonState, type);
            }

            if (roleResolution.UseStyleAfter)
            {
                if (role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, roleState);
            }

            // The defaults touch only properties that are still requested and not yet set.
            this.ResolveButtonAppearanceDefaults(ref appearance, ref requestedProps, type, pressed, hot);
        }

        #endregion ResolveButtonAppearance

        #region ResolveButtonAppearanceDefaults

        /// <summary>
        /// Per view style: Office2007 and Vista choose images by state, while Standard uses one
        /// image per button kind. The Maximum and Minimum buttons also choose art by orientation.
        /// Other view styles add nothing. Each assignment clears its request bit with ^=, which
        /// works as a clear only because the guard has just confirmed the bit is set. For example,
        /// Image|ImageHAlign becomes ImageHAlign once the image is chosen.
        /// </summary>
        internal void ResolveButtonAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TrackBarButtonType buttonType, bool isPressed, bool isHotTracked)
        {
            bool horizontal = this.TrackBarEditor.Orientation == Orientation.Horizontal;
            switch (this.TrackBarEditor.ViewStyleResolved)
            {
           
                case TrackBarViewStyle.Office2007:
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Color.Transparent;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                    {
                        switch (buttonType)
                        {
                            case TrackBarButtonType.Decrement:
                                if (isPressed)
                                    appearance.Image = this.Office2007DecrementImagePressed;
                                else if (isHotTracked)
                                    appearance.Image = this.Office2007DecrementImageHotTrack;
                                else
                                    appearance.Image = this.Office2007DecrementImageNormal;

                                break;
                            case TrackBarButtonType.Increment:
                                if (isPressed)
                                    appearance.Image = this.Office2007IncrementImagePressed;
                                else if (isHotTracked)
                                    appearance.Image = this.Office2007IncrementImageHotTrack;
                                else
                                    appearance.Image = this.Office2007IncrementImageNormal;

                                break;
                            case TrackBarButtonType.Maximum:
                                if (isPressed)
                                {
                                    if (horizontal)
                                        appearance.Image = this.Office2007MaxHorizontalImagePressed;
                                    else
                                        appearance.Image = this.Office2007MaxVerticalImagePressed;
                                }
                                else if (isHotTracked)
                                {
                                    if (horizontal)
                                        appearance.Image = this.Office2007MaxHorizontalImageHotTrack;
                                    else
                                        appearance.Image = this.Office2007MaxVerticalImageHotTrack;
                                }
                                else
                                {
                                    if (horizontal)
                                        appearance.Image = this.Office2007MaxHorizontalImageNormal;
                                    else
                                        appearance.Image = this.Office2007MaxVerticalImageNormal;
                                }
                                break;
                            case TrackBarButtonType.Minimum:
                                if (isPressed)
                                {
                                    if (horizontal)
                                        appearance.Image = this.Office2007MinHorizontalImagePressed;
                                    else
                                        appearance.Image = this.Office2007MinVerticalImagePressed;
                                }
                                else if (isHotTracked)
                                {
                                    if (horizontal)
                                        appearance.Image = this.Office2007MinHorizontalImageHotTrack;
                                    else
                                        appearance.Image = this.Office2007MinVerticalImageHotTrack;
                                }
                                else
                                {
                                    if (horizontal)
                                        appearance.Image = this.Office2007MinHorizontalImageNormal;
                                    else
                                        appearance.Image = this.Office2007MinVerticalImageNormal;
                                }
                                break;
                        }
                        // The bit is cleared even when the getter returned null for an unknown
                        // Office2007 scheme, so a null image counts as resolved.
                        requestedProps ^= AppearancePropFlags.Image;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                    {
                        appearance.ImageHAlign = HAlign.Center;
                        requestedProps ^= AppearancePropFlags.ImageHAlign;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                    {
                        appearance.ImageVAlign = VAlign.Middle;
                        requestedProps ^= AppearancePropFlags.ImageVAlign;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                    }

                    break;

                case TrackBarViewStyle.Standard:
                    // Standard supplies neither a BackColor nor a ThemedElementAlpha default for
                    // buttons, and its image does not vary with state.
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                    {
                        switch (buttonType)
                        {
                            case TrackBarButtonType.Decrement:
                                appearance.Image = this.DecrementImageNoTheme;
                                break;
                            case TrackBarButtonType.Increment:
                                appearance.Image = this.IncrementImageNoTheme;
                                break;
                            case TrackBarButtonType.Maximum:
                                if (horizontal)
                                    appearance.Image = this.MaxHorizontalImageNoTheme;
                                else
                                    appearance.Image = this.MaxVerticalImageNoTheme;
                                break;
                            case TrackBarButtonType.Minimum:
                                if (horizontal)
                                    appearance.Image = this.MinHorizontalImageNoTheme;
                                else
                                    appearance.Image = this.MinVerticalImageNoTheme;
                                break;
                        }
                        requestedProps ^= AppearancePropFlags.Image;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                    {
                        appearance.ImageHAlign = HAlign.Center;
                        requestedProps ^= AppearancePropFlags.ImageHAlign;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                    {
                        appearance.ImageVAlign = VAlign.Middle;
                        requestedProps ^= AppearancePropFlags.ImageVAlign;
                    }

                    break;

                // Vista mirrors the Office2007 branch, apart from the BackColor default, which
                // only Office2007 sets here.
                case TrackBarViewStyle.Vista:
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                    {
                        switch (buttonType)
                        {
                            case TrackBarButtonType.Decrement:
                                if (isPressed)
                                    appearance.Image = this.VistaDecrementImagePressed;
                                else if (isHotTracked)
                                    appearance.Image = this.VistaDecrementImageHotTrack;
                                else
                                    appearance.Image = this.VistaDecrementImageNormal;

                                break;
                            case TrackBarButtonType.Increment:
                                if (isPressed)
                                    appearance.Image = this.VistaIncrementImagePressed;
                                else if (isHotTracked)
                                    appearance.Image = this.VistaIncrementImageHotTrack;
                                else
                                    appearance.Image = this.VistaIncrementImageNormal;

                                break;
                            case TrackBarButtonType.Maximum:
                                if (isPressed)
                                {
                                    if (horizontal)
                                        appearance.Image = this.VistaMaxHorizontalImagePressed;
                                    else
                                        appearance.Image = this.VistaMaxVerticalImagePressed;
                                }
                                else if (isHotTracked)
                                {
                                    if (horizontal)
                                        appearance.Image = this.VistaMaxHorizontalImageHotTrack;
                                    else
                                        appearance.Image = this.VistaMaxVerticalImageHotTrack;
                                }
                                else
                                {
                                    if (horizontal)
                                        appearance.Image = this.VistaMaxHorizontalImageNormal;
                                    else
                                        appearance.Image = this.VistaMaxVerticalImageNormal;
                                }
                                break;
                            case TrackBarButtonType.Minimum:
                                if (isPressed)
                                {
                                    if (horizontal)
                                        appearance.Image = this.VistaMinHorizontalImagePressed;
                                    else
                                        appearance.Image = this.VistaMinVerticalImagePressed;
                                }
                                else if (isHotTracked)
                                {
                                    if (horizontal)
                                        appearance.Image = this.VistaMinHorizontalImageHotTrack;
                                    else
                                        appearance.Image = this.VistaMinVerticalImageHotTrack;
                                }
                                else
                                {
                                    if (horizontal)
                                        appearance.Image = this.VistaMinHorizontalImageNormal;
                                    else
                                        appearance.Image = this.VistaMinVerticalImageNormal;
                                }
                                break;
                        }
                        requestedProps ^= AppearancePropFlags.Image;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                    {
                        appearance.ImageHAlign = HAlign.Center;
                        requestedProps ^= AppearancePropFlags.ImageHAlign;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                    {
                        appearance.ImageVAlign = VAlign.Middle;
                        requestedProps ^= AppearancePropFlags.ImageVAlign;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                    }

                    break;
            }
        }

        #endregion ResolveButtonAppearanceDefaults

        #region ResolveDefaultAppearance

        /// <summary>
        /// Called to resolve default value behavior for the specified item state of the editor.
        /// </summary>
        /// <param name="appearance">The AppearanceData object that should be initialized with the defaults.</param>
        /// <param name="requestedProps">The AppearancePropFlags with the list of properties that need to be resolved on the AppearanceData.</param>
        /// <remarks>
        /// <para class="body">The properties being requested for may not necessarily be what the properties on the actual AppearanceData 
        /// object that is passed in will return since this object is being used in the new property consolidation infrastructure
        /// where a single AppearanceData object is being initialized from several application of styles.</para>
        /// <para class="body">For example if Image was part of the list of requested properties and this AppearanceData actually 
        /// has an Image value but a ForeColor value, the ForeColor will be ignored here and Image value will be resolved. The reason 
        /// behind this is that the image had not been resolved and was cleared off when the VisualState/UIRole properties are applied first.</para>
        /// </remarks>
        internal void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Only the Office2007 view style adds element defaults: a two-color background whose
            // glass gradient runs across the track's thickness.
            TrackBarViewStyle viewStyle = this.TrackBarEditor.ViewStyleResolved;
            if (viewStyle == TrackBarViewStyle.Office2007)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                {
                    appearance.BackColor = Office2007ColorTable.Colors.TrackBarGradientDark;
                    requestedProps ^= AppearancePropFlags.BackColor;
                }
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) != 0)
                {
                    appearance.BackColor2 = Office2007ColorTable.Colors.TrackBarGradientLight;
                    requestedProps ^= AppearancePropFlags.BackColor2;
                }
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                {
                    // The gradient direction follows the orientation: GlassTop37 for horizontal
                    // and GlassLeft37 for vertical.
                    if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                        appearance.BackGradientStyle = GradientStyle.GlassTop37;
                    else
                        appearance.BackGradientStyle = GradientStyle.GlassLeft37;

                    requestedProps ^= AppearancePropFlags.BackGradientStyle;
                }
            }
        }

        #endregion ResolveDefaultAppearance

        #region ResolveThumbAppearance

        /// <summary>
        /// Works like ResolveButtonAppearance, but the owner is asked for the Custom area named
        /// "Thumb", and the editor's thumb appearances apply the pressed or hot appearance before
        /// the base ThumbAppearance.
        /// </summary>
        public void ResolveThumbAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState, AppStyling.UIRole role)
        {
            bool isMouseOver = (buttonState & UIElementButtonState.MouseOver) != 0;
            bool isMouseDown = (buttonState & UIElementButtonState.MouseDown) != 0;

            // determine role state
            RoleState roleState = RoleState.Normal;
            if (isMouseDown)
                roleState = RoleState.Pressed;
            else if (isMouseOver)
                roleState = RoleState.HotTracked;

            ResolutionOrderInfo roleResolution = this.GetResolutionOrder();

            if (roleResolution.UseStyleBefore)
            {
                if (role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, roleState);
            }

            if (roleResolution.UseControlInfo)
            {
                this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Custom, isMouseOver, "Thumb");

                // When the thumb is pressed, the hot-track appearance is skipped even if the mouse
                // is also over the thumb.
                if (isMouseDown)
                {
                    if (this.TrackBarEditor.HasThumbPressedAppearance)
                        this.TrackBarEditor.ThumbPressedAppearance.MergeData(ref appearance, ref requestedProps);
                }
                else if (isMouseOver && this.TrackBarEditor.HasThumbHotTrackAppearance)
                    this.TrackBarEditor.ThumbHotTrackAppearance.MergeData(ref appearance, ref requestedProps);

                // ThumbAppearance is merged after whichever state-specific appearance applied.
                if (this.TrackBarEditor.HasThumbAppearance)
                    this.TrackBarEditor.ThumbAppearance.MergeData(ref appearance, ref requestedProps);
            }

            // Like the other resolvers, this style-after step skips a null role.
            if (roleResolution.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, roleState);

            // The role is passed along because the Standard defaults run a nested resolution that
            // needs it.
            this.ResolveThumbAppearanceDefaults(ref appearance, ref requestedProps, isMouseDown, isMouseOver, role);
        }

        #endregion ResolveThumbAppearance

        #region ResolveThumbAppearanceDefaults

        internal void ResolveThumbAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isPressed, bool isHotTracked, AppStyling.UIRole role)
        {
            // Captured before any default is applied. It is true only when no earlier step
            // supplied an image, so an image set by the owner, the role or the editor is never
            // mirrored.
            bool needsReversedImage = appearance.Image == null;
            bool horizontal = this.TrackBarEditor.Orientation == Orientation.Horizontal;

            var viewStyle = this.TrackBarEditor.ViewStyleResolved;
            switch (viewStyle)
            {
                case TrackBarViewStyle.Office2007:
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Color.Transparent;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    // Office2007 thumb art depends on the state and the orientation. An unknown
                    // color scheme yields a null image.
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                    {
                        if (isPressed)
                        {
                            if (horizontal)
                                appearance.Image = this.Office2007ThumbPressedImageHorizontal;
                            else
                                appearance.Image = this.Office2007ThumbPressedImageVertical;
                        }
                        else if (isHotTracked)
                        {
                            if (horizontal)
                                appearance.Image = this.Office2007ThumbHotTrackImageHorizontal;
                            else
                                appearance.Image = this.Office2007ThumbHotTrackImageVertical;
                        }
                        else
                        {
                            if (horizontal)
                                appearance.Image = this.Office2007ThumbNormalImageHorizontal;
                            else
                                appearance.Image = this.Office2007ThumbNormalImageVertical;
                        }

                        requestedProps ^= AppearancePropFlags.Image;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                    {
                        appearance.ImageHAlign = HAlign.Center;
                        requestedProps ^= AppearancePropFlags.ImageHAlign;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                    {
                        appearance.ImageVAlign = VAlign.Middle;
                        requestedProps ^= AppearancePropFlags.ImageVAlign;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                    }

                    break;

                case TrackBarViewStyle.Standard:
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = SystemColors.WindowFrame;
                        requestedProps ^= AppearancePropFlags.BorderColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) && (requestedProps & AppearancePropFlags.BorderColor3DBase) != 0)
                    {
                        // Uses the back color already resolved, if there is one, or
                        // SystemColors.Control otherwise.
                        appearance.BorderColor3DBase = appearance.BackColor.IsEmpty ? SystemColors.Control : appearance.BackColor;
                        requestedProps ^= AppearancePropFlags.BorderColor3DBase;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                    {
                        var control = this.Control as UltraControlBase;

                        AppearanceData themedAppearance = new AppearanceData();
                        AppearancePropFlags flags = AppearancePropFlags.ThemedElementAlpha;
                        // Resolves only ThemedElementAlpha, in the Normal state, through the full
                        // pipeline to see whether the thumb's themed drawing is turned off. The
                        // nested call comes back here with only that flag requested, so this image
                        // branch is skipped and the recursion stops after one level.
                        this.ResolveThumbAppearance(ref themedAppearance, ref flags, UIElementButtonState.Normal, role);

                        // The bitmap is used when the control is not an UltraControlBase, does not
                        // use OS themes, no XP theme is active, or the alpha resolves to
                        // Transparent. Otherwise the Image bit stays in requestedProps with no
                        // image assigned.
                        if (control == null || !control.UseOsThemesResolved || !XPThemes.IsThemeActive || themedAppearance.ThemedElementAlpha == Alpha.Transparent)
                        {
                            if (horizontal)
                            {
                                if (isPressed)
                                    appearance.Image = this.ThumbHorizontalNoThemePressed;
                                else
                                    appearance.Image = this.ThumbHorizontalNoTheme;
                            }
                            else
                            {
                                if (isPressed)
                                    appearance.Image = this.ThumbVerticalNoThemePressed;
                                else
                                    appearance.Image = this.ThumbVerticalNoTheme;
                            }

                            requestedProps ^= AppearancePropFlags.Image;
                        }
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                    {
                        appearance.ImageHAlign = HAlign.Center;
                        requestedProps ^= AppearancePropFlags.ImageHAlign;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                    {
                        appearance.ImageVAlign = VAlign.Middle;
                        requestedProps ^= AppearancePropFlags.ImageVAlign;
                    }

                    break;

                case TrackBarViewStyle.Vista:
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Color.Transparent;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && (requestedProps & AppearancePropFlags.Image) != 0)
                    {
                        if (isPressed)
                        {
                            if (horizontal)
                                appearance.Image = this.VistaThumbPressedImageHorizontal;
                            else
                                appearance.Image = this.VistaThumbPressedImageVertical;
                        }
                        else if (isHotTracked)
                        {
                            if (horizontal)
                                appearance.Image = this.VistaThumbHotTrackImageHorizontal;
                            else
                                appearance.Image = this.VistaThumbHotTrackImageVertical;
                        }
                        else
                        {
                            if (horizontal)
                                appearance.Image = this.VistaThumbNormalImageHorizontal;
                            else
                                appearance.Image = this.VistaThumbNormalImageVertical;
                        }

                        requestedProps ^= AppearancePropFlags.Image;
                    }

                    // Like Office2007, Vista marks the themed element as transparent so its image
                    // stands alone.
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                    }


                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                    {
                        appearance.ImageHAlign = HAlign.Center;
                        requestedProps ^= AppearancePropFlags.ImageHAlign;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
                    {
                        appearance.ImageVAlign = VAlign.Middle;
                        requestedProps ^= AppearancePropFlags.ImageVAlign;
                    }

                    break;
            }

            viewStyle = this.TrackBarEditor.ViewStyleResolved;
            if (viewStyle == TrackBarViewStyle.Office2007 || viewStyle == TrackBarViewStyle.Vista)
            {
                // Mirroring applies only to images supplied by these defaults, and only for
                // vertical orientation under right-to-left layout.
                if (needsReversedImage)
                {
                    var image = appearance.Image as Image;
                    if (image != null && !horizontal && this.RightToLeftResolved)
                    {
                        // Flips a new Bitmap copy, leaving the shared cached image untouched. The
                        // copy is made once per cached image and reused on later calls.
                        Image rotatedImage;
                        // The dictionary is keyed by the source instance. After ResetCache reloads
                        // a source, a new copy is made for it.
                        if (!this.flippedThumbImages.TryGetValue(image, out rotatedImage))
                        {
                            var flipped = new Bitmap(image);
                            flipped.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            rotatedImage = flipped;
                            this.flippedThumbImages[image] = rotatedImage;
                        }

                        appearance.Image = rotatedImage;
                    }
                }
            }
        }

        #endregion ResolveThumbAppearanceDefaults

        #region ResolveTickmarkAppearance

        /// <summary>
        /// Tickmarks always resolve with RoleState.Normal, since they have no hot or pressed state.
        /// Unlike the track and the thumb, the owner is not consulted: only the matching tickmark
        /// settings' Appearance is merged, and only when those settings and that appearance exist.
        /// </summary>
        public void ResolveTickmarkAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole role, TickmarkType type)
        {
            ResolutionOrderInfo roleResolution = GetResolutionOrder();

            if (roleResolution.UseStyleBefore)
            {
                if (role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }

            if (roleResolution.UseControlInfo)
            {
                if (type == TickmarkType.Major)
                {
                    if(this.TrackBarEditor.HasTickmarkSettingsMajor && this.TrackBarEditor.TickmarkSettingsMajor.HasAppearance)
                        this.TrackBarEditor.TickmarkSettingsMajor.Appearance.MergeData(ref appearance, ref requestedProps);
                }
                else if (type == TickmarkType.Minor)
                {
                    if (this.TrackBarEditor.HasTickmarkSettingsMinor && this.TrackBarEditor.TickmarkSettingsMinor.HasAppearance)
                        this.TrackBarEditor.TickmarkSettingsMinor.Appearance.MergeData(ref appearance, ref requestedProps);
                }
                else if (type == TickmarkType.Midpoint)
                {
                    if (this.TrackBarEditor.HasMidpointSettings && this.TrackBarEditor.MidpointSettings.HasAppearance)
                        this.TrackBarEditor.MidpointSettings.Appearance.MergeData(ref appearance, ref requestedProps);
                }
            }

            if (roleResolution.UseStyleAfter)
            {
                if (role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }

            // The defaults fill whatever the role and the settings left unset.
            this.ResolveTickmarkAppearanceDefaults(ref appearance, ref requestedProps, type);
        }

        #endregion ResolveTickmarkAppearance

        #region ResolveTickmarkAppearanceDefaults

        internal void ResolveTickmarkAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TickmarkType type)
        {
            TrackBarViewStyle viewStyle = this.TrackBarEditor.ViewStyleResolved;
            if (viewStyle == TrackBarViewStyle.Office2007)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                {
                    // Midpoint tickmarks get the dark color; major and minor tickmarks get the
                    // light one.
                    if (type == TickmarkType.Midpoint)
                        appearance.BackColor = Office2007ColorTable.Colors.TrackBarMidpointTickmarkDark;
                    else
                        appearance.BackColor = Office2007ColorTable.Colors.TrackBarMidpointTickmarkLight;

                    requestedProps ^= AppearancePropFlags.BackColor;
                }

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) != 0)
                {
                    // BackColor2 is supplied only for midpoint tickmarks. For the other types the
                    // bit stays requested.
                    if (type == TickmarkType.Midpoint)
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.TrackBarMidpointTickmarkLight;
                        requestedProps ^= AppearancePropFlags.BackColor2;
                    }
                }
            }

            // Applies to every view style. With Office2007 it is reached only if BackColor is
            // still requested, which the branch above prevents whenever it was unset.
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                var control = this.Control as UltraControlBase;
                // Uses ControlText when an UltraControlBase control does not use OS themes, or
                // when themes are not supported at all. Otherwise it uses DarkGray, including when
                // the control is not an UltraControlBase.
                if ((control != null && !control.UseOsThemesResolved) || !XPThemes.ThemesSupported)
                {
                    appearance.BackColor = SystemColors.ControlText;
                }
                else
                {
                    appearance.BackColor = Color.DarkGray;
                }
                requestedProps ^= AppearancePropFlags.BackColor;
            }
        }

        #endregion ResolveTickmarkAppearanceDefaults

        #region ResolveTrackAppearance

        /// <summary>
        /// The owner is asked for the Custom area named "Track", never hot-tracked. The editor's
        /// TrackAppearance is then merged when it exists.
        /// </summary>
        public void ResolveTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole role)
        {
            ResolutionOrderInfo roleResolution = this.GetResolutionOrder();

            if (roleResolution.UseStyleBefore)
            {
                if (role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }

            if (roleResolution.UseControlInfo)
            {
                this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Custom, false, "Track");

                if (this.TrackBarEditor.HasTrackAppearance)
                    this.TrackBarEditor.TrackAppearance.MergeData(ref appearance, ref requestedProps);
            }

            if (roleResolution.UseStyleAfter)
            {
                if (role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }

            this.ResolveTrackAppearanceDefaults(ref appearance, ref requestedProps);
        }

        #endregion ResolveTrackAppearance

        #region ResolveTrackAppearanceDefaults

        internal void ResolveTrackAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            TrackBarViewStyle viewStyle = this.TrackBarEditor.ViewStyleResolved;
            switch (viewStyle)
            {
                case TrackBarViewStyle.Office2007:
                    // Office2007 gives the track a dark-to-light gradient and a transparent themed
                    // alpha.
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.TrackBarTrackGradientDark;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Office2007ColorTable.Colors.TrackBarTrackGradientLight;
                        requestedProps ^= AppearancePropFlags.BackColor2;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                    }

                    break;

                case TrackBarViewStyle.Standard:
                    UltraControlBase control = this.Control as UltraControlBase;
                    // Flat mode is used only when the control is an UltraControlBase that reports
                    // it. It swaps ControlDark and ControlDarkDark between the back color and the
                    // border color.
                    bool useFlatMode = control != null && control.UseFlatModeResolved;

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        if (useFlatMode)
                            appearance.BackColor = SystemColors.ControlDark;
                        else
                            appearance.BackColor = SystemColors.ControlDarkDark;

                        requestedProps ^= AppearancePropFlags.BackColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = SystemColors.ControlLight;
                        requestedProps ^= AppearancePropFlags.BackColor2;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        if (useFlatMode)
                            appearance.BorderColor = SystemColors.ControlDarkDark;
                        else
                            appearance.BorderColor = SystemColors.ControlDark;

                        requestedProps ^= AppearancePropFlags.BorderColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) && (requestedProps & AppearancePropFlags.BorderColor2) != 0)
                    {
                        appearance.BorderColor2 = SystemColors.ControlLightLight;
                        requestedProps ^= AppearancePropFlags.BorderColor2;
                    }

                    break;

                case TrackBarViewStyle.Vista:
                    // Vista draws the track as a stretched image and sets no colors, with stretch
                    // margins of 1 pixel on every side.
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground) && (requestedProps & AppearancePropFlags.ImageBackground) != 0)
                    {
                        if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                            appearance.ImageBackground = this.VistaTrackHorizontal;
                        else
                            appearance.ImageBackground = this.VistaTrackVertical;

                        requestedProps ^= AppearancePropFlags.ImageBackground;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundStyle) && (requestedProps & AppearancePropFlags.ImageBackgroundStyle) != 0)
                    {
                        appearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
                        requestedProps ^= AppearancePropFlags.ImageBackgroundStyle;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundStretchMargins) && (requestedProps & AppearancePropFlags.ImageBackgroundStretchMargins) != 0)
                    {
                        appearance.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(1, 1, 1, 1);
                        requestedProps ^= AppearancePropFlags.ImageBackgroundStretchMargins;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
                    }

                    break;
            }
        }

        #endregion ResolveTrackAppearanceDefaults

        #endregion Public Methods

        #region Private/Internal 

        #region AdditionalTrackExtentMax

        /// <summary>
        /// Returns the dimensions of the thumb image, which is larger than the thickness 
        /// of the track.
        /// </summary>
        internal int AdditionalTrackExtentMax
        {
            // Horizontally, half the thumb width plus ThumbOffset.X; vertically, half the thumb
            // height minus ThumbOffset.Y; never below 0. EffectiveTrackArea removes it from the
            // right end (horizontal) or the top (vertical). For example, width 11 with offset X 2
            // gives 5 + 2 = 7.
            get
            {
                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    int thumbWidth = this.TrackBarEditor.ThumbSizeResolved.Width;
                    int thumbOffset = this.TrackBarEditor.ThumbOffset.X;

                    return Math.Max(0, thumbWidth / 2 + thumbOffset);
                }

                int thumbHeight = this.TrackBarEditor.ThumbSizeResolved.Height;
                int _thumbOffset = this.TrackBarEditor.ThumbOffset.Y;

                return Math.Max(0, thumbHeight / 2 - _thumbOffset);
            }
        }

        #endregion AdditionalTrackExtentMax

        #region AdditionalTrackExtentMin

        /// <summary>
        /// Returns the dimensions of the thumb image, which is larger than the thickness 
        /// of the track.
        /// </summary>
        internal int AdditionalTrackExtentMin
        {
            // Horizontally, half the width minus the X offset, removed from the left; vertically,
            // half the height plus the Y offset, removed from the bottom. For width 11 with offset
            // 2 this gives 5 - 2 = 3. With Max's 7 the total is 10, or twice half the thumb,
            // unless clamping at 0 applies.
            get
            {
                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    int thumbWidth = this.TrackBarEditor.ThumbSizeResolved.Width;
                    int thumbOffset = this.TrackBarEditor.ThumbOffset.X;
                    return Math.Max(0, thumbWidth / 2 - thumbOffset);
                }

                int thumbHeight = this.TrackBarEditor.ThumbSizeResolved.Height;
                int _thumbOffset = this.TrackBarEditor.ThumbOffset.Y;
                return Math.Max(0, thumbHeight / 2 + _thumbOffset);
            }
        }

        #endregion AdditionalTrackExtentMin

        #region EffectiveTrackArea

        /// <summary>
        /// Uses the same cache checks as TrackArea and returns TrackArea shortened at both ends by
        /// the two additional extents. For example, TrackArea (36, 2, 128, h) with extents 3 and 7
        /// gives (39, 2, 118, h). Values map onto this rectangle: the step distances divide its
        /// length, and GetValueFromPoint measures from its start.
        /// </summary>
        public Rectangle EffectiveTrackArea
        {
            get
            {
                // Verifies the cached data is up to date.
                this.VerifyCache();

                // Verify whether or not the entire track area has changed in size.
                // Verifies the cached values are updated if the track area's rect
                //  has changed since the last call.
                if (this.Rect != this.lastCachedRect)
                    this.ResetCache();

                // Return the cached value if it's valid
                if (this.cachedEffectiveTrackArea != Rectangle.Empty)
                    return this.cachedEffectiveTrackArea;

                // Actually calculate the TrackArea rect
                Rectangle trackArea = this.TrackArea;
                // An empty track area is passed through uncached, just as TrackArea passes through
                // an empty inner rectangle.
                if (trackArea == Rectangle.Empty)
                    return trackArea;

                // Calculates the effective track area:
                if (this.TrackBarEditor.Orientation == Orientation.Horizontal)
                {
                    this.cachedEffectiveTrackArea = new Rectangle(
                        trackArea.X + this.AdditionalTrackExtentMin, trackArea.Y,
                        trackArea.Width - (this.AdditionalTrackExtentMin + this.AdditionalTrackExtentMax), trackArea.Height);
                }
                else
                {
                    this.cachedEffectiveTrackArea = new Rectangle(
                        trackArea.X, trackArea.Y + this.AdditionalTrackExtentMax,
                        trackArea.Width, trackArea.Height - (this.AdditionalTrackExtentMax + AdditionalTrackExtentMin));
                }

                // Both cached properties store the same Rect, so either one can detect a size
                // change and reset the shared caches.
                this.lastCachedRect = this.Rect;
                return this.cachedEffectiveTrackArea;
            }

        }

        #endregion EffectiveTrackArea

        #region EditorValue

        /// <summary>
        /// For use by the element while in edit mode. 
        /// </summary>
        internal object EditorValue
        {
            get
            {
                object editorValue;
                // In edit mode the editor's live value is used. Otherwise the owner's value is
                // passed through the editor's data filter in the OwnerToEditor direction.
                if (this.TrackBarEditor.ElementBeingEdited == this)
                {
                    editorValue = this.TrackBarEditor.EditorValue;
                }
                else
                {
                    editorValue = Owner.GetValue(OwnerContext);
                    editorValue = this.TrackBarEditor.GetDataFilteredDestinationValue(editorValue, ConversionDirection.OwnerToEditor, Owner, OwnerContext);
                }

                // Values that are not ints within the range are treated as no value.
                if (editorValue != null)
                {
                    // Anything that is not a boxed int within [MinValue, MaxValue] becomes null.
                    // With a range of 0 to 10, the values 12, "5" and DBNull all give null, and
                    // PositionChildElements then omits the thumb.
                    if (editorValue.GetType() != typeof(int) || (int)editorValue < this.MinValue || (int)editorValue > this.MaxValue)
                        editorValue = null;
                }

                return editorValue;
            }
        }

        #endregion EditorValue

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Owner settings come first. The element defaults, which only Office2007 supplies,
            // fill what remains.
            this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps);
            this.ResolveDefaultAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region OnControlFocus

        private static void OnControlFocus(ControlUIElementBase controlElement)
        {
            // Controls whose type carries the same public key are focused through
            // Utilities.FocusControl. Other controls are focused through Control.Focus, and any
            // exception is swallowed.
            if (DisposableObject.HasSamePublicKey(controlElement.Control.GetType()))
            {
                Utilities.FocusControl(controlElement.Control);
            }
            else
            {
                // Focusing may throw (e.g. an InvalidOperationException); any failure is ignored.
                try
                {
                    controlElement.Control.Focus();
                }
                catch { }
            }
        }

        #endregion OnControlFocus

        #region OnBeforeEnterEditMode

        internal override void OnBeforeEnterEditMode()
        {
            // The base runs first. The flag then keeps repeated entries into edit mode from
            // subscribing the wheel handler more than once.
            base.OnBeforeEnterEditMode();
            if (!this.haveHookedOnMouseWheel)
                this.HookOwningControlOnMouseWheel(false);
        }

        #endregion OnBeforeEnterEditMode

        #region OnDispose

        protected override void OnDispose()
        {
            // Images are disposed first and the wheel handler detached next. While the handler is
            // attached, the owning control's event holds a reference to this element.
            this.ClearCachedBitmaps();
            this.HookOwningControlOnMouseWheel(true);
            base.OnDispose();
        }

        #endregion OnDispose

        #region OnOwningControlMouseWheel

        /// <summary>
        /// Makes sure that scrolling with the mouse wheel works when we're in edit mode
        /// </summary>
        private void OnOwningControlMouseWheel(object sender, MouseEventArgs e)
        {
            // Only events raised while in edit mode, with the pointer over this element, count.
            // Each event moves one small step whatever the size of Delta, and a Delta of 0 does
            // nothing.
            if (!this.IsInEditMode || !this.PointInElement(e.Location))
                return;

            if (e.Delta > 0)
                this.TrackBarEditor.PerformAction(TrackBarAction.SmallIncrement, TrackBarActionSource.MouseWheel);
            else if (e.Delta < 0)
                this.TrackBarEditor.PerformAction(TrackBarAction.SmallDecrement, TrackBarActionSource.MouseWheel);
        }

        #endregion OnOwningControlMouseWheel

        #region PositionChildElements

        /// <summary>
        /// Handles dividing children into the appropriate embedded elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Rebuilds the children in a fixed order: track area, major, minor and midpoint
            // tickmark areas, then the buttons, and the thumb last. Existing elements are pulled
            // from the old collection by type (and by tickmark or button type) and reused; missing
            // ones are created. A negative inner width returns early and leaves the previous
            // children in place.
            if (this.RectInsideBorders.Width < 0)
                return;

            // The old collection is kept aside and the field cleared. ExtractExistingElement
            // recycles elements from the old collection while the Add calls below build the new
            // set.
            UIElementsCollection _tempChildCollection = this.ChildElements;
            this.childElementsCollection = null;
            Orientation orientation = this.TrackBarEditor.Orientation;
            bool showMinMax = this.TrackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved;
            bool showIncrements = this.TrackBarEditor.ButtonSettings.ShowIncrementButtonsResolved;

            #region Prepare the TrackAreaUIElement

            TrackAreaUIElement thisAreaElement = UIElement.ExtractExistingElement(_tempChildCollection, typeof(TrackAreaUIElement), true) as TrackAreaUIElement;
            if (thisAreaElement == null)
                thisAreaElement = new TrackAreaUIElement(this);

            // The track area element gets the full TrackArea, which is the region OnTrackMouseDown
            // hit-tests.
            thisAreaElement.Rect = this.TrackArea;
            this.ChildElements.Add(thisAreaElement);

            #endregion Prepare the TrackAreaUIElement

            #region Prepare the TickmarkAreaUIElement

            // The major and minor tickmark elements share one rectangle; the midpoint element gets
            // its own narrow strip.
            Rectangle tickmarkRect = this.TickmarkArea;

            // 1. Major Tickmarks
            TickmarkAreaUIElement majorTickmarkAreaElement = UIElement.ExtractExistingElement(_tempChildCollection, typeof(TickmarkAreaUIElement), true, TickmarkType.Major) as TickmarkAreaUIElement;
            if (majorTickmarkAreaElement == null)
                majorTickmarkAreaElement = new TickmarkAreaUIElement(this, TickmarkType.Major);

            majorTickmarkAreaElement.Rect = tickmarkRect;
            this.ChildElements.Add(majorTickmarkAreaElement);

            // 2. Minor Tickmarks
            TickmarkAreaUIElement minorTickmarkAreaElement = UIElement.ExtractExistingElement(_tempChildCollection, typeof(TickmarkAreaUIElement), true, TickmarkType.Minor) as TickmarkAreaUIElement;
            if (minorTickmarkAreaElement == null)
                minorTickmarkAreaElement = new TickmarkAreaUIElement(this, TickmarkType.Minor);

            minorTickmarkAreaElement.Rect = tickmarkRect;
            this.ChildElements.Add(minorTickmarkAreaElement);

            // 3. Midpoint Tickmarks
            TickmarkAreaUIElement midpointTickmarkAreaElement = UIElement.ExtractExistingElement(_tempChildCollection, typeof(TickmarkAreaUIElement), true, TickmarkType.Midpoint) as TickmarkAreaUIElement;
            if (midpointTickmarkAreaElement == null)
                midpointTickmarkAreaElement = new TickmarkAreaUIElement(this, TickmarkType.Midpoint);

            midpointTickmarkAreaElement.Rect = this.MidpointTickmarkArea;
            this.ChildElements.Add(midpointTickmarkAreaElement);

            #endregion Prepare the TickmarkAreaUIElement

            #region Prepare the minmax and increment buttons.

            // Retrieve (or create) the buttons to be added, then add them to the track.
            List<TrackBarButtonUIElement> buttons = new List<TrackBarButtonUIElement>();
            // The build order Minimum, Decrement, Increment, Maximum matters, because
            // PositionButtons splits and stacks the buttons by their index.
            if (showMinMax)
            {
                TrackBarButtonUIElement minElement = UIElement.ExtractExistingElement(_tempChildCollection, typeof(TrackBarButtonUIElement), true, TrackBarButtonType.Minimum) as TrackBarButtonUIElement;
                if (minElement == null)
                    minElement = new TrackBarButtonUIElement(TrackBarButtonType.Minimum, this);

                buttons.Add(minElement);
            }

            if (showIncrements)
            {
                TrackBarButtonUIElement decreaseElement = UIElement.ExtractExistingElement(_tempChildCollection, typeof(TrackBarButtonUIElement), true, TrackBarButtonType.Decrement) as TrackBarButtonUIElement;
                if (decreaseElement == null)
                    decreaseElement = new TrackBarButtonUIElement(TrackBarButtonType.Decrement, this);

                TrackBarButtonUIElement increaseElement = UIElement.ExtractExistingElement(_tempChildCollection, typeof(TrackBarButtonUIElement), true, TrackBarButtonType.Increment) as TrackBarButtonUIElement;
                if (increaseElement == null)
                    increaseElement = new TrackBarButtonUIElement(TrackBarButtonType.Increment, this);

                buttons.Add(decreaseElement);
                buttons.Add(increaseElement);
            }
            
            if (showMinMax)
            {
                TrackBarButtonUIElement maxElement = UIElement.ExtractExistingElement(_tempChildCollection, typeof(TrackBarButtonUIElement), true, TrackBarButtonType.Maximum) as TrackBarButtonUIElement;
                if (maxElement == null)
                    maxElement = new TrackBarButtonUIElement(TrackBarButtonType.Maximum, this);

                buttons.Add(maxElement);
            }

            // Position the buttons in their desired location
            this.PositionButtons(buttons);

            #endregion Prepare the minmax and increment buttons.

            #region Prepare the TrackBarThumbUIElement

            // A thumb is added only for a valid value. The position is the unmirrored logical
            // offset, and -1 (below MinValue) leaves the thumb out.
            object value = this.EditorValue;
            if (value != null && value != DBNull.Value)
            {
                TrackBarThumbUIElement thumbElement = UIElement.ExtractExistingElement(_tempChildCollection, typeof(TrackBarThumbUIElement), true) as TrackBarThumbUIElement;
                if (thumbElement == null)
                    thumbElement = new TrackBarThumbUIElement(this);

                Size thumbSize = this.TrackBarEditor.ThumbSizeResolved;
                Point thumbOffset = this.TrackBarEditor.ThumbOffset;
                int location = this.GetPointFromValueInternal((int)value, false);
                if (location > -1)
                {
                    Rectangle trackRect = this.TrackRect;
                    if (orientation == Orientation.Horizontal)
                    {
                        // The thumb is centered on TrackRect across the axis, then shifted by
                        // ThumbOffset.Y. For example, TrackRect Y 10 with height 4 and a thumb
                        // height of 21 gives 12 - 10 = 2. Along the axis, location is measured on
                        // EffectiveTrackArea, which starts half a thumb in (with zero offset), so
                        // adding it to TrackArea.X centers the thumb on the value's position: 36 +
                        // 59 + 0 = 95.
                        int loc = trackRect.Y + trackRect.Height / 2 - thumbSize.Height / 2;
                        thumbElement.Rect = new Rectangle(
                            thisAreaElement.Rect.X + location + this.LogicalThumbOffset,
                             loc + thumbOffset.Y,
                             thumbSize.Width, thumbSize.Height);
                    }
                    else
                    { // position the element vertically
                        // The vertical case is the same with the axes swapped. location counts
                        // down from the top of the effective area, which starts half a thumb below
                        // TrackArea.Y when the offset is zero.
                        int loc = trackRect.X + trackRect.Width / 2 - thumbSize.Width / 2;
                        thumbElement.Rect = new Rectangle(
                            loc + thumbOffset.X,
                            thisAreaElement.Rect.Y + location + this.LogicalThumbOffset,
                            thumbSize.Width, thumbSize.Height);
                    }

                    // The thumb is added after every other child.
                    this.ChildElements.Add(thumbElement);
                }
            }

            #endregion Prepare the TrackBarThumbUIElement
        }

        #endregion PositionChildElements

        #region Rect

        public override Rectangle Rect
        {
            get
            {
                return base.Rect;
            }
            set
            {
                // Every assignment resets the caches, even one with an equal value, so the areas
                // are recomputed and the bitmaps reloaded on next use.
                base.Rect = value;
                this.ResetCache();
            }
        }

        #endregion Rect

        #region GetResolutionOrder

        /// <summary>
        /// Every Resolve*Appearance method uses this to decide when role styling runs. Without a
        /// component role, a fixed ControlOnly order is returned instead of asking the role.
        /// </summary>
        private Infragistics.Win.AppStyling.ResolutionOrderInfo GetResolutionOrder()
        {
            if( null == this.componentRole )
            {
                // if the associated component role isn't in use then just resolve the role to the element state
                return new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
            }

            return componentRole.GetResolutionOrderInfo();
        }

        #endregion // GetResolutionOrder

        #endregion Private/Internal

        #endregion Methods
    }
}
