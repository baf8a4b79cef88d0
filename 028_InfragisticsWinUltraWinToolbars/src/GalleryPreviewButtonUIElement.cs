/*
 * Supplies the look and tooltip behavior for the arrow buttons of a popup gallery tool's preview
 * area, and is abstract so that each concrete button gives its own arrow direction. ButtonStyle
 * maps the toolbars manager's resolved style to a button style, and that style picks the branch
 * used by BorderSides, BorderStyle, DrawBorders and InitAppearance. The arrow colors come from the
 * app-style role when one supplies them, and otherwise from the style's color table. The
 * toolTipDisplayed field works together with the manager's ImmediateToolTipDisplayMode:
 * OnMouseHover turns the mode on and shows the tooltip, while OnMouseDown and OnMouseLeave hide it
 * and turn the mode off again. GalleryTool and ToolbarsManager are both derived from the element's
 * context and are null when that context is not a PopupGalleryTool.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using ScenicRibbonColorTable = Infragistics.Win.ScenicRibbonColorTable;
using Office2010ColorTable = Infragistics.Win.Office2010ColorTable;
using Office2013ColorTable = Infragistics.Win.Office2013ColorTable;
using Office2007ColorTable = Infragistics.Win.Office2007ColorTable;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement representing the down and up arrow buttons within a gallery item.
	/// </summary>
	public abstract class GalleryPreviewButtonUIElement : Infragistics.Win.ButtonUIElementBase
	{
		/// <summary>
		/// True only after DisplayToolTip has handed a non-empty tooltip to the manager, and
		/// cleared by HideToolTip once it has asked the manager to hide it. While it is true,
		/// repeated hovers do not show the tooltip again. HideToolTip calls the manager's
		/// HideToolTip only when this flag is set.
		/// </summary>
		private bool toolTipDisplayed;

		/// <summary>
		/// Gets the orientation of the arrow displayed by the button.
		/// </summary>
		protected internal abstract ArrowUIElement.ArrowOrientation ArrowOrientation
		{
			get;
		}

		/// <summary>
		/// Creates a new GalleryPreviewButtonUIElement
		/// </summary>
		/// <param name="parent">A reference to the instance of <see cref="UIElement"/> that owns the new instance.</param>
		protected GalleryPreviewButtonUIElement( UIElement parent )
			: base( parent )
		{
		}


		/// <summary>
		/// Gets the border sides... 
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// ButtonStyle is read once and reused, because each read walks the context to the
				// manager and maps its style again.
				UIElementButtonStyle buttonStyle = this.ButtonStyle;

				// For the ScenicRibbon and Office2010 styles, no border is drawn while the button
				// is disabled or the gallery tool is not the active tool. This matches
				// InitAppearance, which gives those states a flat background.
				if ( buttonStyle == UIElementButtonStyle.ScenicRibbonButton || buttonStyle == UIElementButtonStyle.Office2010Button )
				{
					// Zero is an empty Border3DSide, so no side gets a border line.
					if ( !this.Enabled || !this.GalleryTool.IsActiveTool )
						return 0;
				}

				// A pressed button keeps only its left and right borders. RectInsideBorders
				// matches this by insetting only horizontally when pressed.
				if ( this.Enabled && this.IsPressed )
					return Border3DSide.Left | Border3DSide.Right;

				// All other cases, including every style except ScenicRibbon and Office2010 when
				// they are not pressed, use the base class sides.
				return base.BorderSides;
			}
		}

		/// <summary>
		/// Returns the <see cref="UIElementBorderStyle"/>, which determines how the control will draw its borders
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UIElementButtonStyle buttonStyle = this.ButtonStyle;

				// Only Office2013 gets a solid border; every other button style, including the
				// non-ribbon ones, uses Rounded1.
				switch ( buttonStyle )
				{
					case UIElementButtonStyle.Office2013Button:
						return UIElementBorderStyle.Solid;

					default:
						return UIElementBorderStyle.Rounded1;
				}
			}
		}

		/// <summary>
		/// The style to use when drawing the background
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// Without a manager, that is when the context is not a PopupGalleryTool, the base
				// style is used. Because ButtonStyle drives all the per-style branches in this
				// class, that case falls into their default paths.
				if ( this.ToolbarsManager != null )
				{
					ToolbarStyle stylePerToolbar = this.ToolbarsManager.StyleResolved;

					// Maps the toolbar-wide style to the matching button style. Any toolbar style
					// not listed here, such as Office2000, falls to PopupSoft.
					switch ( stylePerToolbar )
					{
						case ToolbarStyle.OfficeXP:
							return UIElementButtonStyle.OfficeXPToolbarButton;

						case ToolbarStyle.Office2003:
							return UIElementButtonStyle.Office2003ToolbarButton;

						case ToolbarStyle.VisualStudio2005:
							return UIElementButtonStyle.VisualStudio2005Button;

						case ToolbarStyle.Office2007:
							return UIElementButtonStyle.Office2007RibbonButton;

						case ToolbarStyle.WindowsVista:
							return UIElementButtonStyle.WindowsVistaButton;

						case ToolbarStyle.ScenicRibbon:
							return UIElementButtonStyle.ScenicRibbonButton;

						case ToolbarStyle.Office2010:
							return UIElementButtonStyle.Office2010Button;

						case ToolbarStyle.Office2013:
							return UIElementButtonStyle.Office2013Button;

						default:
							return UIElementButtonStyle.PopupSoft;
					}
				}

				return base.ButtonStyle;
			}
		}

		/// <summary>
		/// Returns true if this element wants to be clipped by its parent.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Draws the borders for the element.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Only the Office2007 ribbon style gets custom border drawing here; every other style
			// uses the base drawing.
			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Office2007RibbonButton:
				{
					// The border is drawn with a vertical gradient from BorderColor to
					// BorderColor2, both of which InitAppearance's Office2007 branch fills in. The
					// brush rectangle is one pixel larger on every side than the element, so the
					// gradient covers the full height of the lines drawn at the element's edges.
					using ( LinearGradientBrush br = new LinearGradientBrush( 
						Rectangle.Inflate(this.Rect, 1,1), 
						drawParams.AppearanceData.BorderColor,
						drawParams.AppearanceData.BorderColor2,
						LinearGradientMode.Vertical ) )
					{
						using ( Pen pen = new Pen( br ) )
						{
							// BorderSides may limit the drawing to the left and right sides when
							// the button is pressed. RoundedCorners is None unless a subclass
							// overrides it.
							DrawUtility.DrawRounded1Border(
								drawParams.Graphics, 
								this.BorderSides,
								pen,
								this.Rect,
								drawParams.InvalidRect,
								this.RoundedCorners,
								true );
						}
					}

					break;
				}

				default:
					base.DrawBorders( ref drawParams );
					break;
			}
		
			return;
		}

		/// <summary>
		/// Draws the image or area within the element defined by the 'theme' metaproperty.
		/// </summary>
		/// <param name="drawParams">A struct of common paramaters used by elements when they draw. <see cref="UIElementDrawParams"/></param>
		/// <returns>Returns true is any drawing was performed</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Don't use theming
			return false;		
		}

		/// <summary>
		/// Adjusts the appearance, used by the <see cref="InitAppearanceDelegate"/>.
		/// </summary>
		/// <param name="appearance">Appearance object to be initialized. This is a <see cref="AppearanceData"/> struct passed by reference.</param>
		/// <param name="requestedProps">Flags that specify which property values are to be retrieved. This is an instance of <see cref="AppearancePropFlags"/>.</param>
		protected override void InitAppearance( ref 
			AppearanceData appearance, ref 
			AppearancePropFlags requestedProps )
		{
			// Each branch fills a property only if its flag is in requestedProps, then subtracts
			// that flag so the flags handed back list only what is still unresolved. The
			// subtraction is valid only because the bit was tested first. For example, with
			// ScenicRibbon in the normal state and BackColor|BorderColor requested, both get set
			// and cleared, BackColor2 is skipped, and requestedProps ends at zero.
			switch ( this.ButtonStyle )
			{
				case UIElementButtonStyle.ScenicRibbonButton:
				{
					// While the gallery tool is not active, ScenicRibbon gets a flat background
					// and returns at once. No state branch runs, the GlassTop50 step at the end
					// does not run, and the border color is left to later resolution; BorderSides
					// draws no border in this case anyway.
					if ( !this.GalleryTool.IsActiveTool )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonToolInactive;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackGradientStyle) & (long)requestedProps ) )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackGradientStyle);
						}
						return;
					}

					// States are checked in priority order: disabled, then pressed, then
					// hot-tracked, then normal. Hot tracking counts only when the ribbon allows it
					// for the tool's owning group, so a button that is both disabled and pressed
					// gets the disabled colors.
					if ( !this.Enabled )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonDisabled;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonDisabledBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackGradientStyle) & (long)requestedProps ) )
						{
							// Clearing the gradient flag here means the GlassTop50 step below
							// finds the bit gone, so disabled buttons stay flat with no gradient.
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackGradientStyle);
						}
					}
					else if ( this.IsPressed )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonPressedGradientDark;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackColor2) & (long)requestedProps ) )
						{
							appearance.BackColor2 = ScenicRibbonColorTable.Colors.GalleryPreviewButtonPressedGradientLight;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor2);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonPressedBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}
					}
					else if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonHotTrackedGradientDark;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackColor2) & (long)requestedProps ) )
						{
							appearance.BackColor2 = ScenicRibbonColorTable.Colors.GalleryPreviewButtonHotTrackedGradientLight;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor2);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonHotTrackedBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}
					}
					else
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonGradientDark;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackColor2) & (long)requestedProps ) )
						{
							appearance.BackColor2 = ScenicRibbonColorTable.Colors.GalleryPreviewButtonGradientLight;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor2);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}
					}

					// This is reached only by the pressed, hot-tracked and normal states, because
					// the disabled state has already consumed the flag. These states get the
					// two-color glass gradient set up by BackColor and BackColor2.
					if ( 0 != ( (long)(AppearancePropFlags.BackGradientStyle) & (long)requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.GlassTop50;
						requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackGradientStyle);
					}

					break;
				}

				case UIElementButtonStyle.Office2010Button:
				{
					// Has the same structure as ScenicRibbon but uses the Office2010 color table.
					// An inactive tool also returns early with a flat background here.
					if ( !this.GalleryTool.IsActiveTool )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2010ColorTable.Colors.GalleryPreviewButtonToolInactive;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackGradientStyle) & (long)requestedProps ) )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackGradientStyle);
						}
						return;
					}

					if ( !this.Enabled )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2010ColorTable.Colors.GalleryPreviewButtonDisabled;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2010ColorTable.Colors.GalleryPreviewButtonDisabledBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackGradientStyle) & (long)requestedProps ) )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackGradientStyle);
						}
					}
					else if ( this.IsPressed )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2010ColorTable.Colors.GalleryPreviewButtonPressedGradientDark;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackColor2) & (long)requestedProps ) )
						{
							appearance.BackColor2 = Office2010ColorTable.Colors.GalleryPreviewButtonPressedGradientLight;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor2);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2010ColorTable.Colors.GalleryPreviewButtonPressedBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}
					}
					else if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2010ColorTable.Colors.GalleryPreviewButtonHotTrackedGradientDark;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackColor2) & (long)requestedProps ) )
						{
							appearance.BackColor2 = Office2010ColorTable.Colors.GalleryPreviewButtonHotTrackedGradientLight;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor2);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2010ColorTable.Colors.GalleryPreviewButtonHotTrackedBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}
					}
					else
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2010ColorTable.Colors.GalleryPreviewButtonGradientDark;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackColor2) & (long)requestedProps ) )
						{
							appearance.BackColor2 = Office2010ColorTable.Colors.GalleryPreviewButtonGradientLight;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor2);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2010ColorTable.Colors.GalleryPreviewButtonBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}
					}


					// The pressed, hot-tracked and normal states end with a vertical gradient from
					// BackColor to BackColor2; the disabled state already set None.
					if ( 0 != ( (long)(AppearancePropFlags.BackGradientStyle) & (long)requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackGradientStyle);
					}

					break;
				}
				// Office2013 has no inactive-tool check and never sets BackColor2. Every state
				// ends with GradientStyle.None, so the button is a single solid color, in line
				// with its Solid border style.
				case UIElementButtonStyle.Office2013Button:
				{

					if ( !this.Enabled )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2013ColorTable.Colors.GalleryPreviewButtonDisabled;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2013ColorTable.Colors.GalleryPreviewButtonDisabledBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}
					}
					else if ( this.IsPressed )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2013ColorTable.Colors.GalleryPreviewButtonPressedGradientDark;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2013ColorTable.Colors.GalleryPreviewButtonPressedBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}
					}
					else if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2013ColorTable.Colors.GalleryPreviewButtonHotTrackedGradientDark;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2013ColorTable.Colors.GalleryPreviewButtonHotTrackedBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}
					}
					else
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2013ColorTable.Colors.GalleryPreviewButtonGradientDark;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2013ColorTable.Colors.GalleryPreviewButtonBorderColor;
							requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}
					}

					if ( 0 != ( (long)(AppearancePropFlags.BackGradientStyle) & (long)requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps =  (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackGradientStyle);
					}

					break;
				}
				// Office2007 also supplies BorderColor2, which DrawBorders uses as the end color
				// of its vertical border gradient. As with Office2013, there is no inactive-tool
				// case.
				case UIElementButtonStyle.Office2007RibbonButton:
				{
					if ( !this.Enabled )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledGradientDark;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackColor2) & (long)requestedProps ) )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledGradientLight;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor2);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledBorderColor;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor2) & (long)requestedProps ) )
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledBorderColor2;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor2);
						}
					}
					else if ( this.IsPressed )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonPressedGradientDark;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackColor2) & (long)requestedProps ) )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonPressedGradientLight;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor2);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.GalleryPreviewButtonPressedBorderColor;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor2) & (long)requestedProps ) )
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonPressedBorderColor2;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor2);
						}

						// Pressed is the only Office2007 state with its own gradient. Consuming
						// the flag here means the Vertical step at the end applies only to the
						// disabled, hot-tracked and normal states.
						if ( 0 != ( (long)(AppearancePropFlags.BackGradientStyle) & (long)requestedProps ) )
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop20;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackGradientStyle);
						}

					}
					else if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedGradientDark;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackColor2) & (long)requestedProps ) )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedGradientLight;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor2);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedBorderColor;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor2) & (long)requestedProps ) )
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedBorderColor2;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor2);
						}
					}
					else
					{
						if ( 0 != ( (long)(AppearancePropFlags.BackColor) & (long)requestedProps ) )
						{
							appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonGradientDark;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BackColor2) & (long)requestedProps ) )
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonGradientLight;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackColor2);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor) & (long)requestedProps ) )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.GalleryPreviewButtonBorderColor;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor);
						}

						if ( 0 != ( (long)(AppearancePropFlags.BorderColor2) & (long)requestedProps ) )
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonBorderColor2;
							requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BorderColor2);
						}
					}

					// This applies to the disabled, hot-tracked and normal states, and to the
					// pressed state only if GlassTop20 was not requested.
					if ( 0 != ( (long)(AppearancePropFlags.BackGradientStyle) & (long)requestedProps ) )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps = (AppearancePropFlags)((long)requestedProps - (long)AppearancePropFlags.BackGradientStyle);
					}

					break;
				}
				default:
					// All other button styles, such as PopupSoft and the OfficeXP, Office2003,
					// VisualStudio2005 and WindowsVista buttons, use the base appearance.
					base.InitAppearance(ref appearance, ref requestedProps);
					break;
			}

		}

		/// <summary>
		/// Handles the mouse down by making some virtual method calls.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		/// <param name="adjustableArea">(Passed by value) true if the point is within an adjustable area of a container (e.g. the band separating two rows or columns of elements).</param>
		/// <param name="captureMouseForElement">(Passed by reference) A reference to the element for which to try to capture the mouse. If null then the mouse isn't captured</param>
		/// <returns>True if the element should capture the mouse on mouse down. The value of the 'captureMouseForElement' parameter determines which element will try to capture the mouse.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Use IgnoreNextMouseClick flag to keep track of whether the underlying toolbars manager needs
			// to hide the drop down.
			//
			((UltraToolbarsDockArea)this.Control).IgnoreNextMouseClick = true;

			// Activate the tool.
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			// The cast on the line above runs even without a manager, so the element's control
			// must be an UltraToolbarsDockArea or the cast throws. Activation is skipped when the
			// context is not a PopupGalleryTool.
			if ( null != toolbarsManager )
				toolbarsManager.InternalSetActiveTool( this.GalleryTool, true, true );

			// Pressing the button removes any tooltip shown on hover and also turns off immediate
			// display mode, so a new hover is needed before the tooltip shows again.
			this.HideToolTip( );

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Called when the mouse hovers over the element. Displays the tooltip immediately.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			// DisplayToolTip shows nothing unless immediate display mode is on, so the mode has to
			// be set before the call.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
			this.DisplayToolTip( );
            
			base.OnMouseHover( );
		}

		/// <summary>
		/// Overridden in order to do some processing when an element's mouse handling
		/// is no longer active.  This can occur if the mouse is moved off an element
		/// without any button being pushed, or if a button is released on an element
		/// that doesn't support being pushed.
		/// </summary>
		protected internal override void OnMouseLeave( )
		{
			// Hides the tooltip and turns off immediate display mode, so the next hover starts
			// fresh.
			this.HideToolTip( );

			base.OnMouseLeave( );
		}
		
		/// <summary>
		/// Used internally to compute the area which is inside of the borders
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = this.Rect;
				// This matches BorderSides, where a pressed button has only left and right
				// borders. For example, with Rect (0,0,20,12), pressed gives (1,0,18,12) and not
				// pressed gives (1,1,18,10).
				return this.IsPressed 
					? Rectangle.Inflate( r, -1, 0 )
					: Rectangle.Inflate( r, -1, -1 );
			}
		}

		/// <summary>
		/// Returns a System.Drawing.Region of the area of this element.
		/// </summary>
		public override Region Region
		{
			get
			{
				// The hit and clip region is always built as a Rounded1 shape with this element's
				// RoundedCorners, whatever BorderStyle returns.
				return DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1, this.RoundedCorners );
			}
		}

		/// <summary>
		/// Returns true by default for all NON-container elements.  
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Hover notifications must reach this element, because OnMouseHover is the only
				// place that calls DisplayToolTip.
				return true;
			}
		}


		/// <summary>
		/// Overriden. Called to position child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The current children are kept in a local before the backing field is cleared, so an
			// inner element that already exists can be taken from the old list and reused instead
			// of being created again.
			UIElementsCollection childElements = this.ChildElements;
			
			this.childElementsCollection = null;

			GalleryPreviewButtonInnerUIElement innerElem = (GalleryPreviewButtonInnerUIElement)UIElement.ExtractExistingElement(
				(ArrayList)childElements, typeof(GalleryPreviewButtonInnerUIElement), true);

			// A new inner element is created only the first time, or when none could be taken from
			// the old children.
			if ( null == innerElem )
				innerElem = new GalleryPreviewButtonInnerUIElement( this );

			// The inner element is inset by 2 pixels on each side; for example, Rect (0,0,20,12)
			// gives (2,2,16,8).
			innerElem.Rect = Rectangle.Inflate( this.Rect, -2, -2 );

			// The element is added through the ChildElements property rather than the saved local,
			// because the old list was detached above.
			this.ChildElements.Add( innerElem );
		}

		/// <summary>
		/// Returns the lighter of the arrow's two colors. An app-style role value is used when the
		/// role supplies one for the current enabled state; otherwise the color comes from the
		/// "ForeColor2" entries of the active style's color table.
		/// </summary>
		internal Color GetArrowColorLight( )
		{
			// If available use the UIRole to get the appropriate color based
			// upon the states
			//
			UIRole role = this.UIRole;
			if ( role != null )
			{
				ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this.GalleryTool.ToolbarsManager);

				// The role is consulted only when the resolution order uses the app style before
				// or after other settings; otherwise this method goes straight to the color
				// tables.
				if (resInfo.UseStyleBefore || resInfo.UseStyleAfter)
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor |
						AppearancePropFlags.ForeColorDisabled;
    
					// Role states are queried from most to least specific: Pressed and HotTracked
					// only when they apply, then always Normal. Both Pressed and HotTracked can be
					// queried in the same call.
					if (this.IsPressed)
						role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Pressed);

					if (this.IsHotTracked &&
						this.ToolbarsManager.Ribbon.CanHotTrack(this.GalleryTool.OwningRibbonGroup))
						role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

					// An enabled button needs ForeColor and a disabled one needs
					// ForeColorDisabled. If the needed one was not set, the style table below is
					// used even if the other one was set.
					if (this.Enabled)
					{
						if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
							return appearance.ForeColor;
					}
					else if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
						return appearance.ForeColorDisabled;
				}
			}

			// For the four ribbon styles the order is disabled, then pressed, then hot-tracked
			// (only where the ribbon allows hot tracking for the group), then normal.
			switch ( this.ToolbarsManager.StyleResolved )
			{
				case ToolbarStyle.ScenicRibbon:
				{
					if ( !this.Enabled )
						return ScenicRibbonColorTable.Colors.GalleryPreviewButtonDisabledForeColor2;

					if ( this.IsPressed )
						return ScenicRibbonColorTable.Colors.GalleryPreviewButtonPressedForeColor2;

					if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
						return ScenicRibbonColorTable.Colors.GalleryPreviewButtonHotTrackedForeColor2;

					return ScenicRibbonColorTable.Colors.GalleryPreviewButtonForeColor2;
				}

				case ToolbarStyle.Office2010:
				{
					if ( !this.Enabled )
						return Office2010ColorTable.Colors.GalleryPreviewButtonDisabledForeColor2;

					if ( this.IsPressed )
						return Office2010ColorTable.Colors.GalleryPreviewButtonPressedForeColor2;

					if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
						return Office2010ColorTable.Colors.GalleryPreviewButtonHotTrackedForeColor;

					return Office2010ColorTable.Colors.GalleryPreviewButtonForeColor2;
				}

				case ToolbarStyle.Office2013:
				{
					if ( !this.Enabled )
						return Office2013ColorTable.Colors.GalleryPreviewButtonDisabledForeColor2;

					if ( this.IsPressed )
						return Office2013ColorTable.Colors.GalleryPreviewButtonPressedForeColor2;

					if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
						return Office2013ColorTable.Colors.GalleryPreviewButtonHotTrackedForeColor;

					return Office2013ColorTable.Colors.GalleryPreviewButtonForeColor2;
				}

				case ToolbarStyle.Office2007:
				{
					if ( !this.Enabled )
						return Office2007ColorTable.Colors.GalleryPreviewButtonDisabledForeColor2;

					if ( this.IsPressed )
						return Office2007ColorTable.Colors.GalleryPreviewButtonPressedForeColor2;

					if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
						return Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedForeColor2;

					return Office2007ColorTable.Colors.GalleryPreviewButtonForeColor2;
				}

				// These older styles have no light arrow color and return Transparent, while
				// GetArrowColorDark gives real colors for them. Any unlisted style also ends at
				// the Transparent below.
				case ToolbarStyle.Office2000:
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
				case ToolbarStyle.OfficeXP:
				case ToolbarStyle.WindowsVista:
				{
					return Color.Transparent;
				}
			}

			return Color.Transparent;
		}

		/// <summary>
		/// Returns the darker arrow color. The role path is the same as in GetArrowColorLight, so
		/// when the role supplies a color both methods return that same color; only the table
		/// fallback differs.
		/// </summary>
		internal Color GetArrowColorDark( )
		{
			// If available use the UIRole to get the appropriate color based
			// upon the states
			//
			UIRole role = this.UIRole;
			if ( role != null )
			{
				ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this.GalleryTool.ToolbarsManager);

				if (resInfo.UseStyleBefore || resInfo.UseStyleAfter)
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor |
						AppearancePropFlags.ForeColorDisabled;
    
					if (this.IsPressed)
						role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Pressed);

					if (this.IsHotTracked &&
						this.ToolbarsManager.Ribbon.CanHotTrack(this.GalleryTool.OwningRibbonGroup))
						role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

					if (this.Enabled)
					{
						if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
							return appearance.ForeColor;
					}
					else if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
						return appearance.ForeColorDisabled;
				}
			}

			// The ScenicRibbon, Office2010 and Office2013 dark colors distinguish only enabled
			// from disabled; Office2007 also distinguishes pressed and hot-tracked.
			switch ( this.ToolbarsManager.StyleResolved )
			{
				case ToolbarStyle.ScenicRibbon:
				{
					if ( !this.Enabled )
						return ScenicRibbonColorTable.Colors.GalleryPreviewButtonDisabledForeColor;

					return ScenicRibbonColorTable.Colors.GalleryPreviewButtonForeColor;
				}

				case ToolbarStyle.Office2010:
				{
					if ( !this.Enabled )
						return Office2010ColorTable.Colors.GalleryPreviewButtonDisabledForeColor;

					return Office2010ColorTable.Colors.GalleryPreviewButtonForeColor;
				}

				case ToolbarStyle.Office2013:
				{
					if ( !this.Enabled )
						return Office2013ColorTable.Colors.GalleryPreviewButtonDisabledForeColor;

					return Office2013ColorTable.Colors.GalleryPreviewButtonForeColor;
				}

				case ToolbarStyle.Office2007:
				{
					if ( !this.Enabled )
						return Office2007ColorTable.Colors.GalleryPreviewButtonDisabledForeColor;

					if ( this.IsPressed )
						return Office2007ColorTable.Colors.GalleryPreviewButtonPressedForeColor;

					if ( this.IsHotTracked && this.ToolbarsManager.Ribbon.CanHotTrack( this.GalleryTool.OwningRibbonGroup ) )
						return Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedForeColor;

					return Office2007ColorTable.Colors.GalleryPreviewButtonForeColor;
				}

				// These styles take their colors from the manager's MSColors. Here the hot-tracked
				// check does not consult CanHotTrack, and pressed has no color of its own.
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
				case ToolbarStyle.WindowsVista:
				{
					if ( ! this.Enabled )
						return this.ToolbarsManager.MSColors.ToolDisabledForecolor;
					else if ( this.IsHotTracked )
						return this.ToolbarsManager.MSColors.ToolHighlightForecolor;
					else
						return this.ToolbarsManager.MSColors.ToolForecolor;
				}

				// Office2000 and OfficeXP use fixed system colors: ControlDark when disabled and
				// ControlDarkDark otherwise.
				case ToolbarStyle.Office2000:
				case ToolbarStyle.OfficeXP:
				{
					if ( ! this.Enabled )
						return SystemColors.ControlDark;
					else
						return SystemColors.ControlDarkDark;
				}
			}

			// This is reached by any style not handled above, and returns the same color as the
			// disabled Office2000 case.
			return SystemColors.ControlDark;
		}

		/// <summary>
		/// Builds the default tooltip title from the gallery's preview position, using resource
		/// format strings. Only the arguments are computed here.
		/// </summary>
		internal string GetDisplayedRowsString( )
		{
			GalleryPreviewInfo info = this.GalleryTool.PreviewInfo;

			// CurrentRow is zero-based and is shown one-based. For example, CurrentRow 2,
			// FullyVisibleRows 3 and TotalRows 10 pass 3, 5 and 10 to the range format; with one
			// or zero fully visible rows, the single-row format receives 3 and 10.
			if ( info.FullyVisibleRows > 1 )
				return string.Format( SR.GetString("GalleryPreviewButton_RowRange"),
					info.CurrentRow + 1,
					info.CurrentRow + info.FullyVisibleRows,
					info.TotalRows );
			else
				return string.Format( SR.GetString("GalleryPreviewButton_Row"),
					info.CurrentRow + 1,
					info.TotalRows );
		}

		private void DisplayToolTip( )
		{
			// If we are using the toolbars customize ui, then 
			// manager should no show tool tip because the
			// in-place edit box needs to show instead.
			if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
				return;

			// Shows the tooltip at most once until HideToolTip clears the flag, and only while
			// OnMouseHover has immediate display mode turned on.
			if ( ! toolTipDisplayed && 
				this.ToolbarsManager.ImmediateToolTipDisplayMode )
			{
				string toolTipText = this.GalleryTool.ToolTipTextResolved;
				string toolTipTitle = this.ToolTipTitle;
				string toolTipTextFormatted = this.GalleryTool.ToolTipTextFormattedResolved;
				Rectangle relativeRect = Rectangle.Empty;
				// The fallback anchor is 20 pixels below the mouse pointer in screen coordinates.
				// It is used when there is no control or no ribbon ancestor.
				Point point = Cursor.Position;
                
				point.Offset(0,20);

				// Looks for the nearest ribbon container to anchor under, trying the ribbon area
				// first, then the tab page, then the group, and taking the first one found.
				UIElement relativeTo = this.GetAncestor( typeof( RibbonAreaUIElement ) );
				if ( relativeTo == null )
					relativeTo = this.GetAncestor(typeof(RibbonTabPageUIElement));
				if ( relativeTo == null )
					relativeTo = this.GetAncestor( typeof( RibbonGroupUIElement ) );

                Control control = this.Control;
				if ( control != null && relativeTo != null )
				{
					// Both values are converted from control client coordinates to screen
					// coordinates. The point is at the button's left edge, 5 pixels below the
					// anchor's bottom; for example, Left 40 and anchor Bottom 100 give client
					// point (40,105).
					relativeRect = control.RectangleToScreen( relativeTo.Rect);
					point = control.PointToScreen( new Point( this.Rect.Left, relativeTo.Rect.Bottom + 5 ) );
				}

				// If the text, the title and the formatted text are all null or empty, nothing is
				// shown and the flag stays false, so a later hover tries again.
				if ( ( toolTipText != null && toolTipText.Length > 0 ) ||
					( toolTipTitle != null && toolTipTitle.Length > 0 ) ||
					( toolTipTextFormatted != null && toolTipTextFormatted.Length > 0 ) )
				{
					this.ToolbarsManager.DisplayToolTipHelper(toolTipText, toolTipTitle, toolTipTextFormatted, null, true, relativeRect, point );

					this.toolTipDisplayed = true;
				}
			}
		}

		private void HideToolTip()
		{
			// We do not do anything when showing tool tips so
			// no sense in hiding them.
			//
			if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
				return;
			
			// The manager is asked to hide only the tooltip this element itself showed.
			if ( this.toolTipDisplayed)
			{
				this.ToolbarsManager.HideToolTip();
				this.toolTipDisplayed = false;
			}

			// Immediate display mode is turned off even when no tooltip was shown, so the next
			// display again needs OnMouseHover to turn it on. In customize mode the early return
			// leaves the mode unchanged.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
		}

		/// <summary>
		/// Returns the corners that should be rounded if any.
		/// </summary>
		protected virtual Corners RoundedCorners
		{
			get
			{
				// With no rounded corners by default, Region and the Office2007 border are square
				// unless a subclass overrides this property.
				return Corners.None;
			}
		}

		/// <summary>
		/// If the ToolTipTextFormatted is specified then this returns the tooltip title.
		/// </summary>
		protected virtual string ToolTipTitle
		{
			get
			{
				// Returns the row-position text by default, and DisplayToolTip passes it as the
				// title. Subclasses may supply a different title.
				return this.GetDisplayedRowsString();
			}
		}
        
		internal PopupGalleryTool GalleryTool
		{
			get
			{
				// The `as` cast yields null when the context is anything other than a
				// PopupGalleryTool, and ToolbarsManager is then null too.
				return this.GetContext() as PopupGalleryTool;
			}
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				PopupGalleryTool tool = this.GalleryTool;

				// A null result makes ButtonStyle fall back to the base style, and makes
				// DisplayToolTip and HideToolTip return without doing anything.
				return null != tool
					? tool.ToolbarsManager
					: null;
			}
		}

	}
}
