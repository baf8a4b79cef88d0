using System.Collections;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Custom UIElement class that draws the KeyTips.
    /// </summary>
    /// <remarks>
    /// <para class="body">Without this UIElement, the KeyTips would be drawn in the client area of the container form. With it, we can draw KeyTips outside the client area of our form.</para>
    /// </remarks>
    internal class KeyTipFormUIElement : ControlUIElementBase
    {
        #region Private Member Variables

        private KeyTipForm  form;
        private KeyTipManager keyTipManager;
        #endregion Private Member Variables

        #region Constructor
        /// <summary>
        /// Initializes a new 
        /// <see cref="KeyTipFormUIElement"/>
        /// </summary>
        public KeyTipFormUIElement(KeyTipForm form, KeyTipManager keyTipManager)
            : base(form, form)
        {
            this.form = form;
            this.keyTipManager = keyTipManager;
        }
        #endregion Constructor

        #region InitAppearance


        /// <summary>
        /// Called to resolve the appearance that should be applied to this element.
        /// </summary>
        /// <param name="appearance">The appearance object whose properties should be initialized.</param>
        /// <param name="requestedProps">The properties that are being requested of this object.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The background is kept transparent so only the tips themselves are opaque in the
            // layered bitmap.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                requestedProps &= ~AppearancePropFlags.BackColor;
                appearance.BackColor = Color.Transparent;
            }
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region DrawChildElements

        protected override void DrawChildElements(ref UIElementDrawParams drawParams)
        {
            Bitmap tempImage = null;
            Graphics tempGraphics = null;
            Rectangle rect = this.Rect;

            try
            {
                var childElementsCollection = this.childElementsCollection;

                for (int i = 0, count = childElementsCollection.Count; i < count; i++)
                {
                    KeyTipUIElement keyTipUIElement = childElementsCollection[i] as KeyTipUIElement;

                    KeyTip keyTip = keyTipUIElement != null ? keyTipUIElement.KeyTip : null;

                    // Tips whose provider is disabled are drawn to an off-screen bitmap instead of
                    // directly, so they can be composited faded in a single pass.
                    if ( keyTip != null && !keyTip.Provider.IsEnabled )
                    {
                        if (tempImage == null)
                        {
                            // Created once, on the first disabled tip, and sized to this element's
                            // rect, so it is shared by all disabled tips.
                            tempImage = new Bitmap(rect.Width, rect.Height);
                            tempGraphics = Graphics.FromImage(tempImage);
                        }

                        ControlUIElementBase controlElement = keyTipUIElement.ControlElement;

                        // Without a control element the tip is drawn unscaled.
                        float zoomFactor = controlElement != null ? controlElement.ZoomFactor : 1;

                        using (DrawCache dc = new DrawCache(tempGraphics, keyTipUIElement, drawParams.AlphaBlendMode, false, zoomFactor)) 
                        {
                            UIElementDrawParams childDrawParams =
                                new UIElementDrawParams(drawParams.Element, dc, 
                                    rect, ref drawParams.AppearanceData,
                                    false, drawParams.UsesThemes, false, 1);

                            keyTipUIElement.DrawElement(ref childDrawParams);
                        }
                    }
                    else
                        childElementsCollection[i].DrawElement(ref drawParams);
                }

                if (tempImage != null)
                {
                    // Create a 50% transparent color matrix
                    ColorMatrix matrix = new ColorMatrix();
                    // Matrix33 scales the alpha channel, so disabled tips keep their colours at
                    // half opacity: a fully opaque pixel ends up with alpha 128.
                    matrix.Matrix33 = 0.5F;

                    // Create image attributes
                    ImageAttributes attributes = new ImageAttributes();

                    // Set color matrix
                    attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                    // Composited after all enabled tips are drawn, so faded tips are drawn on top
                    // of enabled ones where they overlap.
                    drawParams.Graphics.DrawImage(
                        tempImage, rect,
                        0, 0, rect.Width, rect.Height,
                        GraphicsUnit.Pixel, attributes);
                }
            }
            finally
            {
                // release the bitmap and the graphics object if they were created
                //
                if (tempGraphics != null)
                    tempGraphics.Dispose();

                if (tempImage != null)
                    tempImage.Dispose();
            }
        }

        #endregion DrawChildElements

        #region PositionChildElements
        /// <summary>
        /// Overridden. Rebuilds the child elements from the currently visible KeyTips.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The list is cleared and refilled every layout pass, so tips that are no longer
            // visible drop out and no element is added twice.
            ArrayList childElements = (ArrayList)this.ChildElements;
            childElements.Clear();

            foreach (KeyTip keyTip in this.keyTipManager.CurrentKeyTips)
            {
                if (keyTip.IsVisible)
                {
                    // Each tip's element is pointed at this form before being added, so it draws
                    // and resolves in this window's context.
                    keyTip.UIElement.SetForm(this.form);
                    this.ChildElements.Add(keyTip.UIElement);
                }
            }
        }
        #endregion PositionChildElements
    }
}
