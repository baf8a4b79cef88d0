using System;
using System.Drawing;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using static Infragistics.Win.XPThemes;
using System.Windows.Forms;
using NativeWindow = Infragistics.Win.NativeWindowMethods;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The resize UIElement for UltraToolbarsDockArea.
    /// </summary>
    public class UltraToolbarsDockAreaResizeUIElement : UIElement
    {
        #region Private Variables

        private UltraToolbarsDockArea dockArea = null;
        private int hitTestCode;

        #endregion // Private Variables

        #region Constructor

        internal UltraToolbarsDockAreaResizeUIElement(UIElement parent, UltraToolbarsDockArea ultraToolbarsDockArea, int hitTestCode)
            : base(parent)
        {
            this.dockArea = ultraToolbarsDockArea;
            this.hitTestCode = hitTestCode;
        }

		#endregion // Constructor

		#region Base Overrides

		#region Contains
		/// <summary>
		/// Returns true if the element contains the test point.
		/// </summary>
		/// <param name="point">Test point</param>
		/// <param name="ignoreClipping">If true, uses the unclipped rect to perform the test.</param>
		public override bool Contains(Point point, bool ignoreClipping)
		{
			// For corners, a point counts as inside only when it is outside the rect shifted
			// inward by the rounded border width, or when it falls in the small corner square.
			bool result = base.Contains(point, ignoreClipping);

			// For the corners, only the points outside of the rounded portion and the
			// extreme corner points are considered to be contained.
			//
			if (result && this.IsCorner)
			{
				Rectangle elemRect = this.Rect;

				int roundedFormBorderWidth = this.dockArea.ToolbarsManager.RoundedFormBorderWidth;

				Rectangle testRect = elemRect;
				// A 2x2 square placed at the outer corner, so the outermost corner pixels always
				// hit.
				Rectangle contextHitRect = new Rectangle(elemRect.Location, new Size(2, 2));
				switch ( this.hitTestCode )
				{
					case NativeWindow.HTTOPLEFT:
						testRect.Offset(roundedFormBorderWidth, roundedFormBorderWidth);
						break;
					case NativeWindow.HTTOPRIGHT:
						testRect.Offset(-roundedFormBorderWidth, roundedFormBorderWidth);
						// Offset adds Left-Width to X, giving X*2-2 rather than Right-2; this
						// depends on the element's coordinates.
						contextHitRect.Offset(contextHitRect.Left - contextHitRect.Width, 0);
						break;
					case NativeWindow.HTBOTTOMLEFT:
						testRect.Offset(roundedFormBorderWidth, -roundedFormBorderWidth);
						contextHitRect.Offset(0, contextHitRect.Top - contextHitRect.Height);
						break;
					case NativeWindow.HTBOTTOMRIGHT:
						testRect.Offset(-roundedFormBorderWidth, -roundedFormBorderWidth);
						contextHitRect.Offset(contextHitRect.Left - contextHitRect.Width, contextHitRect.Top - contextHitRect.Height);
						break;
				}

				// If the point is not in the rounded portion, then return true.
				//
				result = ! testRect.Contains(point) || contextHitRect.Contains(point);
			}

			return result;
		}
		#endregion //Contains

		#region InitAppearance

		/// <summary>
		/// Called after the element's default appearance has been set.
		/// </summary>
		/// <param name="appearance">Default appearance for the element.</param>
		/// <param name="requestedProps">Indicate what properties are actually needed by this element.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The back color is forced transparent, so only the border parts painted below are
			// visible.
			appearance.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;

			// We need these flags when roundedformborderwidth > form border and we need to draw these areas.
			// We should be skipping the unncessary part of this element. Hence, we make the background as 
			// UseAlphaLevel as it gives us transparent background.
			//
			requestedProps &= ~AppearancePropFlags.AlphaLevel;
			requestedProps &= ~AppearancePropFlags.BackColor;

			// Checked as a chain so that a missing parent or control just means not transparent.
			bool transparent = null != this.parentElement
				&& null != this.parentElement.Control
				&& this.parentElement.Control is ISupportGlass
				&& ((ISupportGlass)this.parentElement.Control).HasTransparentRegion;

			// Make the top portion of the form bgcolor as transparent. 
			//
			if (this.hitTestCode == NativeWindow.HTTOP && transparent)
			{
				appearance.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			((IToolbarsManager)this.dockArea.ToolbarsManager).ResolveFormBorderAppearance(ref appearance, ref requestedProps);
		}

		#endregion //InitAppearance

		#region BorderSides

		/// <summary>
		/// Returns or sets the border sides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// We will encounter this element when another element along the key path
				// is disposed - for example if there was an exception during the construction
				// so that the elements were only partially generatd
				UltraToolbarsManager mgr = this.dockArea.ToolbarsManager;
				// The manager can be null while the element tree is half built or disposed; the
				// base value is returned then.
				if (null == mgr)
					return base.BorderSides;

				if (mgr.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.RoundedResizingModeNoStyles )
				{
					switch ( this.hitTestCode )
					{
						case NativeWindow.HTTOPRIGHT:
							return Border3DSide.Top | Border3DSide.Right;
						case NativeWindow.HTTOPLEFT:
							return Border3DSide.Top | Border3DSide.Left;
						case NativeWindow.HTBOTTOMLEFT:
							return Border3DSide.Bottom | Border3DSide.Left;
						case NativeWindow.HTBOTTOMRIGHT:
							return Border3DSide.Bottom | Border3DSide.Right;
						case NativeWindow.HTTOP:
							return Border3DSide.Top;
						case NativeWindow.HTBOTTOM:
							return Border3DSide.Bottom;
						case NativeWindow.HTLEFT:
							return Border3DSide.Left;
						case NativeWindow.HTRIGHT:
							return Border3DSide.Right;
					}
				}

				return base.BorderSides;
			}
			set
			{
				base.BorderSides = value;
			}
		}

		#endregion //BorderSides

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// We will encounter this element when another element along the key path
				// is disposed - for example if there was an exception during the construction
				// so that the elements were only partially generatd
				UltraToolbarsManager mgr = this.dockArea.ToolbarsManager;
				if (null == mgr)
					return base.BorderStyle;

				if ( mgr.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.RoundedResizingModeNoStyles )
				{
					return UIElementBorderStyle.Raised;
				}

				// Office2013 draws straight edges as Solid; corners keep the base style.
				if (mgr.StyleResolved == ToolbarStyle.Office2013 && !this.IsCorner)
					return UIElementBorderStyle.Solid;

				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		#endregion //BorderStyle

		#region DrawBorders

		/// <summary>
		/// Draws the element's borders.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		/// <remarks>
		/// <para class="body"><b>Note: </b>The borders will be clipped to the values of the element's <b>Borders</b> properties. Also, 
		/// this method will not be called if <see cref="UIElement.DrawElement"/> returns true.
		/// </para>
		/// </remarks>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			UltraToolbarsManager mgr = this.dockArea.ToolbarsManager;
			if ( null == mgr )
			{
				base.DrawBorders( ref drawParams );
				return;
			}

			switch ( mgr.CurrentToolbarFormBorderStyle )
			{
				// Borders are skipped only for RoundedNoStyles while maximized. Only the MdiChild
				// rounded styles fall through to the custom drawing below.
				case ToolbarFormBorderStyle.RoundedNoStyles:

					// The borders are not drawn while the form is maximized.
					//
					if ( mgr.CurrentFormWindowState != System.Windows.Forms.FormWindowState.Maximized )
					{
						base.DrawBorders( ref drawParams );
					}

					return;

				case ToolbarFormBorderStyle.MdiChildRounded:
				case ToolbarFormBorderStyle.MdiChildRoundedResizingModeNoStyles:
					break;

				default:
					base.DrawBorders( ref drawParams );
					return;
			}

			Rectangle rect = this.Rect;
			bool isCorner = this.IsCorner;
			AppearanceData appData = drawParams.AppearanceData;
			Graphics gr = drawParams.Graphics;

			if ( isCorner )
			{
				using ( Pen borderPen = new Pen( drawParams.GetAlphaBlendColor( appData.BorderColor ) ) )
				using ( Pen border2Pen = new Pen( drawParams.GetAlphaBlendColor( appData.BorderColor2 ) ) )
				{
					// The corner arc is drawn in a fixed 8x8 box; the inner arc uses 6x6 shifted
					// by 1 pixel, giving a two-tone curve.
					int borderWidth = 8;
					float startAngle = 0;
					float sweepAngle = 0;
					Rectangle rr = rect;
					Rectangle rr2 = rect;
					rr.Width = borderWidth;
					rr.Height = borderWidth;
					rr2.Width = borderWidth - 2;
					rr2.Height = borderWidth - 2;


					System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode 
						= gr.SmoothingMode;
					gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

					switch ( this.hitTestCode )
					{
						case NativeWindow.HTBOTTOMLEFT:
							startAngle = 90;
							sweepAngle = 90;
							rr.X = rect.Left;
							rr.Y = rect.Bottom - borderWidth - 1;
							break;
						case NativeWindow.HTBOTTOMRIGHT:
							startAngle = 0;
							sweepAngle = 90;
							rr.X = rect.Right - borderWidth - 1;
							rr.Y = rect.Bottom - borderWidth - 1;
							break;
						case NativeWindow.HTTOPLEFT:
							startAngle = 180;
							sweepAngle = 90;
							break;
						case NativeWindow.HTTOPRIGHT:
							startAngle = 270;
							sweepAngle = 90;
							rr.X = rect.Right - borderWidth - 1;
							rr.Y = rect.Top;
							break;
						// Non-corner codes draw nothing; the smoothing mode must be restored
						// before returning, since Graphics is shared.
						default:
							// Restore the smoothing mode.
							//
							gr.SmoothingMode = oldSmoothingMode;
							return;
					}

					rr2.X = rr.X + 1;
					rr2.Y = rr.Y + 1;
					gr.DrawArc( border2Pen, rr2, startAngle, sweepAngle );
					gr.DrawArc( borderPen, rr, startAngle, sweepAngle );

					// Restore the smoothing mode.
					//
					gr.SmoothingMode = oldSmoothingMode;
				}
			}
			else
			{
				this.DrawBorderSide( ref drawParams, rect, this.hitTestCode );

				// The bottom border also draws the left and right edges
				// along the ends of its rect.
				//
				if (this.hitTestCode == NativeWindow.HTBOTTOM)
				{
					// The side strips along the bottom edge are as wide as the rounded border
					// width, so they meet the left and right elements.
					int formBorderWidth = mgr.RoundedFormBorderWidth;

					Rectangle tmpRect = rect;
					tmpRect.Width = formBorderWidth;

                    this.DrawBorderSide(ref drawParams, tmpRect, NativeWindow.HTLEFT);

					tmpRect.X = rect.Right - formBorderWidth;
					this.DrawBorderSide(ref drawParams, tmpRect, NativeWindow.HTRIGHT);
				}
			}
		}

		#endregion //DrawBorders

        #region DrawTheme
        //
        /// <summary>
        /// Draws the element's theme.
        /// </summary>
        /// <param name="drawParams">The draw parameters.</param>
        /// <returns>True if a theme existed for this element; otherwise, false.</returns>
        /// <remarks>
        /// <p class="body">This method is called after <see cref="DrawBackColor"/> and can be overridden by derived classes to draw theme graphics.
        /// The element's clipping region will be the Rect flag by default, but can be changed as
        /// needed. The clipping region will be restored to the original region after the method
        /// returns. The background and borders will be drawn after this method is called.</p>
        /// </remarks>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            UltraToolbarsManager mgr = this.dockArea.ToolbarsManager;
            if (null == mgr)
                return base.DrawTheme(ref drawParams);

            if (mgr.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.RoundedResizingMode)
                return base.DrawTheme(ref drawParams);

            // Only RoundedResizingMode uses themed drawing; the top and corner parts return true
            // so nothing else paints them.
            bool isActive = mgr.DrawCaptionAsActive;
            Rectangle rect = this.Rect;

            Infragistics.Win.ThemedWindow.FramePart part = Infragistics.Win.ThemedWindow.FramePart.Left;
            switch (this.hitTestCode)
            {
                case NativeWindow.HTTOP:
                case NativeWindow.HTTOPLEFT:
                case NativeWindow.HTTOPRIGHT:
                case NativeWindow.HTBOTTOMLEFT:
                case NativeWindow.HTBOTTOMRIGHT:
                    return true;
                case NativeWindow.HTBOTTOM:
                    part = Infragistics.Win.ThemedWindow.FramePart.Bottom;
                    break;
                case NativeWindow.HTLEFT:
                    part = Infragistics.Win.ThemedWindow.FramePart.Left;
                    break;
                case NativeWindow.HTRIGHT:
                    part = Infragistics.Win.ThemedWindow.FramePart.Right;
                    break;
            }

            // Since we're not drawing the top border, squeeze the caption area
            // off of the top edge of the rect.
            //
            if (this.dockArea.DockedPosition == DockedPosition.Top)
            {
                int captionHeight = this.dockArea.ToolbarsManager.Ribbon.Metrics.CaptionAreaHeight;
                // If the rect is no taller than the caption area, nothing is drawn and the element
                // still reports itself as themed.
                if (rect.Height > captionHeight)
                {
                    rect.Y += captionHeight;
                    rect.Height -= captionHeight;
                }
                else
                    return true;
            }

            switch (part)
            {
                case Infragistics.Win.ThemedWindow.FramePart.Left:
                case Infragistics.Win.ThemedWindow.FramePart.Right:

                    Rectangle frameRect = Rectangle.Intersect(rect, drawParams.InvalidRect);
                    if (frameRect.IsEmpty)
                        return true;

                    // Left and right frames are drawn only when docked inside a container, using
                    // the container's client height so the theme stretches over the full side.
                    if (mgr.DockWithinContainer != null)
                    {
                        Size oswfClientSize = mgr.DockWithinContainer.ClientSize;

                        // We have to adjust the Y coordinate to take the container into account
                        Rectangle oswfRect = new Rectangle(rect.X, -Control.Bounds.Y, rect.Width, oswfClientSize.Height);

                        Infragistics.Win.XPThemes.Window.DrawWindowFrame(false, part, isActive, ref drawParams, oswfRect, frameRect);
                    }

                    break;
                case Infragistics.Win.ThemedWindow.FramePart.Bottom:
                    Infragistics.Win.XPThemes.Window.DrawWindowFrame(false, part, isActive, ref drawParams, rect, drawParams.InvalidRect);
                    break;
            }

            return true;
        }
        //
        #endregion // DrawTheme        

        #region GetNonClientHitTestCode

		/// <summary>
		/// Returns the hit test code for the specified client point.
		/// </summary>
		/// <param name="point">The point to determine the hit test code.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetNonClientHitTestCode(Point point)
		{
			// If we are using glass style, then let the container form handle the nc hit test.
			//
			if (this.dockArea.ToolbarsManager.IsFormRounded
				&& ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea(this.dockArea.ToolbarsManager.CurrentFormDisplayStyle)
				&& this.Contains(point))
			{
				return this.hitTestCode;
			}

			return NativeWindow.HTCLIENT;
		}
		
		#endregion // GetNonClientHitTestCode
		
		#endregion // Base Overrides

		#region Private/Internal Members

		#region UIRole
		/// <summary>
		/// Indicates the role this element is playing within the UI.
		/// </summary>
		/// <remarks>
		/// <b>Note: </b>In order to override the style of an element, the <see cref="UIRole"/> must not return null.
		/// </remarks>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
            get { return StyleUtils.GetRole(dockArea.ToolbarsManager, StyleUtils.Role.ToolbarFormBorder); }
		}

		#endregion // UIRole
		#region IsCorner

		private bool IsCorner
		{
			get
			{
				switch ( this.hitTestCode )
				{
					case NativeWindow.HTTOPLEFT:
					case NativeWindow.HTTOPRIGHT:
					case NativeWindow.HTBOTTOMLEFT:
					case NativeWindow.HTBOTTOMRIGHT:
						return true;
					default:
						return false;
				}
			}
		}

		#endregion // IsCorner

		#region IsTop
		internal bool IsTop
		{
			get
			{
				return this.hitTestCode == NativeWindow.HTTOP;
			}
		}
		#endregion //IsTop
		
		#region AdjustRectInner

		/// <summary>
		/// Steps one pixel inward from the outer edge. With useRemainingSpace it returns the area
		/// between that line and the far side of originalRect; otherwise it returns a 1-pixel line.
		/// </summary>
		private Rectangle AdjustRectInner(Rectangle originalRect, Rectangle rect, bool useRemainingSpace, int sideHitTestCode)
		{
			switch (sideHitTestCode)
			{
				case NativeWindow.HTLEFT:
				{
					int newX = rect.X + 1;
					int newWidth = useRemainingSpace ? originalRect.Right - newX : 1;

					int newHeight = rect.Height;

					// Along the bottom element the side lines are one pixel shorter so they stop
					// at the bottom border line.
					if (hitTestCode == NativeWindow.HTBOTTOM)
						newHeight--;

					return new Rectangle(newX, rect.Y, newWidth, newHeight);
				}
				case NativeWindow.HTRIGHT:
				{
					int newX = useRemainingSpace ? originalRect.Left : rect.Left - 1;
					int newWidth = useRemainingSpace ? rect.Left - newX : 1;

					int newHeight = rect.Height;

					if (hitTestCode == NativeWindow.HTBOTTOM)
						newHeight--;

					return new Rectangle(newX, rect.Y, newWidth, newHeight);
				}
				case NativeWindow.HTBOTTOM:
				{
					int newY = useRemainingSpace ? originalRect.Top : rect.Top - 1;
					int newHeight = useRemainingSpace ? rect.Top - newY : 1;

					return new Rectangle(rect.X, newY, rect.Width, newHeight);
				}
			}

			return rect;
		}

		#endregion // AdjustRectInner
		#region DrawBorderSide

		/// <summary>
		/// Paints from the outside in: an outer line in BorderColor, then a line in BorderColor2,
		/// then a 3D base line, then BackColor over the rest. The order matters because each fill
		/// covers part of the one before.
		/// </summary>
		private void DrawBorderSide(ref UIElementDrawParams drawParams, Rectangle rect, int sideHitTestCode)
		{
			Rectangle originalRect = rect;
			AppearanceData appData = drawParams.AppearanceData;
			Graphics gr = drawParams.Graphics;

			bool isNoStylesDisplayStyle = false;
			UltraToolbarsManager mgr = this.dockArea.ToolbarsManager;
			if ( null != mgr )
				isNoStylesDisplayStyle = mgr.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.MdiChildRoundedResizingModeNoStyles;

			using ( Brush borderBrush = drawParams.CreateSolidBrush( appData.BorderColor ) )
			{                
				// The top side draws only its outer line (plus a second line without styles) and
				// none of the inner layers.
				if ( sideHitTestCode == NativeWindow.HTTOP )
				{
					gr.FillRectangle( borderBrush, new Rectangle( rect.Left, rect.Top, rect.Width, 1 ) );

					// Without styles we include a separate border to act as the shadow/highlight.
					//
					if (isNoStylesDisplayStyle)
					{
						using (Brush border2Brush = drawParams.CreateSolidBrush(appData.BorderColor2))
						{
							gr.FillRectangle(border2Brush, new Rectangle(rect.Left, rect.Top + 1, rect.Width, 1));
						}
					}

					return;
				}

				switch ( sideHitTestCode )
				{
					case NativeWindow.HTBOTTOM:
						gr.FillRectangle(borderBrush, new Rectangle(rect.Left, rect.Bottom - 1, rect.Width, 1));

						rect.Offset(0, rect.Height - 2);
						rect.Height = 1;

						break;
					case NativeWindow.HTLEFT:
						gr.FillRectangle( borderBrush, new Rectangle( rect.Left, rect.Top, 1, rect.Height ) );
						rect.X++;
						rect.Width = 1;

						if ( hitTestCode == NativeWindow.HTBOTTOM )
							rect.Height--;

						break;
					case NativeWindow.HTRIGHT:
						gr.FillRectangle( borderBrush, new Rectangle( rect.Right - 1, rect.Top, 1, rect.Height ) );
						rect.Offset( rect.Width - 2, 0 );
						rect.Width = 1;

						if ( hitTestCode == NativeWindow.HTBOTTOM )
							rect.Height--;

						break;
				}

				if (this.dockArea.DockedPosition == DockedPosition.Top)
				{
					int captionHeight = this.dockArea.ToolbarsManager.Ribbon.Metrics.CaptionAreaHeight;

					if (rect.Height > captionHeight)
					{
						// Without styles the top offset is the border width minus 3 rather than
						// the caption height.
						int captionHeightToUse = isNoStylesDisplayStyle
							? (mgr.RoundedFormBorderWidth - 3) : captionHeight;

						rect.Y += captionHeightToUse;
						rect.Height -= captionHeightToUse;
					}
					else
						return;
				}

				using ( Brush borderBrush2 = drawParams.CreateSolidBrush( appData.BorderColor2 ) )
				{
					gr.FillRectangle(borderBrush2, rect);

					using ( Brush border3DBaseBrush = drawParams.CreateSolidBrush(appData.BorderColor3DBase) )
					{
						rect = AdjustRectInner( originalRect, rect, false, sideHitTestCode );

						gr.FillRectangle( border3DBaseBrush, rect );

						using ( Brush backColorBrush = drawParams.CreateSolidBrush( appData.BackColor ) )
						{
							rect = AdjustRectInner( originalRect, rect, true, sideHitTestCode );

							gr.FillRectangle( backColorBrush, rect );
						}
					}
				}
			}
		}
		#endregion // DrawBorderSide

		#endregion // Private/Internal Members

    }

}
