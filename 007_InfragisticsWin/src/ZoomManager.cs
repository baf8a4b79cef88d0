/*
 * Scales controls by the provider's zoom factor, always starting from each control's first-seen
 * bounds and font so that repeated zooms do not compound. ZoomControl handles two kinds of
 * control. A zoom-capable UltraControlBase closes its drop-down, takes the new ZoomFactor and
 * passes it down to its interested child controls. Any other control gets a font scaled from its
 * cached original. Both kinds are then repositioned and resized from their cached bounds, shifted
 * by the provider's offsets. Both caches are keyed by control Name, so controls with the same Name
 * share one entry; Dispose disposes the cached fonts and empties both caches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation;

namespace Infragistics.Win
{
    public class ZoomManager : IDisposable
    {
        IZoomProvider provider;        
        Dictionary<string, Rectangle> originalControlBoundsDictionary = new Dictionary<string,Rectangle>();
        Dictionary<string, Font> originalControlFontsDictionary = new Dictionary<string, Font>();

        public ZoomManager(IZoomProvider provider)
        {
            // The provider is read on every zoom for ZoomFactor and Offsets, so it is required up
            // front.
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            this.provider = provider;
        }

        public void ZoomControl(Control control)
        {
            UltraControlBase ultraControl = control as UltraControlBase;            
            var newZoomFactor = provider.ZoomFactor;

            if (ultraControl != null)
            {
                // Returning here skips ResizeControl as well, so such a control keeps its current
                // bounds.
                if (!ultraControl.SupportsZooming)
                    return;

                DropDownManager.CloseDropDown(ultraControl);                

                ultraControl.ZoomFactor = newZoomFactor;
                var additionalControlZoomControls = ultraControl.ChildControlsInterestedInZoomChange;

                ProcessAdditionaZoomControls(newZoomFactor, additionalControlZoomControls);
            }
            else
            {
                control.Font = ScaleFont(control, newZoomFactor);
            }

            // Reached by plain controls and by zoom-capable Ultra controls alike.
            ResizeControl(control, newZoomFactor);
        }

        private static void ProcessAdditionaZoomControls(float newZoomFactor, System.Collections.Generic.List<IUltraControlElement> additionalControlZoomControls)
        {
            // A null or empty list does nothing, which also ends the recursion below.
            if (additionalControlZoomControls != null && additionalControlZoomControls.Count > 0)
            {
                foreach (var controls in additionalControlZoomControls)
                {
                    // Ultra children recurse into their own interested children; any other element
                    // only has its MainUIElement updated, and only when its factor differs.
                    UltraControlBase control = controls as UltraControlBase;
                    if (control != null)
                    {
                        control.ZoomFactor = newZoomFactor;
                        ProcessAdditionaZoomControls(newZoomFactor, control.ChildControlsInterestedInZoomChange);
                        
                    }
                    else if (controls.MainUIElement.ZoomFactor != newZoomFactor)
                    {
                        controls.MainUIElement.ZoomFactor = newZoomFactor;
                    }
                }
            }
        }

        private Font ScaleFont(Control control, float newZoomFactor)
        {
            // Only the first call for a name clones the font; later calls scale that original, so
            // 10pt at 1.5 gives 15pt and then at 2.0 gives 20pt, not 30pt.
            if (!originalControlFontsDictionary.ContainsKey(control.Name))
            {
                originalControlFontsDictionary.Add(control.Name, (Font)control.Font.Clone() );
            }

            return new Font(originalControlFontsDictionary[control.Name].FontFamily, 
                            originalControlFontsDictionary[control.Name].SizeInPoints * newZoomFactor,
                            originalControlFontsDictionary[control.Name].Style,
                            originalControlFontsDictionary[control.Name].Unit);
        }        

        private Point GetAdjustedPostion(Control control, Rectangle originalControlBounds, float newZoomFactor)
        {
            Point zoomAreaOffsets = provider.Offsets;
            var deviceX = zoomAreaOffsets.X;
            var deviceY = zoomAreaOffsets.Y;

            // Example: original X 40, factor 1.5, offset X 10 gives round(60) - 10 = 50.
            var newXPosition = (int)Math.Round(originalControlBounds.X * newZoomFactor) - deviceX;
            var newYPosition = (int)Math.Round(originalControlBounds.Y * newZoomFactor) - deviceY;

            return new Point(newXPosition, 
                             newYPosition);
        }
        
        private Rectangle GetOriginalControlBounds(Control control)
        {
            Rectangle originalControlBounds = Rectangle.Empty;

            // The first bounds seen for a name become the fixed base for every later zoom of that
            // name.
            bool found = originalControlBoundsDictionary.TryGetValue(control.Name, out originalControlBounds);
            if (!found)
            {
                originalControlBoundsDictionary.Add(control.Name, control.Bounds);
                originalControlBounds = control.Bounds;
            }

            return originalControlBounds;
        }
        
        private void ResizeControl(Control control, float newZoomFactor)
        {
            Rectangle originalControlBounds = GetOriginalControlBounds(control);

            Point deviceAdjustedPosition = GetAdjustedPostion(control, originalControlBounds, newZoomFactor);

            // Math.Round rounds halves to even, so a width of 75 at factor 1.5 (112.5) becomes
            // 112.
            int width = (int)Math.Round(originalControlBounds.Width * newZoomFactor);
            int height = (int)Math.Round(originalControlBounds.Height * newZoomFactor);

            control.Bounds = new Rectangle(deviceAdjustedPosition,
                                           new Size(width, height));
        }

        /// <summary>
        /// Copies only the zoom factor; the bounds and the cached entries are not touched.
        /// </summary>
        public static void SyncZoomLevels(UltraControlBase controlToSync, UltraControlBase zoomedControl)
        {
            controlToSync.ZoomFactor = zoomedControl.ZoomFactor;
        }

        public void Dispose()
        {
            // The cached fonts are clones made by ScaleFont, so they are disposed here before the
            // cache is cleared.
            foreach (var font in this.originalControlFontsDictionary)
            {
                font.Value.Dispose();
            }

            this.originalControlFontsDictionary.Clear();
            this.originalControlBoundsDictionary.Clear();

            GC.SuppressFinalize(this);
        }        
    }    
}
