/*
 * Lays out the child elements of the color palette control for the control's current view style
 * and moves keyboard focus among them. PositionChildElements clears the previous child list and
 * works out the area inside the borders. It then resets a tab counter and hands off to one of five
 * layout methods, and finally marks the tab order stale. Each layout method gets its children from
 * lazily created, cached properties, sizes them from the control's metrics, adds them and gives
 * them consecutive tab indexes in placement order. On Tab or Shift+Tab, ProcessKeyDown walks a
 * list of focusable descendants rebuilt and sorted by tab index when stale, and moves
 * ElementWithFocus, whose setter switches editors in and out of edit mode.
 */
namespace Infragistics.Win.UltraColorPalette.UIElements
{
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Diagnostics;
    using System;
    using Infragistics.Win.AppStyling;

    /// <summary>
    /// The element represents the <see cref="UltraColorPalette"/> control.
    /// </summary>
    public class UltraColorPaletteUIElement : ControlUIElementBase
    {
        #region Member Variables

        /// <summary>
        /// Empty until UIRole is first read, which fills it once and reuses it on later reads.
        /// </summary>
        private UIRoleCache roleCache;

        /// <summary>
        /// Cached child elements, each created on first use by the private property of matching
        /// name, kept across layout passes so state survives re-layout, and disposed and cleared in
        /// OnDispose.
        /// </summary>
        private GridPaletteUIElement gridPaletteUIElement;
        private ContinuousPaletteUIElement continuousPaletteUIElement;
        private HueSliderUIElement hueSliderUIElement;
        private AlphaSliderUIElement alphaSliderUIElement;
        private ColorPreviewAreaUIElement colorPreviewAreaElement;
        private ColorComponentAreaUIElement colorComponentAreaElement;
        private HexColorEditorAreaUIElement hexColorEditorAreaUIElement;
        private ColorGrabberUIElement colorGrabberUIElement;
        private OptionsButtonUIElement optionsButtonUIElement;
        private CustomPaletteUIElement customPaletteUIElement;

        /// <summary>
        /// Element that currently takes keyboard input inside the palette; always change it through
        /// ElementWithFocus so editors enter and leave edit mode, and Tab handling does nothing
        /// while it is null.
        /// </summary>
        private UIElement elementWithFocus;

        /// <summary>
        /// Focusable descendants sorted by tab index; only read through ChildElementsInTabOrder,
        /// which rebuilds it whenever tabOrderVersion is dirty.
        /// </summary>
        private List<UIElement> childElementsInTabOrder;
        /// <summary>
        /// Next tab index handed out by SetTabIndex; StartTabIndexing sets it to 0 before every
        /// layout pass, so the first element placed gets index 0.
        /// </summary>
        private int currentTabIndex;
        /// <summary>
        /// Dirtied at the end of every layout pass and cleaned after the sorted tab list is
        /// rebuilt, so the list is rebuilt at most once per layout and only when first needed.
        /// </summary>
        private VersionTracker tabOrderVersion = new VersionTracker();

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">The control associated with the ui element.</param>
        /// <param name="ultraControl">The ultraControl that implements the IUltraControl interface.</param>
        public UltraColorPaletteUIElement(Control control, IUltraControl ultraControl)
            : base(control, ultraControl)
        {
        }

        #endregion Constructor

        #region Base Overrides

        /// <summary>
        /// Returns the border style of this <see cref="UltraColorPaletteUIElement"/>.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            // The value always comes from the control's BorderStyleResolved; assigning it throws
            // NotSupportedException.
            get { return this.ColorPalette.BorderStyleResolved; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Resolves most of the appearance for control element.
        /// </summary>
        /// <param name="appearance">Appearance information that should be initialized.</param>
        /// <param name="requestedProps">Indicates which properties are being resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The control resolves its appearance first. The base call then works with
            // requestedProps as the control left it, since both take it by reference.
            this.ColorPalette.ResolveAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Called when disposing of the control element. Overrides must call the base.
        /// </summary>
        protected override void OnDispose()
        {
            // Every cached child is disposed and its field cleared; the null checks skip children
            // that were never created because no view style used so far needed them.
            if (this.gridPaletteUIElement != null)
            {
                this.gridPaletteUIElement.Dispose();
                this.gridPaletteUIElement = null;
            }

            if (this.continuousPaletteUIElement != null)
            {
                this.continuousPaletteUIElement.Dispose();
                this.continuousPaletteUIElement = null;
            }

            if (this.hueSliderUIElement != null)
            {
                this.hueSliderUIElement.Dispose();
                this.hueSliderUIElement = null;
            }

            if (this.alphaSliderUIElement != null)
            {
                this.alphaSliderUIElement.Dispose();
                this.alphaSliderUIElement = null;
            }

            if (this.colorComponentAreaElement != null)
            {
                this.colorComponentAreaElement.Dispose();
                this.colorComponentAreaElement = null;
            }

            if (this.colorPreviewAreaElement != null)
            {
                this.colorPreviewAreaElement.Dispose();
                this.colorPreviewAreaElement = null;
            }

            if (this.hexColorEditorAreaUIElement != null)
            {
                this.hexColorEditorAreaUIElement.Dispose();
                this.hexColorEditorAreaUIElement = null;
            }

            if (this.colorGrabberUIElement != null)
            {
                this.colorGrabberUIElement.Dispose();
                this.colorGrabberUIElement = null;
            }

            if (this.optionsButtonUIElement != null)
            {
                this.optionsButtonUIElement.Dispose();
                this.optionsButtonUIElement = null;
            }

            if (this.customPaletteUIElement != null)
            {
                this.customPaletteUIElement.Dispose();
                this.customPaletteUIElement = null;
            }

            // The base runs after the children are released, as the summary requires of overrides.
            base.OnDispose();
        }

        /// <summary>
        /// Positions the child elements within the ui element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Nulling the base collection discards the previous pass's child list. The layout
            // method below adds back only the elements the current view style shows, while the
            // element objects stay cached in their fields.
            this.childElementsCollection = null;

            var colorPalette = this.ColorPalette;
            UltraPaletteInfo paletteInfo = colorPalette.PaletteInfo;
            ColorPaletteMetrics metrics = colorPalette.Metrics;

            Rectangle rectInsideBorders = this.RectInsideBorders;
            // Work around for AdjustRectangleForBorders not applying the border
            if (rectInsideBorders.IsEmpty)
            {
                // When the border-adjusted rectangle is empty but the control has a size, it is
                // rebuilt from the control bounds moved to the origin and then shrunk by the
                // borders; if the bounds are empty too, the layouts run on an empty rectangle.
                if (!colorPalette.Bounds.IsEmpty)
                {
                    rectInsideBorders = colorPalette.Bounds;
                    rectInsideBorders.Location = Point.Empty;
                    rectInsideBorders = Utilities.AdjustRectangleForBorders(this, rectInsideBorders);
                }
            }

            // Gap in pixels used between elements and from the edges by every layout method.
            const int padding = 8;

            // Must run before the layout method so tab indexes restart at 0 for this pass rather
            // than continuing from the last one.
            this.StartTabIndexing();
            // Any view style value other than these five adds no children at all.
            switch (paletteInfo.ViewStyle)
            {
                case ColorPaletteViewStyle.Combined:
                    this.PositionChildElementsViewStyleCombined(
                        colorPalette, metrics, rectInsideBorders, padding);
                    break;
                case ColorPaletteViewStyle.ContinuousPalette:
                    this.PositionChildElementsViewStyleContinuousPalette(
                        colorPalette, metrics, rectInsideBorders, padding);
                    break;
                case ColorPaletteViewStyle.GridPalette:
                    this.PositionChildElementsViewStyleGridPalette(
                        colorPalette, metrics, rectInsideBorders, padding);
                    break;
                case ColorPaletteViewStyle.Compact:
                    this.PositionChildElementsViewStyleCompact(
                        colorPalette, metrics, rectInsideBorders, padding);
                    break;
                case ColorPaletteViewStyle.Minimal:
                    this.PositionChildElementsViewStyleMinimal(
                        colorPalette, metrics, rectInsideBorders, padding);
                    break;
            }

            // Forces ChildElementsInTabOrder to rebuild from the children and tab indexes this
            // pass just produced.
            this.tabOrderVersion.Dirty();
        }

        /// <summary>
        /// Combined style places the grid palette at the left and the continuous palette to its
        /// right, with the alpha slider below it when alpha is allowed and the hue slider beside
        /// it. A column further right holds the preview, hex editor and component area, and a
        /// bottom line holds the custom palette at the left and the options button and color
        /// grabber at the right. Tab order follows placement: grid, continuous, alpha, hue, hex,
        /// component, custom, options, grabber.
        /// </summary>
        private void PositionChildElementsViewStyleCombined(
            UltraColorPalette colorPalette,
            ColorPaletteMetrics metrics,
            Rectangle rectInsideBorders,
            int padding)
        {
            Rectangle rect = rectInsideBorders;
            // Only Y moves down by the padding; the height is left as is.
            rect.Y += padding;

            // Grid Palette.
            GridPaletteUIElement gridPaletteElement = this.GridPaletteUIElement;

            Rectangle gridPaletteRect = rect;
            gridPaletteRect.Size = metrics.GridPaletteSize;
            // The remaining rect starts at the grid's right edge; for example an inner rect at X 0
            // and width 500 with a grid 200 wide leaves X 200 and width 300.
            rect.X = gridPaletteRect.Right;
            rect.Width -= gridPaletteRect.Width;

            gridPaletteElement.Rect = gridPaletteRect;

            this.ChildElements.Add(gridPaletteElement);

            this.SetTabIndex(this.gridPaletteUIElement);

            // Continuous Palette.
            Rectangle continuousPaletteRect = rect;
            continuousPaletteRect.Size = this.ColorPalette.Metrics.ContinuousPaletteSize;

            ContinuousPaletteUIElement continuousPaletteElement = this.ContinuousPaletteUIElement;
            // Re-initialized on every pass with the control's current hue, rounded up by GetHue,
            // so the palette follows hue changes made since the last layout.
            continuousPaletteElement.Initialize(this.GetHue());

            continuousPaletteElement.Rect = continuousPaletteRect;
            this.ChildElements.Add(continuousPaletteElement);

            this.SetTabIndex(this.continuousPaletteUIElement);

            // Alpha Slider.
            if (colorPalette.AllowAlphaResolved)
            {
                // Left-aligned with the continuous palette and one padding below its bottom edge.
                Rectangle alphaSliderRect = new Rectangle(
                    continuousPaletteRect.X,
                    continuousPaletteRect.Bottom + padding,
                    metrics.AlphaTrackBarSize.Width,
                    metrics.AlphaTrackBarSize.Height);

                AlphaSliderUIElement alphaSliderElement = this.AlphaSliderUIElement;

                alphaSliderElement.Rect = alphaSliderRect;

                this.ChildElements.Add(alphaSliderElement);

                this.SetTabIndex(this.alphaSliderUIElement);
            }

            // Hue Slider.
            Rectangle hueSliderRect = new Rectangle(
                continuousPaletteRect.Right + padding,
                continuousPaletteRect.Top,
                metrics.HueTrackBarSize.Width,
                metrics.HueTrackBarSize.Height);

            // The hue slider rect above sits one padding right of the continuous palette and
            // shares its top, whether or not the alpha slider is shown.
            HueSliderUIElement hueSliderElement = this.HueSliderUIElement;

            hueSliderElement.Rect = hueSliderRect;

            this.ChildElements.Add(hueSliderElement);

            this.SetTabIndex(this.hueSliderUIElement);

            // Top Line
            rect = rectInsideBorders;
            // The right column restarts from the inner rect, moving Y down by two paddings (16)
            // but the height by only one (8).
            rect.Y += padding * 2;
            rect.Height -= padding;

            // X offset of the column is the hue slider's right edge plus padding; for a hue slider
            // ending at 400 the column starts 408 to the right of the inner rect's X.
            int topLineOffset = hueSliderRect.Right + padding;
            rect.X += topLineOffset;
            rect.Width -= topLineOffset;

            // Color Preview Area
            Rectangle colorPreviewRect = rect;
            // The preview takes the top of the column and is given no tab index by SetTabIndex.
            colorPreviewRect.Size = metrics.ColorPreviewAreaSize;

            ColorPreviewAreaUIElement colorPreviewElement = this.ColorPreviewAreaElement;

            colorPreviewElement.Rect = colorPreviewRect;

            this.ChildElements.Add(colorPreviewElement);

            // Moves the column below the preview and shrinks it by the same amount; a preview 40
            // high moves the next element down by 48.
            rect.Y += colorPreviewRect.Height + padding;
            rect.Height -= colorPreviewRect.Height + padding;

            // Hex Editor 
            Rectangle hexEditorRect = rect;
            hexEditorRect.Size = metrics.HexColorEditorAreaSize;

            HexColorEditorAreaUIElement hexEditorElement = this.HexColorEditorAreaElement;

            hexEditorElement.Rect = hexEditorRect;

            this.ChildElements.Add(hexEditorElement);

            rect.Y += hexEditorRect.Height + padding;
            rect.Height -= hexEditorRect.Height + padding;

            // Hex editor takes the next index after the hue slider, although it is placed before
            // the component area is added.
            this.SetTabIndex(hexEditorElement);

            // Color Component Area
            Rectangle colorComponentRect = rect;
            colorComponentRect.Size = metrics.ColorComponentAreaSize;

            ColorComponentAreaUIElement colorComponentElement = this.ColorComponentAreaElement;

            colorComponentElement.Rect = colorComponentRect;

            this.ChildElements.Add(colorComponentElement);

            rect.Y += colorComponentRect.Height + padding;
            rect.Height -= colorComponentRect.Height + padding;

            this.SetTabIndex(colorComponentElement);

            // Bottom Line
            Rectangle bottomLineRect = rectInsideBorders;
            // The bottom line is as tall as the custom palette and anchored to the inner rect's
            // bottom, even when the custom palette is hidden.
            bottomLineRect.Height = metrics.CustomPaletteSize.Height;
            bottomLineRect.Y = rectInsideBorders.Bottom - bottomLineRect.Height;

            // Custom Palette
            if (colorPalette.ShowCustomColorsResolved)
            {
                Rectangle customPaletteRect = bottomLineRect;
                customPaletteRect.Size = metrics.CustomPaletteSize;

                UIElement customPaletteElement = this.CustomPaletteUIElement;

                customPaletteElement.Rect = customPaletteRect;

                this.ChildElements.Add(customPaletteElement);

                this.SetTabIndex(customPaletteElement);
            }

            // Trimming the padding keeps the right-aligned buttons one padding in from the right
            // edge.
            bottomLineRect.Width -= padding;

            // Options Button
            if (colorPalette.ShowOptionsButtonResolved)
            {
                Rectangle optionsButtonRect = bottomLineRect;
                optionsButtonRect.Size = metrics.OptionsButtonSize;

                // Options button goes to the right end of the bottom line, vertically centered on
                // it.
                DrawUtility.AdjustHAlign(HAlign.Right, ref optionsButtonRect, bottomLineRect);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref optionsButtonRect, bottomLineRect);

                UIElement optionsButtonElement = this.OptionsButtonUIElement;
                optionsButtonElement.Rect = optionsButtonRect;

                this.ChildElements.Add(optionsButtonElement);

                bottomLineRect.Width -= optionsButtonRect.Width + padding;

                this.SetTabIndex(optionsButtonElement);
            }

            // Color Grabber Area
            if (colorPalette.ShowColorGrabberResolved)
            {
                Rectangle colorGrabberRect = bottomLineRect;
                colorGrabberRect.Size = metrics.ColorGrabberSize;

                // Right-aligned in what is left of the line, so the grabber takes the rightmost
                // slot when the options button is hidden.
                DrawUtility.AdjustHAlign(HAlign.Right, ref colorGrabberRect, bottomLineRect);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref colorGrabberRect, bottomLineRect);

                UIElement colorGrabberElement = this.ColorGrabberUIElement;
                colorGrabberElement.Rect = colorGrabberRect;

                this.ChildElements.Add(colorGrabberElement);

                this.SetTabIndex(colorGrabberElement);
            }
        }

        /// <summary>
        /// Continuous palette style is the combined layout without the grid palette. The continuous
        /// palette starts at the inner top-left corner offset by padding on both axes. Tab order:
        /// continuous, alpha, hue, hex, component, custom, options, grabber.
        /// </summary>
        private void PositionChildElementsViewStyleContinuousPalette(
            UltraColorPalette colorPalette,
            ColorPaletteMetrics metrics,
            Rectangle rectInsideBorders,
            int padding)
        {
            Rectangle rect = rectInsideBorders;
            // Unlike the combined style, X also moves by padding because no grid palette is on the
            // left.
            rect.X += padding;
            rect.Y += padding;

            // Continuous Palette.
            Rectangle continuousPaletteRect = rect;
            continuousPaletteRect.Size = this.ColorPalette.Metrics.ContinuousPaletteSize;

            ContinuousPaletteUIElement continuousPaletteElement = this.ContinuousPaletteUIElement;
            // Same hue refresh as in the other layouts that show the continuous palette.
            continuousPaletteElement.Initialize(this.GetHue());

            continuousPaletteElement.Rect = continuousPaletteRect;
            this.ChildElements.Add(continuousPaletteElement);

            this.SetTabIndex(this.continuousPaletteUIElement);

            // Alpha Slider.
            if (colorPalette.AllowAlphaResolved)
            {
                // Alpha slider is left-aligned under the continuous palette, one padding below it.
                Rectangle alphaSliderRect = new Rectangle(
                    continuousPaletteRect.X,
                    continuousPaletteRect.Bottom + padding,
                    metrics.AlphaTrackBarSize.Width,
                    metrics.AlphaTrackBarSize.Height);

                AlphaSliderUIElement alphaSliderElement = this.AlphaSliderUIElement;

                alphaSliderElement.Rect = alphaSliderRect;

                this.ChildElements.Add(alphaSliderElement);

                this.SetTabIndex(this.alphaSliderUIElement);
            }

            // Hue Slider.
            Rectangle hueSliderRect = new Rectangle(
                continuousPaletteRect.Right + padding,
                continuousPaletteRect.Top,
                metrics.HueTrackBarSize.Width,
                metrics.HueTrackBarSize.Height);

            // The hue slider rect above sits one padding right of the continuous palette,
            // top-aligned with it.
            HueSliderUIElement hueSliderElement = this.HueSliderUIElement;

            hueSliderElement.Rect = hueSliderRect;

            this.ChildElements.Add(hueSliderElement);

            this.SetTabIndex(this.hueSliderUIElement);

            // Top Line
            rect = rectInsideBorders;
            // Column for preview, hex editor and component area, computed exactly as in the
            // combined style from the hue slider's right edge.
            rect.Y += padding * 2;
            rect.Height -= padding;

            int topLineOffset = hueSliderRect.Right + padding;
            rect.X += topLineOffset;
            rect.Width -= topLineOffset;

            // Color Preview Area
            Rectangle colorPreviewRect = rect;
            colorPreviewRect.Size = metrics.ColorPreviewAreaSize;

            ColorPreviewAreaUIElement colorPreviewElement = this.ColorPreviewAreaElement;

            colorPreviewElement.Rect = colorPreviewRect;

            this.ChildElements.Add(colorPreviewElement);

            // Moves the column below the preview, shrinking its height by the same amount.
            rect.Y += colorPreviewRect.Height + padding;
            rect.Height -= colorPreviewRect.Height + padding;

            // Hex Editor 
            Rectangle hexEditorRect = rect;
            hexEditorRect.Size = metrics.HexColorEditorAreaSize;

            HexColorEditorAreaUIElement hexEditorElement = this.HexColorEditorAreaElement;

            hexEditorElement.Rect = hexEditorRect;

            this.ChildElements.Add(hexEditorElement);

            // Advances below the hex editor so the component area follows it.
            rect.Y += hexEditorRect.Height + padding;
            rect.Height -= hexEditorRect.Height + padding;

            this.SetTabIndex(hexEditorElement);

            // Color Component Area
            Rectangle colorComponentRect = rect;
            colorComponentRect.Size = metrics.ColorComponentAreaSize;

            ColorComponentAreaUIElement colorComponentElement = this.ColorComponentAreaElement;

            colorComponentElement.Rect = colorComponentRect;

            this.ChildElements.Add(colorComponentElement);

            rect.Y += colorComponentRect.Height + padding;
            rect.Height -= colorComponentRect.Height + padding;

            this.SetTabIndex(colorComponentElement);

            // Bottom Line
            Rectangle bottomLineRect = rectInsideBorders;
            bottomLineRect.Height = metrics.CustomPaletteSize.Height;
            // Bottom line anchored to the inner rect's bottom, as tall as the custom palette
            // whether or not it is shown.
            bottomLineRect.Y = rectInsideBorders.Bottom - bottomLineRect.Height;

            // Custom Palette
            if (colorPalette.ShowCustomColorsResolved)
            {
                Rectangle customPaletteRect = bottomLineRect;
                customPaletteRect.Size = metrics.CustomPaletteSize;

                UIElement customPaletteElement = this.CustomPaletteUIElement;

                customPaletteElement.Rect = customPaletteRect;

                this.ChildElements.Add(customPaletteElement);

                this.SetTabIndex(customPaletteElement);
            }

            // Keeps right-aligned buttons one padding in from the right edge.
            bottomLineRect.Width -= padding;

            // Options Button
            if (colorPalette.ShowOptionsButtonResolved)
            {
                Rectangle optionsButtonRect = bottomLineRect;
                optionsButtonRect.Size = metrics.OptionsButtonSize;

                // Options button at the right end of the bottom line, centered vertically.
                DrawUtility.AdjustHAlign(HAlign.Right, ref optionsButtonRect, bottomLineRect);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref optionsButtonRect, bottomLineRect);

                UIElement optionsButtonElement = this.OptionsButtonUIElement;
                optionsButtonElement.Rect = optionsButtonRect;

                this.ChildElements.Add(optionsButtonElement);

                // Narrowing leaves the grabber to be right-aligned to the left of the options
                // button.
                bottomLineRect.Width -= optionsButtonRect.Width + padding;

                this.SetTabIndex(optionsButtonElement);
            }

            // Color Grabber Area
            if (colorPalette.ShowColorGrabberResolved)
            {
                Rectangle colorGrabberRect = bottomLineRect;
                colorGrabberRect.Size = metrics.ColorGrabberSize;

                // Grabber right-aligned in the remaining width and centered vertically on the
                // line.
                DrawUtility.AdjustHAlign(HAlign.Right, ref colorGrabberRect, bottomLineRect);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref colorGrabberRect, bottomLineRect);

                UIElement colorGrabberElement = this.ColorGrabberUIElement;
                colorGrabberElement.Rect = colorGrabberRect;

                this.ChildElements.Add(colorGrabberElement);

                this.SetTabIndex(colorGrabberElement);
            }
        }

        /// <summary>
        /// Grid palette style puts a top row of preview, hex editor and, when shown, color grabber
        /// above the grid palette. The custom palette is pinned to the inner rect's bottom-left
        /// corner. rectHeightOffset tracks the tallest top-row item so the grid starts below the
        /// row. Tab order: hex, grabber, grid, custom.
        /// </summary>
        private void PositionChildElementsViewStyleGridPalette(
            UltraColorPalette colorPalette,
            ColorPaletteMetrics metrics,
            Rectangle rectInsideBorders,
            int padding)
        {
            Rectangle rect = rectInsideBorders;
            // Height reserved for the top row, measured from the inner rect's top; grows by
            // Math.Max as each top-row item is placed.
            int rectHeightOffset = 0;

            // Preview Area
            {
                rect.Y += padding;
                rect.Height -= padding;

                // We only need to move about down by the padding value
                Rectangle colorPreviewRect = rect;
                // The preview is indented one padding from the left and one padding down from the
                // top.
                colorPreviewRect.X += padding;
                colorPreviewRect.Size = metrics.ColorPreviewAreaSize;

                ColorPreviewAreaUIElement colorPreviewElement = this.ColorPreviewAreaElement;

                colorPreviewElement.Rect = colorPreviewRect;

                this.ChildElements.Add(colorPreviewElement);

                // Skips past the preview plus two paddings: a preview 40 wide moves the hex editor
                // 56 to the right.
                rect.X += colorPreviewRect.Width + padding * 2;
                rect.Width -= colorPreviewRect.Width + padding * 2;

                // The preview's share includes the padding above it; a preview 40 high gives 48,
                // and a hex editor 22 high then leaves it at 48.
                rectHeightOffset = Math.Max(
                    rectHeightOffset,
                    colorPreviewRect.Height + padding);
            }

            // Hex Editor
            Rectangle hexEditorRect = rect;
            hexEditorRect.Size = metrics.HexColorEditorAreaSize;

            HexColorEditorAreaUIElement hexEditorElement = this.HexColorEditorAreaElement;

            hexEditorElement.Rect = hexEditorRect;

            this.ChildElements.Add(hexEditorElement);

            rect.X += hexEditorRect.Width + padding;
            rect.Width -= hexEditorRect.Width + padding;

            // The hex editor's height is compared without any padding.
            rectHeightOffset = Math.Max(rectHeightOffset, hexEditorRect.Height);

            this.SetTabIndex(hexEditorElement);

            // Color Grabber
            if (colorPalette.ShowColorGrabberResolved)
            {
                Rectangle colorGrabberRect = rect;
                colorGrabberRect.Size = metrics.ColorGrabberSize;

                // The grabber is placed one padding in from the right end of the remaining row, at
                // the row's top.
                colorGrabberRect.X = rect.Right - (colorGrabberRect.Width + padding);

                UIElement colorGrabberElement = this.ColorGrabberUIElement;
                colorGrabberElement.Rect = colorGrabberRect;
                this.ChildElements.Add(colorGrabberElement);

                rectHeightOffset = Math.Max(rectHeightOffset, colorGrabberRect.Height);

                this.SetTabIndex(colorGrabberElement);
            }

            // Grid Palette.
            rect = rectInsideBorders;
            // Starts the grid below the top row; with offset 48 the grid's top is 48 below the
            // inner rect's top, which matches a 40-high preview's bottom edge.
            rect.Y += rectHeightOffset;
            rect.Height -= rectHeightOffset;

            GridPaletteUIElement gridPaletteElement = this.GridPaletteUIElement;

            Rectangle gridPaletteRect = rect;
            gridPaletteRect.Size = metrics.GridPaletteSize;
            rect.Y = gridPaletteRect.Bottom;
            rect.Height -= rectInsideBorders.Bottom - gridPaletteRect.Bottom;

            gridPaletteElement.Rect = gridPaletteRect;

            this.ChildElements.Add(gridPaletteElement);

            // Grid palette comes after the top-row items in the tab order.
            this.SetTabIndex(this.gridPaletteUIElement);

            // Custom Palette
            if (colorPalette.ShowCustomColorsResolved)
            {
                // Uses the whole inner rect, so the custom palette's position depends only on the
                // inner rect's bottom-left corner and not on the grid.
                rect = rectInsideBorders;

                Rectangle customPaletteRect = rect;
                customPaletteRect.Size = metrics.CustomPaletteSize;
                DrawUtility.AdjustHAlign(HAlign.Left, ref customPaletteRect, rect);
                DrawUtility.AdjustVAlign(VAlign.Bottom, ref customPaletteRect, rect);

                UIElement customPaletteElement = this.CustomPaletteUIElement;

                customPaletteElement.Rect = customPaletteRect;

                this.ChildElements.Add(customPaletteElement);

                this.SetTabIndex(customPaletteElement);
            }
        }

        /// <summary>
        /// Compact style puts the continuous palette at the inner top-left with no padding. A
        /// column to its right holds the preview at top-left, the options button and grabber
        /// right-aligned at the top, and the hex editor below them. The hue slider sits under the
        /// preview and the alpha slider under the hue slider. The component area fills a second
        /// column right of that one. Tab order: continuous, options, grabber, hex, hue, alpha,
        /// component.
        /// </summary>
        private void PositionChildElementsViewStyleCompact(
            UltraColorPalette colorPalette,
            ColorPaletteMetrics metrics,
            Rectangle rectInsideBorders,
            int padding)
        {
            Rectangle rect = rectInsideBorders;

            // Continuous Palette.
            Rectangle continuousPaletteRect = rect;
            continuousPaletteRect.Size = this.ColorPalette.Metrics.ContinuousPaletteSize;

            ContinuousPaletteUIElement continuousPaletteElement = this.ContinuousPaletteUIElement;
            continuousPaletteElement.Initialize(this.GetHue());

            continuousPaletteElement.Rect = continuousPaletteRect;
            this.ChildElements.Add(continuousPaletteElement);

            this.SetTabIndex(this.continuousPaletteUIElement);

            // The column starts one padding right of the continuous palette.
            rect.X += continuousPaletteRect.Width + padding;
            rect.Width -= continuousPaletteRect.Width + padding;

            // Color Preview Area
            rect.Y += padding;
            rect.Height -= padding;

            Rectangle colorPreviewRect = rect;
            colorPreviewRect.Size = metrics.ColorPreviewAreaSize;

            ColorPreviewAreaUIElement colorPreviewElement = this.ColorPreviewAreaElement;

            colorPreviewElement.Rect = colorPreviewRect;

            this.ChildElements.Add(colorPreviewElement);

            // Right Line
            Rectangle rightLineRect = rect;
            // Column width is the hue slider's width; every item in it is aligned within this
            // width.
            rightLineRect.Width = metrics.HueTrackBarSize.Width;

            // Layout the things laying on the top...

            int rightLineTop = rightLineRect.Top;

            // Copy that narrows from the right as top buttons are placed, so each button lands
            // left of the previous one.
            Rectangle topLineRect = rightLineRect;

            // Options Button...
            if (colorPalette.ShowOptionsButtonResolved)
            {
                Rectangle optionsButtonRect = topLineRect;
                optionsButtonRect.Size = metrics.OptionsButtonSize;

                DrawUtility.AdjustHAlign(HAlign.Right, ref optionsButtonRect, topLineRect);
                DrawUtility.AdjustVAlign(VAlign.Top, ref optionsButtonRect, topLineRect);

                UIElement optionsButtonElement = this.OptionsButtonUIElement;
                optionsButtonElement.Rect = optionsButtonRect;

                this.ChildElements.Add(optionsButtonElement);

                this.SetTabIndex(optionsButtonElement);

                // Tracks the lowest top-button bottom minus one pixel; with the column top at 8
                // and a 24-high button, it becomes 31 and the hex editor then starts at 39.
                rightLineTop = Math.Max(
                    rightLineTop,
                    optionsButtonRect.Bottom - 1);

                // Leaves the grabber to be right-aligned left of the options button.
                topLineRect.Width -= optionsButtonRect.Width + padding;
            }

            // Color Grabber...
            if (colorPalette.ShowColorGrabberResolved)
            {
                Rectangle colorGrabberRect = topLineRect;
                colorGrabberRect.Size = metrics.ColorGrabberSize;

                DrawUtility.AdjustHAlign(HAlign.Right, ref colorGrabberRect, topLineRect);
                // Top-aligned with the column, like the options button.
                DrawUtility.AdjustVAlign(VAlign.Top, ref colorGrabberRect, topLineRect);

                UIElement colorGrabberElement = this.ColorGrabberUIElement;
                colorGrabberElement.Rect = colorGrabberRect;

                this.ChildElements.Add(colorGrabberElement);
                this.SetTabIndex(colorGrabberElement);

                rightLineTop = Math.Max(
                    rightLineTop,
                    colorGrabberRect.Bottom - 1);
            }

            // Hex Editor
            Rectangle hexEditorRect = rightLineRect;
            hexEditorRect.Size = metrics.HexColorEditorAreaSize;

            // The hex editor is right-aligned in the column; its Y comes from the buttons, or from
            // the column top plus padding when neither button is shown.
            DrawUtility.AdjustHAlign(HAlign.Right, ref hexEditorRect, rightLineRect);

            hexEditorRect.Y = rightLineTop + padding;

            HexColorEditorAreaUIElement hexEditorElement = this.HexColorEditorAreaElement;

            hexEditorElement.Rect = hexEditorRect;

            this.ChildElements.Add(hexEditorElement);

            this.SetTabIndex(hexEditorElement);

            // Shrink the line height to compensate for the preview area
            // so the next element will be positioned correctly
            rightLineRect.Y += colorPreviewRect.Height + padding;
            rightLineRect.Height -= colorPreviewRect.Height + padding;

            // Hue Slider.
            Rectangle hueSliderRect = rightLineRect;
            // Hue slider at the column's left edge, directly below the preview and its padding.
            hueSliderRect.Size = metrics.HueTrackBarSize;

            HueSliderUIElement hueSliderElement = this.HueSliderUIElement;

            hueSliderElement.Rect = hueSliderRect;

            this.ChildElements.Add(hueSliderElement);

            this.SetTabIndex(this.hueSliderUIElement);

            // The alpha slider active area is 1 pixel above the actual
            // top so if we want the rectangles to be perfectly aligned
            // we need to subtract that 1 pixel from the non-padded value.
            rightLineRect.Y = hueSliderRect.Bottom - 1 + padding;

            // Alpha Slider.
            if (colorPalette.AllowAlphaResolved)
            {
                // Uses the Y set just above: a hue slider ending at 120 puts the alpha slider's
                // top at 127.
                Rectangle alphaSliderRect = rightLineRect;
                alphaSliderRect.Size = metrics.AlphaTrackBarSize;

                AlphaSliderUIElement alphaSliderElement = this.AlphaSliderUIElement;

                alphaSliderElement.Rect = alphaSliderRect;

                this.ChildElements.Add(alphaSliderElement);

                this.SetTabIndex(alphaSliderElement);
            }

            // Color Component Area
            Rectangle colorComponentRect = RectInsideBorders;
            // Starts from the RectInsideBorders property, placed one padding below its top and one
            // padding right of the column's right edge.
            colorComponentRect.Size = metrics.ColorComponentAreaSize;
            colorComponentRect.Y += padding;
            colorComponentRect.X = rightLineRect.Right + padding;

            ColorComponentAreaUIElement colorComponentElement = this.ColorComponentAreaElement;

            colorComponentElement.Rect = colorComponentRect;

            this.ChildElements.Add(colorComponentElement);

            this.SetTabIndex(colorComponentElement);
        }

        /// <summary>
        /// Minimal style lays out a single row from the inner top-left: continuous palette, hue
        /// slider, alpha slider when allowed, then a column with the preview, hex editor and, when
        /// shown, the grabber at the bottom-right. No grid, custom palette, options button or
        /// component area is shown. Tab order: continuous, hue, alpha, hex, grabber.
        /// </summary>
        private void PositionChildElementsViewStyleMinimal(
            UltraColorPalette colorPalette,
            ColorPaletteMetrics metrics,
            Rectangle rectInsideBorders,
            int padding)
        {
            Rectangle rect = rectInsideBorders;
            // Reserves one padding at the right and bottom edges; the left and top edges get none.
            rect.Height -= padding;
            rect.Width -= padding;

            // Continuous Palette.
            Rectangle continuousPaletteRect = rect;
            continuousPaletteRect.Size = this.ColorPalette.Metrics.ContinuousPaletteSize;

            ContinuousPaletteUIElement continuousPaletteElement = this.ContinuousPaletteUIElement;
            continuousPaletteElement.Initialize(this.GetHue());

            continuousPaletteElement.Rect = continuousPaletteRect;
            this.ChildElements.Add(continuousPaletteElement);

            this.SetTabIndex(this.continuousPaletteUIElement);

            // Each row item advances X by its width plus padding; a continuous palette 150 wide
            // moves the next item 158 right.
            rect.X += continuousPaletteRect.Width + padding;
            rect.Width -= continuousPaletteRect.Width + padding;

            // Hue Slider.
            Rectangle hueSliderRect = rect;
            hueSliderRect.Size = metrics.HueTrackBarSize;

            HueSliderUIElement hueSliderElement = this.HueSliderUIElement;

            hueSliderElement.Rect = hueSliderRect;

            this.ChildElements.Add(hueSliderElement);

            this.SetTabIndex(this.hueSliderUIElement);

            rect.X += hueSliderRect.Width + padding;
            rect.Width -= hueSliderRect.Width + padding;

            // Alpha Slider.
            if (colorPalette.AllowAlphaResolved)
            {
                Rectangle alphaSliderRect = rect;
                alphaSliderRect.Size = metrics.AlphaTrackBarSize;

                AlphaSliderUIElement alphaSliderElement = this.AlphaSliderUIElement;

                alphaSliderElement.Rect = alphaSliderRect;

                this.ChildElements.Add(alphaSliderElement);

                this.SetTabIndex(this.alphaSliderUIElement);

                // Only when the alpha slider is shown does it take space in the row; otherwise the
                // column follows the hue slider directly.
                rect.X += alphaSliderRect.Width + padding;
                rect.Width -= alphaSliderRect.Width + padding;
            }

            // Preview Area
            rect.Y += padding;
            // The column starts one padding below the row's top.
            rect.Height -= padding;

            Rectangle colorPreviewRect = rect;
            colorPreviewRect.Size = metrics.ColorPreviewAreaSize;

            ColorPreviewAreaUIElement colorPreviewElement = this.ColorPreviewAreaElement;

            colorPreviewElement.Rect = colorPreviewRect;

            this.ChildElements.Add(colorPreviewElement);

            // Advances below the preview so the hex editor follows it.
            rect.Y += colorPreviewRect.Height + padding;
            rect.Height -= colorPreviewRect.Height + padding;

            // Hex Editor
            Rectangle hexEditorRect = rect;
            hexEditorRect.Size = metrics.HexColorEditorAreaSize;

            HexColorEditorAreaUIElement hexEditorElement = this.HexColorEditorAreaElement;

            hexEditorElement.Rect = hexEditorRect;

            this.ChildElements.Add(hexEditorElement);

            this.SetTabIndex(hexEditorElement);

            // What remains below the hex editor is the area the grabber is aligned within.
            rect.Y += hexEditorRect.Height + padding;
            rect.Height -= hexEditorRect.Height + padding;

            // Color Grabber
            if (colorPalette.ShowColorGrabberResolved)
            {
                Rectangle colorGrabberRect = rect;
                colorGrabberRect.Size = metrics.ColorGrabberSize;

                // Bottom-right alignment puts the grabber in the inner rect's corner, minus the
                // padding trimmed at the start of this method.
                DrawUtility.AdjustHAlign(HAlign.Right, ref colorGrabberRect, rect);
                DrawUtility.AdjustVAlign(VAlign.Bottom, ref colorGrabberRect, rect);

                UIElement colorGrabberElement = this.ColorGrabberUIElement;
                colorGrabberElement.Rect = colorGrabberRect;

                this.ChildElements.Add(colorGrabberElement);

                this.SetTabIndex(colorGrabberElement);
            }
        }

        /// <summary>
        /// Processes the key down.
        /// </summary>
        /// <param name="e">The KeyEventArgs instance containing the event data.</param>
        public override void ProcessKeyDown(KeyEventArgs e)
        {
            // The base runs first; Tab cycling is applied only when an element inside the palette
            // holds focus.
            base.ProcessKeyDown(e);

            if (this.elementWithFocus != null && e.KeyCode == Keys.Tab)
            {
                bool tabForward = !e.Shift;
                int elementToFocusOnIndex;

                // IndexOf returns -1 for an element missing from the list, so Tab then moves to
                // the first entry and Shift+Tab to the last.
                int focusedElementIndex = this.ChildElementsInTabOrder.IndexOf(this.elementWithFocus);

                if (tabForward)
                {
                    elementToFocusOnIndex = focusedElementIndex + 1;

                    // Wraps forward: with five entries, Tab from index 4 goes to 0.
                    if (elementToFocusOnIndex >= this.ChildElementsInTabOrder.Count)
                        elementToFocusOnIndex = 0;
                }
                else
                {
                    elementToFocusOnIndex = focusedElementIndex - 1;

                    // Wraps backward: Shift+Tab from index 0 goes to the last entry.
                    if (elementToFocusOnIndex < 0)
                        elementToFocusOnIndex = this.ChildElementsInTabOrder.Count - 1;
                }

                UIElement elementToFocusOn = this.ChildElementsInTabOrder[elementToFocusOnIndex];
                this.ElementWithFocus = elementToFocusOn;
                // Marks the key as consumed for later handlers of this event.
                e.Handled = true;
            }
        }

        internal override bool TerminateCaptureOnLostFocus
        {
            get
            {
                // While the color grabber holds mouse capture, losing focus leaves the capture in
                // place; other elements use the base rule.
                if (this.ElementWithMouseCapture is ColorGrabberUIElement)
                    return false;

                return base.TerminateCaptureOnLostFocus;
            }
        }

        internal override bool TerminateCaptureOnMouseUp
        {
            get
            {
                // Likewise, releasing the mouse ends capture unless the grabber holds it.
                return this.ElementWithMouseCapture is ColorGrabberUIElement == false
                    ? base.TerminateCaptureOnMouseUp
                    : false;
            }
        }

        internal override Infragistics.Win.TextRenderingMode TextRenderingMode
        {
            get
            {
                Infragistics.Win.TextRenderingMode tmpRM = base.TextRenderingMode;

                // Only Default is replaced, with GDI; any explicit mode passes through unchanged.
                if (tmpRM == Infragistics.Win.TextRenderingMode.Default)
                {
                    return Infragistics.Win.TextRenderingMode.GDI;
                }

                return tmpRM;
            }
        }

        /// <summary>
        /// Returns the <see cref="UIRole"/> used to style this element.
        /// </summary>
        /// <seealso cref="UIRole"/>
        /// <seealso cref="UIRoleReference"/>
        public override UIRole UIRole
        {
            get
            {
                // Built on the first read, while the cache reports empty, from this element and
                // the role name string; later reads reuse it.
                if (this.roleCache.IsEmpty)
                {
                    this.roleCache = new UIRoleCache(this, "UltraColorPalette");
                }

                return this.roleCache.Role;
            }
        }

        #endregion Base Overrides

        #region Properties

        /// <summary>
        /// Created on first access and then reused; the same lazy pattern backs the other child
        /// element properties.
        /// </summary>
        private AlphaSliderUIElement AlphaSliderUIElement
        {
            get
            {
                if (this.alphaSliderUIElement == null)
                {
                    this.alphaSliderUIElement = new AlphaSliderUIElement(this);
                }

                return this.alphaSliderUIElement;
            }
        }

        private ColorComponentAreaUIElement ColorComponentAreaElement
        {
            get
            {
                // Current components are read on every access: when they differ from those the
                // cached element was built with, the old element is disposed and replaced.
                ColorComponent[] currentColorComponents = this.ColorPalette.CurrentColorComponents;

                if (this.colorComponentAreaElement == null)
                {
                    this.colorComponentAreaElement = new ColorComponentAreaUIElement(this, currentColorComponents);
                }
                else if (!this.colorComponentAreaElement.AreSameColorComponents(currentColorComponents))
                {
                    this.colorComponentAreaElement.Dispose();
                    this.colorComponentAreaElement = new ColorComponentAreaUIElement(this, currentColorComponents);
                }

                return this.colorComponentAreaElement;
            }
        }

        private ColorPreviewAreaUIElement ColorPreviewAreaElement
        {
            get
            {
                if (this.colorPreviewAreaElement == null)
                {
                    this.colorPreviewAreaElement = new ColorPreviewAreaUIElement(this);
                }

                return this.colorPreviewAreaElement;
            }
        }

        private ContinuousPaletteUIElement ContinuousPaletteUIElement
        {
            get
            {
                if (this.continuousPaletteUIElement == null)
                {
                    // Created with the hue at first access; later hue changes reach it through
                    // Initialize in the layout methods.
                    this.continuousPaletteUIElement = new ContinuousPaletteUIElement(this, this.GetHue());
                }

                return this.continuousPaletteUIElement;
            }
        }

        private List<UIElement> ChildElementsInTabOrder
        {
            get
            {
                if (this.childElementsInTabOrder == null)
                {
                    // Created once with the child count at that moment as capacity; later rebuilds
                    // reuse the same list.
                    this.childElementsInTabOrder = new List<UIElement>(this.ChildElements.Count);
                }

                if (this.tabOrderVersion.IsDirty)
                {
                    // Rebuild: clear, gather focusable descendants depth-first, then sort by tab
                    // index; List.Sort is not stable, so elements with equal tab indexes may come
                    // out in any order.
                    this.childElementsInTabOrder.Clear();
                    GetAllFocusableDescendantElements(this.childElementsInTabOrder, this);
                    this.childElementsInTabOrder.Sort(this.ChildElementTabOrderComparison);

                    this.tabOrderVersion.Clean();
                }

                return this.childElementsInTabOrder;
            }
        }

        private int ChildElementTabOrderComparison(UIElement element1, UIElement element2)
        {
            // Embedded editors resolve to their palette ancestor's index, so an editor and its
            // ancestor compare equal.
            decimal tabIndex1 = GetTabIndex(element1);
            decimal tabIndex2 = GetTabIndex(element2);

            return tabIndex1.CompareTo(tabIndex2);
        }

        private UIElement OptionsButtonUIElement
        {
            get
            {
                if (this.optionsButtonUIElement == null)
                {
                    this.optionsButtonUIElement = new OptionsButtonUIElement(this);
                }

                return this.optionsButtonUIElement;
            }
        }

        private UIElement CustomPaletteUIElement
        {
            get
            {
                if (this.customPaletteUIElement == null)
                {
                    this.customPaletteUIElement = new CustomPaletteUIElement(this);
                }

                return this.customPaletteUIElement;
            }
        }

        private UIElement ColorGrabberUIElement
        {
            get
            {
                if (this.colorGrabberUIElement == null)
                {
                    this.colorGrabberUIElement = new ColorGrabberUIElement(this);
                }

                return this.colorGrabberUIElement;
            }
        }

        /// <summary>
        /// Walks the whole tree depth-first. A child with a tab index other than -1 is added when
        /// it is a palette element or palette button that can take focus, or any embeddable
        /// element. Recursion continues into every child either way, so nested editors are reached
        /// even under elements that were not added.
        /// </summary>
        private static void GetAllFocusableDescendantElements(List<UIElement> elementsList, UIElement parentElement)
        {
            foreach (UIElement element in parentElement.ChildElements)
            {
                decimal elementTabIndex = GetTabIndex(element);
                if (elementTabIndex != -1)
                {
                    ColorPaletteUIElementBase paletteUIElement = element as ColorPaletteUIElementBase;
                    if (paletteUIElement != null && paletteUIElement.CanTakeFocus)
                        elementsList.Add(element);
                    else
                    {
                        ColorPaletteButtonUIElementBase button = element as ColorPaletteButtonUIElementBase;
                        if (button != null && button.CanTakeFocus)
                            elementsList.Add(element);
                        else
                        {
                            EmbeddableUIElementBase embeddableUIElementBase = element as EmbeddableUIElementBase;
                            if (embeddableUIElementBase != null)
                                elementsList.Add(element);
                        }
                    }
                }

                GetAllFocusableDescendantElements(elementsList, element);
            }
        }

        /// <summary>
        /// Internal so other types in the assembly can reach the grid palette; created on demand
        /// like the private element properties.
        /// </summary>
        internal GridPaletteUIElement GridPaletteUIElement
        {
            get
            {
                if (this.gridPaletteUIElement == null)
                {
                    this.gridPaletteUIElement = new GridPaletteUIElement(this);
                }

                return this.gridPaletteUIElement;
            }
        }

        private HexColorEditorAreaUIElement HexColorEditorAreaElement
        {
            get
            {
                if (this.hexColorEditorAreaUIElement == null)
                {
                    this.hexColorEditorAreaUIElement = new HexColorEditorAreaUIElement(this);
                }

                return this.hexColorEditorAreaUIElement;
            }
        }

        private HueSliderUIElement HueSliderUIElement
        {
            get
            {
                if (this.hueSliderUIElement == null)
                {
                    this.hueSliderUIElement = new HueSliderUIElement(this);
                }

                return this.hueSliderUIElement;
            }
        }

        internal UltraColorPalette ColorPalette
        {
            // Null when the hosting control is not an UltraColorPalette.
            get { return this.Control as UltraColorPalette; }
        }

        internal UIElement ElementWithFocus
        {
            get
            {
                return this.elementWithFocus;
            }
            set
            {
                // Reassigning the same element does nothing, so an editor is not entered twice.
                if (value == this.elementWithFocus)
                    return;

                if (this.elementWithFocus != null)
                {
                    // Leaving an embedded editor ends its edit mode, except for TrackBarEditor,
                    // which is left as it is.
                    EmbeddableUIElementBase embeddableUIElementBase = this.elementWithFocus as EmbeddableUIElementBase;
                    if (embeddableUIElementBase != null)
                    {
                        var editor = embeddableUIElementBase.Editor;
                        if (!(editor is TrackBarEditor))
                        {
                            if (editor.IsInEditMode)
                                editor.ExitEditMode(true, true);
                        }
                    }

                    // Both the old and new focused elements are invalidated so they repaint with
                    // their changed focus state.
                    this.elementWithFocus.Invalidate();
                }

                this.elementWithFocus = value;

                if (this.elementWithFocus != null)
                {
                    this.elementWithFocus.Invalidate();

                    EmbeddableUIElementBase embeddableUIElementBase = this.elementWithFocus as EmbeddableUIElementBase;
                    if (embeddableUIElementBase != null)
                        embeddableUIElementBase.Editor.EnterEditMode(embeddableUIElementBase);
                }
            }
        }

        #endregion Properties

        #region Helpers

        private short GetHue()
        {
            UltraColorPalette colorPalette = this.ColorPalette;
            float hue = colorPalette.GetHue();
            // Rounds up and narrows to short: a hue of 123.2 becomes 124, while a whole value such
            // as 0 stays 0.
            short roundedHue = (short)Math.Ceiling(hue);

            return roundedHue;
        }

        private static decimal GetTabIndex(UIElement element)
        {
            Debug.Assert(element != null);

            // An embedded editor whose owner is a ColorPaletteEditorOwnerBase takes the tab index
            // of its nearest palette element ancestor; when no such ancestor exists the cast below
            // fails and -1 is returned.
            EmbeddableUIElementBase embeddableUIElementBase = element as EmbeddableUIElementBase;
            if (embeddableUIElementBase != null)
            {
                ColorPaletteEditorOwnerBase owner = embeddableUIElementBase.Owner as ColorPaletteEditorOwnerBase;
                if (owner != null)
                    element = element.GetAncestor(typeof(ColorPaletteUIElementBase));
            }

            ColorPaletteUIElementBase paletteRelatedUIElementBase = element as ColorPaletteUIElementBase;
            if (paletteRelatedUIElementBase != null)
                return paletteRelatedUIElementBase.TabIndexResolved;

            // -1 marks elements that are not part of tab navigation.
            return -1;
        }

        private void StartTabIndexing()
        {
            // Called at the start of each layout pass, before any SetTabIndex call.
            this.currentTabIndex = 0;
        }

        private void SetTabIndex(UIElement element)
        {
            // The three kinds are tried in order, and the first match takes the current counter
            // value and increments it. Elements of none of these kinds, or embedded editors with
            // another owner, keep no number, so the sequence stays gapless: with alpha hidden in
            // the combined style, grid 0, continuous 1, hue 2.
            ColorPaletteUIElementBase paletteRelatedUIElementBase = element as ColorPaletteUIElementBase;
            if (paletteRelatedUIElementBase != null)
            {
                paletteRelatedUIElementBase.TabIndex = this.currentTabIndex++;
                return;
            }

            ColorPaletteButtonUIElementBase paletteRelatedButtonUIElementBase = element as ColorPaletteButtonUIElementBase;
            if (paletteRelatedButtonUIElementBase != null)
            {
                paletteRelatedButtonUIElementBase.TabIndex = this.currentTabIndex++;
                return;
            }

            EmbeddableUIElementBase embeddableUIElementBase = element as EmbeddableUIElementBase;
            if (embeddableUIElementBase != null)
            {
                ColorPaletteEditorOwnerBase owner = embeddableUIElementBase.Owner as ColorPaletteEditorOwnerBase;
                if (owner != null)
                {
                    // For embedded editors the index is stored on the editor owner, not on the
                    // element.
                    owner.TabIndex = this.currentTabIndex++;
                    return;
                }
            }
        }

        #endregion Helpers
    }
}
