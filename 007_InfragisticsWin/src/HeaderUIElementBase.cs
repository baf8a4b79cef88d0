using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win
{
	/// <summary>
	/// Base class to provide common functionality for various header-ui elements.
	/// </summary>
	public class HeaderUIElementBase : AdjustableUIElement
	{
        private bool mouseEnteredElem;
        
        
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent</param>
		/// <param name="supportsLeftRightAdjustments">Indicates if the element supports horizontal adjustments.</param>
		/// <param name="supportsUpDownAdjustments">Indicates if the element supports vertical adjustments</param>
		public HeaderUIElementBase( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments ) : 
			base ( parent, supportsLeftRightAdjustments, supportsUpDownAdjustments ) 
		{
		}

		/// <summary>
		/// An overridable that determines whether the mouse down should be processed or ignored.
		/// Headers process it.
		/// </summary>
		protected virtual bool ShouldProcessMouseDown
		{
			get { return true; }
		}

        /// <summary>
        /// Invoked when the mouse has entered this element.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            // The flag is set before the theme checks so HeaderState reflects hover even when no
            // repaint is issued here.
            this.mouseEnteredElem = true;
            if ( this.ActiveThemeMouseTracking == true )
            {
                // Only themed or XP-command/Vista headers draw a hover look, so other styles skip
                // the repaint.
                if ( this.ControlElement.UltraControl.SupportThemes == true || (
                    this.HeaderStyle == HeaderStyle.WindowsXPCommand ||
                    this.HeaderStyle == HeaderStyle.WindowsVista))
                    this.Invalidate();
            }
        }

        /// <summary>
        /// Invoked when the mouse has left this element.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            // Same rule as OnMouseEnter: cleared always, repaint only when the look depends on
            // hover.
            this.mouseEnteredElem = false;
            if ( this.ActiveThemeMouseTracking == true )
            {
                if ( this.ControlElement.UltraControl.SupportThemes == true || (
                    this.HeaderStyle == HeaderStyle.WindowsXPCommand ||
                    this.HeaderStyle == HeaderStyle.WindowsVista ))
                    this.Invalidate();
            }
        }

		/// <summary>
		/// Determines if the element is in active theme mode for the purpose of mouse tracking
		/// </summary>
		protected virtual bool ActiveThemeMouseTracking
		{
			get
			{
				return false;
			}
		}

		/// <summary>
        /// Returns the state of the header for themes.
        /// </summary>
        protected virtual UIElementButtonState HeaderState
        {
            get
            {
                // turn off mouse tracking if there is no theme support
                if ( this.ActiveThemeMouseTracking == false )
                    return 0;

                UIElementButtonState headerState = this.mouseEnteredElem
                    ? UIElementButtonState.MouseOver : 0;
        
                ControlUIElementBase control = this.ControlElement;

                UIElement elemWithMouseCapture = null; 
                if ( null != control )
                {
                    elemWithMouseCapture = control.ElementWithMouseCapture;
                    // The element holding capture is drawn pressed, which outranks hover.
                    if ( this == elemWithMouseCapture )
                        headerState = UIElementButtonState.MouseDownAndOver;
                }

                if ( 0 != headerState )
                {
                    Control c = ( null != control ) ? control.Control : null;

                    if ( null != c )
                    {
                        // While another element holds capture, this header shows no hover or
                        // press.
                        if ( c.Capture && this != elemWithMouseCapture )
                            headerState = 0;
                        
                        // If we're in design mode then we don't want to draw active theme mouse tracking
                        if ( 0 != headerState )
                        {
                            System.ComponentModel.ISite site = c.Site;
                            // Hover and press are suppressed in the designer so the design surface
                            // draws headers flat.
                            if ( null != site && site.DesignMode )
                                headerState = 0;
                        }
                    }
                }

                return headerState;
            }
        }

		/// <summary>
		/// Draws using theme api calls and returns true if theme is applicable, otherwise returns false
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		/// <returns>True if theme is available, otherwise false</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
            // These styles return false so the non-theme paths in InitAppearance, DrawBorders and
            // DrawBackColor do the drawing.
            if ( ( this.HeaderStyle == HeaderStyle.Standard ) ||
                ( this.HeaderStyle == HeaderStyle.WindowsXPCommand ) ||
                ( this.HeaderStyle == HeaderStyle.WindowsVista ) )
                return false;

            // Headers with no separator are drawn without smoothed edges so neighbours join.
            ThemedHeader.HeaderItemType headerItemType = this.RequiresSeparator ? ThemedHeader.HeaderItemType.Normal : ThemedHeader.HeaderItemType.DontSmoothEdges;

            return XPThemes.Header.DrawHeaderItem( headerItemType, ref drawParams, this.Rect, drawParams.InvalidRect, this.HeaderState );
		}

		/// <summary>
		/// Returns true if header element requires a separator, otherwise returns false 
		/// </summary>
		protected virtual bool RequiresSeparator
		{
			get
			{
				return false;
			}
		}

		/// <summary>
        /// Returns false; header elements are not adjustable.
        /// </summary>
        public override bool Adjustable
        {
            get
            {
                return false;
            }
        }

		/// <summary>
		/// Gets the current <see cref="Win.HeaderStyle" />
		/// </summary>
		protected virtual HeaderStyle HeaderStyle
		{
			get
			{
				return HeaderStyle.Default;
			}
		}

		/// <summary>
		/// Initializes an AppearanceData structure which is pased in by reference
		/// </summary>
		/// <param name="appearance">AppearanceData structure to initialize</param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            if ( this.HeaderStyle == HeaderStyle.WindowsXPCommand )
            {
                ButtonUIElementBase.ResolveWindowsXPCommandButtonAppearance(ref appearance, ref requestedProps, this.HeaderState);
            }  
            else if ( this.HeaderStyle == HeaderStyle.WindowsVista )
            {	
                // Inactive is a flag bit, so each state is tested by masking HeaderState.
                bool isEnabled  = ( this.HeaderState & UIElementButtonState.Inactive ) != UIElementButtonState.Inactive;

                bool isMouseDown= ( this.HeaderState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown;

                bool isMouseOver = ( this.HeaderState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;     
				
				// The two false arguments pass no default or focused state; headers never show
				// them.
				ButtonUIElementBase.ResolveWindowsVistaButtonAppearance(ref appearance, ref requestedProps, isEnabled, isMouseDown, false, false, isMouseOver);
            }
		}

		/// <summary>
		/// Draws the borders for this element. Gives derived classes a change to take over this 
		/// part of the logic for drawing their borders
		/// </summary>
		/// <param name="drawParams">Parameters used for drawing the border</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
            // Styles not listed draw no borders at all.
            switch ( this.HeaderStyle )
            {
                case HeaderStyle.Default:
                case HeaderStyle.Standard:
                case HeaderStyle.XPThemed:
                    base.DrawBorders( ref drawParams );
                    return;

                case HeaderStyle.WindowsXPCommand:
                    drawParams.DrawButtonBorders( UIElementButtonStyle.WindowsXPCommandButton, this.HeaderState );
                    return;

                case HeaderStyle.WindowsVista:
                    drawParams.DrawButtonBorders( UIElementButtonStyle.WindowsVistaButton, this.HeaderState );
                    return;
            }
		}

		/// <summary>
        /// overridden. Returns the usable rect inside the border of the element.
        /// The rectangle is relative to the upper left corner of the control,
        /// not the upper left corner of the parent element. 
        /// Is used to position child elements within an element.
        /// </summary>
        public override System.Drawing.Rectangle RectInsideBorders
        {
            get
            {
                if ( this.HeaderStyle == HeaderStyle.WindowsXPCommand )
                {
                    // Borders are measured for the Normal state so the inner rect does not shift
                    // on hover or press.
                    UIElementBorderWidths borders = DrawUtility.CalculateButtonBorderWidths(
                        UIElementButtonStyle.WindowsXPCommandButton,
                        UIElementButtonState.Normal,
                        System.Windows.Forms.Border3DSide.All,
                        this,
                        true);

                    Rectangle rect = this.Rect;
                    // Example: a 100x20 rect with 2-pixel borders all round gives an inner rect
                    // 96x16 offset by (2,2).
                    rect = new Rectangle( rect.Left + borders.Left, rect.Top + borders.Top
                        , rect.Width - borders.Right - borders.Left, rect.Height - borders.Top - borders.Bottom );
                    return rect;
                }

                return base.RectInsideBorders;
            }
        }

		/// <summary>
        /// Draws the background color of the element
        /// </summary>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
			// The Vista shine is drawn after the base fill so it lies on top.
			base.DrawBackColor( ref drawParams );

			// draw the shine overlay
			if ( this.HeaderStyle == HeaderStyle.WindowsVista )
			{
				bool isEnabled			= ( this.HeaderState & UIElementButtonState.Inactive ) != UIElementButtonState.Inactive;

				bool isMouseDown		= ( this.HeaderState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown;

				bool isMouseOver		= ( this.HeaderState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;     

				DrawUtility.DrawWindowsVistaButtonOverlay( ref drawParams, isEnabled, isMouseDown, false, false, isMouseOver );
			}
        }
	}
}
