/*
 * Draws one print-preview ruler strip: text labels and tick marks along the horizontal or vertical
 * edge, with the orientation taken from the parent ruler area element. The owning preview
 * control's Metrics and RulerInfo supply the page extent, the label texts and sizes, and the tick
 * pattern for each ruler unit. DrawForeground first picks how many labels to skip so that
 * neighbours do not collide. It then draws the labels, rotated on the vertical ruler, and removes
 * each label's area from the clip. Finally it draws the ticks inside the remaining clip and
 * restores the original clip.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Printing;
using System.Windows.Forms.PropertyGridInternal;

namespace Infragistics.Win.Printing
{
    public class PreviewPageRulerUIElement : Infragistics.Win.UIElement
    {
        /// <summary>
        /// The parent must be a PreviewRulerAreaUIElement, because DrawForeground casts Parent to
        /// that type to read IsVertical.
        /// </summary>
        public PreviewPageRulerUIElement(PreviewRulerAreaUIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// This is null when the element is hosted by a control that is not an
        /// UltraPrintPreviewControlBase.
        /// </summary>
        private UltraPrintPreviewControlBase PreviewControl
        {
            get
            {
                return this.Control as UltraPrintPreviewControlBase;
            }
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            //Role - PrintPreview APP-STYLING
            UltraPrintPreviewControl previewControl = this.PreviewControl as UltraPrintPreviewControl;
            // Only the full UltraPrintPreviewControl resolves ruler appearance; other preview
            // controls fall straight through to the base resolution.
            if (previewControl != null)
                previewControl.ResolveRulerAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        protected override void DrawForeground(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            UltraPrintPreviewControlBase previewControl = drawParams.ControlElement.Control as UltraPrintPreviewControlBase;
            // Without a preview control there are no metrics to lay the ruler out, so nothing is
            // drawn.
            if (previewControl == null)
                return;

            bool isHorizontal = !((PreviewRulerAreaUIElement)this.Parent).IsVertical;

            int start = previewControl.Metrics.GetMarginExtent(isHorizontal, true);
            int end = previewControl.Metrics.GetMarginExtent(isHorizontal, false);
            int length = previewControl.Metrics.GetVisiblePageExtent(isHorizontal);

            // The resolved border color is used only for the label brush; an unset color falls
            // back to black.
            Color color = drawParams.AppearanceData.BorderColor;
            if (color.IsEmpty)
                color = Color.Black;

            RectangleF borders = RectInsideBorders;

            // Labels and ticks are tested against this rectangle, so only the part being repainted
            // inside the borders is drawn.
            RectangleF targetRect = RectangleF.Intersect(borders, drawParams.InvalidRect);

            Graphics g = drawParams.Graphics;

            Font font = drawParams.Font;

            SolidBrush brush = Utilities.CreateSolidBrush(color);

            // A zero or negative page extent means there is no scale to draw, so painting stops
            // before the clip is changed.
            int previewExtent = previewControl.Metrics.GetRulerPageExtentInHundredthsOfAnInch(isHorizontal);
            if (previewExtent <= 0)
                return;

            RulerInfo ri = previewControl.Metrics.RulerInfo;

            if (ri.IsTextSizeCalculated)
                ri.CalculateTextSizes(font, g);

            // Graphics.Clip returns a copy, so this keeps the original clip for restoring after
            // the label areas are excluded below.
            Region oldRegion = g.Clip;

            RulerTextMarker[] markers = isHorizontal ? ri.TextMarkersHorz : ri.TextMarkersVert;

            RulerLineMarker lineMarkerInfo = ri.GetLineMarkerInfo(isHorizontal);

            // Labels are centred on this point, which starts one marker extent past the border
            // origin and halfway across the strip's thickness.
            float lastStringPositionX = borders.X;
            float lastStringPositionY = borders.Y;

            if (isHorizontal)
            {
                lastStringPositionX += lineMarkerInfo.SingleMarkerExtent;
                lastStringPositionY += borders.Height / 2.0f;
            }
            else
            {
                lastStringPositionY += lineMarkerInfo.SingleMarkerExtent;
                lastStringPositionX += borders.Width / 2.0f;
            }

            StringFormat sf = new StringFormat(StringFormat.GenericDefault);

            // Wrapping is turned off and trailing spaces are included so that the measured region
            // matches the whole single-line label.
            sf.FormatFlags &= ~StringFormatFlags.NoWrap;
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;

            // This tracks the text length that sf's measurable range is currently set for, so the
            // range is only reset when the length changes.
            int measurableCharactersSetLength = 0;

            bool canRenderAllTextLabels = true;
            int multiplierForCountOfMarkersToSkip = 0;

            // The loop finds the smallest step so that every drawn label fits within its share of
            // the ruler. For example, with a marker extent of 20 and a label width of 30, step 1
            // fails because 30 > 23, while step 2 passes because 30 <= 43, so only every second
            // label is drawn.
            do
            {
                canRenderAllTextLabels = true;
                multiplierForCountOfMarkersToSkip++;

                for (int i = 0; i < markers.Length; i++)
                {
                    // With step n, only markers whose one-based index is a multiple of n are
                    // checked here and drawn below.
                    if ((i + 1) % multiplierForCountOfMarkersToSkip == 0)
                    {
                        float textWidth = markers[i].TextSize.Width;
                        if (textWidth > (multiplierForCountOfMarkersToSkip * (float)lineMarkerInfo.SingleMarkerExtent + 3))
                        {
                            canRenderAllTextLabels = false;
                            break;
                        }
                    }
                }

            } while (!canRenderAllTextLabels);

            try
            {
                for (int i = 0; i < markers.Length; i++)
                {
                    if ((i + 1) % multiplierForCountOfMarkersToSkip == 0)
                    {
                        float textW = markers[i].TextSize.Width;
                        float textH = markers[i].TextSize.Height;

                        float textX = lastStringPositionX - textW / 2.0f;
                        float textY = lastStringPositionY - textH / 2.0f;

                        string text = markers[i].Text;

                        RectangleF rectText = new RectangleF(textX, textY, textW, textH);

                        RectangleF rectBound;
                        // Vertical labels are rotated a quarter turn about their centre, so their
                        // on-screen bounds swap width and height.
                        if (isHorizontal)
                            rectBound = rectText;
                        else
                            rectBound = new RectangleF(lastStringPositionX - textH / 2.0f, lastStringPositionY - textW / 2.0f, textH, textW);

                        // A label is drawn only if it lies entirely inside the ruler and touches
                        // the repaint area; partial labels are skipped rather than cut off.
                        if (borders.Contains(rectBound) && targetRect.IntersectsWith(rectBound))
                        {
                            // Graphics.Transform returns a copy each time. m keeps the original
                            // transform for restoring, while mm is rotated 270 degrees about the
                            // label centre and applied.
                            Matrix m = isHorizontal ? null : g.Transform;
                            Matrix mm = isHorizontal ? null : g.Transform;
                            if (!isHorizontal)
                            {
                                mm.RotateAt(270, new PointF(textX + textW / 2.0f, textY + textH / 2.0f), MatrixOrder.Prepend);
                                g.Transform = mm;
                            }

                            DrawUtility.DrawString(g, text, drawParams.Font, brush, textX, textY, DrawUtility.GetGdiDrawStringFlags(this));

                            // Exclude the drawing area of the current text with any other labels
                            if (text.Length != measurableCharactersSetLength)
                            {
                                sf.SetMeasurableCharacterRanges(new CharacterRange[] { new CharacterRange(0, text.Length) });
                                measurableCharactersSetLength = text.Length;
                            }
                            // The label's measured region is excluded from the clip so that the
                            // ticks drawn later never paint over text.
                            Region[] regions = g.MeasureCharacterRanges(text, drawParams.Font, rectText, sf);
                            foreach (Region r in regions)
                            {
                                g.ExcludeClip(r);
                                r.Dispose();
                            }

                            if (m != null)
                            {
                                g.Transform = m;
                                m.Dispose();
                            }

                            if (mm != null)
                                mm.Dispose();
                        }
                    }

                    // The position advances for every marker, including skipped ones, so the
                    // labels that are drawn stay aligned with their own markers.
                    if (isHorizontal)
                        lastStringPositionX += lineMarkerInfo.SingleMarkerExtent;
                    else
                        lastStringPositionY += lineMarkerInfo.SingleMarkerExtent;
                }
            }
            finally
            {
                if (sf != null)
                    sf.Dispose();
            }


            int scaleCount = ri.GetMarkersCount(isHorizontal, previewExtent);

            PointF start2 = new PointF(borders.X, borders.Y);
            PointF end2;
            if (isHorizontal)
                end2 = new PointF(start2.X, borders.Bottom);
            else
                end2 = new PointF(borders.Right, start2.Y);

            // Each ruler unit is split evenly among the entries in Lines. For example, an extent
            // of 40 with 4 entries gives ticks 10 pixels apart.
            float stepDistance = lineMarkerInfo.SingleMarkerExtent / (float)lineMarkerInfo.Lines.Length;

            // Ticks always use the stock black pen, whatever the resolved border color is.
            Pen penBlackLine = System.Drawing.Pens.Black;
            Pen penBlackLongLine = System.Drawing.Pens.Black;

            // Each value is the inset taken from both edges of the strip. For a strip 20 pixels
            // thick, long ticks are inset 8 pixels and are 4 pixels long, while short ticks are
            // inset 9 pixels and are 2 pixels long.
            float heightLong = ((isHorizontal ? borders.Height : borders.Width) - 4) / 2;
            float heightShort = ((isHorizontal ? borders.Height : borders.Width) - 2) / 2;

            // Ticks are drawn only when they are more than 3 pixels apart, which leaves dense
            // scales unmarked.
            if (stepDistance - 3 > 0)
            {
                for (int i = 0; i < scaleCount; i++)
                {
                    PointF start1 = start2;
                    PointF end1 = end2;

                    // Unit i starts at i times the marker extent from the border origin.
                    if (isHorizontal)
                        end1.X = start1.X = start2.X + (float)i * (float)lineMarkerInfo.SingleMarkerExtent;
                    else
                        end1.Y = start1.Y = start2.Y + (float)i * (float)lineMarkerInfo.SingleMarkerExtent;

                    for (int lineIndex = 0; lineIndex < lineMarkerInfo.Lines.Length; lineIndex++)
                    {
                        bool isLongLine = lineMarkerInfo.Lines[lineIndex];

                        float currentLineHeight = isLongLine ? heightLong : heightShort;

                        if (isHorizontal)
                        {
                            // The step is added before drawing, so each unit's last tick falls on
                            // the unit boundary.
                            end1.X = start1.X = start1.X + stepDistance;
                            start1.Y = start2.Y + currentLineHeight;
                            end1.Y = end2.Y - currentLineHeight;
                        }
                        else
                        {
                            end1.Y = start1.Y = start1.Y + stepDistance;
                            start1.X = start2.X + currentLineHeight;
                            end1.X = end2.X - currentLineHeight;
                        }

                        // A tick must lie wholly inside the repaint rectangle; the clip also hides
                        // any part that crosses a label.
                        if (targetRect.Contains(RectangleF.FromLTRB(start1.X, start1.Y, end1.X, end1.Y)))
                            g.DrawLine(isLongLine ? penBlackLongLine : penBlackLine, start1.X, start1.Y, end1.X, end1.Y);
                    }
                }
            }
            
            if (brush != null)
                brush.Dispose();

            // Restore the clip
            if (oldRegion != null)
            {
                // Reassigning the saved copy undoes the label exclusions, and the copy is then
                // disposed because the Graphics keeps its own.
                g.Clip = oldRegion;
                oldRegion.Dispose();
            }
        }

        /// <summary>
        /// The element clips its own drawing to its region.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Hit-testing and clipping use the clip rectangle, not the full element rectangle.
        /// </summary>
        public override System.Drawing.Region Region
        {
            get
            {
                // Set the Region to the ClipRect instead of Rect.
                return new Region(this.ClipRect);
            }
        }

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> used to resolve appearances for the element.
        /// </summary>		
        /// <remarks>
        /// <p class="body">The following <see cref="AppStyling.ControlStyle"/> flags are supported for applying style settings to this element:</p>
        /// <ul>
        /// <li><see cref="AppStyling.ControlStyle.Default"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Office2003"/></li>
        /// <li><see cref="AppStyling.ControlStyle.OfficeXP"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Web"/></li>
        /// <li><see cref="AppStyling.ControlStyle.WindowsVista"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows7"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows8"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows10"/></li>
        /// </ul>
        /// </remarks>
        public override UIRole UIRole
        {
            // The ruler role comes from the preview control, which may be null if a different
            // control hosts the element.
            get
            {
                //Role - PrintPreview APP-STYLING
                return StyleUtils.GetRole(this.PreviewControl, StyleUtils.Role.PrintPreviewRuler);
            }
        }
    }
}
