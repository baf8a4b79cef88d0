using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Represents a <see cref="UltraFormCaptionAreaUIElement"/> button.
	/// </summary>
	public class UltraFormCaptionButtonUIElement : ButtonUIElementBase
	{
		#region Member Variables

		/// <summary>
		/// Identifies which caption button this is; it selects the role, image, tooltip and enabled
		/// state, and is also returned as an Int32 context.
		/// </summary>
		private SystemButtonId			id;
		private FormStyleSettings       formStyleSettings;

		/// <summary>
		/// Set while the mouse is over the element, from OnMouseEnter until OnMouseLeave; drives
		/// the active-tool appearance.
		/// </summary>
		private bool					isActiveTool = false;

        /// <summary>
        /// Transparent so the glow fades out to nothing at the far end of the gradient.
        /// </summary>
        internal static readonly Color OuterGlowColor = Color.Transparent;
        #endregion //Member Variables

		#region Constructor
		/// <summary>
		/// The button id is also stored as the primary context, so context lookups can find it.
		/// </summary>
		internal UltraFormCaptionButtonUIElement( UltraFormCaptionAreaUIElement parent, FormStyleSettings formStyleSettings, SystemButtonId id ): base( parent )
		{
			this.formStyleSettings = formStyleSettings;
			this.id = id;

			this.PrimaryContext = id;
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region BorderStyleRegion
		/// <summary>
		/// Border style used for the region and for clipping, taken from the button style so
		/// rounded styles get a rounded outline.
		/// </summary>
		private UIElementBorderStyle BorderStyleRegion
		{
			get {
				return FormStyleSettings.UltraFormMetrics.GetBorderStyleRegion( this.ButtonStyle );
			}
		}
		#endregion //BorderStyleRegion

		#region ButtonClick
		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		protected override bool ButtonClick()
		{
			// Route the click to the settings so that only a close initiated from this
			// button is intercepted, rather than cancelling every close.
			if ( null != this.formStyleSettings )
				formStyleSettings.OnFormCaptionButtonClicked( id );

			// Returning true marks the click as handled even when there are no settings to route
			// it to.
			return true;
		}
		#endregion //ButtonClick

		#region ButtonStyle
		/// <summary>
		/// Returns the style of the button that is used to retrieve border, and other metrics related to the button style.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Some appearance properties can be set based on the button style. This indicates the metrics that will be
		/// used for the properties when it is not set on the instance's appearance. For example,
		/// <b>AppearanceBorderStyle</b> can control the <see cref="UIElement.BorderStyle"/> value when the style is of
		/// type <b>Office2007RibbonButton</b>. 
		/// </p>
		/// </remarks>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{ 
				if ( null == this.formStyleSettings )
					return base.ButtonStyle;

				// The metrics decide the style, so every caption button on a form shares one
				// style.
				return this.formStyleSettings.Metrics.FormCaptionButtonStyle;
			}
		}

		#endregion //ButtonStyle

		#region ClipSelf
		/// <summary>
		/// Indicates whether the element should prevent its child elements from drawing outside of its rect. Default is false. Base class implementation returns false.
		/// <returns>True if child element drawing should be clipped to within the bounds of this element, otherwise false.</returns>
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{ 
				// Clipping is only needed when the border is rounded; square borders already hold
				// the children inside the rectangle.
				UIElementBorderStyle borderStyle = this.BorderStyleRegion;
				return DrawUtility.IsRoundedBorderStyle(borderStyle);
			}
		}

		#endregion // ClipSelf

		#region DrawBackColor

		/// <summary>
		/// Restores the backcolor to what it was.
		/// </summary>
		/// <param name="drawParams">Element draw parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The normal back color is drawn first and the glow is layered over it.
			base.DrawBackColor (ref drawParams);

			// High contrast keeps the plain system colors without any glow.
			if ( Utilities.IsHighContrast )
				return;

			// This style draws no glow.
			if( this.ButtonStyle == UIElementButtonStyle.Office2013Button )
				return;

			// The manager can switch the glow off for single buttons; this indexer assumes an
			// entry exists for every id and that the settings and manager are set.
			if ( this.formStyleSettings.FormManager.SuppressGlowDictionary[ this.id ] )
				return;

            // Pressed takes priority over hover, and with neither state there is no glow.
            Color glowColor = Color.Empty;
            if (this.IsMouseDown)
                glowColor = Office2007ColorTable.Colors.ButtonPressedGlow;
            else if (this.IsMouseOver)
                glowColor = Office2007ColorTable.Colors.ButtonHighlightGlow;

            if (glowColor.IsEmpty)
                return;

            // The glow rises from the bottom edge of the element and fades to transparent.
            DrawUtility.DrawGlowGradient(drawParams.ElementDrawingRect, GlowOrientation.Bottom, drawParams.Graphics, glowColor, OuterGlowColor, 50, 0, 100);
		}
		#endregion //DrawBackColor

		#region DrawImage
		/// <summary>
		/// Used to access the image from the FormCaption class.
		/// </summary>
		/// <param name="drawParams">Element draw parameters.</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams ) 
		{
			UltraFormManager form = drawParams.ControlElement.UltraControl as UltraFormManager;

			// the manager is obtained through the control element; nothing to draw without it
			if( form == 	null  )
				return;

			// An image set on the appearance replaces the built-in glyph and is drawn without
			// recoloring; only the built-in glyph is remapped.
			bool usingAppearance = drawParams.AppearanceData.HasPropertyBeenSet( AppearancePropFlags.Image );
			Image image;

			if ( usingAppearance )
			{
				image = drawParams.AppearanceData.Image as Image;
				// Registers the element so an animated image repaints it frame by frame.
				AnimatedImageManager.AnimateImage(image, this);
			}
			else
                image = form.GetCaptionButtonImage(id, false);

			if ( null == image )
				return;

			using (ImageAttributes imageAttributes = new ImageAttributes())
			{
				// The built-in caption button images map magenta to the glyph color.
				if (!usingAppearance)
				{
					ColorMap[] remapTable = new ColorMap[1];

					remapTable[0] = new ColorMap();
					remapTable[0].OldColor = Color.Magenta;

					// In Scenic with high contrast, and in Office2013, the glyph takes the fore
					// color so it follows the theme; otherwise it is drawn black.
					if ( null != this.formStyleSettings && RibbonStyle.Scenic == this.formStyleSettings.RibbonStyle && Utilities.IsHighContrast )
						remapTable[0].NewColor = drawParams.AppearanceData.ForeColor;
					else if( null != this.formStyleSettings && RibbonStyle.Office2013 == this.formStyleSettings.RibbonStyle )
						remapTable[0].NewColor = drawParams.AppearanceData.ForeColor;
					else
						remapTable[0].NewColor = Color.Black;

					imageAttributes.SetRemapTable(remapTable);
				}				

				Rectangle renderRect = this.RectInsideButtonBorders;
				Size imageSize = image.Size;
				// Centers the image in the area inside the borders. For example, a 20x18 area
				// holding a 16x14 image gives an offset of 2,2. An image larger than the area
				// gives a negative offset and spills past the edges.
				Rectangle srcRect = new Rectangle( renderRect.X + ( renderRect.Width - imageSize.Width ) / 2, 
					renderRect.Y + ( renderRect.Height - imageSize.Height ) / 2,
					imageSize.Width, imageSize.Height );

				// An inactive button draws a disabled copy. The copy is made with the same
				// attributes, so the remap still applies, and it is disposed after drawing.
				if ( ( UIElementButtonState.Inactive & this.ButtonState ) == 0 )
					drawParams.DrawImage( image, srcRect, !usingAppearance, imageAttributes );
				else
				{
					// Pass the transparent color as the mask color so that the image's own
					// transparency is respected.
					using ( Image disabledImage = DrawUtility.CreateDisabledImage( image, Color.Transparent, imageAttributes ) )
						drawParams.DrawImage( disabledImage, srcRect, !usingAppearance, imageAttributes );
				}
			}
		}
		#endregion //DrawImage

		#region DrawTheme
		/// <summary>
		/// Used to draw the caption button using the visual style.
		/// </summary>
		/// <param name="drawParams">Element draw parameters.</param>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Unlike other members, this assumes formStyleSettings is set.
			FormStyleSettings formStyle = this.formStyleSettings;
			UltraFormManager manager = formStyle.FormManager;

			if ( manager == null )
				return base.DrawTheme( ref drawParams );

			// The themed window button is only drawn for the Themed border style; every other
			// style falls back to the base drawing.
			if (manager.CurrentToolbarFormBorderStyle != Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Themed)
				return base.DrawTheme( ref drawParams );


			ThemedWindow.SystemButtonType type = FormStyleSettings.UltraFormMetrics.GetThemedWindowSystemButtonType( this.id );
			Rectangle rectangle = this.Rect;

			// The pressed state is carried by ButtonState, so this flag stays false.
			bool pressed = false;

			// Follows the caption's active state rather than the form's focus, so the buttons
			// match the caption drawing.
			bool active = formStyle.DrawCaptionAsActive;

			XPThemes.Window.DrawButton(type, this.ButtonState, pressed, ref drawParams, rectangle, drawParams.InvalidRect, active);

			// Returning true tells the caller that the theme has drawn the button, so the normal
			// drawing is skipped.
			return true;
		}
		#endregion //DrawTheme

		#region Enabled
		/// <summary>
		/// Retrieves or sets a value indicating if the UIElement is able to respond to mouse and keyboard events.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// The settings can disable a button whatever the base value is; setting the
				// property only changes the base value.
				if ( null != this.formStyleSettings &&
					false == this.formStyleSettings.IsFormCaptionButtonEnabled( this.id ) )
					return false;

				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		#endregion // Enabled

		#region GetContext
		/// <summary>
		/// Returns an instance of a type or null if an instance of the type cannot be accessed
		/// from the context of this element.
		/// </summary>
		/// <param name="type">A System.Type that represents the desired type.</param>
		/// <param name="checkParentElementContexts">When true, the parent elements will be checked for a matching context.</param>
		/// <returns>An instance of the specified type or null.</returns>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			// Int32 callers get the button id as an int. Any type an int is assignable to, such as
			// object, matches this check too.
			if ( null != type && type.IsAssignableFrom( typeof(System.Int32) ) )
				return (int)this.id;

			return base.GetContext( type, checkParentElementContexts );
		}
		#endregion //GetContext

		#region InitAppearance
		/// <summary>
		/// Initializes appearance settings of this element.
		/// </summary>
		/// <param name="appearanceData">AppearanceData structure to initialize</param>
		/// <param name="requestedProps">Requested properties</param>
		/// <remarks><p class="body">This is called from the DrawBackColor, DrawImage and DrawBorders. An element that draws custom items such as borders or images should override this method and set the requested properties that it does not use like this:
		///         <code>
		///             if ( requestedProps &amp; AppearancePropFlag.BackColor != 0 )
		///             {
		///                 appearanceData.BackColor = this.appearance.BackColor;
		///                 requestedProps = requestedProps &amp; ~AppearancePropFlag.BackColor;
		///             }
		///         </code>
		/// </p></remarks>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps ) 
		{
			// A local copy is used for the resolved appearance; the raw field value is still
			// passed separately.
			bool			activeTool		= this.isActiveTool;

			// For the ribbon-style buttons, the element is not treated as the active tool while
			// the mouse is pressed but no longer over the element.
			if (( UIElementButtonStyle.Office2007RibbonButton   == this.ButtonStyle ||
				UIElementButtonStyle.ScenicRibbonButton         == this.ButtonStyle ||
                UIElementButtonStyle.Office2010Button == ButtonStyle ||
                UIElementButtonStyle.Office2013Button  == ButtonStyle 
				) &&
				activeTool && this.IsMouseDown && !this.IsMouseOver)
				activeTool = false;

			// The button state is read once and passed in with the button type for ribbon-style
			// resolution.
			UIElementButtonState buttonState = this.ButtonState;
			
			if ( null != this.formStyleSettings && null != this.formStyleSettings.FormManager )
				this.formStyleSettings.FormManager.ResolveCaptionButtonAppearance( ref appearanceData, ref requestedProps
					, this.UIRole
					, activeTool
					, this.IsMouseDown
					, this.isActiveTool
					, false
					, this.ButtonStyle
					, (int)this.id
					, new UltraFormManager.ResolveAppearanceRibbonButtonInfo( this.ButtonType, buttonState ) );
            // The manager fills in its properties first; the base only supplies what is still
            // requested.
            base.InitAppearance(ref appearanceData, ref requestedProps);
			
		}
		#endregion //InitAppearance

		#region IsButtonStyleMouseActive
		/// <summary>
		/// Indicates whether the button should be considered mouse active for purposes of styling. Base class implementation returns false.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{ 
				// if we are going to look at the image for a caption button then we
				// need to know the mouse state so return true
				//
				return true;
			}
		}
		#endregion //IsButtonStyleMouseActive
    
		#region OnMouseEnter
		/// <summary>
		/// Called when this control/element has captured the mouse (either through OnMouseDown or CaptureMouseForElement) and the mouse has entered the bounds of this control.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// Marks the element as the active tool for appearance resolution until the mouse
			// leaves.
			this.isActiveTool = true;

			base.OnMouseEnter ();
		}
		#endregion //OnMouseEnter

		#region OnMouseHover
		/// <summary>
		/// Called when the mouse has hovered over this control/element over the amount of time returned from SystemInformation.MouseHoverTime.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			// Tooltips are shown through the settings, which look up the text for this button id.
			if ( null != this.formStyleSettings )
				formStyleSettings.DisplayFormCaptionToolTip( id );
			


			base.OnMouseHover();
		}
		#endregion //OnMouseHover

		#region OnMouseLeave
		/// <summary>
		/// Called when this control/element has captured the mouse (either through OnMouseDown or CaptureMouseForElement) and the mouse has left the bounds of this control.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// Any tooltip shown on hover is hidden when the mouse leaves, so it does not linger
			// after the pointer moves away.
			if ( null != this.formStyleSettings && null != this.formStyleSettings.FormManager )
				formStyleSettings.FormManager.HideToolTip( );

			this.isActiveTool = false;

			base.OnMouseLeave ();
		}
		#endregion //OnMouseLeave

		#region Region
		/// <summary>
		/// Retrieves an instance of a clipped region represented by the outer extents of this element.
		/// </summary>
		public override Region Region
		{
			get
			{ 
				// Returns a new Region on each call; the caller owns it and must dispose it.
				return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyleRegion, Corners.All);
			}
		}
		#endregion //Region

		#region UIRole 
		/// <summary>
		/// Returns the ui role object that is used to resolve the appearance of the ui element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This is used when resolving the appearance of the element when the <b>DefaultSelector</b> has been
		/// specified for that role.
		/// </p>
		/// </remarks>
		/// <seealso cref="UIElement.BackColor"/>
		/// <seealso cref="UIElement.BorderColor"/>
		/// <seealso cref="UIElement.FontData"/>
		/// <seealso cref="UIElement.TabStop"/>
		/// <seealso cref="UIElement.TextTrimming"/>
		/// <seealso cref="UIElement.ImageSpacing"/>
		/// <seealso cref="UIElement.TextSpacing"/>
		/// <seealso cref="UIElement.StringTrimming"/>
		/// <seealso cref="UIElement.BorderStyle"/>
		/// <seealso cref="UIElement.TextHAlign"/>
		/// <seealso cref="UIElement.TextVAlign"/>
		/// <seealso cref="UIElement.TextOrientation"/>
		public override UIRole UIRole
		{
			get 
			{
				// Assumes formStyleSettings is set. An unknown id falls back to the close button
				// role.
				UltraFormManager manager = this.formStyleSettings.FormManager;

				switch (this.id)
				{
					case SystemButtonId.Minimize:
						return UltraFormStyleUtils.GetRole(manager, UltraFormStyleUtils.Role.UltraFormCaptionMinimizeButton);				
					case SystemButtonId.Restore:
						return UltraFormStyleUtils.GetRole(manager, UltraFormStyleUtils.Role.UltraFormCaptionRestoreButton);
					case SystemButtonId.Maximize:
						return UltraFormStyleUtils.GetRole(manager, UltraFormStyleUtils.Role.UltraFormCaptionMaximizeButton);
					case SystemButtonId.Close:
						return UltraFormStyleUtils.GetRole(manager, UltraFormStyleUtils.Role.UltraFormCaptionCloseButton);
					case SystemButtonId.ContextHelp:
						return UltraFormStyleUtils.GetRole(manager, UltraFormStyleUtils.Role.UltraFormCaptionContextHelpButton);
					default:
						return UltraFormStyleUtils.GetRole(manager, UltraFormStyleUtils.Role.UltraFormCaptionCloseButton);
				}	
			}
		}
		#endregion // UIRole

		#region WantsMouseHoverNotification
		/// <summary>
		/// Property: Returns a boolean value indicating whether we are currently interested in receiving notification of mouse hover events for this element.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Always enable tooltips.
				return true;
			}
		}
		#endregion //WantsMouseHoverNotification

		#endregion //Base Class Overrides																		

		#region Internal Methods

		#region GetNonClientHitTestCode
		/// <summary>
		/// Treated as client area so the element handles clicks itself, instead of Windows taking
		/// the caption-button behavior.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public override int GetNonClientHitTestCode(Point point)
		{
			return (int)NativeWindowMethods.NCHitTestResults.HTCLIENT;
		}
        
		#endregion //GetNonClientHitTestCode
        
		#endregion //Internal Methods
	}
}
