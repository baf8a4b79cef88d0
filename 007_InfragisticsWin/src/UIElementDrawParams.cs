#region Using directives

using System;
using System.Drawing;
using System.Drawing.Text;

using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>	
	/// Describes properties for drawing info needed to render a UI element.	
	/// </summary>
	public struct UIElementDrawParams
	{
        private const float DefaultDpiExtent = 96f;

		/// <summary>
		/// The control element associated with this element.
		/// </summary>
		private ControlUIElementBase controlElement;

		/// <summary>
		/// The element to be redrawn.
		/// </summary>
		private UIElement element;

		/// <summary>
		/// The system resources off itch this element is to be drawn (pens, brushes, etc)
		/// </summary>
		internal readonly DrawCache draw;

		/// <summary>
		/// The rect of this element that needs redrawing.
		/// </summary>
		private System.Drawing.Rectangle invalidRect;

		/// <summary>
		/// The current phatse of the drawing appearance.
		/// </summary>
		private Infragistics.Win.DrawPhase drawPhase;

        /// <summary>
        /// True if this item's text should receive additional clipping. This is generally false except for
        /// cases where combining rotation and alignment can result in the requirement for additional clipping.
        /// </summary>
        private bool textNeedsClipping;

        /// <summary>
        /// True if drawing should take advantage of themes where appropriate.
        /// </summary>
        private bool usesThemes;

        /// <summary>
        /// True if controls should draw as if they had focus regardless of actual focus state.
        /// </summary>
        private bool forceDrawAsFocused;

        /// <summary>
        /// Contains the region of the control where we should draw with themes if using Aero/ThemeManager.
        /// </summary>
        internal Region themedElementRegion;

		/// <summary>
		/// The <see cref="TextRenderingMode"/> of the UIElement being drawn.
		/// </summary>
		private TextRenderingMode textRenderingMode;

		/// <summary>
		/// A cached version of the Enabled property of the element being drawn.
		/// </summary>
		private bool cachedElementEnabled;

		/// <summary>
		/// Gets or sets whether the element is in the process of drawing a transition effect.
		/// </summary>
		private bool drawingTransition;

        /// <summary>
        /// contains smart tag checkbox images, used in themed drawing. 
        /// </summary>
        [ThreadStatic]
        private static CheckBoxImageGlyphInfo office2007CheckBoxGlyphInfo;

        /// <summary>
        /// contains smart tag radio button images, used in themed drawing.
        /// </summary>
        [ThreadStatic]
        private static RadioButtonImageGlyphInfo office2007RadioButtonGlyphInfo;

        /// <summary>
        /// A cached version of the element as an <see cref="EmbeddableUIElementBase"/>. This will be null if the <see cref="element"/> is not
        /// an <see cref="EmbeddableUIElementBase"/>.
        /// </summary>
        private EmbeddableUIElementBase embeddableElementBase;

        /// <summary>
        /// Gets or sets the glyph style used for drawing check boxes and radio buttons. This default to Standard which uses the 
        /// designer assets contained in the ControlPaint class. The Office2007 resource uses the Office 2007 look.
        /// </summary>
        private static GlyphStyle glyphStyle;

        private static StandardGlyphInfo standardCheckBoxGlyphInfo;
        private static StandardGlyphInfo standardRadioButtonGlyphInfo;
        private static GlyphInfoBase checkBoxGlyphInfo;
        private static GlyphInfoBase radioButtonGlyphInfo;

        /// <summary>
        /// A cached version of whether we should drawing with glow.
        /// </summary>
        private bool shouldDrawWithGlow;

        /// <summary>
        /// A cached version of whether we support Glass/Aero.
        /// </summary>
        private bool supportsGlass;

        /// <summary>
        /// A reference to Infragistics.Win.Graphics.CheckBox.Office2007CheckBoxGlyph.png. This stream must be disopsed to prevent a memory leak.
        /// </summary>
        [ThreadStatic]
        private static System.IO.Stream office2007CheckBoxGlyphInfoStream;

        /// <summary>
        /// A reference to Infragistics.Win.Graphics.RadioButton.Office2007RadioButtonGlyphs.png. This stream must be disopsed to prevent a memory leak.
        /// </summary>
        [ThreadStatic]
        private static System.IO.Stream office2007RadioButtonGlyphInfoStream;

        /// <summary>
        /// contains scenic ribbon smart tag checkbox images, used in themed drawing. 
        /// </summary>
        [ThreadStatic]
        private static CheckBoxImageGlyphInfo scenicRibbonCheckBoxGlyphInfo;

        /// <summary>
        /// contains scenic ribbon smart tag radio button images, used in themed drawing.
        /// </summary>
        [ThreadStatic]
        private static RadioButtonImageGlyphInfo scenicRibbonRadioButtonGlyphInfo;

        /// <summary>
        /// A reference to Infragistics.Win.Graphics.CheckBox.ScenicRibbonCheckBoxGlyph.png. This stream must be disopsed to prevent a memory leak.
        /// </summary>
        [ThreadStatic]
        private static System.IO.Stream scenicRibbonCheckBoxGlyphInfoStream;

        /// <summary>
        /// A reference to Infragistics.Win.Graphics.RadioButton.ScenicRibbonRadioButtonGlyphs.png. This stream must be disopsed to prevent a memory leak.
        /// </summary>
        [ThreadStatic]
        private static System.IO.Stream scenicRibbonRadioButtonGlyphInfoStream;

        /// <summary>
        /// contains office 2010 check box images, used in themed drawing.
        /// </summary>
        [ThreadStatic]
        private static CheckBoxImageGlyphInfo office2010CheckBoxGlyphInfo;

        /// <summary>
        /// contains office 2010 radio button images, used in themed drawing.
        /// </summary>
        [ThreadStatic]
        private static RadioButtonImageGlyphInfo office2010RadioButtonGlyphInfo;

        /// <summary>
        /// A reference to Infragistics.Win.Graphics.CheckBox.Office2010CheckBoxGlyphs.png. This stream must be disopsed to prevent a memory leak.
        /// </summary>
        [ThreadStatic]
        private static System.IO.Stream office2010CheckBoxGlyphInfoStream;

        /// <summary>
        /// A reference to Infragistics.Win.Graphics.RadioButton.Office2010RadioButtonGlyphs.png. This stream must be disopsed to prevent a memory leak.
        /// </summary>
        [ThreadStatic]
        private static System.IO.Stream office2010RadioButtonGlyphInfoStream;

        /// <summary>
        /// bitmap for checkbox glyphs.
        /// </summary>
        [ThreadStatic]
        private static System.Drawing.Bitmap office2010CheckBoxGlyphBitmap;

        /// <summary>
        /// bitmap for radio button glyphs.
        /// </summary>
        [ThreadStatic]
        private static System.Drawing.Bitmap office2010RadioButtonGlyphBitmap;

        /// <summary>
        /// contains office 2013 check box images, used in themed drawing.
        /// </summary>
        [ThreadStatic]
        private static CheckBoxImageGlyphInfo office2013CheckBoxGlyphInfo;

        /// <summary>
        /// contains office 2013 radio button images, used in themed drawing.
        /// </summary>
        [ThreadStatic]
        private static RadioButtonImageGlyphInfo office2013RadioButtonGlyphInfo;

        /// <summary>
        /// A reference to Infragistics.Win.Graphics.CheckBox.Office2013CheckBoxGlyphs.png. This stream must be disopsed to prevent a memory leak.
        /// </summary>
        [ThreadStatic]
        private static System.IO.Stream office2013CheckBoxGlyphInfoStream;

        /// <summary>
        /// A reference to Infragistics.Win.Graphics.RadioButton.Office2013RadioButtonGlyphs.png. This stream must be disopsed to prevent a memory leak.
        /// </summary>
        [ThreadStatic]
        private static System.IO.Stream office2013RadioButtonGlyphInfoStream;

        /// <summary>
        /// bitmap for checkbox glyphs.
        /// </summary>
        [ThreadStatic]
        private static System.Drawing.Bitmap office2013CheckBoxGlyphBitmap;

        /// <summary>
        /// bitmap for radio button glyphs.
        /// </summary>
        [ThreadStatic]
        private static System.Drawing.Bitmap office2013RadioButtonGlyphBitmap;
        #region Mirror members

        private int rightToLeftSwitchesCount;

        // See the comment above where this property is declared for more information.
        private int rightToLeftXOffset;

        private Rectangle? elementDrawingRect;
        private Rectangle? elementDrawingClipRect;
        private Rectangle? elementDrawingRectInsideBorders;

        private int mirrorThemeCount;

	    private int mirrorBackgroundCount;

        #endregion // Mirror members

        /// <summary>
        /// Contains information about how an element's image background should be drawn.
        /// </summary>
        public AppearanceData AppearanceData;

        private float zoomFactor;

		/// <summary>	
		/// Constructor.	
		/// </summary>	
        public UIElementDrawParams(UIElement element, DrawCache drawCache, Rectangle invalidRect, ref AppearanceData appearanceData, bool textNeedsClipping, bool usesThemes, bool forceDrawAsFocused, float zoomFactor = 1)
        {
			// Both arguments are required. The element is read straight away for its control
			// element, its enabled state and its drawing rect, and the draw cache is asked to set
			// up its areas.
			if (null == element)
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_16"));
            if (null == drawCache)
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_17"));

			this.controlElement = element.ControlElement;
			this.element = element;
			this.draw = drawCache;
			this.AppearanceData = appearanceData;
			this.drawPhase = DrawPhase.BeforeDrawElement;

            this.textNeedsClipping = textNeedsClipping;

            this.usesThemes = usesThemes;

            this.forceDrawAsFocused = forceDrawAsFocused;

            this.themedElementRegion = null;

			// The text rendering mode is taken from the control element here. InitUIElement may
			// later replace it for each element, but it never sets it back, so an override stays
			// in force for every later element drawn with this instance.
			this.textRenderingMode = this.controlElement.TextRenderingMode;

			this.cachedElementEnabled = this.element.Enabled;

			this.drawingTransition = false;

			Rectangle elementDrawingRect = this.element.DrawingRect;
			// The invalid rect is narrowed to the element's drawing rect. Drawing therefore never
			// reaches past the element, and a region that does not overlap it becomes an empty
			// rect.
			this.invalidRect = Rectangle.Intersect( elementDrawingRect, invalidRect );

			this.embeddableElementBase = null;

            // The draw cache is given the full drawing rect and the narrowed invalid rect. It must
            // receive these before any pen, brush or Graphics is requested from it.
            draw.InitAreas(elementDrawingRect, this.invalidRect);

            // RoundedElement Support
            //
            this.shouldDrawWithGlow = false;
            this.supportsGlass = false;

            #region Mirror initialization

            // Both mirror counters start at zero, so theme and background mirroring are off until
            // a Begin call turns them on.
            this.mirrorThemeCount = 0;

            // Ensure that the cached rects are reset.
            this.elementDrawingRect = null;
            this.elementDrawingClipRect = null;
            this.elementDrawingRectInsideBorders = null;

            this.rightToLeftXOffset = 0;
            // The switch count starts at 1 for an element that is right-to-left itself.
            // InitializeRightToLeft can then raise it by one for each further switch, and the
            // parity test in RightToLeft gives the current direction.
            this.rightToLeftSwitchesCount = element.RightToLeft == System.Windows.Forms.RightToLeft.Yes ? 1 : 0;

			this.mirrorBackgroundCount = 0;
            #endregion Mirror initialization

            // The zoom factor defaults to 1, which means no scaling. It is fixed for the lifetime
            // of the instance because there is no setter.
            this.zoomFactor = zoomFactor;
        }

        #region TextRenderingMode

		/// <summary>
		/// Gets the <see cref="TextRenderingMode"/> for the UIElement being drawn.
		/// </summary>
		public TextRenderingMode TextRenderingMode
		{
			get { return this.textRenderingMode; }
		}

        #endregion // TextRenderingMode

		/// <summary>
		/// Reinitializes the parameters for a new UIElement.
		/// </summary>
		/// <param name="element"></param>
		public void InitUIElement( UIElement element, Rectangle invalidRect )
		{
			// Unlike the constructor, this stores invalidRect as given, without intersecting it
			// with the element's drawing rect.
			this.element = element;
			this.invalidRect = invalidRect;

            // The cached drawing rects belong to the previous element and must be cleared before
            // anything reads them for the new one.
            ResetCachedRightToLeftData();

			this.cachedElementEnabled = this.element.Enabled;

			// Allow the TextRenderingMode to be overridden on a per-element basis.
			EmbeddableUIElementBase embeddableElement = this.element as EmbeddableUIElementBase;
			// An embeddable element's owner may override the text rendering mode. A result of
			// DefaultResolution counts as "no override", so the previous mode is kept.
			if ( null != embeddableElement && null != embeddableElement.Owner )
			{
                TextRenderingMode overrideMode = embeddableElement.Owner.GetTextRenderingMode(embeddableElement.OwnerContext);
				if ( TextRenderingMode.DefaultResolution != overrideMode )
					this.textRenderingMode = overrideMode;
			}

            // RoundedElement Support
            //
            IElementSupportsGlass ieSupportsGlass = this.element as IElementSupportsGlass;
            // The glass and glow flags are set only for elements that implement the interface.
            // Other elements keep the values left by the previous element or by the constructor.
            if (ieSupportsGlass != null)
            {
                supportsGlass = ieSupportsGlass.SupportsGlass;
                shouldDrawWithGlow = ieSupportsGlass.ShouldDrawTextWithGlow;
            }

            Region highlightRegion = this.element.ThemedElementRegion;
            // Each themed region is intersected with the one already held, so nested elements can
            // only narrow the themed area. The region returned by the element is modified in place
            // and then kept.
            if (highlightRegion != null)
            {
                if (this.themedElementRegion != null)
                {
                    highlightRegion.Intersect(this.themedElementRegion);
                }
                this.themedElementRegion = highlightRegion;
            }

            // Cache the element as an embeddable element if it is one.
            //
            if ( null == this.embeddableElementBase && this.element is EmbeddableUIElementBase )
            {
                this.embeddableElementBase = this.element as EmbeddableUIElementBase;
            }
		}

        /// <summary>
        /// This is a lighter reset than InitUIElement. It does not touch the invalid rect, the
        /// cached rects, the text mode, the themes or the glass flags.
        /// </summary>
        internal void ReInitParams(UIElement element, ref AppearanceData appearanceData)
        {
            this.element = element;
            this.AppearanceData = appearanceData;
            this.drawPhase = DrawPhase.BeforeDrawElement;
            this.cachedElementEnabled = this.element.Enabled;
        }

		/// <summary>	
		/// Indicates which phase ('Before' or 'After') the drawing is in.	
		/// </summary>	
		public Infragistics.Win.DrawPhase DrawPhase 
		{ 
			get { return this.drawPhase; } 
		}

		internal void SetDrawPhase( DrawPhase phase )
		{
			this.drawPhase = phase;
		}

		/// <summary>	
		/// Gets the ideal font to use when rendering this UIElement.	
		/// </summary>	
		public System.Drawing.Font Font
		{
			get
			{
				return this.draw.GetFont( ref this );
			}
		}

		internal bool IsPrint
		{
			get
			{
				return this.draw.IsPrint;
			}
		}

        /// <summary>	
		/// Indicates whether is a text element is enabled, and if is a graphic element that as has some paint fidelity.	
		/// Takes into account if the parent object is enabled.	
		/// </summary>	
		internal bool IsElementEnabled		
		{ 
			get { return this.cachedElementEnabled; } 
		}

        #region TextNeedsClipping

        internal bool TextNeedsClipping
        {
            get { return this.textNeedsClipping; }
        } 

        #endregion // TextNeedsClipping

        /// <summary>
        /// Gets a bool indicating whether alphablending can work on this platform.
        /// </summary>
        public bool IsAlphaBlendingSupported
        {
            get { return this.draw.IsAlphaBlendingSupported; }
        }

        /// <summary>	
        ///     Indicates whether this element may receive en enhanced visual style if
        ///     VisualStyles are enabled and an element type is supported by the theme.
        /// </summary>
        public bool UsesThemes
        {
            get { return this.usesThemes; }
        }

        /// <summary>	
        ///     Indicates whether this element should be drawn as if it had focus, regardless
        ///     of its actual focus state.
        /// </summary>
        public bool ForceDrawAsFocused
        {
            get { return this.forceDrawAsFocused; }
        }
		/// <summary>	
		/// Gets the native device context on which this element is being drawn.	
		/// </summary>	
		internal IntPtr NativeDC
		{
			get
			{
				return this.draw.GetNativeDC( ref this );
			}
		}

		/// <summary>	
		/// Gets the Graphics object on which this element is being drawn.	
		/// </summary>	
		public System.Drawing.Graphics Graphics
		{
			get
			{
                // We should not be getting the graphics directly since we need
                // the drawcache to dispose of it if necessary. 
                Graphics g = draw.GetGraphics(ref this);

                return g;
			}
		}

		/// <summary>	
		/// Gets the current alpha level for the current DrawPhase.	
		/// </summary>	
		public short DrawPhaseAlphaLevel
		{
			get
			{
				short alphaLevel;
				Alpha baseAlphaLevel = Alpha.Opaque;
				
                // Each Before and After pair of draw phases reads its own alpha setting from the
                // appearance. Any other phase stays Opaque and yields 255.
                switch ( this.drawPhase )
				{
					case DrawPhase.BeforeDrawBackColor:
                    case DrawPhase.AfterDrawBackColor:
						baseAlphaLevel = this.AppearanceData.BackColorAlpha;
						break;
                    case DrawPhase.BeforeDrawImageBackground:
                    case DrawPhase.AfterDrawImageBackground:
						// When background rendering is suppressed, the image background phases
						// report alpha 0, so anything drawn with this alpha in those phases
						// becomes invisible.
						if ( this.draw.PreventBackgroundRendering )
							return 0;
						baseAlphaLevel = this.AppearanceData.ImageBackgroundAlpha;
						break;
					case DrawPhase.BeforeDrawBorders:
                    case DrawPhase.AfterDrawBorders:
						baseAlphaLevel = this.AppearanceData.BorderAlpha;
						break;					
					case DrawPhase.BeforeDrawForeground:
					case DrawPhase.AfterDrawForeground:
						baseAlphaLevel = this.AppearanceData.ForegroundAlpha;
						break;
					case DrawPhase.BeforeDrawImage:
					case DrawPhase.AfterDrawImage:
						baseAlphaLevel = this.AppearanceData.ImageAlpha;
						break;
					case DrawPhase.BeforeDrawTheme:
					case DrawPhase.AfterDrawTheme:
						baseAlphaLevel = this.AppearanceData.ThemedElementAlpha;
						break;					
				}

				switch ( baseAlphaLevel )
				{
					case Alpha.Opaque:
						alphaLevel = 255;
						break;
					case Alpha.Transparent:
						alphaLevel = 0;
						break;
					default:
						// Any Alpha value other than Opaque and Transparent uses the appearance's
						// AlphaLevel. A level of 0 or less falls back to 255, so an unset level
						// never hides the element. For example, a level of 128 yields 128, and a
						// level of 0 yields 255.
						if ( this.AppearanceData.AlphaLevel > 0 )
							alphaLevel = this.AppearanceData.AlphaLevel;
						else
							alphaLevel = 255;
						break;
				}

				return alphaLevel;
			}
		}

		/// <summary>	
		/// Gets a cached GDI+ Brush painted with the BackColor of the UIElement.	
		/// </summary>	
		public System.Drawing.Brush BackBrush
		{
			get
			{
                Color backColor = this.AppearanceData.GetBackColor(cachedElementEnabled);

                backColor = this.GetAlphaBlendColor( backColor );

                return this.draw.GetBackBrush(backColor);
			}
		}

        /// <summary>
        /// Gets a cached GDI+ Pen with the specified color.
        /// </summary>
        /// <param name="color">The color of the Pen.</param>
        /// <returns></returns>
        public System.Drawing.Pen GetPen(DrawCache.PenType penType, Color color)
        {
            // System colours are resolved to fixed ARGB values before alpha is applied, so the
            // alpha can be set on a plain colour.
            return this.draw.GetPen( penType, GetAlphaBlendColor( Utilities.GetNonSystemColor( color )) );
        }

		/// <summary>	
		/// Gets a cached GDI+ Brush painted with the ForeColor of the UIElement.	
		/// </summary>	
		public System.Drawing.Brush TextBrush
		{
			get
			{
                Color foreColor = this.AppearanceData.GetForeColor(cachedElementEnabled);

                foreColor = this.GetAlphaBlendColor( foreColor );

                return this.draw.GetTextBrush( foreColor );
			}
		}

		#region DrawButtonBorders
		/// <summary>	
		/// Draws the borders, as defined by the element's Sides() property, using the border style, colors,	
		/// and rect defined by the element.	
		/// </summary>	
		public void DrawButtonBorders ( UIElementButtonStyle buttonStyle, UIElementButtonState buttonState )
		{
			this.DrawButtonBorders( buttonStyle, buttonState, this.element.BorderSides, this.element.Rect, this.InvalidRect );
		}
	
		/// <summary>	
		/// Draws the borders using the border style, colors, and rect defined by the element using the sides override.	
		/// </summary>	
		public void DrawButtonBorders( UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, Border3DSide sides )
		{
			this.DrawButtonBorders( buttonStyle, buttonState, sides, this.element.Rect, this.InvalidRect );
		}
	
		/// <summary>	
		/// Draws the borders using an override of the Sides, rect, or clip rect defined by the element.	
		/// </summary>	
		public void DrawButtonBorders( UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, 
			Border3DSide sides, Rectangle rect, Rectangle clipRect )
		{
			this.DrawButtonBorders( buttonStyle, buttonState, sides, rect, clipRect, false );
		}

		/// <summary>	
		/// Draws borders for a button.	
		/// </summary>	
		public void DrawButtonBorders( UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, 
			Border3DSide sides, Rectangle rect, Rectangle clipRect, bool isDefault )
		{
			Color borderColor3DBase = this.AppearanceData.BorderColor3DBase;
            Color borderColor = this.AppearanceData.BorderColor;
            
            // Fallback order for the 3D base colour: the explicit base colour, then the back
            // colour, then SystemColors.Control when the back colour is empty or transparent.
            if (borderColor3DBase.IsEmpty) 
            {
                borderColor3DBase = AppearanceData.GetBackColor(cachedElementEnabled);
            
                if (borderColor3DBase.IsEmpty || borderColor3DBase == Color.Transparent)
                    borderColor3DBase = SystemColors.Control;
            }

            // A missing border colour falls back to the window frame colour for buttons. In
            // DrawBorders it falls back to the fore colour instead.
            if (borderColor.IsEmpty)
                borderColor = SystemColors.WindowFrame;

            borderColor = GetAlphaBlendColor(borderColor);
            borderColor3DBase = GetAlphaBlendColor(borderColor3DBase);

            AdjustForDrawing(ref rect);

            // Only a one-sided Left or Right border is flipped. Mirroring the whole rect is not
            // needed here because button borders are drawn around the full rect.
            MirrorBorderSidesIfNeeded(ref sides);

            DrawUtility.DrawButtonBorders(this.Graphics, buttonStyle, buttonState, sides, borderColor3DBase, borderColor, rect, 
            	clipRect, this.ControlElement.UltraControl.IsFlatMode, null, isDefault, this.draw, this.draw.IsPrint, this.AppearanceData.BorderColor2);

			return;              
		}
		#endregion DrawButtonBorders


        #region DrawBorders
		/// <summary>	
		/// Draw the borders, as defined by the element's Sides() property, using the current DrawParam style, color, and rect.	
		/// </summary>	
		public void DrawBorders()
		{
            // Elements with a path draw their border along that path, and the sides and rect are
            // ignored.
            if (this.Element.Path != null)
            {
                DrawBorders(element.BorderStyle, this.Element.Path, this.AppearanceData.BorderColor);
                return;
            }

			this.DrawBorders( this.element.BorderStyle, this.element.BorderSides, this.element.Rect );
		}

		/// <summary>	
		/// Draw the borders using the current DrawParam style, and rect values.	
		/// </summary>	
		public void DrawBorders( UIElementBorderStyle style, Border3DSide sides )
		{
			this.DrawBorders( style, sides, this.element.Rect );
		}

		/// <summary>	
		/// Draw the borders using the current DrawParam style, and clip values.	
		/// </summary>	
		/// <param name="sides">The sides of the borders (Top/Left/Right/Bottom/All).</param>
		/// <param name="style">The border style.</param>
		/// <param name="rect">The rect of the borders.</param>
		public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Rectangle rect)
		{
			// If no sides or a style of None, no need to do anything.
			if ( sides == 0 || style == UIElementBorderStyle.None || style == UIElementBorderStyle.Default )
				return;

			Color borderColor = this.AppearanceData.BorderColor;
            Color borderColor2 = this.AppearanceData.BorderColor2;
			Color borderColor3DBase = this.AppearanceData.BorderColor3DBase;
            bool enabled = this.cachedElementEnabled;
            
			if ( borderColor.IsEmpty )
                borderColor = this.AppearanceData.GetForeColor( enabled );

            if (borderColor2.IsEmpty)
                borderColor2 = this.AppearanceData.GetForeColor(enabled);
			
			this.DrawBorders( style, sides, borderColor, borderColor2, borderColor3DBase, rect, this.InvalidRect );
		}

		/// <summary>	
		/// Draw the borders using the current DrawParam style, and clip values.	
		/// </summary>	
		/// <param name="sides">The sides of the borders (Top/Left/Right/Bottom/All).</param>
		/// <param name="style">The border style.</param>
		/// <param name="rect">The rect of the borders.</param>
		/// <param name="borderColor">The color of the borders.</param>
		/// <param name="clipRect">The clipping rect to use as a limit for the drawing area.</param>
		public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Color borderColor, Rectangle rect, Rectangle clipRect)
		{
			// If no sides or a style of None, no need to do anything.
			if ( sides == 0 || style == UIElementBorderStyle.None || style == UIElementBorderStyle.Default )
				return;

			Color borderColor3DBase = this.AppearanceData.BorderColor3DBase;
			this.DrawBorders( style, sides, borderColor, borderColor3DBase, rect, clipRect);
		}

		/// <summary>	
		/// Draw the borders using the current DrawParam style, and clip values.	
		/// </summary>	
		/// <param name="sides">The sides of the borders (Top/Left/Right/Bottom/All).</param>
		/// <param name="style">The border style.</param>
		/// <param name="rect">The rect of the borders.</param>
		/// <param name="borderColor">The color of the borders.</param>
		/// <param name="borderColor3DBase">The base color for 3D borders.</param>
		/// <param name="clipRect">The clipping rect to use as a limit for the drawing area.</param>
		public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Color borderColor, Color borderColor3DBase, Rectangle rect, Rectangle clipRect)
		{
            DrawBorders(style, sides, Corners.All, borderColor, borderColor3DBase, rect, clipRect);
		}

        /// <summary>
        /// Draws the borders with rounded corners using the specified overrides.
        /// </summary>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners, Color borderColor, Color borderColor3DBase, Rectangle rect, Rectangle clipRect)
        {
            DrawBorders(style, sides, roundedCorners, borderColor, borderColor, borderColor3DBase, rect, clipRect);
        }

        /// <summary>
        /// Draws the borders with rounded corners using the specified overrides.
        /// </summary>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Color borderColor, Color borderColor2, Color borderColor3DBase, Rectangle rect, Rectangle clipRect)
        {
            DrawBorders(style, sides, Corners.All, borderColor, borderColor2, borderColor3DBase, rect, clipRect);
        }		

		/// <summary>	
		/// Draw the borders using the current DrawParam style, and clip values. Supports rounded corners.	
		/// </summary>	
		/// <param name="sides">The sides of the borders (Top/Left/Right/Bottom/All).</param>
		/// <param name="style">The border style.</param>
		/// <param name="rect">The rect of the borders.</param>
		/// <param name="borderColor">The color of the borders.</param>
        /// <param name="borderColor2">The color for the inner border </param>
        /// <param name="borderColor3DBase">The base color for 3D borders.</param>
		/// <param name="clipRect">The clipping rect to use as a limit for the drawing area.</param>
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners, Color borderColor, Color borderColor2, Color borderColor3DBase, Rectangle rect, Rectangle clipRect)
		{
			if ( borderColor3DBase.IsEmpty )
			{
				borderColor3DBase = this.AppearanceData.GetBackColor(cachedElementEnabled);
				if ( borderColor3DBase.IsEmpty || borderColor3DBase == Color.Transparent )
                    borderColor3DBase = SystemColors.Control;
			}

            borderColor = GetAlphaBlendColor(borderColor);
            borderColor3DBase = GetAlphaBlendColor(borderColor3DBase);

            // The rect and the sides are both mirrored. With a left-only border on a rect near the
            // left edge, the border ends up on the right side of the mirrored rect.
            MirrorRectIfNeeded(ref rect);
            MirrorBorderSidesIfNeeded(ref sides);

            // At a whole-number zoom the integer rect stays exact. At a fractional zoom, drawing
            // moves to float coordinates, and the clip is widened by one pixel on each side so
            // that rounding does not cut off the outer border line.
            if (Utilities.NumberContainsNoFractionalPart(ZoomFactor))
            {
                AdjustForDrawing(ref rect);
                DrawUtility.DrawBorders(this.Graphics, style, sides, roundedCorners, borderColor, borderColor2, borderColor3DBase, rect, clipRect, this.ControlElement.UltraControl.IsFlatMode, draw, draw.IsPrint);
            }
            else
            {
                Rectangle r = rect;
                AdjustForDrawing(ref r);

                RectangleF clipRectF = (RectangleF)clipRect;
                clipRectF.Inflate(1, 1);

                DrawUtility.DrawBorders(this.Graphics, style, sides, roundedCorners, borderColor, borderColor2, borderColor3DBase, (RectangleF)r, clipRectF, this.ControlElement.UltraControl.IsFlatMode, draw, draw.IsPrint);
            }

			return;
		}

        /// <summary>	
        /// Draws the borders for elements that have previously manually cached their pens
        /// </summary>	
        public void DrawBorders(UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners, Pen outerLeftTopPen, Pen outerRightBottomPen, Pen innerLeftTopPen, Pen innerRightBottomPen,
                                Rectangle rect, Rectangle clipRect)
        {
            // Pens supplied by the caller are used as they are, so no alpha blending or mirroring
            // is applied to them here.
            AdjustForDrawing(ref rect);
            DrawUtility.DrawBorders(this.Graphics, style, 
                                    sides, 
                                    roundedCorners,
                                    outerLeftTopPen, outerRightBottomPen, innerLeftTopPen, innerRightBottomPen,
                                    rect, clipRect,
                                    this.ControlElement.UltraControl.IsFlatMode,
                                    this.draw, this.draw.IsPrint);
        }

        /// <summary>
        /// Draws the borders around a <see cref="GraphicsPath"/>.
        /// </summary>
        /// <param name="style">Border style to use when drawing the borders.</param>
        /// <param name="path">The bounding path.</param>
        /// <param name="borderColor">The color of the borders.</param>
        public void DrawBorders(UIElementBorderStyle style, GraphicsPath path, Color borderColor)
        {
            borderColor = this.GetAlphaBlendColor(borderColor);
            DrawUtility.DrawBorders(this.Graphics, style, borderColor, path, draw, true);
        }
        #endregion // DrawBorders

        #region DrawBackColor

		/// <summary>	
		/// Draw the back color using the rect and clip values defined by the element.	
		/// </summary>	
		public void DrawBackColor( Rectangle rect )
		{
            // Elements with a path fill that path with anti-aliasing, and the rect argument is
            // ignored.
            if (this.Element.Path != null)
            {
                this.DrawBackColor(ref this.AppearanceData, this.Element.Path, cachedElementEnabled, true);
                return;
            }

            // At a fractional zoom the bounds are scaled in floats, and the clip is grown by one
            // pixel so that rounding does not leave an unpainted edge.
            if (Utilities.NumberContainsNoFractionalPart(ZoomFactor))
            {
                Rectangle bounds = this.element.Rect;
                Rectangle clipRect = rect;
                AdjustForDrawing(ref bounds);
                this.draw.DrawBackColor(this.controlElement != null ? this.controlElement.Control : null, this.Graphics, ref this.AppearanceData, bounds, clipRect, this.cachedElementEnabled, this.AlphaBlendMode, ShouldMirrorBackgroundDrawing);
            }
            else
            {
                RectangleF bounds = (RectangleF)this.element.Rect;
                RectangleF clipRect = (RectangleF)rect;
                AdjustForDrawing(ref bounds);
                clipRect.Inflate(1f, 1f);
                this.draw.DrawBackColor(this.controlElement != null ? this.controlElement.Control : null, this.Graphics, ref this.AppearanceData, bounds, clipRect, this.cachedElementEnabled, this.AlphaBlendMode, ShouldMirrorBackgroundDrawing);
            }
		}

		/// <summary>	
		/// Draw the back color using the specified appearance values.	
		/// </summary>	
		public void DrawBackColor( ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled )
		{
			Control hostControl = this.controlElement == null ? null : this.controlElement.Control; 
            AdjustForDrawing(ref rect);
            // This overload never mirrors the background, whatever the background mirroring
            // counter holds.
            this.draw.DrawBackColor( hostControl, this.Graphics, ref appearance, rect, invalidRect, enabled, this.AlphaBlendMode, false );
		}

		/// <summary>	
		/// Draw the back color using the specified appearance and blend values.	
		/// </summary>	
		public void DrawBackColor( ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled, Blend blend )
		{
			Control hostControl = this.controlElement == null ? null : this.controlElement.Control; 
            // This is the same whole-number zoom test as the other overloads, written as a
            // remainder check. Both forms treat 2.0 as whole and 1.5 as fractional.
            if (this.ZoomFactor % 1 < float.Epsilon)
            {
                AdjustForDrawing(ref rect);
                DrawUtility.DrawBackColor(hostControl, this.Graphics, ref appearance, rect, invalidRect, enabled, this.draw, this.AlphaBlendMode, blend, false);
            }
            else
            {
                RectangleF r = (RectangleF)rect;
                AdjustForDrawing(ref r);

                RectangleF t = (RectangleF)invalidRect;
                t.Inflate(1, 1);

                DrawUtility.DrawBackColor(hostControl, this.Graphics, ref appearance, r, t, enabled, this.draw, this.AlphaBlendMode, blend, false);
            }
		}

        /// <summary>
        /// Draws the back color for the path using the specified appearance
        /// </summary>
        /// <param name="appearance">Appearance which contains the color to be used</param>
        /// <param name="path">GraphicsPath to be filled</param>
        /// <param name="enabled">Indicates whether the control is enabled</param>
        /// <param name="antiAlias">Indicates whether anti-aliasing should be used</param>
        public void DrawBackColor(ref AppearanceData appearance, GraphicsPath path, bool enabled, bool antiAlias)
        {
            Control hostControl = this.controlElement == null ? null : this.controlElement.Control;
            DrawUtility.DrawBackColor(hostControl, this.Graphics, ref appearance, path, enabled, this.draw, this.AlphaBlendMode, null, antiAlias);
        }

        #endregion // DrawBackColor

		#region ControlElement
		/// <summary>	
		/// Gets the control element associated with this element.	
		/// </summary>	
		public ControlUIElementBase ControlElement { get { return this.controlElement; } }
		#endregion ControlElement

		#region Element
		/// <summary>	
		/// Gets the element to be drawn	
		/// </summary>	
		public UIElement Element { get { return this.element; } }
		#endregion Element

		#region InvalidRect
		/// <summary>	
		/// Gets the invalid rect, which includes the element and any children.	
		/// </summary>	
		public Rectangle InvalidRect { get { return this.invalidRect; } }
		#endregion InvalidRect

        #region DrawArrowIndicator 
        /// <summary>
        /// Draws an arrow indicator using the default scollbar button size.
        /// </summary>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, UIElementButtonState buttonState)
        {
            // This overload passes the rect's own size as the maximum size and clamps to the
            // system scroll bar size.
            DrawArrowIndicator(direction, rect, rect.Size, buttonState, true);
        }

        /// <summary>
        /// Draws an arrow indicator using the default scollbar button size with the specified image offset
        /// when in the specified button state.
        /// </summary>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size offsetSize, bool baseOnSystemSize, bool isMinMax)
        {
            DrawArrowIndicator(direction, rect, rect.Size, offsetSize, baseOnSystemSize, isMinMax);
        }

       /// <summary>
        /// Draws an arrow indicator using the maximum size with the specified image offset for a specified button state.
        /// The maximum size is determined by the width and height values of the specified size. If the maxSize parameter
        /// is empty, the arrow will not be limited in its size.
        /// </summary>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, UIElementButtonState buttonState, bool baseOnSystemScrollBarSize)
        {
            // The offset for the pressed look always comes from the push-button style, so only the
            // state changes how far the arrow shifts.
            Size offsetSize = DrawCache.GetButtonImageOffset(buttonState, DrawUtility.AdjustedButtonStyle(UIElementButtonStyle.Button, this.element), UIElementButtonType.PushButton);
            this.DrawArrowIndicator(direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, false);
        }

        /// <summary>
        /// Draws an arrow indicator using the maximum size with the specified image offset for a specified button state.
        /// The maximum size is determined by the width and height values of the specified size. If the maxSize parameter
        /// is empty, the arrow will not be limited in its size.
        /// </summary>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, bool baseOnSystemScrollBarSize, bool isMinMax)
        {
            Size offsetSize = DrawCache.GetButtonImageOffset(buttonState, DrawUtility.AdjustedButtonStyle(buttonStyle, this.element), buttonType);
            // The Office 2010 and 2013 styles and the Windows 8 style have their own arrow
            // routines. Every other style uses the generic one.
            if (buttonStyle == UIElementButtonStyle.Office2010Button || buttonStyle == UIElementButtonStyle.Office2013Button)
            {
                DrawOffice2010ArrowIndicator(direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, isMinMax, false);
            }
            else if (buttonStyle == UIElementButtonStyle.Windows8Button)
            {
                DrawWindows8ArrowIndicator(direction, rect, maxSize, baseOnSystemScrollBarSize, isMinMax);
            }
            else
            {
                this.DrawArrowIndicator(direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, isMinMax);
            }
        }

        /// <summary>
        /// Draws an arrow indicator using the maximum size as the outline color with the specified image offset for a specified button state.
        /// The maximum size is determined by the width and height values of the specified size. If the maxSize parameter
        /// is empty, the arrow will not be limited in its size.
        /// </summary> 
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, bool baseOnSystemScrollBarSize, bool isMinMax, bool outlineOnly)
        {
            Size offsetSize = DrawCache.GetButtonImageOffset(buttonState, DrawUtility.AdjustedButtonStyle(buttonStyle, this.element), buttonType);
            if (buttonStyle == UIElementButtonStyle.Office2010Button || buttonStyle == UIElementButtonStyle.Office2013Button)
            {
                // With outlineOnly set, the Office arrow gets 5 extra pixels of allowed height.
                // The outlineOnly flag itself is not passed on, so that arrow is always filled.
                var maxSizeOffset = new Size(maxSize.Width, maxSize.Height + 5);
                this.DrawOffice2010ArrowIndicator(direction, rect, maxSizeOffset, offsetSize, baseOnSystemScrollBarSize, isMinMax, false);
            }
            else
            {
                this.DrawArrowIndicator(direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, isMinMax, outlineOnly);
            }
        }

        /// <summary>
        /// Draws an arrow indicator using the maximum size with the specified image offset. The maximum size is determined by
        /// the width and height values of the specified size. If the maxSize parameter is empty, the
        /// arrow will not be limited in its size.
        /// </summary>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, Size offsetSize, bool baseOnSystemScrollBarSize, bool isMinMax)
        {
            this.DrawArrowIndicator(direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, isMinMax, false);
        }

        /// <summary>
        /// Draws an arrow indicator using the maximum size with the specified image offset. The maximum size is determined by
        /// the width and height values of the specified size. If the maxSize parameter is empty, the
        /// arrow will not be limited in its size.
        /// </summary>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, Size offsetSize, bool baseOnSystemScrollBarSize, bool isMinMax, bool outlineOnly)
        {
			Color foreColor = this.AppearanceData.GetForeColor( cachedElementEnabled );
            // In outline mode the outline colour is transparent. The colour naming is kept exactly
            // as it stands for callers.
            Color foreColorOutline = outlineOnly ? Color.Transparent : foreColor;
		    foreColor = this.GetAlphaBlendColor( foreColor );
            foreColorOutline = this.GetAlphaBlendColor( foreColorOutline );

            // The arrow never grows beyond the system scroll bar button sizes, and it can only
            // shrink.
            if ( baseOnSystemScrollBarSize )
            {
				maxSize.Width = Math.Min( maxSize.Width, SystemInformation.VerticalScrollBarWidth );
				maxSize.Height = Math.Min( maxSize.Height, SystemInformation.HorizontalScrollBarHeight );
            }

		    AdjustForDrawing(ref rect);
            this.draw.DrawArrowIndicator( this.Graphics, rect, maxSize, direction, offsetSize, foreColor, foreColorOutline, isMinMax);
        }

        /// <summary>
        /// Draws an Office2010 arrow indicator using the maximum size with the specified image offset. The maximum size is determined by
        /// the width and height values of the specified size. If the maxSize parameter is empty, the
        /// arrow will not be limited in its size.
        /// </summary>
        public void DrawOffice2010ArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, Size offsetSize, bool baseOnSystemScrollBarSize, bool isMinMax, bool outlineOnly)
        {
            Color foreColor = this.AppearanceData.GetForeColor( cachedElementEnabled );
            Color foreColorOutline = outlineOnly ? Color.Transparent : foreColor;
		    foreColor = this.GetAlphaBlendColor( foreColor );
            foreColorOutline = this.GetAlphaBlendColor( foreColorOutline );

            if ( baseOnSystemScrollBarSize )
            {
				maxSize.Width = Math.Min( maxSize.Width, SystemInformation.VerticalScrollBarWidth );
				maxSize.Height = Math.Min( maxSize.Height, SystemInformation.HorizontalScrollBarHeight );
            }

		    AdjustForDrawing(ref rect);
            this.draw.DrawOffice2010ArrowIndicator(this.Graphics, rect, maxSize, direction, offsetSize, foreColor, foreColorOutline, isMinMax);
        }

        internal void DrawWindows8ArrowIndicator(ScrollButton direction, Rectangle rect, Size maxSize, bool baseOnSystemScrollBarSize, bool isMinMax = false)
        {
            int buttonGlyphMinSize = UltraWinScrollBar.ScrollBarLook.ScrollButtonGlyphMinSize;

            // if the item is too small, skip drawing
            if (rect.Width < buttonGlyphMinSize || rect.Height < buttonGlyphMinSize)
            {
                return;
            }

            AdjustForDrawing(ref rect);
            Graphics g = this.Graphics;

            Color fgColor = this.AppearanceData.GetForeColor(cachedElementEnabled);
            fgColor = GetAlphaBlendColor(fgColor);

            if (baseOnSystemScrollBarSize)
            {
                maxSize.Width = Math.Min(maxSize.Width, SystemInformation.VerticalScrollBarWidth);
                maxSize.Height = Math.Min(maxSize.Height, SystemInformation.HorizontalScrollBarHeight);
            }

            // reduce the area by 1 pixel so the drawing isn't truncated
            rect.Width -= 1;
            rect.Height -= 1;

            int hlfWidthFloat = (rect.Width / 2);
            int halfHeightFloat = (rect.Height / 2);

            // sharp arrow tips look better when drawn on odd dimensions
            MakeNumberOdd(ref hlfWidthFloat);
            MakeNumberOdd(ref halfHeightFloat);

            // A maximum size of zero or less on either axis means no limit on that axis.
            if (maxSize.Width > 0) hlfWidthFloat = Math.Min(hlfWidthFloat, maxSize.Width);
            if (maxSize.Height > 0) halfHeightFloat = Math.Min(halfHeightFloat, maxSize.Height);

            hlfWidthFloat--;
            halfHeightFloat--;

            Rectangle arrowRect = new Rectangle(0, 0, hlfWidthFloat, halfHeightFloat);
            arrowRect.X = rect.X + rect.Width / 2 - arrowRect.Width / 2;
            arrowRect.Y = rect.Y + rect.Height / 2 - arrowRect.Height / 2;

            // center of the arrow glyph
            Point glyphCenter = new Point(arrowRect.X + arrowRect.Width / 2, arrowRect.Y + arrowRect.Height / 2);

            // arrow shoulder length is 1/4 of the short axis of the arrow area
            int shoulderLength = 4;
            // The stroke thickness is a quarter of the axis along the arrow, minus one. It is
            // capped at 3 before the decrement for buttons no larger than a scroll bar. For a
            // 16-pixel rect that is min(3, 4) - 1 = 2.
            int lineStride = ((direction == ScrollButton.Left) || (direction == ScrollButton.Right)) ? rect.Width / shoulderLength : rect.Height / shoulderLength;
            int diRectWidth = ((direction == ScrollButton.Left) || (direction == ScrollButton.Right)) ? rect.Width : rect.Height;
            if (diRectWidth <= SystemInformation.HorizontalScrollBarHeight)
            {
                lineStride = Math.Min(3, lineStride);
            }
            lineStride--;

            // arrow has 2 legs, each leg has the half of shoulder length points. The arrow tip consists of a point where
            // the legs meet.
            int legLength = ((direction == ScrollButton.Up) || (direction == ScrollButton.Down)) ? rect.Width / shoulderLength : rect.Height / shoulderLength;
            // The two arrays pair up index by index. Each index is one short line of lineStride
            // pixels, and together the lines form the thick V.
            Point[] linePoints1 = new Point[legLength * 2 + 1];
            Point[] linePoints2 = new Point[legLength * 2 + 1];

            int idx = 0;
            int x1 = arrowRect.Left;
            int x2 = arrowRect.Right;
            int y1 = arrowRect.Top;
            int y2 = arrowRect.Bottom;
            switch (direction)
            {
                case ScrollButton.Left:
                    {
                        // draw first leg starting from bottom left corner of the arrow to the arrow tip
                        for (int i = 0; i <= legLength; i++)
                        {
                            idx = i;
                            linePoints1[idx] = new Point(x2, y2);
                            linePoints2[idx] = new Point(x2 - lineStride, y2);
                            x2--;
                            y2--;
                        }

                        // The second leg starts two pixels back, so that it does not redraw the
                        // tip point that ended the first leg.
                        x2 += 2;
                        // draw second leg starting from bottom right corner of the arrow to the arrow tip
                        for (int i = 0; i < legLength; i++)
                        {
                            idx = i + legLength + 1;
                            linePoints1[idx] = new Point(x2, y2);
                            linePoints2[idx] = new Point(x2 - lineStride, y2);
                            x2++;
                            y2--;
                        }
                        break;
                    }
                case ScrollButton.Right:
                    {
                        // draw first leg starting from top left corner of the arrow to the arrow tip
                        for (int i = 0; i <= legLength; i++)
                        {
                            idx = i;
                            linePoints1[idx] = new Point(x1, y2);
                            linePoints2[idx] = new Point(x1 + lineStride, y2);
                            x1++;
                            y2--;
                        }

                        x1 -= 2;
                        // draw second leg starting from top right corner of the arrow to the arrow tip
                        for (int i = 0; i < legLength; i++)
                        {
                            idx = i + legLength + 1;
                            linePoints1[idx] = new Point(x1, y2);
                            linePoints2[idx] = new Point(x1 + lineStride, y2);
                            x1--;
                            y2--;
                        }
                        break;
                    }
                case ScrollButton.Up:
                    {
                        // draw first leg starting from bottom left corner of the arrow to the arrow tip
                        for (int i = 0; i <= legLength; i++)
                        {
                            idx = i;
                            linePoints1[idx] = new Point(x1, y2);
                            linePoints2[idx] = new Point(x1, y2 - lineStride);
                            x1++;
                            y2--;
                        }

                        y2 += 2;
                        // draw second leg starting from top left corner of the arrow to the arrow tip
                        for (int i = 0; i < legLength; i++)
                        {
                            idx = i + legLength + 1;
                            linePoints1[idx] = new Point(x1, y2);
                            linePoints2[idx] = new Point(x1, y2 - lineStride);
                            x1++;
                            y2++;
                        }
                        break;
                    }
                case ScrollButton.Down:
                    {
                        // draw first leg starting from bottom left corner of the arrow to the arrow tip
                        for (int i = 0; i <= legLength; i++)
                        {
                            idx = i;
                            linePoints1[idx] = new Point(x1, y1);
                            linePoints2[idx] = new Point(x1, y1 + lineStride);
                            x1++;
                            y1++;
                        }

                        y1 -= 2;
                        // draw second leg startingg from top left corner of the arrow to the arrow tip
                        for (int i = 0; i < legLength; i++)
                        {
                            idx = i + legLength + 1;
                            linePoints1[idx] = new Point(x1, y1);
                            linePoints2[idx] = new Point(x1, y1 + lineStride);
                            x1++;
                            y1--;
                        }
                        break;
                    }
            }

            using (Pen arrowPen = new Pen(fgColor))
            {
                for (int i = 0; i < linePoints1.Length; i++)
                {
                    g.DrawLine(arrowPen, linePoints1[i], linePoints2[i]);
                }
            }
            
            // Min and max arrows add a bar just beyond the tip side of the arrow, such as a line
            // to the left of a left arrow.
            if (isMinMax)
            {
                Point ulPoint = Point.Empty;
                Point llPoint = Point.Empty;
                switch (direction)
                {
                    case ScrollButton.Left:
                        ulPoint = new Point(arrowRect.Left - 2, arrowRect.Top);
                        llPoint = new Point(arrowRect.Left - 2, arrowRect.Bottom);
                        break;
                    case ScrollButton.Right:
                        ulPoint = new Point(arrowRect.Right + 1, arrowRect.Top);
                        llPoint = new Point(arrowRect.Right + 1, arrowRect.Bottom);
                        break;
                    case ScrollButton.Up:
                        ulPoint = new Point(arrowRect.Left, arrowRect.Top - 2);
                        llPoint = new Point(arrowRect.Right - 1, arrowRect.Top - 2);
                        break;
                    case ScrollButton.Down:
                        ulPoint = new Point(arrowRect.Left, arrowRect.Bottom + 1);
                        llPoint = new Point(arrowRect.Right - 1, arrowRect.Bottom + 1);
                        break;
                }
                using (Pen arrowPen = new Pen(fgColor))
                {
                    g.DrawLine(arrowPen, ulPoint, llPoint);
                }
            }
        }

        /// <summary>
        /// Even values move up by one by default, or down by one when increase is false. For
        /// example, 8 becomes 9 (or 7), while 9 stays 9.
        /// </summary>
        private static void MakeNumberOdd(ref int value, bool increase = true)
        {
            if (value % 2 == 0)
            {
                value = value + (increase ? 1 : -1);
            }
        }

        internal void DrawXPStyleArrowIndicator(ScrollButton direction, UIElementButtonState buttonState, Rectangle rect)
		{
            Color foreColor = this.AppearanceData.GetForeColor( cachedElementEnabled );
		    foreColor = this.GetAlphaBlendColor( foreColor );

            Size offsetSize = new Size( 0, 0 );

            // Only the pressed state shifts the XP arrow, by one pixel right and down.
            if ( buttonState == UIElementButtonState.MouseDownAndOver )
                offsetSize = new Size( 1, 1 );

			AdjustForDrawing(ref rect);
            this.draw.DrawXPStyleArrowIndicator( this.Graphics, rect, direction, offsetSize, foreColor );
		}
        #endregion // DrawArrowIndicator

        #region DrawImage
        /// <summary>	
		/// Draw the specified image using the image alignment rect values.	
		/// </summary>	
		public void DrawImage(Image image, Rectangle rect, bool scaled, ImageAttributes imgAttributes, bool maintainAspectRatio, bool drawBorderShadow, Color shadowColor, byte startAlpha, byte endAlpha, byte shadowDepth)
		{
			// Nothing is drawn only when both the given image and the appearance image are null.
			// When the argument is null, DrawUtility uses the appearance image instead.
			if ( image == null && this.AppearanceData.Image == null )
				return;
			
            AdjustForDrawing(ref rect);

            DrawUtility.DrawImage(this.Graphics, image, ref this.AppearanceData, this.draw.AlphaBlendMode, scaled, 
                rect, this.InvalidRect, imgAttributes, maintainAspectRatio,
                drawBorderShadow, shadowColor, startAlpha, endAlpha, shadowDepth, this.draw.ColorRenderMode );
		}
		

		/// <summary>	
		/// Draw the specified image using the image alignment rect values.	
		/// </summary>	
		public void DrawImage( Image image, Rectangle rect, bool scaled, ImageAttributes imgAttributes, bool maintainAspectRatio )
		{
			if ( image == null && this.AppearanceData.Image == null )
				return;

            AdjustForDrawing(ref rect);
			DrawUtility.DrawImage(this.Graphics, image, ref this.AppearanceData, this.draw.AlphaBlendMode, scaled, 
									rect, this.InvalidRect, imgAttributes, maintainAspectRatio, 
									false, Color.Empty, 0, 0, 0, this.draw.ColorRenderMode );
		}

		/// <summary>	
		/// Draw the specified image using the image alignment rect values.	
		/// </summary>	
		public void DrawImage( Image image, Rectangle rect, bool scaled, ImageAttributes imgAttributes )
		{
			if ( image == null && this.AppearanceData.Image == null )
				return;

            AdjustForDrawing(ref rect);

            GraphicsTransform transform = null;
            // The image is mirrored only when theme mirroring is active and the drawing is
            // right-to-left. The Graphics transform is saved first and is put back when the cached
            // transform is disposed.
            if (this.ShouldMirrorThemedDrawing && this.RightToLeft)
            {
                 transform = GraphicsTransform.CacheGraphicsTransform(this.Graphics, true);
                Matrix mirror = GetRightToLeftMirrorMatrix(0, rect);
                this.Graphics.Transform = mirror;
            }

			DrawUtility.DrawImage(this.Graphics, image, ref this.AppearanceData, this.draw.AlphaBlendMode, scaled, 
									rect, this.InvalidRect, imgAttributes, false, 
									false, Color.Empty, 0, 0, 0, this.draw.ColorRenderMode );

            if (transform != null)
                transform.Dispose();
		}

		/// <summary>	
		/// Draw the specified image using the image alignment rect values.	
		/// </summary>	
		public void DrawImage( Image image, Rectangle destRect, Rectangle srcRect, ImageAttributes imgAttributes )
		{
           // The alpha combines the blend mode, the image alpha setting and the current phase
           // alpha.
           short alphaLevel = DrawUtility.GetAlphaLevel(this.AlphaBlendMode, this.AppearanceData.ImageAlpha, this.DrawPhaseAlphaLevel);
           AdjustForDrawing(ref destRect);
            DrawUtility.DrawImage(this.Graphics, image, alphaLevel, destRect, srcRect, this.InvalidRect, imgAttributes, false, this.draw.ColorRenderMode);
		}

        /// <summary>
        /// Exposed since the drawing code must adjust for zooming for images.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="rect"></param>
        /// <param name="imgAttributes"></param>
        public void DrawZoomedImage(Image image, Rectangle rect, ImageAttributes imgAttributes, double zoomFactor)
        {
            Bitmap zoomedBitmap = null;

            // need to zoom the image
            if (zoomFactor != 1d)
            {
                int origW = image.Width;
                int origH = image.Height;
                //actually check if there's a difference to save rendering
                if (origW != rect.Width && origH != rect.Height)
                {
                    int destW = (int)(origW * this.zoomFactor);
                    int destH = (int)(origH * this.zoomFactor);

                    Rectangle destZoomRect = new Rectangle(0, 0, destW, destH);
                    Rectangle srcZoomRect = new Rectangle(0, 0, origW, origH);
                    
                    zoomedBitmap = new Bitmap(destW, destH);

                    using (Graphics zoomGraph = Graphics.FromImage(zoomedBitmap))
                    {
                        zoomGraph.DrawImage(image, destZoomRect, srcZoomRect.X, srcZoomRect.Y, srcZoomRect.Width, srcZoomRect.Height, GraphicsUnit.Pixel, imgAttributes);
                    }

                    image = zoomedBitmap;
                }
            }

            DrawImage(image, rect, false, imgAttributes);

            if (zoomedBitmap != null)
            {
                zoomedBitmap.Dispose();
            }
        }
        #endregion // DrawImage

        #region DrawImageBackground
        /// <summary>
        /// Draws the element's image background.
        /// </summary>
        public void DrawImageBackground()
        {
            // When borders are transparent, the background fills the whole rect. Otherwise it
            // stays inside the borders.
            Rectangle rect = this.AppearanceData.BorderAlpha == Alpha.Transparent ? this.Element.Rect : this.Element.RectInsideBorders;
            if (this.Element.Path != null)
            {
                this.DrawImageBackground(ref this.AppearanceData, rect, this.Element.Path, cachedElementEnabled);
                return;
            }

            this.DrawImageBackground(ref this.AppearanceData, rect, this.InvalidRect, cachedElementEnabled);
        }
              
        /// <summary>
        /// Draws an image background using the specified appearance properties.
        /// Takes into account the alpha blend on the control.
        /// </summary>
        /// <param name="enabled">The enabled state of image background to dray</param>
        public void DrawImageBackground(ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled)
        {
            // Nothing is drawn when neither an enabled nor a disabled background image is set, or
            // when background rendering is suppressed.
            if (appearance.ImageBackground == null && appearance.ImageBackgroundDisabled == null)
                return;

            if (this.draw.PreventBackgroundRendering)
                return;


            // Animated backgrounds are registered with the element before drawing, so later frames
            // invalidate it.
            AnimatedImageManager.AnimateImageBackground( appearance.GetImageBackground(enabled), this.element );

            AdjustForDrawing(ref rect);
			DrawUtility.DrawImageBackground(	this.Graphics, 
				ref appearance, 
                this.AlphaBlendMode,
				invalidRect, 
				this.ControlElement.Control, 
				rect, null,
				this.draw.ColorRenderMode, enabled);
        }

        /// <summary>
        /// Draws an image background using the specified appearance properties.
        /// Takes into account the alpha blend on the control.
        /// </summary>
        /// <param name="path">The path that bounds the image background.</param>
        /// <param name="enabled">The enabled state of image background to dray</param>
        public void DrawImageBackground(ref AppearanceData appearance, Rectangle rect, GraphicsPath path, bool enabled)
        {
            if (appearance.ImageBackground == null && appearance.ImageBackgroundDisabled == null)
                return;

            if (this.draw.PreventBackgroundRendering)
                return;

            AnimatedImageManager.AnimateImageBackground( appearance.GetImageBackground(enabled), this.element );
            DrawUtility.DrawImageBackground(this.Graphics,
                ref appearance,
                this.AlphaBlendMode,
                path,
                this.ControlElement.Control,
                rect, null,
                this.draw.ColorRenderMode, enabled, true);
        }
        #endregion // DrawImageBackground

        /// <summary>
        /// Gets the specified color adjusted for the alpha level of the current draw phase.
        /// </summary>
        public Color GetAlphaBlendColor( Color color )
        {
            // only optimized mode uses alpha blending
            if ( ! this.IsAlphaBlendingSupported )
                return color;

            if ( AlphaBlendMode.Standard == this.draw.AlphaBlendMode )
                return color;

            // The phase alpha lies between 0 and 255, so the cast to byte cannot wrap.
            return DrawUtility.GetAlphaBlendColor(color,
                (byte)this.DrawPhaseAlphaLevel);
        }

        public AlphaBlendMode AlphaBlendMode
        {
            get { return this.draw.AlphaBlendMode; }
        }

        #region DrawFocusRectangle
        /// <summary>
        /// Draws a dotted focus rectangle appropriate for unselectable focus within the Element's RectInsideBorders.
        /// </summary>
        public void DrawFocusRectangle()
        {
            this.DrawFocusRectangle(this.Element.RectInsideBorders);
        }

        /// <summary>
        /// Draws a dotted focus rectangle appropriate for unselectable focus.
        /// </summary>
        public void DrawFocusRectangle(Rectangle rect)
        {
            this.DrawFocusRectangle(rect, this.AppearanceData.GetForeColor(this.cachedElementEnabled), this.AppearanceData.GetBackColor(this.cachedElementEnabled));
        }

        /// <summary>
        /// Draws a dotted focus rectangle using the specified colors.
        /// </summary>
        public void DrawFocusRectangle(Rectangle rect, Color foreColor, Color backColor)
        {
            // A zero-width or zero-height rect draws nothing. A negative size is not filtered out.
            if (rect.Width == 0 || rect.Height == 0)
            {
                return;
            }

            foreColor = GetAlphaBlendColor(foreColor);
            backColor = GetAlphaBlendColor(backColor);

            Graphics g = this.Graphics;

            MirrorRectIfNeeded(ref rect);

            if (Utilities.NumberContainsNoFractionalPart(this.ZoomFactor))
            {
                AdjustForDrawing(ref rect);
            }
            else
            {
                RectangleF r = (RectangleF)rect;
                AdjustForDrawing(ref r);
                // The rect is truncated rather than rounded back to integers, so fractional edges
                // snap towards the origin.
                rect = Rectangle.Truncate(r);
            }

            // The Graphics is moved to the rect's corner and the rect is drawn from the origin, so
            // the dotted pattern lines up the same way wherever the rect sits. The saved transform
            // is put back when the using block ends.
            using (GraphicsTransform transform = GraphicsTransform.CacheGraphicsTransform(g, true))
            {
                GraphicsTransform.TranslateGraphics(g, rect.X, rect.Y, MatrixOrder.Append);
                rect.Location = Point.Empty;

                ControlPaint.DrawFocusRectangle(g, rect, foreColor, backColor);
            }
        }
        #endregion // DrawFocusRectangle

        #region CreateSolidBrush

        /// <summary>
        /// Creates a solid brush from the specified color based on current color and alpha blending settings
        /// </summary>
        /// <param name="color">Color used to create the solid brush</param>
        /// <returns>Solid brush with specified color</returns>
        public SolidBrush CreateSolidBrush(Color color)
        {
            // The colour is first adjusted by the draw cache, for instance for the colour render
            // mode, and only then blended with alpha.
            color = this.draw.AdjustBackColor(color);
            Color bgColor = this.GetAlphaBlendColor(color);

            return Utilities.CreateSolidBrush(bgColor);
        }

        #endregion //CreateSoildBrush

        #region CreateHatchBrush

        /// <summary>
        /// Creates a hatch brush from the specified colors and hatch style based on current color and alpha blending settings
        /// </summary>
        /// <param name="hatchStyle">One of the System.Drawing.Drawing2D.HatchStyle values that represents the pattern.</param>
        /// <param name="foreColor">Foreground Color used to create the hatch brush</param>
        /// <param name="backColor">Background Color used to create the hatch brush</param>
        /// <returns>Hatch brush with specified colors</returns>
        public HatchBrush CreateHatchBrush(HatchStyle hatchStyle, Color foreColor, Color backColor)
        {
            foreColor = this.draw.AdjustForeColor(foreColor);
            backColor = this.draw.AdjustBackColor(backColor);

            Color bgColor = this.GetAlphaBlendColor(backColor);
            Color fgColor = this.GetAlphaBlendColor(foreColor);

            // Both colours are turned into non-system colours after alpha blending, so the brush
            // keeps the blended alpha.
            return new HatchBrush(hatchStyle, Utilities.GetNonSystemColor(fgColor), Utilities.GetNonSystemColor(bgColor));
        }
        #endregion //CreateHatchBrush

        #region CheckBox

        /// <summary>	
        /// Draws a check box.	
        /// </summary>	
        /// <param name="rect">The bounds for the check box.</param>
        /// <param name="buttonState">The visual state of the button to draw.</param>
		public void DrawCheckBox(Rectangle rect, ButtonState buttonState)
		{
            AdjustForDrawing(ref rect);

			DrawControlPaintGlyph(this.Graphics, 
                ControlPaintGlyph.CheckBox, 
                rect, 
                buttonState, 
                this.DrawPhaseAlphaLevel, 
                this.AlphaBlendMode, 
                this.InvalidRect,
                this.draw.ColorRenderMode, this.cachedElementEnabled);
		}

        /// <summary>	
        /// Draws a mixed check box.	
        /// </summary>	
        /// <param name="rect">The bounds for the check box.</param>
        /// <param name="buttonState">The visual state of the button to draw.</param>
		public void DrawMixedCheckBox(Rectangle rect, ButtonState buttonState)
		{
            AdjustForDrawing(ref rect);

			DrawControlPaintGlyph(this.Graphics, 
                ControlPaintGlyph.MixedCheckBox, 
                rect, 
                buttonState, 
                this.DrawPhaseAlphaLevel, 
                this.AlphaBlendMode, 
                this.InvalidRect,
                this.draw.ColorRenderMode, this.cachedElementEnabled);
		}
		#endregion CheckBox
		
		#region RadioButton
		/// <summary>	
		/// Draws a radio button.	
		/// </summary>	
		/// <param name="rect">The bounds for the radio button.</param>
		/// <param name="buttonState">The visual state of the button to draw.</param>
		public void DrawRadioButton(Rectangle rect, ButtonState buttonState)
		{
            AdjustForDrawing(ref rect);

			DrawControlPaintGlyph(this.Graphics, 
                ControlPaintGlyph.RadioButton, 
                rect, 
                buttonState, 
                this.DrawPhaseAlphaLevel, 
                this.AlphaBlendMode, 
                this.InvalidRect,
                this.draw.ColorRenderMode, this.cachedElementEnabled);

		}
		#endregion RadioButton
		
		#region DrawControlPaintGlyph
		internal enum ControlPaintGlyph
		{
			CheckBox,
			MixedCheckBox,
			RadioButton
		}

		internal static void DrawControlPaintGlyph( Graphics graphics, 
			ControlPaintGlyph glyph, 
			Rectangle rect, 
			ButtonState buttonState,
			short alphaLevel, 			
			AlphaBlendMode alphaBlendMode,
			Rectangle invalidRect,
            ColorRenderMode colorRenderMode,
            bool flatMode)
		{
            // The Inactive flag alone decides whether the glyph is treated as disabled. The
            // flatMode argument does not affect this.
            bool enabled = ((buttonState & ButtonState.Inactive) != ButtonState.Inactive);

			// No need to wrap ControlPaint glyphs to apply alpha blending
			// since they are drawn without alpha blending.
			if ( alphaLevel <= 0 )
				return;

			// Glyphs are drawn directly when no optimized alpha blending applies or when the glyph
			// is fully opaque.
			if (    alphaBlendMode != AlphaBlendMode.Optimized ||			// not using alpha blending
					alphaLevel >= 255 )										// fully opaque	
			{			
				switch ( glyph )
				{
					case ControlPaintGlyph.CheckBox:
						ControlPaint.DrawCheckBox(graphics, rect, buttonState);
						break;
					case ControlPaintGlyph.MixedCheckBox:
                        UIElementDrawParams.DrawMixedCheckBoxHelper(graphics, rect, buttonState);
						break;
					case ControlPaintGlyph.RadioButton:
                        UIElementDrawParams.DrawRadioButtonHelper(graphics, rect, buttonState, enabled);
						break;
					default:
						break;
				}
			}
			else // using alpha blending
			{
				Bitmap buttonBitmap = null;
				Graphics buttonGraphics = null;
				try
				{
					// The glyph is drawn at the origin of an offscreen bitmap that starts filled
					// with magenta. Magenta is then made transparent, so only the glyph pixels are
					// blended onto the target at alphaLevel. A glyph that itself uses pure magenta
					// would lose those pixels.
					Rectangle glyphRect = new Rectangle( Point.Empty, rect.Size );
					// A zero or negative width or height makes the Bitmap constructor throw. The
					// catch below then skips drawing that glyph without raising an error.
					buttonBitmap = new Bitmap(rect.Width, rect.Height);
					buttonGraphics = Graphics.FromImage(buttonBitmap);
					buttonGraphics.Clear( Color.Magenta );

					switch (glyph)
					{
						case ControlPaintGlyph.CheckBox:
							ControlPaint.DrawCheckBox(buttonGraphics, glyphRect, buttonState);
							break;
						case ControlPaintGlyph.MixedCheckBox:
                            UIElementDrawParams.DrawMixedCheckBoxHelper(buttonGraphics, glyphRect, buttonState);
							break;
						case ControlPaintGlyph.RadioButton:
                            UIElementDrawParams.DrawRadioButtonHelper(buttonGraphics, glyphRect, buttonState, enabled);
							break;
					}
				    
					buttonBitmap.MakeTransparent(Color.Magenta);
                    DrawUtility.DrawImage(graphics, buttonBitmap, alphaLevel, rect, glyphRect, invalidRect, null, false, colorRenderMode );
				    return;
				}
				catch
				{
					return;
				}
				finally
				{
					// The offscreen Graphics and bitmap are disposed on every path, including the
					// early return and the caught exception.
					if ( null != buttonGraphics )
						buttonGraphics.Dispose();
					if ( null != buttonBitmap )
						buttonBitmap.Dispose();
				}
			}
		}
		#endregion DrawControlPaintGlyph 

		#region DrawString	
		
		/// <summary>	
		/// Draws text using the destination rect, text appearance, and rendering methods specified.	
		/// </summary>	
		public void DrawString( Rectangle destRect, string textToRender, bool multiline, bool wrapText )
		{
			Size textSize;
			Rectangle textArea;
			int charactersRendered;

			this.DrawStringHelper( destRect, textToRender, multiline, wrapText, null, out textSize, out textArea, out charactersRendered );
		}

		private static void GetStringFormatAlignment(  HAlign hAlign, VAlign vAlign, bool vertical, bool rotated, out StringAlignment alignment, out StringAlignment lineAlignment )
		{
			alignment = StringAlignment.Near;
			lineAlignment = StringAlignment.Near;
			
			// In horizontal text, HAlign sets Alignment along the line and VAlign sets
			// LineAlignment. In vertical text the two are swapped. Rotation reverses Near and Far
			// because the text runs the other way. Default counts as Left and Top.
			if ( hAlign == HAlign.Left || hAlign == HAlign.Default )
			{
				if ( vertical )
				{
					if ( rotated )
						lineAlignment = StringAlignment.Near;
					else
						lineAlignment = StringAlignment.Far;
				}
				else
				{
					if ( rotated )
						alignment = StringAlignment.Far;
					else
						alignment = StringAlignment.Near;
				}
			}
			else if ( hAlign == HAlign.Center )
			{
				if ( vertical )
					lineAlignment = StringAlignment.Center;
				else
					alignment = StringAlignment.Center;
			}
			else if ( hAlign == HAlign.Right )
			{
				if ( vertical )
				{
					if ( rotated )
						lineAlignment = StringAlignment.Far;
					else
						lineAlignment = StringAlignment.Near;
				}
				else
				{
					if ( rotated )
						alignment = StringAlignment.Near;
					else
						alignment = StringAlignment.Far;
				}
			}

			if ( vAlign == VAlign.Top || vAlign == VAlign.Default )
			{
				if ( vertical )
				{
					if ( rotated )
						alignment = StringAlignment.Far;
					else
						alignment = StringAlignment.Near;
				}
				else
				{
					if ( rotated )
						lineAlignment = StringAlignment.Far;
					else
						lineAlignment = StringAlignment.Near;
				}

			}
			else if ( vAlign == VAlign.Middle )
			{
				if ( vertical )
					alignment = StringAlignment.Center;
				else
					lineAlignment = StringAlignment.Center;
			}
			else if ( vAlign == VAlign.Bottom )
			{
				if ( vertical )
				{
					if ( rotated )
						alignment = StringAlignment.Near;
					else
						alignment = StringAlignment.Far;
				}
				else
				{
					if ( rotated )
						lineAlignment = StringAlignment.Near;
					else
						lineAlignment = StringAlignment.Far;
				}
			}

		}

		internal void DrawStringHelper( 
			Rectangle rectInsidePadding, 
			string textToRender, 
			bool multiline, 
			bool wrapText, 
			TextUIElementBase textElement, 
			out Size textSize, 
			out Rectangle textArea,
			out int charactersRendered)
		{
			int linesRendered;
            bool trackTextArea = false;
            bool trackCharactersRendered = false;
            if (textElement != null)
            {
                trackTextArea = textElement.TrackTextArea;
                trackCharactersRendered = textElement.TrackCharactersRendered;

                if (textElement.ToolTipEnabled)
                    trackTextArea = trackCharactersRendered = true;
            }

            // At design time the text area is always tracked, even when the element did not ask
            // for it.
            if (this.controlElement.Control.Site != null && this.controlElement.Control.Site.DesignMode)
                trackTextArea = true;

            this.DrawStringHelper(rectInsidePadding, textToRender, multiline, wrapText, textElement, out textSize, out textArea, out charactersRendered, out linesRendered, trackTextArea, trackCharactersRendered, false);
		}

		internal void DrawStringHelper( Rectangle rectInsidePadding, string textToRender, bool multiline, bool wrapText, 
			TextUIElementBase textElement, out Size textSize, out Rectangle textArea,out int charactersRendered, out int linesRendered,
            bool trackTextArea, bool trackCharactersRendered, bool measureOnly )
		{
			textSize = Size.Empty;
			textArea = Rectangle.Empty;
			charactersRendered = 0;
			linesRendered = 0;

			Graphics graphics = this.Graphics;

            #region NAS bug fix 6.1 HtmlEditor GetLink() method not working before design-time secondary link drawn
            // Single-line text is cut at the first line break, and a CR before the LF is dropped
            // too. For example, "ab\r\ncd" becomes "ab". Measurement and links then see only the
            // visible line.
            if (!multiline && textToRender != null)
            {
                // only want the text before the first line break
                int i = textToRender.IndexOf('\n');
                if (i >= 0)
                {
                    if (i > 0 && textToRender[i - 1] == '\r')
                        --i;
                    textToRender = textToRender.Substring(0, i);
                }
            } 
            #endregion //NAS bug fix 6.1 HtmlEditor GetLink() method not working before design-time secondary link drawn

            if ( null == textToRender || textToRender.Length < 1 )
				return;

            #region Setup Text Positioning and rendering properties

            Rectangle textDisplayRect = rectInsidePadding;
            // Extra clipping to the element's clip rect happens only when printing and only when
            // the text needs clipping.
            if (null != textElement && this.IsPrint && this.TextNeedsClipping)
                textDisplayRect.Intersect(textElement.ClipRect);
			
			bool vertical = false;
			bool rotated = false;
			HotkeyPrefix hotkeyPrefix = HotkeyPrefix.None;

			if ( null != textElement )
			{
                vertical = textElement.VerticalResolved;
                rotated = textElement.RotatedResolved;

                // Vertical text in right-to-left mode flips its rotation, so the glyphs read from
                // the other end.
                if (vertical && this.RightToLeft)
                    rotated = !rotated;

				hotkeyPrefix = textElement.HotkeyPrefix;
			}
			
			StringFormat stringFormat = null;
			
			StringFormatFlags stringFormatFlags = (StringFormatFlags)0;
			StringTrimming trimming = StringTrimming.Character;

			// The cached GDI string format is used only when nothing is tracked, nothing is
			// printed and the text has no tabs that need custom tab stops. Otherwise a private
			// StringFormat is built, and it must be disposed at the end.
			bool useGdiStringFormat = ! trackTextArea && ! trackCharactersRendered && ! this.IsPrint;
			bool differentTabs = false;
			if ( useGdiStringFormat )
			{
                // A negative first tab offset means the element's custom tab stops are not in use.
                // In that case tabs do not force a private format.
                if ((null == textElement || textElement.FirstTabOffset >= 0) &&
               textToRender.Contains("\t"))
				{
					useGdiStringFormat = false;
					differentTabs = true;
				}
			}

			if ( ! wrapText )
				stringFormatFlags |= StringFormatFlags.NoWrap;

            if (this.RightToLeft)
                stringFormatFlags |= StringFormatFlags.DirectionRightToLeft;


			TextTrimming textTrimming = this.AppearanceData.TextTrimming;

			Utilities.TextToStringTrimming(textTrimming, ref trimming);

			bool lineLimit = Utilities.IsLineLimit(textTrimming);
			if ( lineLimit )
				stringFormatFlags |= StringFormatFlags.LineLimit;

			
			if ( ! useGdiStringFormat )
			{
                StringFormat baseStringFormat = null != textElement ? textElement.BaseStringFormat : null;
				stringFormat = baseStringFormat != null ? new StringFormat( baseStringFormat ) : new StringFormat();

                if (null != textElement && textElement.NoClip)
                {
                    stringFormatFlags |= StringFormatFlags.NoClip;
                }
				stringFormat.FormatFlags = stringFormatFlags;

				if ( differentTabs && null != textElement )
				{
					stringFormat.SetTabStops( textElement.FirstTabOffset, textElement.TabStops );
				}

				stringFormat.Trimming = trimming;
				stringFormat.HotkeyPrefix = hotkeyPrefix;
			}

			if ( null != textElement )
                textElement.InternalAdjustTextDisplayRect( ref textDisplayRect );
			
            GdiDrawStringFlags gdiDrawStringFlags = DrawUtility.GetGdiDrawStringFlags(this.IsPrint, this.TextRenderingMode);

            if (rotated || vertical)
                gdiDrawStringFlags |= GdiDrawStringFlags.DirectionVertical;
			            
            if (null != textElement && textElement.NoPadding)
                gdiDrawStringFlags |= GdiDrawStringFlags.NoPadding;

            IntPtr rootFHGDIObject = IntPtr.Zero;
            IntPtr oldSelectedFHGDIObject = IntPtr.Zero;

            // Glass drawing needs the font selected into the native DC. The old object is kept so
            // that it can be selected back later, and the created font handle must then be
            // deleted.
            if (this.supportsGlass)
            {
                if (this.shouldDrawWithGlow)
                {
                    gdiDrawStringFlags |= GdiDrawStringFlags.ThemedWithGlow;
                }
                else
                {
                    gdiDrawStringFlags |= GdiDrawStringFlags.Themed;
                }
            
                rootFHGDIObject = this.Font.ToHfont();
                oldSelectedFHGDIObject = NativeWindowMethods.SelectObject(this.NativeDC, rootFHGDIObject);
            }

            #endregion // Setup Text Positioning and rendering properties

            try
            {
            Brush textBrush = this.TextBrush;
			// An empty display rect or a missing brush skips all drawing and measuring. The output
			// values stay at the empty defaults set at the start.
			if ( null != textBrush && textDisplayRect.Width > 0 && textDisplayRect.Height > 0 )
			{
				Font font = this.Font;

				if ( null != font )
				{
				    if ( IsPrint && this.TextNeedsClipping )
				    {
						Size textSize2 = new Size( textDisplayRect.Width, textDisplayRect.Height );
						int charsFitted;
						int linesFilled;
						
						DrawStringParameters drawParams = new DrawStringParameters(graphics, 
							textToRender, font, null, new RectangleF( PointF.Empty, textSize), 
							stringFormat, gdiDrawStringFlags, null != textElement ? textElement.TextOrientation : null );

						Size printableArea = Size.Ceiling(DrawUtility.MeasureString(ref drawParams, out charsFitted, out linesFilled));
						
						// When printing with clipping, the text is cut to the number of characters
						// the measurement reports as fitting.
						textToRender = textToRender.Substring(0, charsFitted);
				    }

                // Text is capped at 32000 characters before measuring or drawing. Anything longer
                // is dropped silently.
                if (textToRender.Length > 32000)
                {
                    textToRender = textToRender.Substring(0, 32000);
                }

					Rectangle adjustedTextDisplayRect = textDisplayRect;

                    GraphicsTransform transform = null;

					try
					{
						if (rotated || vertical)
						{
							// Rotation happens around the centre of the display rect. Vertical
							// text uses 90 or 270 degrees, and rotated horizontal text uses 180.
							PointF rotateCenter = new PointF(textDisplayRect.Width / 2f + textDisplayRect.X, textDisplayRect.Height / 2f + textDisplayRect.Y);
							float angle;
							
							if ( vertical )
							{
								if ( rotated )	// rotate the text by 270 degree
									angle = 270;
								else			// rotate the text by 90 degree
									angle = 90;
							}
							else			// rotate the text by 180 degree
								angle = 180;

							// Elements whose text orientation is RotateOnly skip the Graphics
							// rotation here. The angle then reaches them only through the
							// orientation carried in the draw parameters. Vertical or rotated text
							// of an element comes from its settings with no orientation set.
							if ( null == textElement || null == textElement.TextOrientation || ! textElement.TextOrientation.RotateOnly )
							{
								transform = GraphicsTransform.CacheGraphicsTransform(graphics, true);
								PointF roundedCenter = rotateCenter;
								this.AdjustForDrawing(ref roundedCenter);
                        
								GraphicsTransform.RotateGraphicsAt(graphics, angle, roundedCenter);

								if ( vertical )
								{
									// The top/left coordinate must be rounded or else there is problems
									// with the pixel being off.
									//
									Point rotatedCenter = Point.Ceiling(rotateCenter);

									// After a 90 or 270 degree turn, the width and height swap.
									// The rect is recentred on the rounded centre, so the rotated
									// text box covers the same area as the original.
									adjustedTextDisplayRect.Width = textDisplayRect.Height;
									adjustedTextDisplayRect.Height = textDisplayRect.Width;

									// the rotation is like using top and left for measuring the strings.
									//
									adjustedTextDisplayRect.Y = rotatedCenter.Y - textDisplayRect.Width / 2;
									adjustedTextDisplayRect.X = rotatedCenter.X - textDisplayRect.Height / 2;
								}
							}
						}
                
                    #region Optimize GDI+ recreations in ACD

					// Some things may require the location/size of the string so we'll calc this now.
					//
                    this.AdjustForDrawing(ref adjustedTextDisplayRect);
                    DrawStringParameters drawParams = new DrawStringParameters(graphics, textToRender, font, textBrush as SolidBrush, (RectangleF)adjustedTextDisplayRect, stringFormat, gdiDrawStringFlags, null != textElement ? textElement.TextOrientation : null);

                    // Measurement happens only when a caller tracks characters or the text area,
                    // so plain drawing avoids the cost.
                    if (trackCharactersRendered | trackTextArea)
                    {
                        Size sizeForStringWithoutCharacterTrim;

                        // the charactersRendered value is only valid when trimming is applied. so we 
                        // set the trimming to character and get our dimensions
                        if (trackCharactersRendered)
                        {
                            // The character count is reliable only with character trimming.
                            // Trimming is switched over for the measurement and then restored, so
                            // the drawn text keeps its own trimming.
                            if (stringFormat != null)
                            {
                                StringTrimming prevTrim = stringFormat.Trimming;
                                stringFormat.Trimming = StringTrimming.Character;
                                sizeForStringWithoutCharacterTrim = Size.Ceiling(DrawUtility.MeasureString(ref drawParams, out charactersRendered, out linesRendered));
                                stringFormat.Trimming = prevTrim;
                            }
                            else
                            {
                                sizeForStringWithoutCharacterTrim = Size.Ceiling(DrawUtility.MeasureString(ref drawParams, out charactersRendered, out linesRendered));
                            }
                        }
                        else
                        {
                            sizeForStringWithoutCharacterTrim = Size.Ceiling(DrawUtility.MeasureString(ref drawParams));
                        }

                        // For horizontal text the measured height becomes width and the measured
                        // width becomes height before they are combined into textSize. The values
                        // are swapped back for vertical text. The names here do not match their
                        // axes.
                        int width = vertical ? sizeForStringWithoutCharacterTrim.Width : sizeForStringWithoutCharacterTrim.Height;
                        int height = vertical ? sizeForStringWithoutCharacterTrim.Height : sizeForStringWithoutCharacterTrim.Width;
                        textSize = new Size(height, width);

                        textArea = textDisplayRect;

                        // The text area shrinks to the measured extent on each axis only where the
                        // text is smaller than the padded rect. It is then aligned inside the
                        // display rect according to the appearance alignment.
                        if (width < rectInsidePadding.Height)
                        {
                            textArea.Height = width;
                            DrawUtility.AdjustVAlign(AppearanceData.TextVAlign, ref textArea, textDisplayRect);
                        }

                        if (height < rectInsidePadding.Width)
                        {
                            textArea.Width = height;
                            DrawUtility.AdjustHAlign(AppearanceData.TextHAlign, ref textArea, textDisplayRect);
                        }
                    }

                    StringAlignment alignment, lineAlignment;
                    GetStringFormatAlignment(AppearanceData.TextHAlign, AppearanceData.TextVAlign, vertical, rotated, out alignment, out lineAlignment);

                    if (useGdiStringFormat)
                    {
                        // Any private format is disposed before the cached one is fetched. The
                        // cached format belongs to the draw cache and must never be disposed here.
                        if (stringFormat != null)
                            stringFormat.Dispose();

                        stringFormat = null;

                        // retrieve a cached instance that has the flags and trimming set...
                        stringFormat = this.draw.GetCachedStringFormat(stringFormatFlags, alignment, lineAlignment, trimming, hotkeyPrefix);
                    }
                    else
                    {						
						stringFormat.Alignment = alignment;
						stringFormat.LineAlignment = lineAlignment;
                    }

					// A format supplied by the draw parameters is kept. Otherwise the format
					// chosen above is used.
					if ( null == drawParams.Format )
						drawParams.Format = stringFormat;

					if ( ! measureOnly )
						DrawUtility.DrawString(ref drawParams);

                    #endregion // Optimize GDI+ recreations in ACD
				}
				finally
				{
                    if (transform != null)
						transform.Dispose();
				}
				}
			}
            }
            finally
            {
                // The native font is put back and deleted on every path once it was selected.
                if (rootFHGDIObject != IntPtr.Zero)
                {
                    NativeWindowMethods.SelectObject(NativeDC, oldSelectedFHGDIObject);
                    NativeWindowMethods.DeleteObject(rootFHGDIObject);
                }
            }
            // Only a private format is disposed, because the cached one is shared.
            if (!useGdiStringFormat)
            {
				if ( null != stringFormat )
					stringFormat.Dispose();
            }
		}
		#endregion DrawString
		
		#region DrawButtonRegion
		/// <summary>	
		/// Draws a button-inspired look using a region (used by Spin Button)	
		/// </summary>	
		/// <param name="imageRegion">The region of the button to draw.</param>
		/// <param name="buttonStyle">The style to draw the button.</param>
		/// <param name="buttonState">The state to draw the button.</param>
		/// <param name="isDefault">Whether to render as the default button.</param>
		public void DrawButtonRegion ( ImageRegion imageRegion, UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, bool isDefault )
		{
			// If no region, no need to draw
			if ( imageRegion == null || imageRegion.Region == null )
				return;

			Color backColorLight3DAdjusted = this.AppearanceData.BorderColor3DBase;

            Color borderColor = this.AppearanceData.BorderColor;

            if (backColorLight3DAdjusted.IsEmpty) 
            {
                backColorLight3DAdjusted = this.AppearanceData.GetBackColor(cachedElementEnabled);
            
                // A fully transparent back colour falls back to the system control colour,
                // whatever its RGB value.
                if (backColorLight3DAdjusted.IsEmpty || backColorLight3DAdjusted.A == 0)
                    backColorLight3DAdjusted = SystemColors.Control;
            }

            if (borderColor.IsEmpty)
                borderColor = SystemColors.WindowFrame;

            borderColor = GetAlphaBlendColor(borderColor);
            backColorLight3DAdjusted = GetAlphaBlendColor(backColorLight3DAdjusted);

            DrawUtility.DrawButtonBorders(
                this.Graphics,
                buttonStyle,
                buttonState,
                Border3DSide.All,
                backColorLight3DAdjusted,
                borderColor,
                ElementDrawingRect,
                this.InvalidRect,
                this.ControlElement.UltraControl.IsFlatMode, imageRegion, isDefault, this.draw, this.IsPrint, this.AppearanceData.BorderColor2);
		}
		#endregion DrawButtonRegion

		internal void DrawImageResource( string resourceName, Type resourceType, Rectangle srcRect, Rectangle destRect, ImageAttributes ia )
		{
			Image image = this.draw.GetImageResource(resourceName, resourceType);

			// A missing resource image draws nothing.
			if ( null == image )
				return;

			this.DrawImage( image, destRect, srcRect, ia );		
		}


        #region DrawControlPaintGlyph

        private static void DrawRadioButtonHelper(Graphics graphics, Rectangle rect, ButtonState buttonState, bool enabled)
        {
            // If the button isn't being drawn 3-D, then create a RadioButton drawing
            // that is similar to the default behavior of the ControlPaint.DrawRadioButton. The problem is that when
            // we switch to GDI+, the gradients aren't drawn correctly.
            //
            if ((buttonState & ButtonState.Flat) == 0)
            {
                ControlPaint.DrawRadioButton(graphics, rect, buttonState);
            }
            else
            {
                bool flatChecked = (buttonState & ButtonState.Checked) != 0;

                Color backgroundColor = SystemColors.Window;
                Color borderColor = SystemColors.WindowFrame;

                // Test For Disabled in case we're drawing in a Smart tag.
                //
                if ( ! enabled )
                    backgroundColor = SystemColors.Control;

                Pen framePen = new Pen(borderColor);
                Brush background = new SolidBrush(backgroundColor);

                // The circle is inset by one pixel so that the frame pen stays inside the rect.
                rect.Inflate(-1, -1);
                graphics.FillEllipse(background, rect);
                graphics.DrawEllipse(framePen, rect);

                framePen.Dispose();
                background.Dispose();

                if (flatChecked)
                {
                    using (Brush foreBrush = new SolidBrush(borderColor))
                    {
                        // The dot is inset by a quarter plus one on each side. For a 12-pixel
                        // circle the inset is 4, which leaves a 4-pixel dot.
                        float quarterWidth = rect.Width / 4f + 1;
                        float quarterHeight = rect.Height / 4f + 1;
                        RectangleF centerRect = new RectangleF(rect.X + quarterWidth, rect.Y + quarterHeight, rect.Width - quarterWidth * 2, rect.Height - quarterHeight * 2);
                        graphics.FillEllipse(foreBrush, centerRect);
                    }
                }
            }

        }
        #endregion // DrawControlPaintGlyph

        #region DrawingTransition

        /// <summary>	
		/// Gets or sets whether the element is in the process of drawing a transition effect.	
		/// </summary>	
		internal bool DrawingTransition 
		{ 
			get { return this.drawingTransition; }
			set { this.drawingTransition = value; }
		}

        #endregion DrawingTransition
	
        #region IsDrawingTransition

        /// <summary>
        /// Gets whether the element is in the process of drawing a transition effect.
        /// </summary>
        public bool IsDrawingTransition
        {
            get { return this.drawingTransition; }
        }
        #endregion IsDrawingTransition

        #region DrawMixedCheckBoxHelper

        private static void DrawMixedCheckBoxHelper(Graphics graphics, Rectangle rect, ButtonState buttonState)
        {
            // If the button isn't being drawn 3-D, then create a MixedCheckBox drawing
            // similar to ControlPaint.DrawMixedCheckBox so we can clip the glyph. When we switch to GDI+, the 3-D gradient
            // coloring is draw incorrectly.
            //
            if ((buttonState & ButtonState.Flat) == 0)
            {
                ControlPaint.DrawMixedCheckBox(graphics, rect, buttonState);
                return;
            }


            Rectangle adj = new Rectangle(rect.Location, rect.Size);
            adj.Inflate(-1, -1);



            // store the clip...
            Region clip = graphics.Clip;

            try
            {
                // intersect the clip
                graphics.IntersectClip(adj);

                // and draw the glyph again
                ControlPaint.DrawMixedCheckBox(graphics, rect, buttonState);
            }
            finally
            {
                // restore the previous clip...
                graphics.Clip = clip;

                // Must dispose the clip as per documentation
                if (clip != null)
                    clip.Dispose();
            }
        }
        #endregion // DrawMixedCheckBoxHelper

        #region Office2007CheckBoxGlyphInfo
        /// <summary>
        /// Gets a reference to the <see cref="CheckBoxImageGlyphInfo"/> which can be used
        /// to display office2007 style smart tags checkbox glyphs.
        /// </summary>
        public static CheckBoxImageGlyphInfo Office2007CheckBoxGlyphInfo
        {
            get
            {
                // Each thread has its own cached glyph info and stream, because the fields are
                // thread-static. The resource stream is kept open for as long as the bitmap built
                // from it is in use.
                if (null == UIElementDrawParams.office2007CheckBoxGlyphInfo)
                {
                    if (null == UIElementDrawParams.office2007CheckBoxGlyphInfoStream)
                    {
                        UIElementDrawParams.office2007CheckBoxGlyphInfoStream = typeof(Infragistics.Win.UIElementDrawParams).Assembly.GetManifestResourceStream("Infragistics.Win.Graphics.Glyphs.CheckBox.Office2007CheckBoxGlyphs.png");
                    }

                    Bitmap imageGlyphs = (Bitmap)System.Drawing.Image.FromStream(UIElementDrawParams.office2007CheckBoxGlyphInfoStream);

                    UIElementDrawParams.office2007CheckBoxGlyphInfo = new CheckBoxImageGlyphInfo(
                        imageGlyphs, "Office2007 check box glyphs");
                }
                return UIElementDrawParams.office2007CheckBoxGlyphInfo;
            }
        }
        #endregion // Office2007CheckBoxGlyphInfo

        #region Office2007RadioButtonGlyphInfo
        /// <summary>
        /// Gets a reference to <see cref="RadioButtonImageGlyphInfo"/> used to display office2007 style smart tags radio button glyphs.
        /// </summary>
        public static RadioButtonImageGlyphInfo Office2007RadioButtonGlyphInfo
        {
            get
            {
                if (null == UIElementDrawParams.office2007RadioButtonGlyphInfo)
                {
                    if (null == UIElementDrawParams.office2007RadioButtonGlyphInfoStream)
                    {
                        UIElementDrawParams.office2007RadioButtonGlyphInfoStream = typeof(Infragistics.Win.UIElementDrawParams).Assembly.GetManifestResourceStream("Infragistics.Win.Graphics.Glyphs.RadioButton.Office2007RadioButtonGlyphs.png");
                    }

                    Bitmap imageGlyphs = (Bitmap)System.Drawing.Image.FromStream(UIElementDrawParams.office2007RadioButtonGlyphInfoStream);

                    UIElementDrawParams.office2007RadioButtonGlyphInfo = new RadioButtonImageGlyphInfo(
                        imageGlyphs, "Office2007 radio button glyphs");
                }
                return UIElementDrawParams.office2007RadioButtonGlyphInfo;
            }
        }
        #endregion // Office2007RadioButtonGlyphInfo

        #region DrawGlyph (Private)
        private GlyphInfoBase GetGlyphInfo(GlyphType glyphType)
        {
            return UIElementDrawParams.GetGlyphInfo(glyphType, this.embeddableElementBase, this.controlElement);
        }

        private void DrawGlyph(GlyphInfoBase glyphInfo, Rectangle destRect, UIElementButtonState uiElementButtonState, bool flatMode)
        {
            // The destination rect is adjusted here, so callers must pass the unadjusted rect.
            AdjustForDrawing(ref destRect);
            GlyphDrawingInfo drawingInfo = new GlyphDrawingInfo(
                this.Graphics,
                destRect,
                uiElementButtonState,
                this.DrawPhaseAlphaLevel,
                this.AlphaBlendMode,
                this.draw.ColorRenderMode,
                this.InvalidRect,
                flatMode);
            glyphInfo.DrawGlyph(drawingInfo);
        }
        #endregion // DrawGlyph (Private)

        #region DrawCheckBox
        /// <summary>
        /// Draws a check box.	
        /// </summary>	
        /// <param name="rect">The bounds for the check box.</param>
        /// <param name="buttonDrawStateSource">An <see cref="IButtonDrawStateSource"/> describing the visual state of the button to draw.</param>
        public void DrawCheckBox(Rectangle rect, IButtonDrawStateSource buttonDrawStateSource)
        {
            this.DrawGlyph(ref rect, buttonDrawStateSource, Infragistics.Win.UIElementDrawParams.ControlPaintGlyph.CheckBox);
        }
        #endregion // DrawCheckBox

        #region DrawMixedCheckBox
        /// <summary>
        /// Draws a mixed check box.	
        /// </summary>	
        /// <param name="rect">The bounds for the check box.</param>
        /// <param name="buttonDrawStateSource">An <see cref="IButtonDrawStateSource"/> describing the visual state of the button to draw.</param>
        public void DrawMixedCheckBox(Rectangle rect, IButtonDrawStateSource buttonDrawStateSource)
        {
            this.DrawGlyph(ref rect, buttonDrawStateSource, Infragistics.Win.UIElementDrawParams.ControlPaintGlyph.MixedCheckBox);
        }
        #endregion // DrawMixedCheckBox

        #region DrawRadioButton
        /// <summary>
        /// Draws a radio button.	
        /// </summary>	
        /// <param name="rect">The bounds for the radio button.</param>
        /// <param name="buttonDrawStateSource">An <see cref="IButtonDrawStateSource"/> describing the visual state of the button to draw.</param>
        public void DrawRadioButton(Rectangle rect, IButtonDrawStateSource buttonDrawStateSource)
        {
            this.DrawGlyph(ref rect, buttonDrawStateSource, Infragistics.Win.UIElementDrawParams.ControlPaintGlyph.RadioButton);
        }
        #endregion // DrawRadioButton

        #region DrawGlyph(private)
        private void DrawGlyph(ref Rectangle rect, IButtonDrawStateSource buttonDrawStateSource, UIElementDrawParams.ControlPaintGlyph controlPaintGlyph)
        {
            // The flat flag comes from the source's draw state. It is passed on whether or not
            // custom glyph info is found.
            bool flatMode = ButtonState.Flat == (buttonDrawStateSource.ButtonDrawState & ButtonState.Flat);
            GlyphType glyphType;
            switch (controlPaintGlyph)
            {
                case UIElementDrawParams.ControlPaintGlyph.CheckBox:
                case UIElementDrawParams.ControlPaintGlyph.MixedCheckBox:
                    glyphType = GlyphType.CheckBox;
                    break;
                case UIElementDrawParams.ControlPaintGlyph.RadioButton:
                    glyphType = GlyphType.RadioButton;
                    break;
                default:
                    glyphType = GlyphType.CheckBox;
                    break;
            }

            GlyphInfoBase glyphInfo = this.GetGlyphInfo(glyphType);
            // When no glyph info resolves, the stock ControlPaint glyph is drawn at the adjusted
            // rect instead.
            if (glyphInfo == null)
            {
                Rectangle scaledRect = rect;
                this.AdjustForDrawing(ref scaledRect);
                UIElementDrawParams.DrawControlPaintGlyph(this.Graphics, controlPaintGlyph, scaledRect, buttonDrawStateSource.ButtonDrawState, this.DrawPhaseAlphaLevel, this.AlphaBlendMode, this.InvalidRect, this.draw.ColorRenderMode, flatMode);
            }
            else
            {
                this.DrawGlyph(glyphInfo, rect, buttonDrawStateSource.ElementButtonState, flatMode);
            }
        }
        #endregion // DrawGlyph(private)

        #region GlyphStyle

        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("The GlyphStyle property has been replaced by the CheckBoxGlyphInfo and RadioButtonGlyphInfo properties.")]
        public static GlyphStyle GlyphStyle 
        {
            get { return UIElementDrawParams.glyphStyle; }
            set
            {
                // Setting the same style again does nothing. Setting a new style overwrites any
                // glyph info assigned explicitly through CheckBoxGlyphInfo or
                // RadioButtonGlyphInfo.
                if (UIElementDrawParams.glyphStyle == value)
                    return;

                UIElementDrawParams.glyphStyle = value;

                switch (UIElementDrawParams.glyphStyle)
                {
                    case GlyphStyle.Default:
                    case GlyphStyle.Standard:
                        UIElementDrawParams.CheckBoxGlyphInfo = UIElementDrawParams.StandardCheckBoxGlyphInfo;
                        UIElementDrawParams.RadioButtonGlyphInfo = UIElementDrawParams.StandardRadioButtonGlyphInfo;
                        break;
                    case GlyphStyle.Office2007:
                        UIElementDrawParams.CheckBoxGlyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
                        UIElementDrawParams.RadioButtonGlyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
                        break;
                    case GlyphStyle.ScenicRibbon:
                        UIElementDrawParams.CheckBoxGlyphInfo = UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;
                        UIElementDrawParams.RadioButtonGlyphInfo = UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;
                        break;
                    case GlyphStyle.Office2010:
                        UIElementDrawParams.CheckBoxGlyphInfo = UIElementDrawParams.Office2010CheckBoxGlyphInfo;
                        UIElementDrawParams.RadioButtonGlyphInfo = UIElementDrawParams.Office2010RadioButtonGlyphInfo;
                        break;
                    case GlyphStyle.Office2013:
                        UIElementDrawParams.CheckBoxGlyphInfo = UIElementDrawParams.Office2013CheckBoxGlyphInfo;
                        UIElementDrawParams.RadioButtonGlyphInfo = UIElementDrawParams.Office2013RadioButtonGlyphInfo;
                        break;
                }
            }
        }
        #endregion // GlyphStyle

        #region GetGlyphInfo(static)

        private static GlyphInfoBase GetGlyphInfo(GlyphType glyphType, EmbeddableUIElementBase embeddableUIElementBase, ControlUIElementBase controlUIelementBase)
        {
            EmbeddableEditorOwnerBase owner;
            object ownerContext;
            if (embeddableUIElementBase != null)
            {
                owner = embeddableUIElementBase.Owner;
                ownerContext = embeddableUIElementBase.OwnerContext;
            }
            else
            {
                owner = null;
                ownerContext = null;
            }

            return UIElementDrawParams.GetGlyphInfo(glyphType, owner, ownerContext, controlUIelementBase);
        }

        private static GlyphInfoBase GetGlyphInfo(GlyphType glyphType, EmbeddableEditorOwnerBase embeddableEditorOwnerBase, object ownerContext, ControlUIElementBase controlUIelementBase)
        {
            bool useGlyph = false;
            GlyphInfoBase glyphInfo = null;

            // if the high contrast theme is applied, use the default glyph
            if (Utilities.IsHighContrast)
            {
                switch (glyphType)
                {
                    case GlyphType.CheckBox:
                        glyphInfo = StandardCheckBoxGlyphInfo;
                        break;
                    case GlyphType.RadioButton:
                        glyphInfo = StandardRadioButtonGlyphInfo;
                        break;
                }
                return glyphInfo;
            }

            // Lookup order: the editor owner first, then the control element, then the static
            // default. A false return at any level moves on to the next one.
            if (embeddableEditorOwnerBase != null)
                useGlyph = embeddableEditorOwnerBase.GetGlyphInfo(glyphType, ownerContext, out glyphInfo);

            if (useGlyph)
                return glyphInfo;

            // if we didn't use the editor owner, use the control element
            if (controlUIelementBase != null)
            {
                useGlyph = controlUIelementBase.GetGlyphInfo(glyphType, out glyphInfo);
                if (useGlyph)
                    return glyphInfo;
            }

            switch (glyphType)
            {
                case GlyphType.CheckBox:
                    glyphInfo = CheckBoxGlyphInfo;
                    break;
                case GlyphType.RadioButton:
                    glyphInfo = RadioButtonGlyphInfo;
                    break;
            }
            return glyphInfo;
        }
        #endregion // GetGlyphInfo(static)

        #region GetGlyphSize
        /// <summary>
        /// Gets the size of the glyph adjusted for the screen dpi.
        /// </summary>
        public static Size GetGlyphSize(GlyphType glyphType, UIElement element)
        {
            GlyphInfoBase glyphInfo = GetGlyphInfo(glyphType, element);
            if (glyphInfo != null)
            {
                Size size = UIElementDrawParams.DpiAdjustedGlyphSize(glyphInfo.GlyphSize);
                return size;
            }
            return UIElementDrawParams.DpiAdjustedGlyphSize(GlyphInfoBase.DefaultGlyphSize);
        }

        private static Size DpiAdjustedGlyphSize(Size size)
        {
            SizeF dpi = DrawUtility.ScreenDpi;
            // Sizes scale by screen DPI relative to 96. A 13-pixel glyph at 144 DPI gives 19.5,
            // which Math.Round rounds to even, giving 20.
            if (dpi.Width != UIElementDrawParams.DefaultDpiExtent || dpi.Height != UIElementDrawParams.DefaultDpiExtent)
            {
                return new Size((int)Math.Round(size.Width * (dpi.Width / UIElementDrawParams.DefaultDpiExtent))
                    , (int)Math.Round(size.Height * (dpi.Height / UIElementDrawParams.DefaultDpiExtent)));
            }
            return size;
        }

        internal static GlyphInfoBase GetGlyphInfo(GlyphType glyphType, UIElement element)
        {
            EmbeddableUIElementBase embeddableUIElementBase = null;
            ControlUIElementBase controlUIelementBase = null;
            UIElement currentElement = element;
            // The walk climbs the parents until it reaches a control element. The embeddable
            // element found highest on the way is kept, because each match replaces the one
            // before.
            while (currentElement != null && controlUIelementBase == null)
            {
                if (currentElement is EmbeddableUIElementBase)
                {
                    embeddableUIElementBase = (EmbeddableUIElementBase)currentElement;
                }
                if (currentElement is Infragistics.Win.ControlUIElementBase)
                {
                    controlUIelementBase = (ControlUIElementBase)currentElement;
                }
                currentElement = currentElement.Parent;
            }
            GlyphInfoBase glyphInfo = GetGlyphInfo(glyphType, embeddableUIElementBase, controlUIelementBase);
            return glyphInfo;
        }

        public static Size GetGlyphSize(GlyphType glyphType, EmbeddableEditorOwnerBase embeddableEditorOwnerBase, object ownerContext, ControlUIElementBase controlUIelementBase)
        {
            GlyphInfoBase glyphInfo = GetGlyphInfo(glyphType, embeddableEditorOwnerBase, ownerContext, controlUIelementBase);
            if (glyphInfo != null)
            {
                Size size = UIElementDrawParams.DpiAdjustedGlyphSize(glyphInfo.GlyphSize);
                return size;
            }
            return UIElementDrawParams.DpiAdjustedGlyphSize(GlyphInfoBase.DefaultGlyphSize);
        }
        #endregion // GetGlyphSize

        #region StandardCheckBoxGlyphInfo
        /// <summary>
        /// Use to draw the standard Windows style check box glyphs.
        /// </summary>
        public static StandardGlyphInfo StandardCheckBoxGlyphInfo
        {
            get
            {
                if (null == UIElementDrawParams.standardCheckBoxGlyphInfo)
                {
                    UIElementDrawParams.standardCheckBoxGlyphInfo = new StandardGlyphInfo(GlyphType.CheckBox);
                }
                return UIElementDrawParams.standardCheckBoxGlyphInfo;
            }
        }
        #endregion // StandardCheckBoxGlyphInfo

        #region StandardRadioButtonGlyphInfo
        /// <summary>
        /// Use to draw the standard Windows style radio button glyphs.
        /// </summary>
        public static StandardGlyphInfo StandardRadioButtonGlyphInfo
        {
            get
            {
                if (null == UIElementDrawParams.standardRadioButtonGlyphInfo)
                {
                    UIElementDrawParams.standardRadioButtonGlyphInfo = new StandardGlyphInfo(GlyphType.RadioButton);
                }
                return UIElementDrawParams.standardRadioButtonGlyphInfo;
            }
        }
        #endregion // StandardRadioButtonGlyphInfo

        #region CheckBoxGlyphInfo

        public static GlyphInfoBase CheckBoxGlyphInfo
        {
            get
            {
                // With no explicit glyph info, the value comes from the current glyph style on
                // every read. Nothing is stored, so changing the style takes effect straight away.
                if (UIElementDrawParams.checkBoxGlyphInfo == null)
                {
                    switch (UIElementDrawParams.glyphStyle)
                    {
                        case GlyphStyle.Default:
                        case GlyphStyle.Standard:
                            return StandardCheckBoxGlyphInfo;
                        case GlyphStyle.Office2007:
                            return Office2007CheckBoxGlyphInfo;
                        case GlyphStyle.ScenicRibbon:
                            return UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;
                        case GlyphStyle.Office2010:
                            return Office2010CheckBoxGlyphInfo;
                        case GlyphStyle.Office2013:
                            return Office2013CheckBoxGlyphInfo;
                        default:
                            return StandardCheckBoxGlyphInfo;
                    }
                }
                return UIElementDrawParams.checkBoxGlyphInfo;
            }
            set
            {
                UIElementDrawParams.checkBoxGlyphInfo = value;
            }
        }

        public static GlyphInfoBase RadioButtonGlyphInfo
        {
            get
            {
                if (UIElementDrawParams.radioButtonGlyphInfo == null)
                {
                    switch (UIElementDrawParams.glyphStyle)
                    {
                        case GlyphStyle.Default:
                        case GlyphStyle.Standard:
                            return StandardRadioButtonGlyphInfo;
                        case GlyphStyle.Office2007:
                            return Office2007RadioButtonGlyphInfo;
                        case GlyphStyle.ScenicRibbon:
                            return UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;
                        case GlyphStyle.Office2010:
                            return Office2010RadioButtonGlyphInfo;
                        case GlyphStyle.Office2013:
                            return Office2013RadioButtonGlyphInfo;
                        default:
                            return StandardRadioButtonGlyphInfo;
                    }
                }
                return UIElementDrawParams.radioButtonGlyphInfo;
            }
            set
            {
                UIElementDrawParams.radioButtonGlyphInfo = value;
            }
        }
        #endregion // CheckBoxGlyphInfo

        #region ScenicRibbonCheckBoxGlyphInfo
        /// <summary>
        /// Gets a reference to the <see cref="CheckBoxGlyphInfo"/> which is used to display ScenicRibbon scenic ribbons Check-Boxes.
        /// </summary>
        public static CheckBoxImageGlyphInfo ScenicRibbonCheckBoxGlyphInfo
        {
            get
            {
                if (null == UIElementDrawParams.scenicRibbonCheckBoxGlyphInfo)
                {
                    if (null == UIElementDrawParams.scenicRibbonCheckBoxGlyphInfoStream)
                    {
                        UIElementDrawParams.scenicRibbonCheckBoxGlyphInfoStream = typeof(Infragistics.Win.UIElementDrawParams).Assembly.GetManifestResourceStream("Infragistics.Win.Graphics.Glyphs.CheckBox.ScenicRibbonCheckBoxGlyphs.png");
                    }

                    Bitmap imageBitmap = (Bitmap)System.Drawing.Image.FromStream(UIElementDrawParams.scenicRibbonCheckBoxGlyphInfoStream);

                    UIElementDrawParams.scenicRibbonCheckBoxGlyphInfo = new CheckBoxImageGlyphInfo(
                        imageBitmap, "ScenicRibbon check box glyphs");
                }
                return UIElementDrawParams.scenicRibbonCheckBoxGlyphInfo;
            }
        }
        #endregion // ScenicRibbonCheckBoxGlyphInfo

        #region ScenicRibbonRadioButtonGlyphInfo
        /// <summary>
        /// Gets a reference to <see cref="RadioButtonGlyphInfo"/> used to display scenic Ribbon radio button glyphs.
        /// </summary>
        public static RadioButtonImageGlyphInfo ScenicRibbonRadioButtonGlyphInfo
        {
            get
            {
                if (null == UIElementDrawParams.scenicRibbonRadioButtonGlyphInfo)
                {
                    if (null == UIElementDrawParams.scenicRibbonRadioButtonGlyphInfoStream)
                    {
                        UIElementDrawParams.scenicRibbonRadioButtonGlyphInfoStream = typeof(Infragistics.Win.UIElementDrawParams).Assembly.GetManifestResourceStream("Infragistics.Win.Graphics.Glyphs.RadioButton.ScenicRibbonRadioButtonGlyphs.png");
                    }

                    Bitmap imageBitmap = (Bitmap)System.Drawing.Image.FromStream(UIElementDrawParams.scenicRibbonRadioButtonGlyphInfoStream);

                    UIElementDrawParams.scenicRibbonRadioButtonGlyphInfo = new RadioButtonImageGlyphInfo(
                        imageBitmap, "ScenicRibbon radio button glyphs");
                }
                return UIElementDrawParams.scenicRibbonRadioButtonGlyphInfo;
            }
        }
        #endregion // ScenicRibbonRadioButtonGlyphInfo

        #region RefreshOffice2010GlyphInfo
        internal static void RefreshOffice2010GlyphInfo()
        {
            // Bitmaps and streams are disposed and cleared, so the next read reloads them for the
            // current colour scheme. Glyph info objects that already exist are updated in place,
            // so holders of those references see the new images.
            if (office2010CheckBoxGlyphBitmap != null)
            {
                office2010CheckBoxGlyphBitmap.Dispose();
                office2010CheckBoxGlyphBitmap = null;
            }
            if (office2010RadioButtonGlyphBitmap != null)
            {
                office2010RadioButtonGlyphBitmap.Dispose();
                office2010RadioButtonGlyphBitmap = null;
            }
            if (office2010CheckBoxGlyphInfoStream != null)
            {
                office2010CheckBoxGlyphInfoStream.Dispose();
                office2010CheckBoxGlyphInfoStream = null;
            }
            if (office2010RadioButtonGlyphInfoStream != null)
            {
                office2010RadioButtonGlyphInfoStream.Dispose();
                office2010RadioButtonGlyphInfoStream = null;
            }

            if (office2010CheckBoxGlyphInfo != null)
            {
                office2010CheckBoxGlyphInfo.InitializeFrom(UIElementDrawParams.Office2010CheckBoxGlyphBitmap);
            }

            if (office2010RadioButtonGlyphInfo != null)
            {
                office2010RadioButtonGlyphInfo.InitializeFrom(UIElementDrawParams.Office2010RadioButtonGlyphBitmap);
            }
        }
        #endregion // RefreshOffice2010GlyphInfo

        #region Office2010CheckBoxGlyphInfo
        public static CheckBoxImageGlyphInfo Office2010CheckBoxGlyphInfo
        {
            get
            {
                if (null == UIElementDrawParams.office2010CheckBoxGlyphInfo)
                {
                    UIElementDrawParams.office2010CheckBoxGlyphInfo = new CheckBoxImageGlyphInfo(Office2010CheckBoxGlyphBitmap, "Office 2010 check box glyphs");
                }
                return UIElementDrawParams.office2010CheckBoxGlyphInfo;
            }
        }

        private static Bitmap Office2010CheckBoxGlyphBitmap
        {
            get
            {
                if (UIElementDrawParams.office2010CheckBoxGlyphBitmap == null)
                {
                    string resourceNameFormat = "Infragistics.Win.Graphics.Glyphs.CheckBox.Office2010{0}CheckBoxGlyphs.png";
                    string resourceName;

                    // Only the Silver, Blue and Black schemes have their own resource. Any other
                    // scheme loads the Blue images.
                    switch (Office2010ColorTable.ColorSchemeResolved)
                    {
                        case Office2010ColorScheme.Silver:
                        case Office2010ColorScheme.Blue:
                        case Office2010ColorScheme.Black:
                            resourceName = string.Format(resourceNameFormat, Office2010ColorTable.ColorSchemeResolved.ToString());
                            break;
                        case Office2010ColorScheme.Default:
                        default:
                            resourceName = string.Format(resourceNameFormat, "Blue");
                            break;
                    }

                    // The stream stays open as long as the bitmap, because GDI+ may read a bitmap
                    // from its source stream lazily.
                    UIElementDrawParams.office2010CheckBoxGlyphInfoStream = typeof(Infragistics.Win.UIElementDrawParams).Assembly.GetManifestResourceStream(resourceName);
                    UIElementDrawParams.office2010CheckBoxGlyphBitmap = (Bitmap)System.Drawing.Image.FromStream(UIElementDrawParams.office2010CheckBoxGlyphInfoStream);
                }
                return UIElementDrawParams.office2010CheckBoxGlyphBitmap;
            }
        }
        #endregion // Office2010CheckBoxGlyphInfo

        #region Office2010RadioButtonGlyphInfo
        /// <summary>
        /// Gets a reference to the GlyphInfo which is used to display Office2010 radiobutton glyphs.
        /// </summary>
        public static RadioButtonImageGlyphInfo Office2010RadioButtonGlyphInfo
        {
            get
            {
                if (null == UIElementDrawParams.office2010RadioButtonGlyphInfo)
                {
                    UIElementDrawParams.office2010RadioButtonGlyphInfo = new RadioButtonImageGlyphInfo(Office2010RadioButtonGlyphBitmap, "Office 2010 radio button glyphs");
                }
                return UIElementDrawParams.office2010RadioButtonGlyphInfo;
            }
        }

        private static Bitmap Office2010RadioButtonGlyphBitmap
        {
            get
            {
                if (UIElementDrawParams.office2010RadioButtonGlyphBitmap == null)
                {
                    string resourceNameFormat = "Infragistics.Win.Graphics.Glyphs.RadioButton.Office2010{0}RadioButtonGlyphs.png";
                    string resourceName;

                    switch (Office2010ColorTable.ColorSchemeResolved)
                    {
                        case Office2010ColorScheme.Silver:
                        case Office2010ColorScheme.Blue:
                        case Office2010ColorScheme.Black:
                            resourceName = string.Format(resourceNameFormat, Office2010ColorTable.ColorSchemeResolved.ToString());
                            break;
                        case Office2010ColorScheme.Default:
                        default:
                            resourceName = string.Format(resourceNameFormat, "Blue");
                            break;
                    }

                    UIElementDrawParams.office2010RadioButtonGlyphInfoStream = typeof(Infragistics.Win.UIElementDrawParams).Assembly.GetManifestResourceStream(resourceName);
                    UIElementDrawParams.office2010RadioButtonGlyphBitmap = (Bitmap)System.Drawing.Image.FromStream(UIElementDrawParams.office2010RadioButtonGlyphInfoStream);
                }
                return UIElementDrawParams.office2010RadioButtonGlyphBitmap;
            }
        }
        #endregion // Office2010RadioButtonGlyphInfo

        #region RefreshOffice2013GlyphInfo
        internal static void RefreshOffice2013GlyphInfo()
        {
            // This follows the same reload order as the Office 2010 refresh: dispose the bitmaps,
            // dispose the streams, then update the existing info objects.
            if (office2013CheckBoxGlyphBitmap != null)
            {
                office2013CheckBoxGlyphBitmap.Dispose();
                office2013CheckBoxGlyphBitmap = null;
            }
            if (office2013RadioButtonGlyphBitmap != null)
            {
                office2013RadioButtonGlyphBitmap.Dispose();
                office2013RadioButtonGlyphBitmap = null;
            }
            if (office2013CheckBoxGlyphInfoStream != null)
            {
                office2013CheckBoxGlyphInfoStream.Dispose();
                office2013CheckBoxGlyphInfoStream = null;
            }
            if (office2013RadioButtonGlyphInfoStream != null)
            {
                office2013RadioButtonGlyphInfoStream.Dispose();
                office2013RadioButtonGlyphInfoStream = null;
            }

            if (office2013CheckBoxGlyphInfo != null)
            {
                office2013CheckBoxGlyphInfo.InitializeFrom(UIElementDrawParams.Office2013CheckBoxGlyphBitmap);
            }

            if (office2013RadioButtonGlyphInfo != null)
            {
                office2013RadioButtonGlyphInfo.InitializeFrom(UIElementDrawParams.Office2013RadioButtonGlyphBitmap);
            }
        }
        #endregion // RefreshOffice2013GlyphInfo

        #region Office2013CheckBoxGlyphInfo
        public static CheckBoxImageGlyphInfo Office2013CheckBoxGlyphInfo
        {
            get
            {
                if (null == UIElementDrawParams.office2013CheckBoxGlyphInfo)
                {
                    UIElementDrawParams.office2013CheckBoxGlyphInfo = new CheckBoxImageGlyphInfo(Office2013CheckBoxGlyphBitmap, "Office 2013 check box glyphs");
                }
                return UIElementDrawParams.office2013CheckBoxGlyphInfo;
            }
        }

        private static Bitmap Office2013CheckBoxGlyphBitmap
        {
            get
            {
                if (UIElementDrawParams.office2013CheckBoxGlyphBitmap == null)
                {
                    // intentionally use Word colors if the user sets the theme to default, the user could set the ColorScheme without setting the theme...or the theme could be case statement below...so we need some default value here.
                    String theme = "Word";

                    // The Word, Excel and Outlook themes pick their own images. Default and any
                    // other value keep Word.
                    switch (Office2013ColorTable.ThemeResolved)
                    {
                        case Office2013Theme.Word:
                        case Office2013Theme.Excel:
                        case Office2013Theme.Outlook:
                            theme = Office2013ColorTable.ThemeResolved.ToString();
                            break;
                        case Office2013Theme.Default:
                            break;
                    }

                    String resourceNameFormat = "Infragistics.Win.Graphics.Glyphs.CheckBox.Office2013{0}{1}CheckBoxGlyphs.png";
                    String resourceName;
                    // The White, LightGray and DarkGray schemes have their own resources. Anything
                    // else loads White.
                    switch (Office2013ColorTable.ColorSchemeResolved)
                    {
                        case Office2013ColorScheme.White:
                        case Office2013ColorScheme.LightGray:
                        case Office2013ColorScheme.DarkGray:
                            resourceName = string.Format(resourceNameFormat, theme, Office2013ColorTable.ColorSchemeResolved.ToString());
                            break;
                        case Office2013ColorScheme.Default:
                        default:
                            resourceName = string.Format(resourceNameFormat, theme, "White");
                            break;
                    }

                    UIElementDrawParams.office2013CheckBoxGlyphInfoStream = typeof(Infragistics.Win.UIElementDrawParams).Assembly.GetManifestResourceStream(resourceName);
                    UIElementDrawParams.office2013CheckBoxGlyphBitmap = (Bitmap)System.Drawing.Image.FromStream(UIElementDrawParams.office2013CheckBoxGlyphInfoStream);
                }
                return UIElementDrawParams.office2013CheckBoxGlyphBitmap;
            }
        }
        #endregion // Office2013CheckBoxGlyphInfo

        #region Office2013RadioButtonGlyphInfo
        public static RadioButtonImageGlyphInfo Office2013RadioButtonGlyphInfo
        {
            get
            {
                if (null == UIElementDrawParams.office2013RadioButtonGlyphInfo)
                {
                    UIElementDrawParams.office2013RadioButtonGlyphInfo = new RadioButtonImageGlyphInfo(Office2013RadioButtonGlyphBitmap, "Office 2013 radio button glyphs");
                }
                return UIElementDrawParams.office2013RadioButtonGlyphInfo;
            }
        }

        private static Bitmap Office2013RadioButtonGlyphBitmap
        {
            get
            {
                if (UIElementDrawParams.office2013RadioButtonGlyphBitmap == null)
                {
                    // intentionally use Word colors if the user sets the theme to default, the user could set the ColorScheme without setting the theme...
                    // or the theme could be case statement bellow...so we need some default value here.
                    String theme = "Word";

                    // The radio button images follow the same theme fallback as the check box
                    // images: Word unless Excel or Outlook is resolved.
                    switch (Office2013ColorTable.ThemeResolved)
                    {
                        case Office2013Theme.Word:
                        case Office2013Theme.Excel:
                        case Office2013Theme.Outlook:
                            theme = Office2013ColorTable.ThemeResolved.ToString();
                            break;
                        case Office2013Theme.Default:
                            break;
                    }

                    String resourceNameFormat = "Infragistics.Win.Graphics.Glyphs.RadioButton.Office2013{0}{1}RadioButtonGlyphs.png";
                    String resourceName;
                    switch (Office2013ColorTable.ColorSchemeResolved)
                    {
                        case Office2013ColorScheme.White:
                        case Office2013ColorScheme.LightGray:
                        case Office2013ColorScheme.DarkGray:
                            resourceName = string.Format(resourceNameFormat, theme, Office2013ColorTable.ColorSchemeResolved.ToString());
                            break;
                        case Office2013ColorScheme.Default:
                        default:
                            resourceName = string.Format(resourceNameFormat, theme, "White");
                            break;
                    }

                    UIElementDrawParams.office2013RadioButtonGlyphInfoStream = typeof(Infragistics.Win.UIElementDrawParams).Assembly.GetManifestResourceStream(resourceName);
                    UIElementDrawParams.office2013RadioButtonGlyphBitmap = (Bitmap)System.Drawing.Image.FromStream(UIElementDrawParams.office2013RadioButtonGlyphInfoStream);
                }
                return UIElementDrawParams.office2013RadioButtonGlyphBitmap;
            }
        }
        #endregion // Office2013RadioButtonGlyphInfo

        #region Internal Mirror methods

        #region AdjustForRightToLeft

        public void AdjustForRightToLeft(ref Rectangle rect)
        {
            rect.X += this.RightToLeftXOffset;
        }

        private void AdjustForRightToLeft(ref RectangleF rectF)
        {
            rectF.X += this.RightToLeftXOffset;
        }

        internal void AdjustForRightToLeft(ref PointF p)
        {
            p.X += this.RightToLeftXOffset;
        }

        internal void AdjustForRightToLeft(ref Point p)
        {
            p.X += this.RightToLeftXOffset;
        }

        internal void AdjustForRightToLeft(Region rgn)
        {
            if (!this.RightToLeft)
                return;

                
            // The region is mirrored around the element rect with the current offset folded into
            // the translation, in the same way as a single point would be.
            float xOffset = (float)this.rightToLeftXOffset;

            Matrix mirror = GetRightToLeftMirrorMatrix(xOffset, this.Element.Rect);

            rgn.Transform(mirror);
        }

        internal static Matrix GetRightToLeftMirrorMatrix(float xOffset, Rectangle elementRect)
        {
            float scaleX = 1.0f;
            RectangleF baseClipRectangleF = (RectangleF)elementRect;

            // The scale is always -1 here, so the matrix always mirrors. Callers must test
            // RightToLeft themselves before applying it.
            scaleX = -1;
            // This builds the matrix x' = -x + (Left + Right + xOffset), which flips x around the
            // centre of elementRect. For Left 10 and Right 50 with no offset, x = 10 maps to 50
            // and x = 50 maps to 10, while y is unchanged.
            xOffset += elementRect.Right + elementRect.Left;

            return new Matrix(scaleX, 0, 0, 1, xOffset, 0);
        }

        internal static NativeWindowMethods.XFORM GetRightToLeftMirrorXFORM(float xOffset, Rectangle elementRect)
        {
            float scaleX = 1.0f;
            RectangleF baseClipRectangleF = (RectangleF)elementRect;

            // This is the same flip as GetRightToLeftMirrorMatrix, written as a native XFORM for
            // GDI drawing. Keep the two methods in step.
            scaleX = -1;
            xOffset += elementRect.Right + elementRect.Left;

            return new NativeWindowMethods.XFORM(scaleX, 0, 0, 1, xOffset, 0);
        }
        #endregion // AdjustForRightToLeft

        /// <summary>
        /// The offset replaces any earlier offset rather than adding to it. When the switch count
        /// is bumped, RightToLeft flips.
        /// </summary>
        internal void InitializeRightToLeft(int rightToLeftXOffset, bool bumpRightToLeftSwitchesCount)
        {
            this.RightToLeftXOffset = rightToLeftXOffset;

            if (bumpRightToLeftSwitchesCount)
                this.RightToLeftSwitchesCount++;
        }

        internal void MirrorBorderSidesIfNeeded( ref Border3DSide sides )
        {
            if ( ! this.RightToLeft )
                return;

            // Only a lone Left or a lone Right is swapped. Sets that hold both sides or neither,
            // and the Top and Bottom flags, look the same when mirrored, so they are kept as
            // given.
            bool left = ( Border3DSide.Left == ( sides & Border3DSide.Left ) );
            bool right = ( Border3DSide.Right == ( sides & Border3DSide.Right ) );

            if ( left && !right )
            {
                sides = sides | Border3DSide.Right;
                sides = sides & ~Border3DSide.Left;
            } 
            else if ( right && !left )
            {
                sides = sides | Border3DSide.Left;
                sides = sides & ~Border3DSide.Right;
            }
        }

        /// <summary>
        /// If rendering RTL, mirror the specified point based on the Rect of the UIElement. Use this method only
        /// when mirroring a point that is relative to the element itself. 
        /// If you need to mirror a point that has already been adjusted relative to a parent element, use the
        /// overload that also takes a parentRect.
        /// </summary>
        /// <param name="point"></param>
        public void MirrorPointIfNeeded( ref Point point )
        {
            // Pass the Rect of the UIElement that is being drawn
            Rectangle rect = this.Element.Rect;

            this.MirrorPointIfNeeded( rect, ref point );
        }

        /// <summary>
        /// If rendering RTL, mirror the specified point based on the specified parentRect. Use this method only
        /// when mirroring a point that is relative to some parent element other than the element itself. 
        /// </summary>
        /// <param name="parentRect"></param>
        /// <param name="point"></param>
        public void MirrorPointIfNeeded( Rectangle parentRect, ref Point point )
        {
            if ( this.RightToLeft )
                UIElementDrawParams.MirrorPoint( parentRect, ref point );
        }

        /// <summary>
        /// If this UIElementDrawParam is rendering RTL, mirror the specified rect based on 
        /// rect of the element being drawn.  This is equivelant to MirrorRectInsideParentIfNeeded() since
        /// a UIElement's rect is relative to its parent.
        /// </summary>
        /// <param name="rect">The Rectangle to mirror for RTL only.</param>
        /// <param name="trueMirror">A Boolean value indicating if a true mirror that considers right-to-left 
        /// coordinates should occur. This optioanl parameter defaults to False.</param>
        public void MirrorRectIfNeeded( ref Rectangle rect, bool trueMirror = false )
        {
            // Pass the Rect of the UIElement that is being drawn
            Rectangle rect2 = this.Element.Rect;

            this.MirrorRectIfNeeded( rect2, ref rect, trueMirror );
        }

        /// <summary>
        /// If this UIElementDrawParam is rendering RTL, mirror the supplied rect based on 
        /// the supplied parentRect. Only use this overload if the rect is relative to a parent 
        /// other than the element's parent.
        /// </summary>
        /// <param name="parentRect">The parent Rectangle that the rect is relative to.</param>
        /// <param name="rect">The Rectangle to mirror for RTL only.</param>
        /// <param name="trueMirror">A Boolean value indicating if a true mirror that considers right-to-left 
        /// coordinates should occur. This optioanl parameter defaults to False.</param>
        public void MirrorRectIfNeeded( Rectangle parentRect, ref Rectangle rect, bool trueMirror = false )
        {
            if ( this.RightToLeft )
                MirrorRect( parentRect, ref rect, trueMirror );
        }

        private void MirrorRect( ref Rectangle rect, bool trueMirror = false )
        {
            // Pass the Rect of the UIElement that is being drawn
            Rectangle rect2 = this.Element.Rect;

            MirrorRect( rect2, ref rect, trueMirror );
        }

        /// <summary>
        /// Mirrors a given Rectangle based on a given parent Rectangle. This may be used at 
        /// run-time and design-time.
        /// </summary>
        /// <param name="parentRect">The Rectangle of the parent.</param>
        /// <param name="rect">The Rectangle element to mirror.</param>
        /// <param name="trueMirror">A Boolean value indicating if a true mirror that considers right-to-left 
        /// coordinates should occur. This optioanl parameter defaults to False.</param>
        public static void MirrorRect(Rectangle parentRect, ref Rectangle rect, bool trueMirror = false)
        {
            // The rectangle's distance from the parent's left edge becomes its distance from the
            // parent's right edge. For a parent spanning 0..100 and a rect with X 10 and Width 20,
            // X becomes 100 - (20 + 10) = 70.
            int parentLeft = rect.Left - parentRect.Left;
            rect.X = parentRect.Right - ( rect.Width + parentLeft );

            // If true Mirror, then it mirrors the Left comp before the width
            if ( trueMirror )
            {
                // A true mirror moves X to the former right edge and makes the width negative. In
                // the example above the rect becomes X 90 with Width -20, so its left and right
                // edges are swapped and not just shifted.
                rect.X = rect.Right;
                rect.Width = -rect.Width;
            }
        }

        internal static void MirrorPoint( Rectangle parentRect, ref Point point )
        {
            int mirroredX = point.X;
            MirrorPoint( parentRect, ref mirroredX );
            point.X = mirroredX;
        }

        internal static void MirrorPoint( Rectangle parentRect, ref int x )
        {
            // Abort trying to mirror if parent or self width doesn't provide width
            if ( parentRect.Width == 1 )
                return;

            // A point's distance from the parent's left edge is reused from the right edge. For a
            // parent spanning 0..100, x = 10 becomes 90. Unlike MirrorRect there is no width to
            // subtract, because a point has none.
            int parentLeft = x - parentRect.Left;
            x = parentRect.Right - parentLeft;
        }

        public Rectangle ElementDrawingRect
        {
            get
            {
                // The adjusted rectangle is cached on first use. It depends on the element, the
                // right-to-left offset and the zoom, so ResetCachedRightToLeftData must clear it
                // whenever the element changes. Otherwise a stale rectangle from a previous
                // element would be drawn.
                if ( this.elementDrawingRect == null )
                {
                    Rectangle rect = this.Element.Rect;
                    this.AdjustForDrawing(ref rect);
                    this.elementDrawingRect = rect;
                }
                    
                return (Rectangle)this.elementDrawingRect;
            }
        }

        public Rectangle ElementDrawingClipRect
        {
            get
            {
                // This is computed once per element from ClipRect, with the same cache and reset
                // rules as ElementDrawingRect.
                if ( this.elementDrawingClipRect == null )
                {
                    Rectangle rect = this.Element.ClipRect;
                    this.AdjustForDrawing(ref rect);
                    this.elementDrawingClipRect = rect;
                }
                    
                return (Rectangle)this.elementDrawingClipRect;
            }
        }

        public Rectangle ElementDrawingRectInsideBorders
        {
            get
            {
                // This is computed once per element from RectInsideBorders, with the same cache
                // and reset rules as ElementDrawingRect.
                if (this.elementDrawingRectInsideBorders == null )
                {
                    Rectangle rect = this.Element.RectInsideBorders;
                    this.AdjustForDrawing(ref rect);
                    this.elementDrawingRectInsideBorders = rect;
                }
                    
                return (Rectangle)this.elementDrawingRectInsideBorders;
            }
        }

        #region Mirroring themes

        /// <summary>
        /// The theme mirroring counter nests, so each Begin must be matched by an End. Mirroring
        /// stays on while any caller still holds it, which means while the count is above zero.
        /// </summary>
        internal void BeginMirroringThemes()
        {
            this.mirrorThemeCount++;
        }

        internal void EndMirroringThemes()
        {
            this.mirrorThemeCount--;
        }
                
        internal bool ShouldMirrorThemedDrawing
        {
            get { return this.mirrorThemeCount > 0; }
        }
        #endregion // MirrorThemeDrawing

        /// <summary>
        /// Gets or sets the number of right-to-left switches; an odd count means the drawing is right-to-left.
        /// </summary>
        internal int RightToLeftSwitchesCount
        {
            get { return this.rightToLeftSwitchesCount; }
            set { this.rightToLeftSwitchesCount = value; }
        }
        
        public bool RightToLeft
        {
            get
            {
                // The element that asks the question may be setup for LTR. 
                // Essentially the parent control is RTL, element predetermined to LTR. If we rely 
                // on the Element.RightToLeft.Yes for an answer for RTL for that child element, it 
                // will be wrong since the lineage of RightToLeft.Inherit was cut off by a predetermined 
                // answer at the child element.
                return this.rightToLeftSwitchesCount % 2 == 1;
            }
        }

        /// <summary>
        /// Gets the current amount of offset correction for Right-To-Left alignment.
        /// </summary>
        internal int RightToLeftXOffset
        {
            get { return this.rightToLeftXOffset; }
            set { this.rightToLeftXOffset = value; }
        }
        #endregion Internal Mirror methods

        public void AdjustForZooming( ref Rectangle drawRect )
        {
            // The Rectangle overload hands the scaling to Utilities.GetRectangleForZoomFactor,
            // which is the routine that turns fractional results back into whole pixels.
            drawRect = Utilities.GetRectangleForZoomFactor(drawRect, this.ZoomFactor, false);
        }

        public void AdjustForZooming(ref RectangleF drawRect)
        {
            // Every field of the rectangle is scaled, including X and Y, so the rectangle moves as
            // well as grows. At zoom 1.5, the rect (10, 10, 20, 20) becomes (15, 15, 30, 30), and
            // no rounding takes place.
            drawRect.X = drawRect.X * ZoomFactor;
            drawRect.Y = drawRect.Y * ZoomFactor;
            drawRect.Width = drawRect.Width * ZoomFactor;
            drawRect.Height = drawRect.Height * ZoomFactor;
        }

        public void AdjustForZooming(Region region)
        {
            this.Element.AdjustRegionToZoomFactor(region, ZoomFactor);
        }

        public void AdjustForZooming( ref PointF point )
        {
            point.X = point.X * ZoomFactor;
            point.Y = point.Y * ZoomFactor;
        }

        public float ZoomFactor
        {
            get { return this.zoomFactor; }
        } 

        /// <summary>
        /// The actual drawing needs to account for any right_to_left scaling and adjustments and zooming
        /// </summary>
        /// <param name="rect"></param>
        public void AdjustForDrawing( ref Rectangle rect )
        {
            // The right-to-left offset is added before zooming, so the offset is given in unzoomed
            // coordinates. For example, X 10 with offset 5 at zoom 2 gives 30.
            AdjustForRightToLeft(ref rect);
            AdjustForZooming(ref rect);
        }

        public void AdjustForDrawing( ref RectangleF rect )
        {
            AdjustForRightToLeft(ref rect);
            AdjustForZooming(ref rect);
        }

        public void AdjustForDrawing( Region region )
        {
            // The region is transformed in place, so the caller's region changes. It is mirrored
            // only when RightToLeft holds, and it is then scaled by the zoom factor.
            AdjustForRightToLeft(region);
            AdjustForZooming(region);
        }

        public void AdjustForDrawing( ref PointF point )
        {
            AdjustForRightToLeft(ref point);
            AdjustForZooming(ref point);
        }

        #region ResetCachedRightToLeftData

        /// <summary>
        /// The offset and the switch count are kept here, and only the derived rectangles are
        /// cleared. Direction state therefore carries over from one element to the next, while
        /// geometry does not.
        /// </summary>
        private void ResetCachedRightToLeftData()
        {
            // Reset the cached rects so they are recalculated.
            this.elementDrawingRect = null;
            this.elementDrawingClipRect = null;
            this.elementDrawingRectInsideBorders = null;
        }
        #endregion // ResetCachedRightToLeftData

        #region Mirroring background
        /// <summary>
        /// Background mirroring nests in the same way as theme mirroring, and calls must come in
        /// matched pairs. The counter value is passed to DrawBackColor through
        /// ShouldMirrorBackgroundDrawing.
        /// </summary>
        internal void BeginMirroringBackground()
        {
            this.mirrorBackgroundCount++;
        }

        internal void EndMirroringBackground()
        {
            this.mirrorBackgroundCount--;
        }

        internal bool ShouldMirrorBackgroundDrawing
        {
            get { return this.mirrorBackgroundCount > 0; }
        }
        #endregion // Mirroring background
    }
}
