using System.Drawing;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Defines the look and feel of the docking indicator UI.
    /// </summary>
    /// <remarks>
    /// This is a singleton class - use the <see cref="Instance"/> property to get a reference to the instance.
    /// </remarks>
    internal class DockingIndicatorVS2005Definition : DockingIndicatorDefinition 
    {
        /// <summary>
        /// Created eagerly in the static field initializer; the constructor is protected, so
        /// outside code reaches this style only through Instance.
        /// </summary>
        private static readonly DockingIndicatorVS2005Definition instance = new DockingIndicatorVS2005Definition();

        protected DockingIndicatorVS2005Definition()
        {
        }


        /// <summary>
        /// Maps each portion to a bitmap resource. All five centre portions share one centre
        /// bitmap, and isActive is ignored, so active and inactive states look the same in this
        /// style.
        /// </summary>
        protected override Bitmap CreateDisplayImage(DockingIndicatorPortion portion, bool isActive)
        {
            string imageFileName = null;
            switch ( portion )
            {
                case DockingIndicatorPortion.Bottom:
                    imageFileName = "DockingIndicator_Bottom.bmp";
                    break;

                case DockingIndicatorPortion.CenterLeft:
                case DockingIndicatorPortion.CenterRight:
                case DockingIndicatorPortion.CenterTop:
                case DockingIndicatorPortion.CenterBottom:
                case DockingIndicatorPortion.CenterTabbed:
                    imageFileName = "DockingIndicator_Center.bmp";
                    break;

                case DockingIndicatorPortion.Left:
                    imageFileName = "DockingIndicator_Left.bmp";
                    break;

                case DockingIndicatorPortion.Right:
                    imageFileName = "DockingIndicator_Right.bmp";
                    break;

                case DockingIndicatorPortion.Top:
                    imageFileName = "DockingIndicator_Top.bmp";
                    break;
            }

            // A portion with no case here yields null, and callers must handle a null display
            // image.
            if ( imageFileName == null )
                return null;

            return Utilities.CreateImageFromResource(imageFileName);
        }


        #region Docking Indicator Coordinates

        /// <summary>
        /// For positions which are not <see cref="DockingIndicatorPosition.Center"/>, this method returns null.
        /// For the center position, the returned region would be relevant to the <see cref="Instance"/> display image.
        /// </summary>
        public override Region CreateIndicatorRegion(DockingIndicatorFormUntrusted form)
        {
             // Only the centre indicator gets a shaped region; the side indicators return null and
             // are left unshaped.
             if (form.Position != DockingIndicatorPosition.Center)
                return null;

            Bitmap displayImage = this.GetDisplayImage(form.Position);
            if (displayImage == null)
                return null;

            // The top-left pixel's colour is passed to ImageRegion, so the bitmap's background
            // colour must appear at (0,0) for the centre shape to come out right.
            using (ImageRegion imageRegion = new ImageRegion(displayImage, displayImage.GetPixel(0, 0)))
            {
                // The region is cloned before the ImageRegion is disposed by the using block, so
                // the caller owns the copy it gets back.
                return imageRegion.Region.Clone();
            }
        }
        #endregion // Docking Indicator Coordinates

        #region DrawIndicator

        /// <summary>
        /// Renders the specified indicator.
        /// </summary>
        /// <param name="form">Indicator to render</param>
        /// <param name="graphics">Graphics object to draw to</param>
        public override void DrawIndicator(DockingIndicatorFormUntrusted form, Graphics graphics)
        {
            Bitmap displayImage = this.GetDisplayImage(form.Position);

            if (displayImage != null)
                graphics.DrawImage(displayImage, new Rectangle(Point.Empty, displayImage.Size));


            // Hot-tracking lines are skipped while the pointer is over no target, so a floating
            // drag shows only the plain image.
            if (this.GetDockTarget(form) != DockTarget.Floating)
                this.DrawHotTrackingLines(form, graphics);
        }
        #endregion //DrawIndicator

        #region DrawHotTrackingLines

        /// <summary>
        /// Draws the outline around the highlighted area. A 4-point array is drawn as one open
        /// polyline, and an 8-point array is drawn as four separate segments. Any other length
        /// draws nothing.
        /// </summary>
        private void DrawHotTrackingLines(DockingIndicatorFormUntrusted form, Graphics grfx)
        {
            // Don't draw the hottracking lines if hottracking's disabled
            if (form.IsHottrackingAllowed == false)
                return;

            Point[] hotTrackingPoints = this.GetHotTrackingPoints(form);
            if (hotTrackingPoints == null)
                return;

            // Fixed outline colour used for every hot-tracked area.
            Color hottrackingLineColor = Color.FromArgb(65, 112, 202);

            using (Pen pen = new Pen(hottrackingLineColor))
            {
                if (hotTrackingPoints.Length == 4)
                {
                    grfx.DrawLines(pen, hotTrackingPoints);
                }
                else if (hotTrackingPoints.Length == 8)
                {
                    // Points are taken in pairs (1-2, 3-4, 5-6, 7-0), so the tabbed octagon shows
                    // only its four straight sides and leaves its four diagonal corners open.
                    for (int i = 1; i < hotTrackingPoints.Length; i += 2 )
                        grfx.DrawLine(pen, hotTrackingPoints[i], hotTrackingPoints[(i+1) % hotTrackingPoints.Length]);
                }
            }
        }

        private Point[] GetHotTrackingPoints(DockingIndicatorFormUntrusted form)
        {
            // For the centre indicator the outline depends on which of its sections the pointer is
            // over. Floating and any other target produce no outline.
            if (form.Position == DockingIndicatorPosition.Center)
            {
                switch (this.GetDockTarget(form))
                {
                    case DockTarget.Left:
                        return CenterLeftHotTrackingPoints;

                    case DockTarget.Right:
                        return CenterRightHotTrackingPoints;

                    case DockTarget.Top:
                        return CenterTopHotTrackingPoints;

                    case DockTarget.Bottom:
                        return CenterBottomHotTrackingPoints;

                    case DockTarget.TabbedOrMdiChildren:
                        return CenterTabbedHotTrackingPoints;

                    default:
                        return null;
                }
            }

            // For side indicators the outline follows the client edges, using Width-1 and Height-1
            // so it stays inside the last pixel. For example, a 30x40 client gives corners at
            // (0,0), (29,0), (0,39) and (29,39).
            Rectangle clientRect = form.ClientRectangle;
            Point topLeft = clientRect.Location;
            Point topRight = new Point(clientRect.Width - 1, 0);
            Point bottomLeft = new Point(0, clientRect.Height - 1);
            Point bottomRight = new Point(clientRect.Width - 1, clientRect.Height - 1);

            // Each side draws three edges as an open polyline and omits one: Bottom omits the top
            // edge, Left the right edge, Top the bottom edge, and Right the top edge.
            switch (form.Position)
            {
                case DockingIndicatorPosition.Bottom:
                    return new Point[] { topLeft, bottomLeft, bottomRight, topRight };

                case DockingIndicatorPosition.Left:
                    return new Point[] { topRight, topLeft, bottomLeft, bottomRight };

                case DockingIndicatorPosition.Top:
                    return new Point[] { bottomRight, topRight, topLeft, bottomLeft };

                case DockingIndicatorPosition.Right:
                    return new Point[] { bottomLeft, bottomRight, topRight, topLeft };
            }

            return null;
        }
        #endregion //DrawHotTrackingLines

        #region CenterIndicator Coordinates
        /// <summary>
        /// Retrieves the rectangle for a section of the CenterIndicator.
        /// </summary>
        /// <remarks>
        /// The portions which this will retrieve are based on the following diagram:
        /// <code>
        ///  +---+---+---+
        ///  | 0 | 1 | 2 |
        ///  +---+---+---+
        ///  | 3 | 4 | 5 |
        ///  +---+---+---+
        ///  | 6 | 7 | 8 |
        ///  +---+---+---+
        /// </code>
        /// 
        /// So GetCenterIndictorPortionRect(CenterIndicatorHPortion.Left, CenterIndicatorVPortion.Top) 
        /// would return the portion area for section 0, GetCenterIndictorPortionRect(CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Top) 
        /// for section 1, and so on.
        /// </remarks>
        /// <param name="hSection">Horizontal portion.</param>
        /// <param name="vSection">Vertical portion.</param>
        protected Rectangle GetCenterIndictorPortionRect(CenterIndicatorHPortion hSection, CenterIndicatorVPortion vSection)
        {
            // The bounds stay 0 for an enum value not handled below, which gives an empty
            // rectangle.
            int left = 0;
            int top = 0;
            int right = 0;
            int bottom = 0;

            switch (hSection)
            {
                case CenterIndicatorHPortion.Left:
                    left = CenterIndicatorHLeftPortionStart;
                    right = CenterIndicatorHCenterPortionStart;
                    break;

                case CenterIndicatorHPortion.Center:
                    left = CenterIndicatorHCenterPortionStart;
                    right = CenterIndicatorHRightPortionStart;
                    break;

                case CenterIndicatorHPortion.Right:
                    left = CenterIndicatorHRightPortionStart;
                    right = CenterIndicatorHImageEnd;
                    break;
            }

            switch (vSection)
            {
                case CenterIndicatorVPortion.Top:
                    top = CenterIndicatorVTopPortionStart;
                    bottom = CenterIndicatorVMiddlePortionStart;
                    break;

                case CenterIndicatorVPortion.Middle:
                    top = CenterIndicatorVMiddlePortionStart;
                    bottom = CenterIndicatorVBottomPortionStart;
                    break;

                case CenterIndicatorVPortion.Bottom:
                    top = CenterIndicatorVBottomPortionStart;
                    bottom = CenterIndicatorVImageEnd;
                    break;
            }

            // FromLTRB makes right and bottom exclusive. With the default values, Left/Middle is x
            // 0..28 and y 29..57, a 29x29 cell.
            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        /// <summary>
        /// Used by the GetCenterIndictorPortionRect() method to specify the horizontal portion of the image to retrieve.
        /// </summary>
        protected enum CenterIndicatorHPortion
        {
            Left,
            Center,
            Right
        }

        /// <summary>
        /// Used by the GetCenterIndictorPortionRect() method to specify the vertical portion of the image to retrieve.
        /// </summary>
        protected enum CenterIndicatorVPortion
        {
            Top,
            Middle,
            Bottom
        }
        #endregion // CenterIndicator Coordinates

        #region GetDockTarget
        /// <summary>
        /// Returns the area the specified mouse position is over, or DockTarget.Floating if the mouse is not over an area.
        /// </summary>
        /// <returns>The area the mouse is currently over, or DockTarget.Floating if the mouse is not over an area.</returns>
        protected override DockTarget GetDockTarget(DockingIndicatorFormUntrusted form, Point currentMouseLocation)
        {
            // Only a base result of TabbedOrMdiChildren is refined. Any other base result,
            // including Floating, is returned unchanged.
            DockTarget ret = base.GetDockTarget(form, currentMouseLocation);

            if (ret != DockTarget.TabbedOrMdiChildren)
                return ret;

            // Side cells are tested before the centre cell. Corner cells (0, 2, 6, 8) and the
            // middle cell (4) fall through to tabbed.
            Rectangle leftRect = this.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Left, CenterIndicatorVPortion.Middle);
            if (leftRect.Contains(currentMouseLocation))
                return DockTarget.Left;

            Rectangle rightRect = this.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Right, CenterIndicatorVPortion.Middle);
            if (rightRect.Contains(currentMouseLocation))
                return DockTarget.Right;

            Rectangle topRect = this.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Top);
            if (topRect.Contains(currentMouseLocation))
                return DockTarget.Top;

            Rectangle bottomRect = this.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Bottom);
            if (bottomRect.Contains(currentMouseLocation))
                return DockTarget.Bottom;

            // The pointer is over the centre cell or a corner cell of the 3x3 grid.
            return DockTarget.TabbedOrMdiChildren;
        }
        #endregion // GetDockTarget

        #region CenterIndicator HotTracking arrays

        private Point[] centerBottomHotTrackingPoints;
        /// <summary>
        /// Returns an array of Point structures containing the list of points outlining that
        /// portion of the indicator that should be drawn with a hottracking line around it.
        /// </summary>
        private Point[] CenterBottomHotTrackingPoints
        {
            get
            {
                if (this.centerBottomHotTrackingPoints == null)
                {
                    // Built once on first use and cached. Every value below comes from the virtual
                    // section properties, so a derived class must return constant values from them
                    // or the cached outline will not match. The +6 inset leaves the top of the
                    // outline 6 pixels below the section boundary, which gives y 64..87 with the
                    // defaults.
                    this.centerBottomHotTrackingPoints = new Point[] 
                    { 
                        new Point( CenterIndicatorHCenterPortionStart, CenterIndicatorVBottomPortionStart + 6 ),
                        new Point( CenterIndicatorHCenterPortionStart, CenterIndicatorVImageEnd - 1 ),
                        new Point( CenterIndicatorHRightPortionStart - 1, CenterIndicatorVImageEnd - 1 ),
                        new Point( CenterIndicatorHRightPortionStart - 1, CenterIndicatorVBottomPortionStart + 6 )
                    };
                }

                return this.centerBottomHotTrackingPoints;
            }
        }

        private Point[] centerLeftHotTrackingPoints;
        /// <summary>
        /// Returns an array of Point structures containing the list of points outlining that
        /// portion of the indicator that should be drawn with a hottracking line around it.
        /// </summary>
        private Point[] CenterLeftHotTrackingPoints
        {
            get
            {
                if (this.centerLeftHotTrackingPoints == null)
                {
                    // With the defaults this spans x 0..23 and y 29..57, stopping 6 pixels short
                    // of the centre section.
                    this.centerLeftHotTrackingPoints = new Point[]
                    { 
                        new Point( CenterIndicatorHCenterPortionStart - 6, CenterIndicatorVMiddlePortionStart ),
                        new Point( CenterIndicatorHLeftPortionStart, CenterIndicatorVMiddlePortionStart ),
                        new Point( CenterIndicatorHLeftPortionStart, CenterIndicatorVBottomPortionStart - 1 ),
                        new Point( CenterIndicatorHCenterPortionStart - 6, CenterIndicatorVBottomPortionStart - 1 )
                    };
                }

                return this.centerLeftHotTrackingPoints;
            }
        }

        private Point[] centerRightHotTrackingPoints;
        /// <summary>
        /// Returns an array of Point structures containing the list of points outlining that
        /// portion of the indicator that should be drawn with a hottracking line around it.
        /// </summary>
        private Point[] CenterRightHotTrackingPoints
        {
            get
            {
                if (this.centerRightHotTrackingPoints == null)
                {
                    // With the defaults this spans x 64..87 and y 29..57.
                    this.centerRightHotTrackingPoints = new Point[]
                    { 
                        new Point( CenterIndicatorHRightPortionStart + 6, CenterIndicatorVMiddlePortionStart ),
                        new Point( CenterIndicatorHImageEnd - 1, CenterIndicatorVMiddlePortionStart ),
                        new Point( CenterIndicatorHImageEnd - 1, CenterIndicatorVBottomPortionStart - 1),
                        new Point( CenterIndicatorHRightPortionStart + 6, CenterIndicatorVBottomPortionStart - 1 )
                    };
                }

                return this.centerRightHotTrackingPoints;
            }
        }


        private Point[] centerTabbedHotTrackingPoints;
        /// <summary>
        /// Returns an array of Point structures containing the list of points outlining that
        /// portion of the indicator that should be drawn with a hottracking line around it.
        /// </summary>
        private Point[] CenterTabbedHotTrackingPoints
        {
            get
            {
                if (this.centerTabbedHotTrackingPoints == null)
                {
                    // An octagon around the middle cell with 5-pixel diagonal corners. Only the
                    // four straight sides are drawn because the array length is 8.
                    this.centerTabbedHotTrackingPoints = new Point[] 
                    { 
                        new Point( CenterIndicatorHCenterPortionStart - 6, CenterIndicatorVMiddlePortionStart - 1 ),
                        new Point( CenterIndicatorHCenterPortionStart - 1, CenterIndicatorVMiddlePortionStart - 6 ),
                        new Point( CenterIndicatorHRightPortionStart, CenterIndicatorVMiddlePortionStart - 6 ),
                        new Point( CenterIndicatorHRightPortionStart + 5, CenterIndicatorVMiddlePortionStart - 1),
                        new Point( CenterIndicatorHRightPortionStart + 5, CenterIndicatorVBottomPortionStart ),
                        new Point( CenterIndicatorHRightPortionStart, CenterIndicatorVBottomPortionStart + 5),
                        new Point( CenterIndicatorHCenterPortionStart - 1, CenterIndicatorVBottomPortionStart + 5 ),
                        new Point( CenterIndicatorHCenterPortionStart - 6, CenterIndicatorVBottomPortionStart )
                    };
                }

                return this.centerTabbedHotTrackingPoints;
            }
        }

        private Point[] centerTopHotTrackingPoints;
        /// <summary>
        /// Returns an array of Point structures containing the list of points outlining that
        /// portion of the indicator that should be drawn with a hottracking line around it.
        /// </summary>
        private Point[] CenterTopHotTrackingPoints
        {
            get
            {
                if (this.centerTopHotTrackingPoints == null)
                {
                    // With the defaults this spans x 29..57 and y 0..23.
                    this.centerTopHotTrackingPoints = new Point[] 
                    { 
                        new Point( CenterIndicatorHCenterPortionStart, CenterIndicatorVMiddlePortionStart - 6 ),
                        new Point( CenterIndicatorHCenterPortionStart, CenterIndicatorVTopPortionStart ),
                        new Point( CenterIndicatorHRightPortionStart - 1, CenterIndicatorVTopPortionStart ),
                        new Point( CenterIndicatorHRightPortionStart - 1, CenterIndicatorVMiddlePortionStart - 6 )
                    };
                }

                return this.centerTopHotTrackingPoints;
            }
        }
        #endregion // CenterIndicator HotTracking arrays

        #region SupportsTransparency

        /// <summary>
        /// Determines whether the indicator supports creation using a layered window or
        /// supports an alpha level.
        /// </summary>
        /// <value></value>
        public override bool SupportsTransparency
        {
            get
            {
                // This style does not use a layered window or alpha, so it never calls
                // DrawAlphaMap.
                return false;
            }
        }
        #endregion //SupportsTransparency

        #region Instance

        /// <summary>
        /// Returns an instance of this class.
        /// </summary>
        public static DockingIndicatorVS2005Definition Instance
        {
            get
            {
                return DockingIndicatorVS2005Definition.instance;
            }
        }
        #endregion //Instance

        #region Indicator Sections

        /// <summary>
        /// Contains the horizontal pixel position at which the left portion of the center indicator starts.
        /// </summary>
        /// <remarks>
        /// Derived classes can override these properties if the center indicator left portion image 
        /// starts at a position other than 0.
        /// </remarks>
        protected virtual int CenterIndicatorHLeftPortionStart { get { return 0; } }

        /// <summary>
        /// Contains the horizontal pixel position at which the center portion of the center indicator starts.
        /// </summary>
        /// <remarks>
        /// Derived classes can override these properties if the center indicator center portion image 
        /// does not start at 29 pixels.
        /// </remarks>
        protected virtual int CenterIndicatorHCenterPortionStart { get { return 29; } }

        /// <summary>
        /// Contains the horizontal pixel position at which the right portion of the center indicator starts.
        /// </summary>
        /// <remarks>
        /// Derived classes can override these properties if the center indicator image 
        /// does not have a right portion or if it does not start at 58 pixels.
        /// </remarks>
        protected virtual int CenterIndicatorHRightPortionStart { get { return 58; } }

        /// <summary>
        /// Contains the vertical pixel position at which the bottom portion of the center indicator starts.
        /// </summary>
        /// <remarks>
        /// Derived classes can override these properties if the center indicator image 
        /// does not have a bottom portion or if it does not start at 58 pixels.
        /// </remarks>
        protected virtual int CenterIndicatorVBottomPortionStart { get { return 58; } }

        /// <summary>
        /// Contains the vertical pixel position at which the middle portion of the center indicator starts.
        /// </summary>
        /// <remarks>
        /// Derived classes can override these properties if the center indicator middle portion image 
        /// does not start at 29 pixels.
        /// </remarks>
        protected virtual int CenterIndicatorVMiddlePortionStart { get { return 29; } }

        /// <summary>
        /// Contains the vertical pixel position at which the top portion of the center indicator starts.
        /// </summary>
        /// <remarks>
        /// Derived classes can override these properties if the center indicator top portion image 
        /// does not start at 0 pixels.
        /// </remarks>
        protected virtual int CenterIndicatorVTopPortionStart { get { return 0; } }

        /// <summary>
        /// Contains the horizontal pixel position at which the center indicator image ends.
        /// </summary>
        /// <remarks>
        /// Derived classes can override these properties if the center indicator image does not end at 88 pixels horizontally.
        /// </remarks>
        protected virtual int CenterIndicatorHImageEnd { get { return 88; } }

        /// <summary>
        /// Contains the vertical pixel position at which the center indicator image ends.
        /// </summary>
        /// <remarks>
        /// Derived classes can override these properties if the center indicator image does not end at 88 pixels vertically.
        /// </remarks>
        protected virtual int CenterIndicatorVImageEnd { get { return 88; } }
        #endregion //Indicator Sections
    }
}
