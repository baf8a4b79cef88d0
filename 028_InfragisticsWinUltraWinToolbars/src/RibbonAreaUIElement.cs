using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Class that draws the ribbon tab area and the application menu button and quick access toolbar
	/// </summary>
	public class RibbonAreaUIElement : UIElement
	{
		#region Private Members

		// Cache the UltraToolbarsDockArea as an reference to optimize the Ribbon property
		private UltraToolbarsDockArea					dockArea;
		/// <summary>
		/// The child elements are created lazily and then reused across layouts, so element state
		/// survives from one PositionChildElements call to the next.
		/// </summary>
		private RibbonTabAreaUIElement					tabAreaElement = null;
        private RibbonCaptionAreaUIElement              captionAreaElement = null;
        private ApplicationMenuButtonUIElement			fileMenuElement = null;
        private QatBottomAreaUIElement					qatAreaElement = null;
        /// <summary>
        /// This holds the navigation menu width measured when the Office 2013 style back stage
        /// opens. It is zero whenever the back stage is closed, and zero marks it as not yet
        /// measured.
        /// </summary>
        private int                                     cachedApplicationWidth;
        private ApplicationMenuBackButtonUIElement      backButtonUIElement = null;

		#endregion //Private Members

		#region Overridden Properties
		
		#region IsUIAElement
		/// <summary>
		/// Returns true since this element is exposed to UI automation.
		/// </summary>
		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}
		#endregion //IsUIAElement

		#region UIAutomationProvider
		/// <summary>
		/// For UIA Support
		/// </summary>
		public override IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				// The ribbon is reached through GetContext, which this class overrides to return
				// Ribbon. Without a ribbon there is no provider.
				IProvideUIAutomation ribbon = this.GetContext(typeof(Ribbon)) as IProvideUIAutomation;
				if (null == ribbon)
					return null;

				return ribbon.UIAutomationProvider;
			}
		}

		#endregion //UIAutomationProvider

		#endregion Overridden Properties

		#region CaptionAreaElement

		private RibbonCaptionAreaUIElement CaptionAreaElement
		{
			get
			{
				if (null == this.captionAreaElement)
				{
					this.captionAreaElement = new RibbonCaptionAreaUIElement(this);
				}

				return this.captionAreaElement;
			}
		}

		#endregion CaptionAreaElement 

		#region ApplicationMenuElement

        private ApplicationMenuButtonUIElement ApplicationMenuElement
		{
			get
			{
                if (null == this.fileMenuElement)
				{
                    this.fileMenuElement = new ApplicationMenuButtonUIElement(this);
				}

                return this.fileMenuElement;
			}
		}

		#endregion // ApplicationMenuElement

		#region QatAreaElement

		private QatBottomAreaUIElement QatAreaElement
		{
			get
			{
				if (null == this.qatAreaElement)
				{
					this.qatAreaElement = new QatBottomAreaUIElement(this);
				}

				return this.qatAreaElement;
			}
		}

		#endregion // QatAreaElement

		#region Ribbon [internal]

		internal Ribbon Ribbon
		{
			get
			{
                // Check for no toolbars manager first to improve perf.
                if (null == this.dockArea.ToolbarsManager)
                    return null;

                return this.dockArea.ToolbarsManager.Ribbon;
			}
		}

		#endregion Ribbon [internal]

		#region TabAreaElement

		private RibbonTabAreaUIElement TabAreaElement
		{
			get
			{
				if (null == this.tabAreaElement)
				{
					this.tabAreaElement = new RibbonTabAreaUIElement(this, this.Ribbon);
				}

				return this.tabAreaElement;
			}
		}

		#endregion TabAreaElement 

		#region BackButtonUIElement

		private ApplicationMenuBackButtonUIElement BackButtonUIElement
		{
			get
			{
                if (null == this.backButtonUIElement)
                {
                    this.backButtonUIElement = new ApplicationMenuBackButtonUIElement(this);
                }

                return this.backButtonUIElement;
			}
		}

        #endregion //BackButtonUIElement

        #region Constructor

        internal RibbonAreaUIElement(UltraToolbarsDockAreaUIElement parent)
            : base(parent)
        {
			// Cache the UltraToolbarsDockArea as an reference to optimize the Ribbon property
			this.dockArea = this.Control as UltraToolbarsDockArea;
        }

        #endregion //Constructor

        #region DrawBackColor [override]

        /// <summary>
        /// Draws the background on this element.
        /// </summary>
        /// <param name="drawParams">The parameter object containing drawing state (note that the AppearanceData and the Graphics should never be null).</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
			// This is true when the glass helper has already painted the regioned area, in which
			// case the normal back color painting must be skipped.
			bool colorSlopHandled = ToolbarsManagerUtilities.DrawRegionedAreaForGlass(this.dockArea, this, ref drawParams);

            Ribbon ribbon = this.Ribbon;

            if (null != ribbon && ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010 && !Utilities.IsHighContrast)
            {
                Rectangle glassRect = this.dockArea.CalculateGlassRect();

                if (!colorSlopHandled && glassRect.Width > 0 && glassRect.Height > 0)
                {
                    AppearanceData ad = new AppearanceData();
                    // The gradient and image flags are left out, so only colours are resolved.
                    // BackGradientStyle is still read below as a marker, relying on the resolve
                    // filling it in.
                    AppearancePropFlags requestedProps = (AppearancePropFlags)(Utilities.AllPropsFlags
                        & ~AppearancePropFlags.BackGradientAlignment
                        & ~AppearancePropFlags.BackGradientStyle
                        & ~AppearancePropFlags.ImageBackground
                        & ~AppearancePropFlags.ImageBackgroundStyle
                        & ~AppearancePropFlags.UseImageTransparent
                        & ~AppearancePropFlags.ImageHAlign
                        & ~AppearancePropFlags.ImageVAlign
                        & ~AppearancePropFlags.ImageBackgroundStretchMargins);

                    ribbon.ResolveCaptionAreaAppearance(ref ad, ref requestedProps);

                    // ForwardDiagonal is not drawn as a diagonal here. It fills the element with
                    // BackColor2, then paints a vertical BackColor to BackColor2 gradient over the
                    // glass rectangle.
                    if (ad.BackGradientStyle == GradientStyle.ForwardDiagonal)
                    {
                        using (Brush backBrush = new SolidBrush(ad.BackColor2))
                            drawParams.Graphics.FillRectangle(backBrush, this.Rect);

                        using (LinearGradientBrush backBrush = new LinearGradientBrush(
                            glassRect,
                            ad.BackColor,
                            ad.BackColor2,
                            LinearGradientMode.Vertical
                            ))
                        {
                            drawParams.Graphics.FillRectangle(backBrush, glassRect);
                        }
                    }
                    else
                        base.DrawBackColor(ref drawParams);
                }
                else
                {
                    // Draw glass
                    if (glassRect.Width > 0 && glassRect.Height > 0)
                    {
                        Color color1 = Color.Transparent;
                        Color color2 = Office2010ColorTable.ColorSchemeResolved == Office2010ColorScheme.Black ? Color.Black : Color.White;

                        // With the tabs hidden, the glass gradient ends at half alpha, 128 out of
                        // 255.
                        if (!ribbon.IsTabAreaVisible)
                            color2 = Color.FromArgb(128, color2);

                        using (LinearGradientBrush brush = new LinearGradientBrush(
                            glassRect, color1, color2, LinearGradientMode.Vertical))
                        {
                            drawParams.Graphics.FillRectangle(brush, glassRect);
                        }
                    }
                }

                // Don't paint the highlight if the back stage is open.
                if (!ribbon.IsOffice2013StyleBackStageOpen
                    && (ribbon.DisplayModeResolved != RibbonDisplayMode.AutoHide || this.dockArea.IsAutoHideRibbon))
                {
                    // Highlight the region under the contextual tab headers.
                    // //////////////////////////////////////////////////////
                    foreach (ContextualTabGroup group in ribbon.ContextualTabGroups)
                    {
                        AppearanceData captionAreaAppearance = new AppearanceData();
                        AppearancePropFlags requestedProps = (AppearancePropFlags)(Utilities.AllPropsFlags
                            & ~AppearancePropFlags.BackGradientAlignment
                            & ~AppearancePropFlags.BackGradientStyle
                            & ~AppearancePropFlags.ImageBackground
                            & ~AppearancePropFlags.ImageBackgroundStyle
                            & ~AppearancePropFlags.UseImageTransparent
                            & ~AppearancePropFlags.ImageHAlign
                            & ~AppearancePropFlags.ImageVAlign
                            & ~AppearancePropFlags.ImageBackgroundStretchMargins);

                        group.ResolveCaptionAppearance(ref captionAreaAppearance, ref requestedProps);

                        if (captionAreaAppearance.BackGradientStyle == GradientStyle.ForwardDiagonal
                            && null != group.UIElement)
                        {
                            Rectangle captionAreaAppRect = group.UIElement.RectInsideBorders;
                            // This is the vertical offset between this element's client top and
                            // the group's caption, plus one. For example, with a client top of 30
                            // and a group top of 4, the delta is 27.
                            int containerTopMarginDelta = this.RectInsideBorders.Y - captionAreaAppRect.Y + 1;

                            // When the ribbon is maximized the the caption bar is shown inside the ribbon area element
                            // so in that case sync the top bounds of the caption area element with the caption bar in
                            // ribbon itself.
                            if (ribbon.ToolbarsManager.FormWindowState == FormWindowState.Maximized)
                            {
                                // Ribbon is read a second time here; it is the same value as the
                                // local ribbon variable.
                                int extraTopMargin = this.Ribbon.Metrics.CaptionAreaPaddingTopResolved;
                                captionAreaAppRect.Y += extraTopMargin;
                                captionAreaAppRect.Height -= extraTopMargin;
                            }

                            // Draw the contextual tab headers area which is from the caption area down to the tab area
                            Rectangle rect = captionAreaAppRect;
                            rect.Y += containerTopMarginDelta;
                            // A strip 4 pixels tall, inset 3 pixels on the left and 4 on the right
                            // after Inflate, is drawn in the group's BackColor along the top of
                            // the highlight.
                            rect.Height = 4;
                            rect.X += 2;
                            rect.Width -= 5;
                            rect.Inflate(-1, 0);

                            using (SolidBrush highlightBrush = new SolidBrush(captionAreaAppearance.BackColor))
                                drawParams.Graphics.FillRectangle(highlightBrush, rect);

                            // Draw the filled region
                            rect = captionAreaAppRect;
                            rect.Height += ribbon.Metrics.TabItemAreaElementHeight;

                            int offset = containerTopMarginDelta + 4;
                            rect.Y += offset;
                            // The fill starts below that 4-pixel strip. For example, with a delta
                            // of 27 the offset is 31, and the height shrinks by 30, keeping one
                            // pixel at the bottom.
                            rect.Height -= offset - 1;

                            rect.X += 3;
                            rect.Width -= 7;

                            // The top colour is the group's BackColor darkened by 1% at half
                            // alpha. The blend reaches 70% of the way to color2 at mid height.
                            Color color1 = Color.FromArgb(128, ControlPaint.Dark(captionAreaAppearance.BackColor, .01f));
                            Color color2 = captionAreaAppearance.BackColor2;

                            // When just BackColor2 is set and BackColor is not set, GradientStyle of ForwardDiagonal disables the
                            // background painting hence provide an alternative that will do this.
                            if (color2.IsEmpty)
                                color2 = Color.Transparent;

                            // GDI+ LinearGradientBrush throws on an empty rectangle, so every
                            // gradient is guarded by a size check.
                            if (rect.Width > 0 && rect.Height > 0)
                            {
                                using (LinearGradientBrush fillBrush = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Vertical))
                                {
                                    Blend blend = new Blend(3);
                                    blend.Positions = new float[] { 0f, 0.5f, 1f };
                                    blend.Factors = new float[] { 0f, .7f, 1f };
                                    fillBrush.Blend = blend;

                                    drawParams.Graphics.FillRectangle(fillBrush, rect);
                                }
                            }

                            // Draw the border and fade it out towards the top
                            Rectangle borderRect = rect;
                            // The side borders reach 4 pixels above the fill so that they also run
                            // beside the top strip, fading to transparent toward the bottom.
                            borderRect.Y -= 4;
                            borderRect.Height += 4;
                            borderRect.Inflate(1, 0);

                            color1 = Color.FromArgb(128, ControlPaint.Dark(captionAreaAppearance.BackColor, .2f));
                            color2 = Color.Transparent;

                            if (borderRect.Width > 0 && borderRect.Height > 0)
                            {
                                using (LinearGradientBrush borderBrush = new LinearGradientBrush(borderRect, color1, color2, LinearGradientMode.Vertical))
                                {
                                    Blend blend = new Blend(3);
                                    blend.Positions = new float[] { 0f, 0.7f, 1f };
                                    blend.Factors = new float[] { 0f, .1f, 1f };
                                    borderBrush.Blend = blend;

                                    using (Pen borderPen = new Pen(borderBrush))
                                    {
                                        drawParams.Graphics.DrawLine(borderPen, new Point(borderRect.X, borderRect.Top), new Point(borderRect.X, borderRect.Bottom));
                                        drawParams.Graphics.DrawLine(borderPen, new Point(borderRect.Right - 1, borderRect.Top), new Point(borderRect.Right - 1, borderRect.Bottom));
                                    }
                                }
                            }

                            // Draw the white border one pixel wider on both sides
                            borderRect.Inflate(1, 0);

                            color1 = Color.White;
                            color2 = Color.Transparent;

                            if (borderRect.Width > 0 && borderRect.Height > 0)
                            {
                                using (LinearGradientBrush whiteBrush = new LinearGradientBrush(borderRect, color1, color2, LinearGradientMode.Vertical))
                                {
                                    using (Pen borderPen = new Pen(whiteBrush))
                                    {
                                        drawParams.Graphics.DrawLine(borderPen, new Point(borderRect.X, borderRect.Top), new Point(borderRect.X, borderRect.Bottom));
                                        drawParams.Graphics.DrawLine(borderPen, new Point(borderRect.Right - 1, borderRect.Top), new Point(borderRect.Right - 1, borderRect.Bottom));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (null != ribbon && ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2013 && !Utilities.IsHighContrast )
            {
                // Don't highlight if the back stage is open.
                if ((ribbon.DisplayModeResolved != RibbonDisplayMode.AutoHide || this.dockArea.IsAutoHideRibbon)
                    && !ribbon.IsOffice2013StyleBackStageOpen)
                {
                    // Highlight the region under the contextual tab headers.
                    // //////////////////////////////////////////////////////
                    foreach (ContextualTabGroup group in ribbon.ContextualTabGroups)
                    {
                        AppearanceData captionAreaAppearance = new AppearanceData();
                        AppearancePropFlags requestedProps = (AppearancePropFlags)(Utilities.AllPropsFlags
                            & ~AppearancePropFlags.BackGradientAlignment
                            & ~AppearancePropFlags.BackGradientStyle
                            & ~AppearancePropFlags.ImageBackground
                            & ~AppearancePropFlags.ImageBackgroundStyle
                            & ~AppearancePropFlags.UseImageTransparent
                            & ~AppearancePropFlags.ImageHAlign
                            & ~AppearancePropFlags.ImageVAlign
                            & ~AppearancePropFlags.ImageBackgroundStretchMargins);

                        group.ResolveCaptionAppearance(ref captionAreaAppearance, ref requestedProps);

                        // Office 2013 treats GlassBottomReflection the same as ForwardDiagonal
                        // when deciding whether to highlight a group.
                        if ((captionAreaAppearance.BackGradientStyle == GradientStyle.GlassBottomReflection
                            || captionAreaAppearance.BackGradientStyle == GradientStyle.ForwardDiagonal)
                            && null != group.UIElement)
                        {
                            Rectangle captionAreaAppRect = group.UIElement.RectInsideBorders;
                            int containerTopMarginDelta = this.RectInsideBorders.Y - captionAreaAppRect.Y + 1;

                            // When the ribbon is maximized the the caption bar is shown inside the ribbon area element
                            // so in that case sync the top bounds of the caption area element with the caption bar in
                            // ribbon itself.
                            if (ribbon.ToolbarsManager.FormWindowState == FormWindowState.Maximized)
                            {
                                int extraTopMargin = this.Ribbon.Metrics.CaptionAreaPaddingTopResolved;
                                captionAreaAppRect.Y += extraTopMargin;
                                captionAreaAppRect.Height -= extraTopMargin;
                            }

                            Rectangle rect;
                            Color color1, color2;
                            // Draw the filled region
                            rect = captionAreaAppRect;
                            rect.Height += ribbon.Metrics.TabItemAreaElementHeight;
                            // The fill starts 6 pixels plus the delta below the caption top, and
                            // the height shrinks by the same amount so the bottom edge stays put.
                            rect.Y += 6 + containerTopMarginDelta;
                            rect.Height -= 6 + containerTopMarginDelta;
                            rect.X += 2;
                            rect.Width -= 5;

                            // The highlight is BackColor at an alpha of 25, that is 0.1 times 255
                            // truncated. color2 is computed but not used in the painting that
                            // follows.
                            color1 = Color.FromArgb((int)(.1 * 255), captionAreaAppearance.BackColor);
                            color2 = captionAreaAppearance.BackColor2;

                            // When just BackColor2 is set and BackColor is not set, GradientStyle of ForwardDiagonal disables the
                            // background painting hence provide an alternative that will do this.
                            //
                            if (color2.IsEmpty)
                                color2 = color1;

                            if (rect.Width > 0 && rect.Height > 0)
                            {
                                // First fill with white since it's semi-transparent
                                using (SolidBrush whiteBrush = new SolidBrush(Color.White))
                                {
                                    drawParams.Graphics.FillRectangle(whiteBrush, rect);
                                }

                                using (SolidBrush highlightBrush = new SolidBrush(color1))
                                {
                                    drawParams.Graphics.FillRectangle(highlightBrush, rect);
                                }
                            }
                        }
                    }
                }
            }
            else if (!colorSlopHandled)
                base.DrawBackColor(ref drawParams);

            // Draw the background of the application menu navigation menu because the total height of the
            // right pane is hidden back behind the window caption when the back stage is up.
            //
            if (null != ribbon && ribbon.IsOffice2013StyleBackStageOpen)
            {
                // This assumes the back stage popup control is a BackStageViewControl. Its scroll
                // position shifts the navigation background so it stays aligned with the scrolled
                // menu.
                NavigationMenu navMenu = ribbon.ApplicationMenu2010.NavigationMenu;
                // This uses the width cached in PositionChildElements, so layout must run after
                // the back stage opens and before this paint.
                int navMenuWidth = this.cachedApplicationWidth;
                int scrollPosition = ((BackStageViewControl)ribbon.ApplicationMenu2010.BackStageMenuAgent.PopupControl).ScrollPosition;

                AppearanceData navMenuAppData = new AppearanceData();
                AppearancePropFlags navMenuAppRequestedProps = (AppearancePropFlags)(Utilities.AllPropsFlags
                    & ~AppearancePropFlags.BackGradientAlignment
                    & ~AppearancePropFlags.BackGradientStyle
                    & ~AppearancePropFlags.ImageBackground
                    & ~AppearancePropFlags.ImageBackgroundStyle
                    & ~AppearancePropFlags.UseImageTransparent
                    & ~AppearancePropFlags.ImageHAlign
                    & ~AppearancePropFlags.ImageVAlign
                    & ~AppearancePropFlags.ImageBackgroundStretchMargins);

                navMenu.ResolveAppearance(navMenu.UIRole, ref navMenuAppData, ref navMenuAppRequestedProps);

                Rectangle navMenuRect = this.Rect;
                navMenuRect.Width = navMenuWidth;
                navMenuRect.X -= scrollPosition;

                // Styles other than Office 2013 start the navigation background below the caption
                // and inside the rounded form border.
                if (ribbon.ToolbarsManager.StyleResolved != ToolbarStyle.Office2013)
                {
                    int captionAreaHeight = ribbon.Metrics.CaptionAreaHeight;
                    navMenuRect.Y += captionAreaHeight;
                    navMenuRect.Height -= captionAreaHeight;
                    navMenuRect.X += ribbon.ToolbarsManager.RoundedFormBorderWidth;
                }

                drawParams.DrawBackColor(ref navMenuAppData, navMenuRect, drawParams.InvalidRect, true);
            }
        }

        #endregion //DrawBackColor

        #region DrawImageBackground [override]

        /// <summary>
        /// Draws the image  or gradient background of the element.
        /// </summary>
        /// <param name="drawParams">The parameter object containing drawing state (note that the AppearanceData and the Graphics should never be null).</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            base.DrawImageBackground(ref drawParams);

            // The Office 2013 contextual highlights are painted again here, so that a background
            // image does not cover the ones drawn in DrawBackColor.
            if (drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.ImageBackground))
            {
                Ribbon ribbon = this.Ribbon;

                if (null != ribbon && ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2013 && !Utilities.IsHighContrast)
                {
                    // Don't highlight if the back stage is open.
                    if ((ribbon.DisplayModeResolved != RibbonDisplayMode.AutoHide || this.dockArea.IsAutoHideRibbon)
                        && !ribbon.IsOffice2013StyleBackStageOpen)
                    {
                        // Highlight the region under the contextual tab headers.
                        // //////////////////////////////////////////////////////
                        foreach (ContextualTabGroup group in ribbon.ContextualTabGroups)
                        {
                            AppearanceData captionAreaAppearance = new AppearanceData();
                            AppearancePropFlags requestedProps = (AppearancePropFlags)(Utilities.AllPropsFlags
                                & ~AppearancePropFlags.BackGradientAlignment
                                & ~AppearancePropFlags.BackGradientStyle
                                & ~AppearancePropFlags.ImageBackground
                                & ~AppearancePropFlags.ImageBackgroundStyle
                                & ~AppearancePropFlags.UseImageTransparent
                                & ~AppearancePropFlags.ImageHAlign
                                & ~AppearancePropFlags.ImageVAlign
                                & ~AppearancePropFlags.ImageBackgroundStretchMargins);

                            group.ResolveCaptionAppearance(ref captionAreaAppearance, ref requestedProps);

                            // BackGradientStyle.GlassBottomReflection needs to behave the same for backgrounds.
                            if ((captionAreaAppearance.BackGradientStyle == GradientStyle.GlassBottomReflection
                                || captionAreaAppearance.BackGradientStyle == GradientStyle.ForwardDiagonal)
                                && null != group.UIElement)
                            {
                                Rectangle captionAreaAppRect = group.UIElement.RectInsideBorders;
                                int containerTopMarginDelta = this.RectInsideBorders.Y - captionAreaAppRect.Y + 1;

                                // When the ribbon is maximized the the caption bar is shown inside the ribbon area element
                                // so in that case sync the top bounds of the caption area element with the caption bar in
                                // ribbon itself.
                                if (ribbon.ToolbarsManager.FormWindowState == FormWindowState.Maximized)
                                {
                                    int extraTopMargin = this.Ribbon.Metrics.CaptionAreaPaddingTopResolved;
                                    captionAreaAppRect.Y += extraTopMargin;
                                    captionAreaAppRect.Height -= extraTopMargin;
                                }

                                Rectangle rect;
                                Color color1, color2;
                                // Draw the filled region
                                rect = captionAreaAppRect;
                                rect.Height += ribbon.Metrics.TabItemAreaElementHeight;
                                rect.Y += 6 + containerTopMarginDelta;
                                rect.Height -= 6 + containerTopMarginDelta;
                                rect.X += 2;
                                rect.Width -= 5;

                                color1 = Color.FromArgb((int)(.1 * 255), captionAreaAppearance.BackColor);
                                color2 = captionAreaAppearance.BackColor2;

                                // When just BackColor2 is set and BackColor is not set, GradientStyle of ForwardDiagonal disables the
                                // background painting hence provide an alternative that will do this.
                                //
                                if (color2.IsEmpty)
                                    color2 = color1;

                                if (rect.Width > 0 && rect.Height > 0)
                                {
                                    // First fill with white since it's semi-transparent
                                    using (SolidBrush whiteBrush = new SolidBrush(Color.White))
                                    {
                                        drawParams.Graphics.FillRectangle(whiteBrush, rect);
                                    }

                                    using (SolidBrush highlightBrush = new SolidBrush(color1))
                                    {
                                        drawParams.Graphics.FillRectangle(highlightBrush, rect);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion //DrawImageBackground

        #region GetContext

        /// <summary>
        /// Gets context interface of the specified type
        /// </summary>
        /// <param name="type">The type of the requested context.</param>
        /// <param name="checkParentElementContexts">If true, we ask all non-header elements in line for context that are Ancestors of the control's.
        /// UIElements until one returns a value. If false, then we simply grab the context from the control and ask the UIElement about its context.</param>
        /// <returns>The context object of the requested type, or null.</returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            // This also matches requests for any base type or interface of Ribbon, such as object,
            // so those requests return the ribbon and not the base context.
            if (type != null && type.IsAssignableFrom(typeof (Ribbon)))
                return this.Ribbon;

            return base.GetContext(type, checkParentElementContexts);
        }

        #endregion //GetContext

        #region InitAppearance [Override]

        /// <summary>
        /// Initializes the object with the object's appearance and border styles.
        /// </summary>
        /// <param name="appearance">AppearanceData to be initialized.</param>
        /// <param name="requestedProps">AppearancePropFlags indicating which properties we need values for. When the method 
        /// completes, this will be changed so that it only indicates the properties whose values still need to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Ribbon ribbon = this.Ribbon;

            if ( null != ribbon )
                ribbon.ResolveRibbonAreaAppearance( ref appearance, ref requestedProps );

            // The ribbon settings are resolved first, so they take precedence over the base
            // defaults for every property they supply.
            base.InitAppearance(ref appearance, ref requestedProps);

			// These flags are cleared so that this element never resolves them, and they stay at
			// their defaults.
			requestedProps = requestedProps & ~( AppearancePropFlags.BorderColor3DBase | AppearancePropFlags.BorderAlpha | AppearancePropFlags.AlphaLevel );
        }

        #endregion //InitAppearance

        #region OnMouseDown [Override]
		
		/// <summary>
		/// Used to process a MouseDown event on this UIElement.
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> object which contains state about the mouse event.
		/// Note: the coordinates are screen coordinates.</param>
		/// <param name="adjustableArea">True if the mouse is the adjustable area.</param>
		/// <param name="captureMouseForElement">Receives the element that should capture the mouse.</param>
		/// <returns>True if the MouseEventArgs should NOT be processed by the base</returns>
        protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            // A left click on the ribbon should make the tool that is in edit mode exit edit mode, since
            // focus is not moved to the toolbars manager in the mouse down.
            if ( ( e.Button & System.Windows.Forms.MouseButtons.Left ) == System.Windows.Forms.MouseButtons.Left
                && null != this.dockArea && null != this.dockArea.ToolbarsManager )
            {
                // Only the left button exits edit mode, and the base handling still runs
                // afterwards.
                this.dockArea.ToolbarsManager.ExitEditMode();
            }

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		#endregion // OnMouseDown

		#region PositionChildElements [override]
		/// <summary>
		/// Used to position child elements at the end of the ArrangeChildren method
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;

			// clear all the child elements and repopulate it
			this.ChildElements.Clear();

			// Layout stops only when both dimensions are non-positive. A rectangle with zero
			// height but positive width is still laid out.
			if (rect.Height <= 0 && rect.Width <= 0)
				return;

            // Cache a Ribbon reference to optimize perf.
            Ribbon ribbon = this.Ribbon;

            if (null == ribbon)
                return;
			
			// Check for auto hide mode. Ribbon element shoul show up only when it's pinned(auto hide mode)
			bool autoHideDockArea = ribbon.DisplayModeResolved == RibbonDisplayMode.AutoHide && null != this.dockArea && !this.dockArea.IsAutoHideRibbon;

            // While the back stage is open, only the caption, the tab area and the back button are
            // added. The application button and the QAT are skipped.
            bool isOffice2013StyleBackStageOpen = ribbon.IsOffice2013StyleBackStageOpen;

            if ( isOffice2013StyleBackStageOpen )
            {
                // The navigation width is measured once per opening of the back stage. The
                // element's actual width is used if it already exists; otherwise the menu's
                // required size is used.
                if ( 0 == this.cachedApplicationWidth )
                {
                    NavigationMenu navMenu = ribbon.ApplicationMenu2010.NavigationMenu;
                    this.cachedApplicationWidth = null != navMenu.UIElementInternal ? navMenu.UIElementInternal.Rect.Size.Width : navMenu.CalculateRequiredSize( ).Width;

                    // Allow for the light border drawn on the right side of the navigation menu
                    // because the navigation menu doesn't specifically draw the right border.
                    //
                    if ( ribbon.Style == RibbonStyle.Office2013 )
                        this.cachedApplicationWidth++;
                }

                Rectangle backButtonRect = rect;
                const int size = 36;
                backButtonRect.Width = size;
                backButtonRect.Height = size;
                // The back button is a 36 by 36 square, inset 15 pixels from the client corner.
                backButtonRect.X += 15;
                backButtonRect.Y += 15;
                this.BackButtonUIElement.Rect = backButtonRect;
            }
            else
                this.cachedApplicationWidth = 0;

            // Only position the file menu element if the FileMenuButtonStyle is set to an Orb and
			// the dock area is not in the auto hide state. In that case these elements should not be shown.
			Rectangle fileMenuRect = Rectangle.Empty;
            if (ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb
				&& !autoHideDockArea )
            {
				// The orb overlaps the caption and tab rows because it is not added to rect. It is
				// pushed down by the caption's top padding.
				fileMenuRect = new Rectangle(rect.Location, Ribbon.RibbonMetrics.ApplicationMenuButtonSize);
				fileMenuRect.Y += ribbon.Metrics.CaptionAreaPaddingTopResolved;
			}

			// position the caption area element
			Rectangle captionAreaRect = rect;
			captionAreaRect.Height = ribbon.Metrics.CaptionAreaHeight;

			// The caption spans the full element width, borders included, and not just the client
			// width.
			captionAreaRect.X = this.Rect.Left;
            captionAreaRect.Width = this.Rect.Width;
            if ( ribbon.Style == RibbonStyle.Office2013 )
            {
                // In Office 2013 style with the back stage open, the caption starts to the right
                // of the navigation menu. When the back stage is closed the cached width is zero,
                // so nothing changes.
                captionAreaRect.X += this.cachedApplicationWidth;
                captionAreaRect.Width -= this.cachedApplicationWidth;
            }

			this.CaptionAreaElement.Rect = captionAreaRect;

			// Everything below the caption is laid out in the rect that remains, so the order
			// caption, then tabs, then QAT must be kept.
			rect.Y += captionAreaRect.Height;
			rect.Height -= captionAreaRect.Height;

			// Only draw the tab area if the IsTabAreaVisible returns true
			if (ribbon.IsTabAreaVisible)
			{
				// Check for auto hide mode. Ribbon tab element shoul show up only when it's pinned(auto hide mode)
				if (!autoHideDockArea )
				{
					// position the tab area element
					Rectangle tabElementRect = rect;
					// The tab area is initialized after its Rect is set, so its children are built
					// against the current bounds.
					tabElementRect.Height = ribbon.Metrics.TabAreaHeight;
					this.TabAreaElement.Rect = tabElementRect;

					// DataBind the RibbonUIElement tab header element tree
					this.TabAreaElement.Initialize(ribbon);

					// add the tab area element tree to the children
					this.ChildElements.Add(this.TabAreaElement);

					// recalculate the rectangle 
					rect.Height -= tabElementRect.Height;
					rect.Y += tabElementRect.Height;
				} 
			}

			// now add back the caption element outsie
			this.ChildElements.Add(this.CaptionAreaElement);

            // add the back button last when the back stage is open
            if (isOffice2013StyleBackStageOpen)
            {
                this.ChildElements.Add(this.BackButtonUIElement);
                // The QAT is skipped while the back stage is open, even when it sits below the
                // ribbon.
                return;
            }

			// add the menu only if the rect is not empty
			if (!fileMenuRect.IsEmpty)
			{
                this.ApplicationMenuElement.Rect = fileMenuRect;
                this.ChildElements.Add(this.ApplicationMenuElement);
			}

			// Only position the qat element if it is shown below the ribbon
			if ( ribbon.IsQatBelowRibbon  )
			{
				// add the space between bottom qat and ribbon area
				rect.Y += ribbon.Metrics.PreQatBottomAreaSpacing;
				rect.Height -= ribbon.Metrics.PreQatBottomAreaSpacing;

				this.QatAreaElement.Rect = rect;
				this.ChildElements.Add(this.QatAreaElement);
			} 
		}

		#endregion //PositionChildElements

		#region RectInsideBorders [Override]
		
		/// <summary>
		/// Returns the bounding rectangle that is inside the borders
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				// Subtract the dock borders and padding
				Rectangle rect = this.Rect;

				// The dock area's borders and padding are removed from the client rectangle;
				// without a dock area, the full Rect is used.
				if (null != this.dockArea)
					this.dockArea.AdjustClientRect(ref rect);

				return rect;
			}
		}

		#endregion //RectInsideBorders 

        #region UIRole [Override]
        
        /// <summary>
        /// Returns the UIRole associated with this element
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                Ribbon ribbon = this.Ribbon;

                return ribbon != null ? ribbon.UIRole : null;
            }
        }

        #endregion //UIRole

		#region WantsInputNotification

		/// <summary>
		/// Determines whether this element wants to receive input notifications.
		/// </summary>
		/// <param name="inputType">Type of input</param>
		/// <param name="point">Point where input is coming in</param>
		/// <returns>If ribbon prevents the input notification then false, true otherwise.</returns>
		protected override bool WantsInputNotification( UIElementInputType inputType, Point point )
		{
			// The input test ignores the point, so only the ribbon's rule for the input type
			// decides.
			return null != this.Ribbon && !this.Ribbon.PreventMouseInputNotification( inputType );
		}

		#endregion // WantsInputNotification
	}
}
