/*
 * Draws the docking indicators as translucent images. An edge indicator is one image with an arrow
 * bitmap drawn over it and rotated toward its side. The center indicator is built from five
 * portion images (tabbed, left, right, bottom, top), each placed at a fixed offset. The same
 * pairing of offset and image-derived region shapes the window (CreateIndicatorRegion), fills the
 * alpha map, paints the portions and hit-tests them in GetDockTarget, so changing a portion's
 * offset or image changes all four together. A portion under the current dock target is drawn
 * fully opaque, and every other portion is drawn at InactiveAlpha.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Defines the look and feel of the docking indicator UI.
    /// </summary>
    internal class DockingIndicatorVS2008VistaDefinition : DockingIndicatorDefinition
    {
        #region Private Variables

        /// <summary>
        /// Opacity for anything not under the current dock target. It is used as a brush alpha in
        /// the alpha map and as a colour-matrix scale of 191/255, about 0.75, when painting.
        /// </summary>
        private const int InactiveAlpha = 191; // 75% of 255.

        /// <summary>
        /// Top-left offsets of the center portion images inside the center indicator's client area.
        /// The same values are used for drawing, for region building and for hit testing.
        /// </summary>
        private static readonly Point centerLeftPosition;
        private static readonly Point centerRightPosition;
        private static readonly Point centerBottomPosition;
        private static readonly Point centerTopPosition;
        private static readonly Point centerTabbedPosition;

        /// <summary>
        /// Shared singleton, created once by the static constructor and exposed through Instance.
        /// </summary>
        private static readonly DockingIndicatorVS2008VistaDefinition instance;

        /// <summary>
        /// Arrow bitmap shared by every drawing call. It is static and not readonly because
        /// OnApplicationExit disposes it and sets it to null.
        /// </summary>
        private static Bitmap arrowImage;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Assigns the offsets before creating the instance, then hooks application exit so that
        /// the static arrow bitmap is released, and finally loads the arrow from the embedded
        /// resources.
        /// </summary>
        static DockingIndicatorVS2008VistaDefinition()
        {
            centerLeftPosition = new Point(0, 35);
            centerRightPosition = new Point(71, 35);
            centerBottomPosition = new Point(36, 69);
            centerTopPosition = new Point(36, 0);
            centerTabbedPosition = new Point(15, 15);

            instance = new DockingIndicatorVS2008VistaDefinition();

            Application.ApplicationExit += new EventHandler(OnApplicationExit);
            arrowImage = Utilities.CreateImageFromResource("Graphics.DockingIndicator_Arrow_VS2008_Vista.png");
        }

        protected DockingIndicatorVS2008VistaDefinition()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Draws the arrow at the form origin with no image attributes, so it is fully opaque. Edge
        /// indicators use this overload.
        /// </summary>
        private void DrawArrowImage(DockingIndicatorPosition position, Graphics graphics)
        {
            this.DrawArrowImage(position, graphics, Point.Empty, null);
        }

        /// <summary>
        /// Places the arrow at a fixed inset along the side's axis and centred across it, shifts it
        /// by offset, and then maps it onto a three-point parallelogram that turns it toward the
        /// side. Only the four edge positions draw; Center and any other value return without
        /// drawing.
        /// </summary>
        private void DrawArrowImage(DockingIndicatorPosition position, Graphics graphics, Point offset, ImageAttributes attributes)
        {
            Size arrowImageSize = DockingIndicatorVS2008VistaDefinition.arrowImage.Size;
            Point topLeft;

            // Centring uses the size of the edge image for this position, not the size of a center
            // portion image. The caller's offset is what moves the arrow onto a center portion.
            Size baseImageSize = this.GetDisplayImage(position).Size;

            switch (position)
            {
                case DockingIndicatorPosition.Left:
                    {
                        // The arrow is centred vertically: with a base height of 40 and an arrow
                        // height of 16, Y = (40 - 16) / 2 = 12. Integer division drops any odd
                        // pixel. X is a fixed inset of 21 from the left.
                        topLeft = new Point(21, (baseImageSize.Height - arrowImageSize.Height) / 2);
                        break;
                    }

                case DockingIndicatorPosition.Right:
                    {
                        topLeft = new Point(5, (baseImageSize.Height - arrowImageSize.Height) / 2);
                        break;
                    }

                case DockingIndicatorPosition.Top:
                    {
                        // The arrow is centred horizontally and then nudged one pixel left by the
                        // -1, with a fixed inset of 21 from the top.
                        topLeft = new Point((baseImageSize.Width - arrowImageSize.Width) / 2 - 1, 21);
                        break;
                    }

                case DockingIndicatorPosition.Bottom:
                    {
                        topLeft = new Point((baseImageSize.Width - arrowImageSize.Width) / 2 - 1, 5);
                        break;
                    }

                default:
                    return;
            }

            // The offset is applied after placement so that a center portion draws the arrow
            // relative to its own location within the indicator.
            topLeft.Offset(offset);

            // 3 points are required for Graphics.DrawImage() to draw an arrow in a 
            // direction other then the default of pointing the image to the right.
            Point topRight, bottomLeft, bottomRight;

            // Graphics.DrawImage takes these three points as the destinations of the source
            // image's upper-left, upper-right and lower-left corners, in that order, whatever the
            // variable names say. For Right that mapping is the identity. For Left it is a 180°
            // turn. For Top and Bottom the source width runs vertically, so the drawn box is
            // arrow-height wide and arrow-width tall.
            switch (position)
            {
                case DockingIndicatorPosition.Left:
                    {
                        topRight = new Point(topLeft.X + arrowImageSize.Width, topLeft.Y + arrowImageSize.Height);
                        bottomLeft = new Point(topLeft.X, topLeft.Y + arrowImageSize.Height);
                        bottomRight = new Point(topLeft.X + arrowImageSize.Width, topLeft.Y);
                        break;
                    }

                case DockingIndicatorPosition.Right:
                    {
                        topRight = topLeft;
                        bottomLeft = new Point(topLeft.X + arrowImageSize.Width, topLeft.Y);
                        bottomRight = new Point(topLeft.X, topLeft.Y + arrowImageSize.Height);
                        break;
                    }

                case DockingIndicatorPosition.Top:
                    {
                        topRight = new Point(topLeft.X, topLeft.Y + arrowImageSize.Width);
                        bottomLeft = topLeft;
                        bottomRight = new Point(topLeft.X + arrowImageSize.Height, topLeft.Y + arrowImageSize.Width);
                        break;
                    }

                case DockingIndicatorPosition.Bottom:
                    {
                        topRight = new Point(topLeft.X + arrowImageSize.Height, topLeft.Y);
                        bottomLeft = new Point(topLeft.X + arrowImageSize.Height, topLeft.Y + arrowImageSize.Width);
                        bottomRight = topLeft;
                        break;
                    }
                    
                default:
                    return;
            }

            // Without attributes the plain overload draws the arrow fully opaque. With attributes
            // the overload that takes a source rectangle applies the caller's colour matrix, so
            // the arrow fades along with its portion.
            if (attributes == null)
                graphics.DrawImage(DockingIndicatorVS2008VistaDefinition.arrowImage, new Point[] { topRight, bottomLeft, bottomRight });
            else
                graphics.DrawImage(DockingIndicatorVS2008VistaDefinition.arrowImage, new Point[] { topRight, bottomLeft, bottomRight }, new Rectangle(Point.Empty, arrowImage.Size), GraphicsUnit.Pixel, attributes);
        }

        /// <summary>
        /// Draws the corresponding alpha map to the graphics object.
        /// </summary>
        /// <param name="graphics">The graphics object to draw to.</param>
        /// <param name="currentDockTarget">The dock target over which the indicator form lies.</param>
        /// <param name="portion">The center portion to draw.</param>
        private void DrawCenterPortionAlphaMap(Graphics graphics, DockTarget currentDockTarget, DockingIndicatorPortion portion)
        {
            // The portion's shape, taken from its image and moved to its offset, is filled black.
            // The fill is opaque when the portion is active and at InactiveAlpha otherwise, so
            // only the alpha in the map differs between portions.
            Point loc = GetCenterPortionOffset(portion);

            // A new region is built on every call and disposed here once the fill is done.
            using (Region region = this.GetCenterPortionRegion(portion))
            {
                region.Translate(loc.X, loc.Y);

                if (this.IsCenterPortionActive(portion, currentDockTarget))
                {
                    graphics.FillRegion(Brushes.Black, region);
                }
                else
                {
                    using (Brush b = new SolidBrush(Color.FromArgb(DockingIndicatorVS2008VistaDefinition.InactiveAlpha, Color.Black)))
                        graphics.FillRegion(b, region);
                }
            }
        }

        /// <summary>
        /// Draws the corresponding portion to the graphics object.
        /// </summary>
        /// <param name="graphics">The graphics object to draw to.</param>
        /// <param name="currentDockTarget">The dock target over which the indicator form lies.</param>
        /// <param name="portion">The center portion to draw.</param>
        private void DrawCenterPortionIndicator(Graphics graphics, DockTarget currentDockTarget, DockingIndicatorPortion portion)
        {
            // One flag picks both the Active or Normal image and the opacity, so the two always
            // agree.
            bool hot = this.IsCenterPortionActive(portion, currentDockTarget);
            Bitmap image = this.GetDisplayImage(portion, hot);
            Point loc = GetCenterPortionOffset(portion);

            using (ImageAttributes attributes = new ImageAttributes())
            {
                int alpha = hot ? 255 : DockingIndicatorVS2008VistaDefinition.InactiveAlpha;

                // A new ColorMatrix starts as identity. Matrix33 scales only the alpha channel,
                // giving 1.0 when hot and 191/255 when not.
                ColorMatrix colorMatrix = new ColorMatrix();
                colorMatrix.Matrix33 = (float)alpha / 255;
                attributes.SetColorMatrix(colorMatrix);

                // The image is drawn at its native size with its top-left at the portion's offset.
                graphics.DrawImage(image, new Rectangle(loc, image.Size), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);

                // The tabbed portion has no arrow. The other four map to an edge position whose
                // arrow is drawn at loc with the same fading attributes.
                if (portion != DockingIndicatorPortion.CenterTabbed)
                {
                    this.DrawArrowImage(this.GetCorrespondingPosition(portion), graphics, loc, attributes);
                }
            }
        }

        /// <summary>
        /// Looks up the fixed offset for a center portion. Edge portions and unknown values get
        /// Point.Empty.
        /// </summary>
        private static Point GetCenterPortionOffset(DockingIndicatorPortion portion)
        {
            switch (portion)
            {
                case DockingIndicatorPortion.CenterLeft:
                    return DockingIndicatorVS2008VistaDefinition.centerLeftPosition;

                case DockingIndicatorPortion.CenterRight:
                    return DockingIndicatorVS2008VistaDefinition.centerRightPosition;

                case DockingIndicatorPortion.CenterBottom:
                    return DockingIndicatorVS2008VistaDefinition.centerBottomPosition;

                case DockingIndicatorPortion.CenterTop:
                    return DockingIndicatorVS2008VistaDefinition.centerTopPosition;

                case DockingIndicatorPortion.CenterTabbed:
                    return DockingIndicatorVS2008VistaDefinition.centerTabbedPosition;
            }

            return Point.Empty;
        }

        /// <summary>
        /// Builds a new Region from the portion's display image on every call. Callers own the
        /// result and must dispose it; the callers in this class do so with using.
        /// </summary>
        private Region GetCenterPortionRegion(DockingIndicatorPortion portion)
        {
            return ImageManager.CreateBitmapRegion(this.GetDisplayImage(portion), Color.Empty);
        }

        /// <summary>
        /// Returns the direction for the corresponding portion.
        /// </summary>
        /// <param name="portion">The portion whose direction is to be retrieved</param>
        /// <returns>The direction for the specified portion.</returns>
        private DockingIndicatorPosition GetCorrespondingPosition(DockingIndicatorPortion portion)
        {
            // Maps edge and center portions to the edge position whose arrow direction they share.
            // CenterTabbed maps to Center, which DrawArrowImage does not draw, and unknown values
            // fall back to Left.
            switch (portion)
            {
                case DockingIndicatorPortion.Left:
                case DockingIndicatorPortion.CenterLeft:
                    return DockingIndicatorPosition.Left;

                case DockingIndicatorPortion.Right:
                case DockingIndicatorPortion.CenterRight:
                    return DockingIndicatorPosition.Right;

                case DockingIndicatorPortion.Bottom:
                case DockingIndicatorPortion.CenterBottom:
                    return DockingIndicatorPosition.Bottom;

                case DockingIndicatorPortion.Top:
                case DockingIndicatorPortion.CenterTop:
                    return DockingIndicatorPosition.Top;

                case DockingIndicatorPortion.CenterTabbed:
                    return DockingIndicatorPosition.Center;
            }

            return DockingIndicatorPosition.Left;
        }

        /// <summary>
        /// Checks if the portion is active based on the provided dock target.
        /// </summary>
        /// <param name="portion">The portion to check activeness.</param>
        /// <param name="currentDockTarget">The dock target to check with.</param>
        /// <returns>True if portion is active, false otherwise.</returns>
        private bool IsCenterPortionActive(DockingIndicatorPortion portion, DockTarget currentDockTarget)
        {
            // A center portion is active only when the dock target names its own side. Edge
            // portions and other values are never active.
            switch (portion)
            {
                case DockingIndicatorPortion.CenterLeft:
                    return currentDockTarget == DockTarget.Left;

                case DockingIndicatorPortion.CenterRight:
                    return currentDockTarget == DockTarget.Right;

                case DockingIndicatorPortion.CenterTop:
                    return currentDockTarget == DockTarget.Top;

                case DockingIndicatorPortion.CenterBottom:
                    return currentDockTarget == DockTarget.Bottom;

                case DockingIndicatorPortion.CenterTabbed:
                    return currentDockTarget == DockTarget.TabbedOrMdiChildren;
            }

            return false;
        }

        /// <summary>
        /// Moves the client point into the portion's image coordinates by subtracting the portion's
        /// offset, then tests that point against the image region. For example, the right portion
        /// at (71, 35) with a mouse at (80, 40) tests the point (9, 5).
        /// </summary>
        private bool IsOverCenterPortion(Point clientLocation, DockingIndicatorPortion portion)
        {
            Point loc = GetCenterPortionOffset(portion);

            using (Region region = this.GetCenterPortionRegion(portion))
            {
                Point loc1 = clientLocation;
                loc1.Offset(-loc.X, -loc.Y);

                if (region.IsVisible(loc1))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Releases the shared arrow bitmap at application exit. Setting it to null makes a
        /// repeated call do nothing.
        /// </summary>
        private static void OnApplicationExit(object sender, EventArgs e)
        {
            if (arrowImage != null)
            {
                arrowImage.Dispose();
                arrowImage = null;
            }
        }

        /// <summary>
        /// Moves the portion's shape to its offset and adds it to the caller's region. The caller's
        /// region grows, and the temporary portion region is disposed.
        /// </summary>
        private void UnionCenterPortionRegion(Region region, DockingIndicatorPortion portion)
        {
            Point loc = GetCenterPortionOffset(portion);

            using (Region portionRegion = this.GetCenterPortionRegion(portion))
            {
                portionRegion.Translate(loc.X, loc.Y);
                region.Union(portionRegion);
            }
        }
        
        #endregion

        #region Abstract/Virtual Method Implementation

        /// <summary>
        /// Chooses an embedded image for each portion, Active or Normal according to isActive. Top
        /// and Bottom share one image, as do Left and Right; the rotated arrow gives the direction.
        /// Unknown portions yield null.
        /// </summary>
        protected override Bitmap CreateDisplayImage(DockingIndicatorPortion portion, bool isActive)
        {
            string imageFileName = null;
            switch (portion)
            {
                case DockingIndicatorPortion.Top:
                case DockingIndicatorPortion.Bottom:
                    imageFileName = isActive ? "Graphics.DockingIndicator_Vertical_Active_VS2008_Vista.png" : "Graphics.DockingIndicator_Vertical_Normal_VS2008_Vista.png";
                    break;

                case DockingIndicatorPortion.Left:
                case DockingIndicatorPortion.Right:
                    imageFileName = isActive ? "Graphics.DockingIndicator_Horizontal_Active_VS2008_Vista.png" : "Graphics.DockingIndicator_Horizontal_Normal_VS2008_Vista.png";
                    break;
                
                case DockingIndicatorPortion.CenterLeft:
                    imageFileName = isActive ? "Graphics.DockingIndicator_Center_Left_Active_VS2008_Vista.png" : "Graphics.DockingIndicator_Center_Left_Normal_VS2008_Vista.png";
                    break;
                
                case DockingIndicatorPortion.CenterRight:
                    imageFileName = isActive ? "Graphics.DockingIndicator_Center_Right_Active_VS2008_Vista.png" : "Graphics.DockingIndicator_Center_Right_Normal_VS2008_Vista.png";
                    break;
                
                case DockingIndicatorPortion.CenterTop:
                    imageFileName = isActive ? "Graphics.DockingIndicator_Center_Top_Active_VS2008_Vista.png" : "Graphics.DockingIndicator_Center_Top_Normal_VS2008_Vista.png";
                    break;
                
                case DockingIndicatorPortion.CenterBottom:
                    imageFileName = isActive ? "Graphics.DockingIndicator_Center_Bottom_Active_VS2008_Vista.png" : "Graphics.DockingIndicator_Center_Bottom_Normal_VS2008_Vista.png";
                    break;
                
                case DockingIndicatorPortion.CenterTabbed:
                    imageFileName = isActive ? "Graphics.DockingIndicator_Center_Active_VS2008_Vista.png" : "Graphics.DockingIndicator_Center_Normal_VS2008_Vista.png";
                    break;
            }

            if (imageFileName == null)
                return null;

            return Utilities.CreateImageFromResource(imageFileName);
        }

        /// <summary>
        /// An edge indicator's window shape comes straight from its image. The center shape is the
        /// union of the five portion shapes at their offsets. In both cases the caller owns the
        /// returned region.
        /// </summary>
        public override Region CreateIndicatorRegion(DockingIndicatorFormUntrusted form)
        {
            if (form.Position != DockingIndicatorPosition.Center)
            {
                Bitmap img = this.GetDisplayImage(form.Position);
                if (img == null)
                    return null;

                return ImageManager.CreateBitmapRegion(img, Color.Empty);
            }
            
            // The region starts empty, so the result covers only the portions and nothing between
            // them.
            Region combinedRegion = new Region(Rectangle.Empty);

            // Union all the portion regions together in order to acquire a complete center indicator region.
            this.UnionCenterPortionRegion(combinedRegion, DockingIndicatorPortion.CenterTabbed);
            this.UnionCenterPortionRegion(combinedRegion, DockingIndicatorPortion.CenterLeft);
            this.UnionCenterPortionRegion(combinedRegion, DockingIndicatorPortion.CenterRight);
            this.UnionCenterPortionRegion(combinedRegion, DockingIndicatorPortion.CenterBottom);
            this.UnionCenterPortionRegion(combinedRegion, DockingIndicatorPortion.CenterTop);

            return combinedRegion;
        }

        /// <summary>
        /// Draws the corresponding alpha map to the graphics object.
        /// </summary>
        /// <param name="form">Indicator form</param>
        /// <param name="graphics">Graphics to draw to</param>
        public override void DrawAlphaMap(DockingIndicatorFormUntrusted form, Graphics graphics)
        {
            // The target is computed once and used for every portion, so all portions in one pass
            // agree on which of them is active.
            DockTarget theDockTarget = this.GetDockTarget(form);

            if (form.Position != DockingIndicatorPosition.Center)
            {
                Color color = Color.Black;
                // An edge indicator is one uniform alpha. It is opaque while the mouse is over a
                // dock target and drops to InactiveAlpha when the result is Floating.
                if (theDockTarget == DockTarget.Floating)
                    color = Color.FromArgb(DockingIndicatorVS2008VistaDefinition.InactiveAlpha, color);

                graphics.Clear(color);
                return;
            }

            // Only the portion shapes are filled here; nothing else on the surface is cleared in
            // the center case.
            this.DrawCenterPortionAlphaMap(graphics, theDockTarget, DockingIndicatorPortion.CenterTabbed);
            this.DrawCenterPortionAlphaMap(graphics, theDockTarget, DockingIndicatorPortion.CenterLeft);
            this.DrawCenterPortionAlphaMap(graphics, theDockTarget, DockingIndicatorPortion.CenterRight);
            this.DrawCenterPortionAlphaMap(graphics, theDockTarget, DockingIndicatorPortion.CenterBottom);
            this.DrawCenterPortionAlphaMap(graphics, theDockTarget, DockingIndicatorPortion.CenterTop);
        }

        /// <summary>
        /// Draws the corresponding center portions to the graphics object.
        /// </summary>
        /// <param name="form">Indicator form</param>
        /// <param name="graphics">The graphics object to draw to.</param>
        public override void DrawIndicator(DockingIndicatorFormUntrusted form, Graphics graphics)
        {
            // An edge image is shown Active whenever the target is anything but Floating. Its
            // arrow is always drawn at full opacity because no attributes are passed.
            DockTarget theDockTarget = this.GetDockTarget(form);
            
            if (form.Position != DockingIndicatorPosition.Center)
            {
                Bitmap img = this.GetDisplayImage(form.Position, theDockTarget != DockTarget.Floating);
                if (img != null)
                {
                    graphics.DrawImage(img, new Rectangle(Point.Empty, img.Size));
                    this.DrawArrowImage(form.Position, graphics);
                }
                return;
            }

            // The tabbed portion is drawn first, so the side portions paint over it wherever they
            // overlap.
            this.DrawCenterPortionIndicator(graphics, theDockTarget, DockingIndicatorPortion.CenterTabbed);
            this.DrawCenterPortionIndicator(graphics, theDockTarget, DockingIndicatorPortion.CenterLeft);
            this.DrawCenterPortionIndicator(graphics, theDockTarget, DockingIndicatorPortion.CenterRight);
            this.DrawCenterPortionIndicator(graphics, theDockTarget, DockingIndicatorPortion.CenterBottom);
            this.DrawCenterPortionIndicator(graphics, theDockTarget, DockingIndicatorPortion.CenterTop);
        }

        /// <summary>
        /// Returns the area the specified mouse position is over, or DockTarget.Floating if the mouse 
        /// is not over an area.
        /// </summary>
        /// <param name="form">Indicator form</param>
        /// <param name="currentMouseLocation">Point to check if over</param>
        /// <returns>The area the mouse is currently over, or DockTarget.Floating if the mouse is not over an area.</returns>
        protected override DockTarget GetDockTarget(DockingIndicatorFormUntrusted form, Point currentMouseLocation)
        {
            // Portions are tested only when the base result is TabbedOrMdiChildren. Any other base
            // result is returned unchanged.
            DockTarget dockTarget = base.GetDockTarget(form, currentMouseLocation);
            if (dockTarget != DockTarget.TabbedOrMdiChildren)
                return dockTarget;
            
            // The side portions are tested before the tabbed one, so a point inside both shapes
            // resolves to the side.
            if (this.IsOverCenterPortion(currentMouseLocation, DockingIndicatorPortion.CenterLeft))
                return DockTarget.Left;

            if (this.IsOverCenterPortion(currentMouseLocation, DockingIndicatorPortion.CenterRight))
                return DockTarget.Right;

            if (this.IsOverCenterPortion(currentMouseLocation, DockingIndicatorPortion.CenterBottom))
                return DockTarget.Bottom;

            if (this.IsOverCenterPortion(currentMouseLocation, DockingIndicatorPortion.CenterTop))
                return DockTarget.Top;

            if (this.IsOverCenterPortion(currentMouseLocation, DockingIndicatorPortion.CenterTabbed))
                return DockTarget.TabbedOrMdiChildren;


            // A point inside the center indicator but outside every portion shape counts as
            // Floating rather than tabbed.
            return DockTarget.Floating;
        }

        /// <summary>
        /// Returns the size of the supplied indicator.
        /// </summary>
        /// <returns> the size of the indicator.</returns>
        /// <remarks>
        /// The indicator will be resized to encompass the reported display area.
        /// </remarks>
        public override Size GetIndicatorSize(DockingIndicatorFormUntrusted form)
        {
            // The center indicator has a fixed client size, and the portion offsets place the
            // portions inside it. Edge sizes come from the base class.
            if (form.Position == DockingIndicatorPosition.Center)
                return new Size(107, 105);
            else
                return base.GetIndicatorSize(form);
        }

        /// <summary>
        /// Determines whether the indicator supports creation using a layered window or
        /// supports an alpha level.
        /// </summary>
        /// <value></value>
        public override bool SupportsTransparency
        {
            get
            {
                // Reports transparency support, which matches the alpha map and the per-portion
                // opacity that this class draws.
                return true;
            }
        }
        
        #endregion

        #region Static Props

        /// <summary>
        /// Returns an instance of the docking indicator manager.
        /// </summary>
        public static DockingIndicatorVS2008VistaDefinition Instance
        {
            get
            {
                return DockingIndicatorVS2008VistaDefinition.instance;
            }
        }
        
        #endregion
    }
}
