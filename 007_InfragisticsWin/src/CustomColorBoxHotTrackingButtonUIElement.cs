using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// This UI element represents a hot-tracking color button in CustomColorBox control.
    /// </summary>
    public class CustomColorBoxHotTrackingButtonUIElement : CustomColorBoxChildElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CustomColorBoxHotTrackingButtonUIElement class.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public CustomColorBoxHotTrackingButtonUIElement(CustomColorBoxUIElement parent)
            : this(parent, (CustomColor)null) { }
        /// <summary>
        /// Initializes a new instance of the CustomColorBoxHotTrackingButtonUIElement class.
        /// </summary>
        /// <param name="parent">Parent UI element.</param>
        /// <param name="color">CustomColorBoxHotTrackingButtonUIElement color.</param>
        /// <param name="customizable">Indicates if color is customize.</param>
        public CustomColorBoxHotTrackingButtonUIElement(CustomColorBoxUIElement parent, CustomColor color, bool customizable)
            : base(parent, color, customizable) { }

        /// <summary>
        /// Initializes a new instance of the CustomColorBoxHotTrackingButtonUIElement class.
        /// </summary>
        /// <param name="parent">Parent UI element.</param>
        /// <param name="color">CustomColorBoxHotTrackingButtonUIElement color.</param>
        public CustomColorBoxHotTrackingButtonUIElement(CustomColorBoxUIElement parent, CustomColor color)
            : this(parent, color, false) { }

        #endregion

        #region Overriden Methods

        #region DrawFocus

        /// <summary>
        /// Draws the focus.
        /// </summary>
        /// <param name="drawParams">Parameters used for drawing.</param>
        protected override void DrawFocus(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            // A focus rectangle is drawn only in Indicator style, one pixel outside the element.
            if (CustomColorBoxDisplayStyle.Indicator
				 == this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle)
                drawParams.DrawFocusRectangle(Rectangle.Inflate(this.Rect, 1, 1));
        }
        #endregion //DrawFocus

        #region DrawForeground

        /// <summary>
        /// Draws the foreground of this element.
        /// </summary>
        /// <param name="drawParams">Parameters used for drawing.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            base.DrawForeground(ref drawParams);

            if (this.HasColor)
            {
                SolidBrush brush = drawParams.CreateSolidBrush(this.Color);
                Rectangle rect = this.Rect;

                // Draw indicator
                if (CustomColorBoxDisplayStyle.Indicator
                == this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle)
                {
                    // Resize buttons and draw their 3D border.
                    rect.Inflate(-1, -1);

                    // Burn a selection rect into its visual if it is selected.
                    if ( this.CustomColorBoxUIElement.SelectedElement == this )
                    {
                        drawParams.DrawBorders(UIElementBorderStyle.Solid,
                            Border3DSide.All, SystemColors.WindowFrame, rect, drawParams.InvalidRect);
                    }

                    // Give the color boxes 3D borders
                    rect.Inflate(-1, -1);
                    drawParams.DrawBorders(UIElementBorderStyle.Inset,
                        Border3DSide.All, SystemColors.Control, rect, drawParams.InvalidRect);

                    // ComboBox is drawn a little weird, and it is nearly impossible to determine colors by
                    // simple adding of 1 pixel to the boundary, and such settings look especially strange
                    // when the light color border over the dark color border so we adjust for ComboBox
                    // and drawback the bottom and right border
                    rect.Inflate(-2, -2);

                    // Fill drawing background with color
                    drawParams.AdjustForDrawing(ref rect);
                    drawParams.Graphics.FillRectangle(brush, rect);
                }
                    // Paint big color box for fore/back color drop downs
                else
                {
                    drawParams.AdjustForDrawing(ref rect);
                    // The big-box style fills 3 px inside the rect. Width and height then drop by
                    // one because DrawRectangle paints one pixel past them.
                    rect.Inflate(-3, -3);
                    drawParams.Graphics.FillRectangle(brush, rect);
                    rect.Width--;
                    rect.Height--;
                    if (this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle != CustomColorBoxDisplayStyle.Office2007)
                    {
                        drawParams.Graphics.DrawRectangle(drawParams.GetPen(DrawCache.PenType.ControlDark, SystemColors.ControlDark), rect);
                    }
                    else
                    {
                        // In Office2007 style a hot or selected swatch gets a two-colour frame 2
                        // px inside the element instead of the thin outline.
                        if (this.IsMouseOver || this.IsSelectedElement)
                        {
                            Rectangle r = this.Rect;
                            r.Inflate(-2, -2);
                            drawParams.DrawBorders(UIElementBorderStyle.TwoColor, Border3DSide.All, r);
                        }
                        else
                        {
                            drawParams.Graphics.DrawRectangle(drawParams.GetPen(DrawCache.PenType.Solid,
                                    Office2007ColorTable.Colors.ColorBoxBorder), rect);
                        }
                    }
                }

                // The brush comes from CreateSolidBrush and is disposed here on every coloured
                // path.
                brush.Dispose();
            }

            if (this.DrawsFocusRect)
                this.DrawFocus(ref drawParams);
        }
        #endregion

        #region OnMouseUp

        /// <summary>
        /// Occurs when the mouse is released when over this element
        /// </summary>
        /// <param name="e">Mouse event arguments.</param>
        /// <returns>True if the mouse event was handled and should be swallowed, otherwise false.</returns>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            this.CustomColorBoxUIElement.FocusElement(this);

            // An element with no colour is the "more colours" button, and a click always opens the
            // picker seeded with the control's current colour. A right click opens the picker only
            // on a customizable coloured bucket.
            if (this.HasColor)
            {
                if (e.Button == MouseButtons.Right && this.IsCustomizable)
                {
                    this.ShowColorPicker(this.Color);
                    this.CustomColorBoxUIElement.CustomColorBox.FireColorChanged(this.Color);
                }
                else
                    this.CustomColorBoxUIElement.CustomColorBox.FireColorChanged(this.Color, e);
            }
            else
            {
                this.CustomColorBoxUIElement.CustomColorBox.FireColorChanged(
                        this.ShowColorPicker(this.CustomColorBoxUIElement.CustomColorBox.Color));
            }
            base.OnMouseUp(e);
            return true;
        }
        #endregion

        #endregion

        #region Properties

        #region DrawsFocusRect

        /// <summary>
        /// Returns whether this element can have a focus rect.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get { return this == this.CustomColorBoxUIElement.FocusedElement; }
        }
        #endregion

        #region ToolTipText

        private string GetToolTipText()
        {
			// Indicator style shows no tool tips.
			if ( CustomColorBoxDisplayStyle.Indicator
				 == this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle )
				return "";

            if (!this.HasColor)
                return Shared.SR.GetString("CustomColorToolTipMoreColors");

            // Only the first 40 buckets (indices 0-39) have named tips. The resource key is the
            // base key name plus the index, e.g. index 5 appends "5".
            int index = this.CustomColorBoxUIElement.GetIndexOfColorBucket(this);

            if (index < 0 || index > 39)
                return "";

            string name = Shared.SR.GetString( "LDR_CustomColorBoxHotTrackElement_Tip" );
            name += index;

            return Shared.SR.GetString( name );
        }

        internal override string ToolTipText
        {
            get { return this.GetToolTipText(); }
        }
        #endregion

		#region HasColor

		private bool HasColor
        {
            // Null or an empty Color both mean "no colour", which is how the more-colours button
            // is told apart.
            get { return !(null == CustomColor ||CustomColor.Color.IsEmpty); }
        }
		#endregion

        #region IsSelectedElement
        private bool IsSelectedElement
        {
            get { return this.HasColor && this.CustomColorBoxUIElement.SelectedElement == this; }
        }
        #endregion
        
        #endregion

        #region Base Class Overrides

        #region Invalidate

        /// <summary>
        /// Invalidates the specified region.
        /// </summary>
		/// <param name="update">True to update the control immediately after invalidating.</param>
        public override void Invalidate(bool update)
        {
            // Outside Indicator style the base invalidation is used. Indicator style invalidates
            // one pixel wider so the outside focus rectangle is repainted too.
            if (CustomColorBoxDisplayStyle.Indicator
                != this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle)
            {
                base.Invalidate( update );
                return;
            }

            // Just IsUpdating because InvalidateDescendant(...) and UpdateControl(...) will take care of the update check again.
            Control control = this.Control;
            UltraControlBase ctrlBase = control as UltraControlBase;
            if (ctrlBase != null && ctrlBase.IsUpdating)
                return;

            if (null != control)
            {
                Rectangle rect = this.DrawingRect;

                if (!rect.Size.IsEmpty)
                {
                    control.Invalidate(Rectangle.Inflate(rect, 1, 1));

                    if (update)
                        control.Update();
                }
            }
        }
        #endregion

        #region InitAppearance

        /// <summary>
        /// Initializes the UIElementDrawParams.
        /// </summary>
        /// <param name="appearanceData">An AppearanceData containing the resolved appearance information.</param>
        /// <param name="requestedProps">The properties that need to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            UIElementButtonStyle buttonStyle = this.ButtonStyle;
            // The Office2007 ribbon look takes its borders from the colour table. Hot tracking
            // takes priority over selection, and neither overrides borders set explicitly.
            if (buttonStyle == UIElementButtonStyle.Office2007RibbonButton && this.HasColor)
            {
                Color border1 = Color.Empty, border2 = Color.Empty;

                if (this.IsMouseOver)
                {
                    border1 = Office2007ColorTable.Colors.ColorBoxHotTrackedBorder1;
                    border2 = Office2007ColorTable.Colors.ColorBoxHotTrackedBorder2;
                }
                else if (this.IsSelectedElement)
                {
                    border1 = Office2007ColorTable.Colors.ColorBoxSelectedBorder1;
                    border2 = Office2007ColorTable.Colors.ColorBoxSelectedBorder2;
                }

                if (!border1.IsEmpty && (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor
                    && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearanceData.BorderColor = border1;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                if (!border2.IsEmpty && (requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2
                    && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                {
                    appearanceData.BorderColor2 = border2;
                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }
            }

            base.InitAppearance(ref appearanceData, ref requestedProps);
        }
        #endregion

        #region DrawBackColor

        /// <summary>
        /// Draws the background of this element.
        /// </summary>
        /// <param name="drawParams">Parameters used for drawing.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            UIElementButtonStyle buttonStyle = this.ButtonStyle;
            // In the ribbon style a coloured swatch paints nothing here; DrawForeground draws all
            // of it.
            if (buttonStyle == UIElementButtonStyle.Office2007RibbonButton && this.HasColor)
            {
                return;
            }
            base.DrawBackColor(ref drawParams);
        }
        #endregion

		#region DrawBorders

		/// <summary>
		/// Draws the border of this element.
		/// </summary>
		/// <param name="drawParams">Parameters used for drawing.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
            UIElementButtonStyle buttonStyle = this.ButtonStyle;
            if (buttonStyle == UIElementButtonStyle.Office2007RibbonButton && this.HasColor)
            {
                return;
            }
			base.DrawBorders(ref drawParams);
		}
		#endregion
        #endregion
    }
}
