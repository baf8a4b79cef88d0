using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.AppStyling;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Defines the UI element for the <see cref="Infragistics.Win.UltraWinToolbars.Ribbon">Ribbon's</see>
	/// <see cref="Infragistics.Win.UltraWinToolbars.Ribbon.AutoHideBar"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <b>RibbonAutoHideBarUIElement</b> class represents the 
	/// the UI element for the <see cref="Infragistics.Win.UltraWinToolbars.Ribbon">Ribbon's</see>
	/// <see cref="Infragistics.Win.UltraWinToolbars.Ribbon.AutoHideBar"/>. The
	/// RibbonAutoHideBarUIElement derives from <see cref="Infragistics.Win.ButtonUIElementBase"/> and appears
	/// at the upper right of the <see cref="Ribbon"/> when its <see cref="Infragistics.Win.UltraWinToolbars.Ribbon.DisplayMode"/>
	/// is <see cref="Infragistics.Win.UltraWinToolbars.RibbonDisplayMode.AutoHide"/>. Clicking the RibbonAutoHideBarUIElement
	/// shows the <see cref="Infragistics.Win.UltraWinToolbars.Ribbon.Tabs">Ribbon Tabs</see> at the
	/// top of the Ribbon and all choosing of a Tab causes the Ribbon to hide again.
	/// </para>
	/// <seealso cref="Infragistics.Win.ButtonUIElementBase"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.Ribbon"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.Ribbon.AutoHideBar"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.Ribbon.DisplayMode"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.RibbonDisplayMode.AutoHide"/>
	/// </remarks>
	public class RibbonAutoHideBarUIElement : ButtonUIElementBase
	{
		#region Private Members

		private ImageUIElement imageElement; // UIElement to display the image. Create only as needed.

		/// <summary>
		/// Holds the fore colour last used to tint the image. Color.Empty means no tint has been
		/// applied yet, so the first resolved ForeColor always triggers a recolour.
		/// </summary>
		private Color cachedImageForeColor = Color.Empty;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// The element is created by its parent inside the toolbars assembly and gets its ribbon
		/// from that parent's context.
		/// </summary>
		internal RibbonAutoHideBarUIElement(UIElement parent)
			: base(parent)
		{
		}

		#endregion //Constructor

		#region Base Class Overrides

		// Override ButtonClick and use it to drop down the main ribbon area otherwise the
		// drop down doesn't show.
		//
		#region ButtonClick

		/// <summary>
		/// Overridden. The derived classes should override this method to implement their custom
		/// click action. The method is called when mouse click is pressed.
		/// </summary>
		/// <returns>Returns true if the click caused the button to respond, otherwise returns false.</returns>
		protected override bool ButtonClick()
		{
			Ribbon ribbon = this.Ribbon;
			if (null != ribbon)
			{
				// The drop-down opens only in resolved AutoHide mode. The click is still reported
				// as handled whenever a ribbon is found.
				if (ribbon.DisplayModeResolved == RibbonDisplayMode.AutoHide)
					ribbon.DropDown();

				return true;
			}

			// With no ribbon in the context chain, the click is reported as not handled.
			return false;
		}

		#endregion // ButtonClick

		#region ButtonStyle

		/// <summary>
		/// Gets the button style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				// A FormCaptionButtonStyle set in the ribbon metrics takes priority. When it is
				// Default, the style is derived from the toolbars manager's resolved style.
				UIElementButtonStyle buttonStyle = null != ribbon ? ribbon.Metrics.FormCaptionButtonStyle : base.ButtonStyle;

				if ( UIElementButtonStyle.Default == buttonStyle )
				{
					if ( null != ribbon )
					{
						// The older toolbar styles map to FlatCustom and ScenicRibbon maps to
						// CommandLink. Every other style falls to WindowsVista.
						switch ( ribbon.ToolbarsManager.StyleResolved )
						{
							case ToolbarStyle.Office2000:
							case ToolbarStyle.Office2003:
							case ToolbarStyle.VisualStudio2005:
							case ToolbarStyle.OfficeXP:
								return UIElementButtonStyle.FlatCustom;
							case ToolbarStyle.ScenicRibbon:
								return UIElementButtonStyle.CommandLink;
							default:
								return UIElementButtonStyle.WindowsVista;
						}
					}

					// We should never get here because we always have a context.
					return UIElementButtonStyle.WindowsVista;
				}

				return buttonStyle;
			}
		}

		#endregion // ButtonStyle

		#region GetNonClientHitTestCode

		/// <summary>
		/// Indicates whether the element is the close element for its parent.
		/// </summary>
		/// <param name="point">The client point to check</param>
		/// <returns>HitTestCode enumeration</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override int GetNonClientHitTestCode( System.Drawing.Point point )
		{
			// HTCLIENT is returned for every point, so the whole strip hit-tests as client area
			// and receives clicks.
			return 1; // HTCLIENT
		}

		#endregion // GetNonClientHitTestCode

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance by copying the attributes from this element's ParentControl 
		/// if no attributes are specifically set. Recursively calls through to its parent
		/// element.
		/// </summary>
		/// <param name="appearanceData">AppearanceData structure that should have the parent's attributes added to.</param>
		/// <param name="requestedProps">The properties that need to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			// The role and theme defaults are resolved before the base call. Every default below
			// checks HasPropertyBeenSet first, so values already present in appearanceData are
			// kept. Whatever is still requested after that is left to the base class.
			ResolveAppearance( ref appearanceData, ref requestedProps );
			base.InitAppearance(ref appearanceData, ref requestedProps);
			
			if ( appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				// The recolour runs only when the fore colour differs from the last one applied.
				// This keeps it from being redone on every appearance pass. After the first
				// recolour, the magenta pixels are already gone from the shared image.
				if ( ! appearanceData.ForeColor.Equals( this.cachedImageForeColor ) )
				{
					this.cachedImageForeColor = appearanceData.ForeColor;
					Image image = appearanceData.GetImage( null );
					Bitmap bmp = image as Bitmap;
					// Magenta pixels in the bitmap are recoloured to the resolved fore colour, so
					// the icon follows the text colour. The bitmap is passed by ref, so the
					// recoloured result is what gets stored below. A null image or a non-Bitmap
					// image reaches ReplaceColor as a null bmp.
					DrawUtility.ReplaceColor( ref bmp, Color.Magenta, this.cachedImageForeColor );
					appearanceData.Image = bmp;

					// above we set the image on the appearanceData. set it on the image ui
					// element too since we will be re-using its image
					//
					this.ImageElement.Image = bmp;
				}
			}
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Performs the layout of child elements when a RenderOrderResolutionOrder
		/// of PositionOnly is specified. This method is called from InternalPositionChildElements.
		/// Typically, when RenderOrderResolutionOrder is not Normal, we want to create child 
		/// elements only as needed. However, we wan't to reserver room for child elements.
		/// For e.g., we may want to create all the child elements for a caption bar but only
		/// reserver room for those that are visible. Those that are not visible are created
		/// only when the element is actually scrolling past.
		/// </summary>
		/// 
		/// <remarks>
		/// <p class="body">To do the layout of the child elements, we cannot depend on ChildElementsDirty and
		/// ChildElements because they get marked dirty and auto-created when ShouldCreateChildElements is 
		/// true. ChildElements now causes all the chile elements to be created so we need to bypass it and 
		/// ChildElementsDirty by using elementsCollection and elementsCollectionDirty fields directly.</p>
		/// </remarks>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldChildElements = this.ChildElements;

			// clear the child elements so we start fresh
			// 
			this.childElementsCollection = null;

			AppearanceData appData = new AppearanceData();

			AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ForeColor |
				AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			// Only the properties needed for layout are requested here. ForeColor is among them,
			// so the image recolour in InitAppearance can run before the image is positioned.
			this.InitAppearance( ref appData, ref flags );

			System.Drawing.Image image = appData.GetImage( null );
			// The image child is added only when an image resolves. Without one, the element has
			// no image child and only the base layout runs.
			if ( null != image )
			{
				Size builtInCaptionButtonSize = this.Ribbon.Metrics.GetCaptionButtonSize( SystemButtonId.RibbonDisplayOptions );
				Rectangle rectInsideBorders = this.RectInsideBorders;
				// The image is right-aligned inside the borders and given the width of the
				// built-in ribbon display-options caption button, at full height. For example,
				// with RectInsideBorders Right 200 and a button width of 46, the image rect starts
				// at x 154 and is 46 wide.
				ImageElement.Rect = new Rectangle( ( rectInsideBorders.Right - builtInCaptionButtonSize.Width ),
					rectInsideBorders.Top, builtInCaptionButtonSize.Width, rectInsideBorders.Height );
				base.ChildElements.Add( this.imageElement );
			}

			base.PositionChildElements();
		}


		#endregion // PositionChildElements

		#region UIRole

		/// <summary>
		/// Returns the UIRole.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tbarManager = this.ToolbarsManager;

				if ( null == tbarManager )
					return null;

				// The strip uses the same application style role as a toolbar item button. With no
				// toolbars manager, no role is returned.
				return StyleUtils.GetRole( tbarManager, StyleUtils.Role.ToolbarItemButton );
			}
		}

		#endregion // UIRole

		#region WantsMouseHoverNotification

		/// <summary>
		/// Indicates whether this element is interested in getting mouse hover notification. This property is used 
		/// to control the ultratooltip based on the mouse position. 
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// cannot perform tooltips while pressed
				if ( this.IsPressed )
					return false;

				// Tooltips are also suppressed without a toolbars manager or while the toolbars
				// are being customized.
				if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
					return false;

				return true;
			}
		}

		#endregion // WantsMouseHoverNotification

		#endregion // Base Class Overrides

		#region Properties

		#region Private Properties

		#region ImageElement

		// Created an element to draw the image.
		// 
		private ImageUIElement ImageElement
		{
			get
			{
				// The image element is created on first use and reused after that, so the
				// recoloured image set in InitAppearance stays on the same instance.
				if ( null == this.imageElement )
					this.imageElement = new ImageUIElement( this, null );

				return this.imageElement;
			}
		}

		#endregion // ImageElement

		#endregion // Private Properties

		#region Internal Properties



		#region Ribbon

		internal Ribbon Ribbon
		{
			get
			{
				// The ribbon is found through the element's context chain. It is null when no
				// Ribbon context exists.
				Ribbon ribbon = this.GetContext( typeof( Ribbon ) ) as Ribbon;
				if ( null != ribbon )
					return ribbon;

				return null;
			}
		}

		#endregion

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// The toolbars manager is reached only through the ribbon, so it is null whenever
				// the ribbon is null.
				Ribbon ribbon = this.Ribbon;
				if ( null == ribbon )
					return null;

				return ribbon.ToolbarsManager;
			}
		}

		#endregion

		#endregion

		#endregion // Properties

		#region Methods

		#region Private Methods

		#region ResolveAppearance

		private void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;

			ResolutionOrderInfo resOrderInfo = StyleUtils.GetResolutionOrder( this.ToolbarsManager );
			UIRole uiRole = this.UIRole;
			bool hotTracked = this.IsHotTracked;
			// The pressed look follows the mouse being down on this element.
			bool isPressed = this.IsMouseDown;

			// Role appearances apply only when the resolution order uses the application style
			// before or after. The hot-tracked and pressed states are resolved ahead of Normal.
			// The hard-coded defaults then fill in anything still unset.
			if ( resOrderInfo.UseStyleBefore || resOrderInfo.UseStyleAfter )
			{
				if ( null != uiRole )
				{
					if ( hotTracked )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

					if ( isPressed )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );

					uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
				}
			}

			// The pressed state here comes from IsMouseDown, not IsPressed.
			this.ResolveAppearanceDefaults( ref appearance, ref requestedProps, isPressed, hotTracked );
		}

		#endregion // ResolveAppearance

		#region ResolveAppearanceDefaults

		private void ResolveAppearanceDefaults(ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			bool isPressed, bool isHotTracked)
		{
			// If still unresolved, default Image to caption image.
			if ( (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image )
			{
				UltraToolbarsManager tbarManager = this.ToolbarsManager;

				Ribbon ribbon = this.Ribbon;
				System.Drawing.Image captionImage = null;
				if ( null != ribbon )
					captionImage = tbarManager.RibbonAutoHideBitmap;

				if ( captionImage != null )
				{
					appearance.Image = captionImage;
					// XOR clears the Image flag here because the enclosing test proved it was set.
					// The flag stays set when no bitmap is available.
					requestedProps ^= AppearancePropFlags.Image;
				}
			}

			// Centred horizontal and vertical alignment are the defaults, but only when nothing
			// earlier has set an alignment.
			if( ( (long)requestedProps & (long)AppearancePropFlags.ImageHAlign ) > 0 )
			{
				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
				{
					appearance.ImageHAlign = HAlign.Center;
					requestedProps &= ~AppearancePropFlags.ImageHAlign;
				}
			}

			if( ( (long)requestedProps & (long)AppearancePropFlags.ImageVAlign ) > 0 )
			{
				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
				{
					appearance.ImageVAlign = VAlign.Middle;
					requestedProps &= ~AppearancePropFlags.ImageVAlign;
				}
			}

			// Each button style fills only the requested properties that are still unset. Each one
			// clears the matching flag, so later resolution does not overwrite it.
			switch ( this.ButtonStyle )
			{
				// In the Vista style, pressed and hot-tracked states take the Office 2007 caption
				// button colours. The normal state is fully transparent, so the strip shows the
				// background behind it.
				case UIElementButtonStyle.WindowsVista:
				{
					
					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							if ( isPressed )
								appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
							else if ( isHotTracked )
								appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
							else
								appearance.BackColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							if ( isPressed )
								appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
							else if ( isHotTracked )
								appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
							else
								appearance.BackColor2 = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{	
							// A VerticalBump gradient is used only for the pressed or hot-tracked
							// state. The normal state keeps Default.
							if ( isPressed || isHotTracked )
								appearance.BackGradientStyle = GradientStyle.VerticalBump;
							else
								appearance.BackGradientStyle = GradientStyle.Default;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							if ( isPressed )
								appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
							else if ( isHotTracked )
								appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
							else
								appearance.BorderColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor2 ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
						{
							if ( isPressed )
								appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor2;
							else if ( isHotTracked )
								appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor2;
							else
								appearance.BorderColor2 = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor3DBase ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
						{
							if ( isPressed )
								appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderInner;
							else if ( isHotTracked )
								appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderInner;
							else
								appearance.BorderColor3DBase = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
						}
					}

					// The themed element is always drawn opaque when the alpha is requested.
					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ThemedElementAlpha ) )
					{
						appearance.ThemedElementAlpha = Alpha.Opaque;
						requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
						break;
					}
					break;
				}
				// The Office 2010 style uses the light gradient colour for BackColor and the dark
				// one for BackColor2, the reverse of the Office 2007 branches. BorderColor2 is
				// always transparent here.
				case UIElementButtonStyle.Office2010CommandButton:
				{
					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							if ( isPressed )
								appearance.BackColor = Office2010ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
							else if ( isHotTracked )
								appearance.BackColor = Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
							else
								appearance.BackColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							if ( isPressed )
								appearance.BackColor2 = Office2010ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
							else if ( isHotTracked )
								appearance.BackColor2 = Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
							else
								appearance.BackColor2 = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{	
							// Pressed uses a Circular gradient, hot-tracked uses Vertical, and
							// normal uses Default.
							if ( isPressed )
								appearance.BackGradientStyle = GradientStyle.Circular;
							else if ( isHotTracked )
								appearance.BackGradientStyle = GradientStyle.Vertical;
							else
								appearance.BackGradientStyle = GradientStyle.Default;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							if ( isPressed )
								appearance.BorderColor = Office2010ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
							else if ( isHotTracked )
								appearance.BorderColor = Office2010ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
							else
								appearance.BorderColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor2 ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
						{
							appearance.BorderColor2 = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}
					}

					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ThemedElementAlpha ) )
					{
						appearance.ThemedElementAlpha = Alpha.Opaque;
						requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
						break;
					}
					break;
				}

				// The Office 2013 style is flat. BackColor changes with state, but the gradient is
				// Default and the border is always transparent. Only this style supplies a default
				// ForeColor, which then tints the image.
				case UIElementButtonStyle.Office2013Button:
				{
					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) > 0 )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							if ( isPressed )
								appearance.BackColor = Infragistics.Win.Office2013ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
							else if ( isHotTracked )
								appearance.BackColor = Infragistics.Win.Office2013ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
							else
								appearance.BackColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearance.BackGradientStyle = GradientStyle.Default;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) > 0 )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							appearance.BorderColor = Color.Transparent;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) > 0 )
					{
						if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							// An inactive caption always takes the inactive fore colour, whatever
							// the mouse state. An active caption switches to the selected tab
							// colour when pressed or hot-tracked.
							if ( !this.Ribbon.DrawCaptionAsActive )
								appearance.ForeColor = Office2013ColorTable.Colors.RibbonCaptionAreaInactiveForeColor;
							else if ( isPressed || isHotTracked )
								appearance.ForeColor = Office2013ColorTable.Colors.SelectedTabForeColor;
							else
								appearance.ForeColor = Office2013ColorTable.Colors.RibbonCaptionAreaActiveForeColor;

							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
					}

					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ThemedElementAlpha ) )
					{
						appearance.ThemedElementAlpha = Alpha.Opaque;
						requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
						break;
					}
					break;
				}

				// Any other button style, including FlatCustom and CommandLink, gets the same
				// Office 2007 defaults as the Vista style.
				default:
				{
					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							if ( isPressed )
								appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
							else if ( isHotTracked )
								appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
							else
								appearance.BackColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							if ( isPressed )
								appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
							else if ( isHotTracked )
								appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
							else
								appearance.BackColor2 = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{	
							if ( isPressed || isHotTracked )
								appearance.BackGradientStyle = GradientStyle.VerticalBump;
							else
								appearance.BackGradientStyle = GradientStyle.Default;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							if ( isPressed )
								appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
							else if ( isHotTracked )
								appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
							else
								appearance.BorderColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor2 ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
						{
							if ( isPressed )
								appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor2;
							else if ( isHotTracked )
								appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor2;
							else
								appearance.BorderColor2 = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}
					}

					if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor3DBase ) > 0 )
					{
						if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
						{
							if ( isPressed )
								appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderInner;
							else if ( isHotTracked )
								appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderInner;
							else
								appearance.BorderColor3DBase = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
						}
					}

					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ThemedElementAlpha ) )
					{
						appearance.ThemedElementAlpha = Alpha.Opaque;
						requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
					}
					break;
				}
			}
		}

		#endregion // ResolveAppearanceDefaults

		#endregion // Private Methods

		#endregion // Methods
	}
}
