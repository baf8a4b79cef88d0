using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using SharedNativeMethods = Infragistics.Win.NativeWindowMethods;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormCaptionAreaUIElement Class

	/// <summary>
	/// The caption area for the form.
	/// </summary>
	/// <remarks>
	/// <para class="body">This element may contains a <see cref="UltraFormCaptionUIElement"/> and any of the three caption buttons.</para>
	/// </remarks>
	public class UltraFormCaptionAreaUIElement : UIElement,
		IElementSupportsGlass
	{
		internal UltraFormCaptionAreaUIElement( UltraFormAreaUIElement parent )
			: base( parent )
		{			
		}

		#region Element Cache Related Code

		#region CaptionElement

		private UltraFormCaptionUIElement captionElement = null;
		private UltraFormCaptionUIElement CaptionElement
		{
			get
			{
				if ( null == this.captionElement )
					this.captionElement = new UltraFormCaptionUIElement( this );

				return this.captionElement;
			}
		}
		#endregion //CaptionElement

		#endregion //Element Cache Related Code

		#region Accessibility Related Code
		
		/// <summary>
		/// Found through the ancestor chain, which reaches UltraFormAreaUIElement.GetContext; null
		/// when that element has no settings.
		/// </summary>
		private FormStyleSettings FormStyleSettings
		{
			get
			{
				return this.GetContext( typeof(FormStyleSettings) ) as FormStyleSettings;
			}
		}
		#endregion //Accessibility Related Code

		#region Base Class Overrides

		/// <summary>
		/// Returns a value that indicates where a point lies in the nonclient area of the element's UIElement. This method should return one of the values from System.Windows.Forms.HitTest or -1 if the element doesn't support this method.
		/// </summary>
		/// <param name="point">Point to test, in control coordinates.</param>
		/// <returns>A value that indicates where a point lies in the nonclient area of the element's UIElement. This method should return one of the values from System.Windows.Forms.HitTest or -1 if the element doesn't support this method.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetNonClientHitTestCode(Point point)
		{
			// The whole caption area reports itself as caption, so the window can be dragged from
			// any point not claimed by a child element.
			return SharedNativeMethods.HTCAPTION;
		}

		/// <summary>
		/// Virtual method called when Element requires appearance properties.
		/// </summary>
		/// <param name="appearance">Reference to unresolved AppearanceData structure that is to be populated with appearance properties.</param>
		/// <param name="requestedProps">Flags specifying the specific properties requested.</param>
		/// <remarks>
		/// <p class="body">Control that implements this element should override this method in order to
		/// supply the element with the appropriate appearnce attributes.
		/// These attributes are passed as an unresolved AppearanceData reference. Appearance properties
		/// are resolved based on a type of cascading logic. For instance, if the ForeColor property
		/// has not been set for a particular appearance, a default state or value will be resolved
		/// from the user interface role that was supplied.</p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			FormStyleSettings styleSettings = this.FormStyleSettings;

			if ( null != styleSettings )
			{
				styleSettings.ResolveCaptionAreaAppearance( ref appearance, ref requestedProps );
			}

			base.InitAppearance( ref appearance,
				ref requestedProps );
		}

		/// <summary>
		/// Virtual method called when child elements need to be positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The previous children are kept in oldElements so existing control box and caption
			// button elements can be extracted and reused instead of recreated.
			Rectangle childRect = this.RectInsideBorders;
		
			// Make sure the childElementsCollection is re-initialized only
			// after we're done using the old one.
			//
			ArrayList oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			// If the rect is empty then exit
			//
			if ( childRect.Height <= 0 && childRect.Width <= 0 )
				return;
	
			FormStyleSettings styleSettings = this.FormStyleSettings;

			if ( null == styleSettings )
				return;
			
			Rectangle oldSystemMenuRect = Rectangle.Empty, workRect = childRect;
			
			int captionTopPadding = styleSettings.Metrics.CaptionAreaPaddingTopResolved;

			// do we have a system menu icon to display in the caption area
			if ( styleSettings.IsSystemMenuVisibleInCaption( true ) )
			{
				// Rectangles are laid out from left to right: the system menu icon, then the
				// caption text, with the buttons measured from the right edge.
				oldSystemMenuRect = workRect;

				// since the system menu is square, adjust the width
				if ( styleSettings.RibbonStyle == RibbonStyle.Office2013 )
					oldSystemMenuRect.Width = oldSystemMenuRect.Height;
				else
					oldSystemMenuRect.Width = FormStyleSettings.UltraFormMetrics.SystemMenuIconSize.Width;

				//position the system menu icon
				int paddingAdjustment = 0;

				// Caption top padding above 4 triggers small offsets for the icon. On Windows 10
				// or later with glass, a normal-state window shifts the icon 5 right and 3 up.
				// Otherwise the icon shifts 3 left, and 3 up only in the normal state.
				if( captionTopPadding > 4 )
				{
					if ( styleSettings.IsGlassSupportedResolved
						&& Utilities.IsWin10OrLater )
					{
						if ( FormWindowState.Normal == styleSettings.FormManager.FormWindowState )
						{
							paddingAdjustment = 5;
							oldSystemMenuRect.X += paddingAdjustment;
							oldSystemMenuRect.Y -= 3;
						}
					}
					else
					{
						oldSystemMenuRect.X -= 3;

						if ( FormWindowState.Normal == styleSettings.FormManager.FormWindowState )
							oldSystemMenuRect.Y -= 3;
					}
				}

				//reduce the workRect accordingly
				childRect.X += oldSystemMenuRect.Width + paddingAdjustment;
				// The extra padding shift is also taken from the text area, so a 16 wide icon with
				// a 5 adjustment consumes 21 pixels of width.
				childRect.Width -= oldSystemMenuRect.Width + paddingAdjustment;
			}

			// The button block is reserved even with no buttons when a glass area exists, so the
			// per-pixel alpha region keeps its shape.
			FormCaptionButtons captionAreaButtons = styleSettings.GetCaptionAreaButtons( true, false );

			Rectangle systemButtonAreaRect = Rectangle.Empty;
			// we must maintain the caption button region if we need per-pixel alpha blending 
			if ( captionAreaButtons != FormCaptionButtons.None || this.FormStyleSettings.HasGlassArea )
			{
				//update the workRect
				Size captionButtonsSize = styleSettings.Metrics.GetCaptionButtonsSize( true );
				int width = captionButtonsSize.Width;
				int height = captionButtonsSize.Height;

				systemButtonAreaRect = new Rectangle( childRect.Right - width,
													  childRect.Y,
													  width,
													  height );

				// Centers the button block vertically in the remaining area when the block is
				// shorter than the caption.
				DrawUtility.AdjustVAlign( VAlign.Middle, ref systemButtonAreaRect, childRect );

				childRect.Width -= width;
			}

			
			// captionBounds starts equal to childRect, so the width comparisons that follow choose
			// between two equal rectangles.
			Rectangle captionBounds = childRect, captionElementRect = childRect;

			if( styleSettings.RibbonStyle == RibbonStyle.Scenic
				|| styleSettings.RibbonStyle == RibbonStyle.Office2013 )
			{
				captionElementRect = captionBounds;

				if ( captionBounds.Width < childRect.Width )
				{
					AppearanceData bordersCaptionAppearance = new AppearanceData();

					AppearancePropFlags requested = AppearancePropFlags.FontData;
					styleSettings.ResolveCaptionAreaAppearance( ref bordersCaptionAppearance, ref requested );

					Font	notHandledFont		= null;
					bool	fontNeedsToBeDisposed = true;
                    
					try
					{
						// The appearance is resolved off of the caption area so we should
						// use the font resolved off of it (if available).
						//						
						notHandledFont = bordersCaptionAppearance.CreateFont( this.Control.Font );

						if ( null == notHandledFont )
						{
							notHandledFont = this.Control.Font;
							fontNeedsToBeDisposed = false;
						}
                        
						using( Graphics graph = this.Control.CreateGraphics() )
						{
							// just measure a string with 8 W's as that seems to be the smallest string that doesn't get trimmed
							SizeF caption_area_string_size = DrawUtility.MeasureString( graph, "WWWWWWWW", notHandledFont );

							if( captionBounds.Width < caption_area_string_size.Width )
							{
								captionElementRect = childRect;
							}
						}
					}
					finally
					{
						if ( fontNeedsToBeDisposed && null != notHandledFont )
							notHandledFont.Dispose();
					}
				}
			}
			else
			{
				if( captionBounds.Width > childRect.Width )
					captionElementRect = captionBounds;
				else
					captionElementRect = childRect;
			}

			
			// Without caption buttons, leave the room of the system menu icon.
			//
			if( systemButtonAreaRect.Width == 0 )
			{
				// With no button block, the icon's width is taken off again so the text keeps
				// clear of the right edge by the same amount.
				captionElementRect.Width -= oldSystemMenuRect.Width;
			}

			if( captionElementRect.Width > 0 )
			{   
				// Matches the 3 pixel upward shift given to the icon, so the text and the icon
				// stay aligned.
				if ( captionTopPadding > 4 && FormWindowState.Normal == styleSettings.FormManager.FormWindowState )
					captionElementRect.Y -= 3;

				//Position the caption
				this.CaptionElement.Rect = captionElementRect;

				this.ChildElements.Add( this.CaptionElement );
			}

			if( captionAreaButtons != FormCaptionButtons.None )
			{
				// Buttons are placed from right to left in this order: close, maximize, restore,
				// minimize, help. Each call returns the rectangle still free to the left.
				if( 0 != ( FormCaptionButtons.Close & captionAreaButtons ) )
				{
                    systemButtonAreaRect = this.PositionCaptionButton( styleSettings, systemButtonAreaRect, SystemButtonId.Close, oldElements );				
				}

				if( 0 != (captionAreaButtons & FormCaptionButtons.Maximize) )
                    systemButtonAreaRect = this.PositionCaptionButton( styleSettings, systemButtonAreaRect, SystemButtonId.Maximize, oldElements );

				if( ( captionAreaButtons & FormCaptionButtons.Restore) != 0 )
                    systemButtonAreaRect = this.PositionCaptionButton( styleSettings, systemButtonAreaRect, SystemButtonId.Restore, oldElements );

				if( ( captionAreaButtons & FormCaptionButtons.Minimize) != 0 )
                    systemButtonAreaRect = this.PositionCaptionButton( styleSettings, systemButtonAreaRect, SystemButtonId.Minimize, oldElements );
            
				if( ( captionAreaButtons & FormCaptionButtons.ContextHelp) != 0)
                    systemButtonAreaRect = this.PositionCaptionButton( styleSettings, systemButtonAreaRect, SystemButtonId.ContextHelp, oldElements );
			}

			if ( !oldSystemMenuRect.IsEmpty )
			{
				UltraFormManager manager = this.Control is UltraFormDockArea
					? ((UltraFormDockArea)this.Control).FormManager : null;

				Image bitmap = null != manager ? manager.ControlBoxImage : null;
				// manager is null when the control is not an UltraFormDockArea, and then
				// there is no owner form either.
				Form owner = null != manager ? manager.Form : null;

				// Use the old element collection instead of accessing the childElementsCollection
				// since the element is in the middle of being initialized.
				//
				ControlBoxUIElement ele = 
					UIElement.ExtractExistingElement( oldElements, typeof( ControlBoxUIElement ), true ) as ControlBoxUIElement;
					
				if ( null != ele )
				{
					ele.Initialize( this, bitmap, owner );
				}
				else
				{
					ele = new ControlBoxUIElement( this, bitmap, owner );
				}

				ele.CenterImage = true;
				ele.Rect = oldSystemMenuRect;

				this.ChildElements.Add( ele );
			}
		}

		/// <summary>
		/// Places one caption button at the right edge of workRect and returns workRect narrowed by
		/// that button's width, plus a 2 pixel gap in the cases checked below.
		/// </summary>
		private Rectangle PositionCaptionButton( FormStyleSettings formStyleSettings, Rectangle workRect, SystemButtonId id, ArrayList oldElements )				
		{
			Size captionButtonSize = formStyleSettings.Metrics.GetCaptionButtonSize( id );
			
			Rectangle captionButtonRect = new Rectangle(
				workRect.Right - captionButtonSize.Width,
				workRect.Y,
				captionButtonSize.Width,
				captionButtonSize.Height);

			workRect.Width -= captionButtonSize.Width;

			// The 2 pixel gap applies except for Office2007 styles that are not
			// StandardWithRibbon. With themes active every button gets the gap; otherwise only the
			// close button does.
			if ( formStyleSettings.StyleResolved != UltraFormStyle.Office2007 ||
				formStyleSettings.FormDisplayStyleResolved == Infragistics.Win.UltraWinToolbars.FormDisplayStyle.StandardWithRibbon )
			{
				UltraFormManager		formManager				= formStyleSettings.FormManager;

				if ( formManager != null )
				{
					if( formManager.ThemesActive )
					{
						workRect.Width -= 2;
					}
					else if( id == SystemButtonId.Close )
					{
						workRect.Width -= 2;
					}
				}
			}
        
			// Try to extract the caption button element from the old element collection by using
			// the ID of the caption element.
			// 
			UltraFormCaptionButtonUIElement ele = UIElement.ExtractExistingElement( oldElements, typeof( UltraFormCaptionButtonUIElement ), true, id ) as UltraFormCaptionButtonUIElement;
			if( ele == null )
				ele = new UltraFormCaptionButtonUIElement( this, formStyleSettings, id );

			ele.Rect = captionButtonRect;

			this.ChildElements.Add( ele );

			return workRect;
		}

		/// <summary>
		/// Returns the rectangle inside of the border area.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = this.Rect;

				FormStyleSettings settings = this.FormStyleSettings;

				if ( null != settings )
				{
					// Adjust the height for the top and bottom paddings and
					// the y for the top padding alone.
					//
					int yDelta = settings.Metrics.CaptionAreaPaddingTopResolved;
					// For example, a 30 high rectangle with top padding 4 and bottom padding 2
					// becomes 24 high, starting 4 lower.
					r.Height -= yDelta + settings.Metrics.CaptionAreaPaddingBottomResolved;
					r.Y += yDelta;
				}
				else
				{
					// Fallback padding when no style settings are found: 4 at the top and 2 at the
					// bottom.
					int captionTopPadding = 4;
					r.Height -= captionTopPadding + 2;
					r.Y += captionTopPadding;
				}

				if ( null != parentElement )
					r.Intersect( parentElement.RectInsideBorders );

				return r;
			}
		}

		/// <summary>
		/// Overridden. Returns the element's user interface role.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				FormStyleSettings styleSettings = this.FormStyleSettings;

				return null != styleSettings 
					? UltraFormStyleUtils.GetRole( styleSettings.FormManager, UltraFormStyleUtils.Role.UltraFormCaptionArea ) 
					: null;
			}
		}

		/// <summary>
		/// Virtual method called when  element needs to draw it's background theme.
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams object containing information about the how and where the element should be drawn.</param>
		/// <returns>True if the theme was drawn by the element, otherwise false.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			FormStyleSettings settings = this.FormStyleSettings;

			// Without style settings reachable from the element, the base drawing is used.
			if ( null == settings )
				return base.DrawTheme( ref drawParams );

			UltraFormManager manager	= settings.FormManager;

			// Check for NULL
			//
			if ( manager == null )
				return base.DrawTheme( ref drawParams );

			if ( Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Themed != manager.CurrentToolbarFormBorderStyle )
				return base.DrawTheme( ref drawParams );

			UltraFormCaptionAreaUIElement captionAreaElem = this;
			bool isActive = manager.DrawCaptionAsActive;
			Rectangle r = captionAreaElem.Rect;

			ThemedWindow.WindowEnabledState windowState;
		
			if ( !this.Enabled )
				windowState = ThemedWindow.WindowEnabledState.Disabled;
			else if ( isActive )
				windowState = ThemedWindow.WindowEnabledState.Active;
			else
				windowState = ThemedWindow.WindowEnabledState.Inactive;
		
			// draw the "caption"
			//
			XPThemes.Window.DrawWindowCaption(
				// We don't want to draw the icon so it doesn't matter if
				// the system menu is visible or not.
				//
				false,
				// Since we don't draw the icon, this state shouldn't matter
				// so just use this.
				ThemedWindow.WindowState.Normal,
				windowState,
				ref drawParams,
				r,
				drawParams.InvalidRect);

			return true;
		}

		#endregion //Base Class Overrides

		#region IElementSupportsGlass Members

		bool IElementSupportsGlass.ShouldDrawTextWithGlow
		{
			// Caption text on glass is drawn without the glow effect.
			get { return false; }
		}

		bool IElementSupportsGlass.SupportsGlass
		{
			get { return true; }
		}
		#endregion
	}
	#endregion //UltraFormCaptionAreaUIElement Class
}
