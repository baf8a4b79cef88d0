namespace Infragistics.Win
{
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// UI element class for indicators to show +/- (expansion indicators).
	/// </summary>
	public class ExpansionIndicatorUIElement : UIElement
	{
		private bool isOpen;
		public const int PreferredIndicatorSize = 9;

        private Infragistics.Win.AppStyling.UIRoleCache roleCache;

		private bool isMouseOver = false;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ExpansionIndicatorUIElement( UIElement parent ) : base(parent)
		{
		}

		/// <summary>
		/// Returns true if indicator is open (minus sign).
		/// </summary>
		public virtual bool IsOpen
        {
			get
            {
				return this.isOpen;
			}
		}

		/// <summary>
		/// When overridden, toggles the expansion indicator.
		/// </summary>
		protected virtual void Toggle()
		{
			// do nothing; override to provide this functionality
		}

		/// <summary>
		/// When overridden, determines if indicator can be expanded.
		/// </summary>
		protected virtual bool CanExpand
		{
			get
            {
                return true;
			}
        }

        /// <summary>
        /// May be overridden to cause the border of a panel to be drawn.
        /// Default implementation draws solid border around itself.
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // A custom image replaces the drawn indicator, so the border, theme and plus or minus
            // strokes are all skipped while it is set.
            Image image = drawParams.AppearanceData.GetImage(null);

            // if there's an image then bypass the border drawing
            if (image != null)
                return;

            base.DrawBorders(ref drawParams);
        }
        
        /// <summary>
        /// May be overridden to draw application-defined content over the basic UIElement. This should only be used to draw special items
        /// that do not lend themselves to being implemented as a different element class. This method is called after DrawBackground.
        /// </summary>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage(null);

			if (image != null)
				drawParams.DrawImage(image, this.Rect, false, null);
		}

        /// <summary>
        /// May be overridden to draw themes. This method is called after DrawBorders
        /// but before DrawImage and DrawForeground.
        /// </summary>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            Image image = drawParams.AppearanceData.GetImage(null);

			// If there's an image specified, we can't draw the theme.
			if (image != null)
				return false;

			return XPThemes.TreeView.DrawExpansionIndicator(this.IsOpen, ref drawParams, this.Rect, drawParams.InvalidRect);
		}
        
        /// <summary>
        /// May be overridden to draw foreground for this element. This method is called after DrawBorders, DrawImage and DrawBackground.
        /// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage(null);

			// check to see if an image is present and if so don't draw plus or minus
			// on the image
			if (image != null)
				return;

			// On a 9 by 9 area the inset leaves 7 by 7, and the lines then cross at offset 3 from
			// the left and top.
			Rectangle rect	= drawParams.ElementDrawingRectInsideBorders;

			// shrink by 1 to make room for border.
			rect.Inflate( -1, -1 );

			// get the foreground color for the current state
			Color color = drawParams.AppearanceData.GetForeColor(this.Enabled);

			Pen pen					= drawParams.GetPen( DrawCache.PenType.Solid, color );
			
			// draw a horizontal line across the indicator
			Graphics graphics		= drawParams.Graphics;
			graphics.DrawLine(pen, rect.Left, rect.Top + rect.Height / 2, rect.Right - 1, rect.Top + rect.Height / 2);

			// if flagged as closed draw the vertical versus a minus
			if (!this.IsOpen)
				graphics.DrawLine(pen, rect.Left + rect.Width / 2, rect.Top, rect.Left + rect.Width / 2, rect.Bottom - 1);
		}

        // we should override the element to only respond to left button mouse events, so
        // that we don't move the selected row
        /// <summary>
        /// Method called when the mouse is down on an element.
        /// </summary>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            // Only the left button toggles; other buttons keep the default handling.
            if ( e.Button != MouseButtons.Left )
			    return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement );

			// The state is flipped before Toggle runs, so an override sees the new value, and the
			// element is then repainted to show the changed sign.
			this.isOpen = !this.isOpen;
			Toggle();
			this.Invalidate();

			// return false here so we don't get any active row changes.
            return false;
        }

		/// <summary>
		/// Called when the mouse has entered the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.isMouseOver = true;
			this.Invalidate();

			base.OnMouseEnter ();
		}

		/// <summary>
		/// Called when the mouse has left the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.isMouseOver = false;
			this.Invalidate();

			base.OnMouseLeave ();
		}

        /// <summary>
        /// Called when element is double clicked. For expansion indicator do not to go on
        /// default behavior like toggling a CheckBox or scrolling a ScrollBar.
        /// </summary>
        protected internal override void OnDoubleClick( bool adjustableArea )
        {
			// Don't call base.OnDoubleClick so the editors can't be toggled. 
        }

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // The role is looked up once and cached on the first read.
                if (this.roleCache.IsEmpty)
                    this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache(this, "ExpansionIndicator");

                return this.roleCache.Role;
            }
        }
		
		/// <summary>
		/// Recalculates the <paramref name="appearance"/> for the element
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            #region Nav 2008 vol 2
            Infragistics.Win.AppStyling.UIRole role = this.UIRole;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo(this.GetComponentRole());

			// The style is applied only when the resolution order uses it; the role state follows
			// the indicator, so an open indicator resolves as Expanded.
			if ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
				if (role != null)
				{ 
					role.ResolveAppearance(ref appearance, ref requestedProps, this.IsOpen 
						? Infragistics.Win.AppStyling.RoleState.Expanded 
						: Infragistics.Win.AppStyling.RoleState.Normal);
				}
			#endregion //Nav 2008 vol 2
		}

		/// <summary>
		/// Returns the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UIElementBorderStyle defaultVal = UIElementBorderStyle.Solid;
				Infragistics.Win.AppStyling.UIRole role = this.UIRole;

				// With no role the border is Solid; otherwise a Default border resolves to Solid
				// as well.
				if (role != null)
					return (UIElementBorderStyle)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(this, role.BorderStyle, UIElementBorderStyle.Default, UIElementBorderStyle.Default, defaultVal);

				return defaultVal;
			}
		}

		/// <summary>
		/// Determines if the mouse is over the element.
		/// </summary>
		public bool IsMouseOver
		{
			get
			{
				return this.isMouseOver;
			}
		}
	}
}
