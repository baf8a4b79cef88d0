using System;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation;
using static Infragistics.Win.UltraWinToolbars.Ribbon;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UIElement for the DropDown arrow of the PopupTool
    /// </summary>
	public class PopupToolDropDownButtonUIElement : UIElement
	{
		#region Private Variables
		private ArrowUIElement	arrowElement;
		private bool			isMouseOver;

		private TextUIElement	textElementLine1;
		private TextUIElement	textElementLine2;
		#endregion //Private Variables

		#region Constructor
		internal PopupToolDropDownButtonUIElement( UIElement parent, ToolBase tool ) : base( parent )
		{
			// The tool is held as the primary context; Tool reads it back with an as-cast, so a
			// non-tool context gives null.
			this.PrimaryContext = tool;
		}
		#endregion // Constructor


		#region IsInButtonGroup
		private bool IsInButtonGroup
		{
			get
			{
				RibbonButtonGroupUIElement ribbonButtonGroupUIElement = this.GetRibbonButtonGroupUIElement( );
				return null != ribbonButtonGroupUIElement;
			}
		}
		#endregion // IsInButtonGroup

		#region GetRibbonButtonGroupUIElement

		private RibbonButtonGroupUIElement GetRibbonButtonGroupUIElement( )
		{
			
			UIElement parentElement = this.Parent;
			// Only the parent and grandparent are checked; deeper ancestors are not considered.
			if ( parentElement is RibbonButtonGroupUIElement )
				return (RibbonButtonGroupUIElement)parentElement;
			
			
			if ( null == parentElement )
				return null;

			parentElement = parentElement.Parent;

			
			return parentElement as RibbonButtonGroupUIElement;
		}




		#endregion // GetRibbonButtonGroupUIElement

		#region Overrides

		#region BorderSides

		/// <summary>
		/// Gets/Sets the border sides to be drawn
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// In the non-Office2000 styles, use the borders of the parent element
				// without the left side when the popup is open or the arrow is not segmented.
				//
				ToolBase tool = this.Tool;
				if ( tool != null )
				{
					// Zero means no border sides.
					if ( this.ToolbarsManager == null )
						return 0;

					if ( tool.ToolbarsManager.IsNonOffice2000Style )
					{
						PopupToolBase popupTool = tool.PopupTool;

						// The left side is dropped so the arrow joins the main button without a
						// dividing line. Only sides the parent draws are kept.
						if ( null != popupTool && ( popupTool.IsOpen || ! popupTool.DisplayDropDownArrowSegmented ) )
							return this.Parent.BorderSides & ( Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom );
					}
				}

				return base.BorderSides;

			}
		}

		#endregion BorderSides

		#region BorderStyle

		/// <summary>
		/// Gets/Sets the border style to be drawn
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( this.ToolbarsManager == null )
					return 0;

				switch ( this.ToolbarsManager.StyleResolved )
				{
					case ToolbarStyle.ScenicRibbon:
					case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
						
                        // High contrast gets a solid border in these styles; otherwise the open
                        // and closed logic below decides.
                        if ( Utilities.IsHighContrast )
							return UIElementBorderStyle.Solid;

						break;
				}


				PopupToolBase popupTool = this.Tool.PopupTool;

				if ( popupTool != null && popupTool.IsOpen )
				{
					// Office 2000 gets a fixed inset look while open; the other styles follow the
					// parent, which reflects the pressed state.
					return ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 ) ? 
						UIElementBorderStyle.InsetSoft : 
						// Use the button element's BorderStyle, because that's where the
						// appearance of the pressed states are checked.
						// 
						this.Parent.BorderStyle;
				}
				else
				{
					if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					{
						// In Office 2000 a closed arrow shows a border only while its tool is
						// active.
						if ( this.Tool.IsActiveTool )
							return UIElementBorderStyle.RaisedSoft;
						else
							return UIElementBorderStyle.None;
					}
					else
						return this.Parent.BorderStyle;
				}
			}
		}

		#endregion BorderStyle

		#region ClipSelf

        /// <summary>
        /// Returns true of this element should clip its children
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
				Corners roundCorners = this.CalculateRoundCorners( );

				// Clip when rendering rounded buttons as they draw their own backgrounds.
				// Otherwise when the anti-alaising is done by GDI+, Gdi+ will smooth out the 
				// edges and soften the border around the buttons.
				// 
				if ( roundCorners != Corners.None )
					return true;

                return base.ClipSelf;
            }
        }

		#endregion // ClipSelf

		#region DrawBackColor

		/// <summary>
		/// Draws the backcolor
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			ToolBase tool = this.Tool;
			PopupToolBase popupTool = tool.PopupTool;
			PopupToolUIElement popupToolUIElement = this.parentElement as PopupToolUIElement;

			if ( popupTool != null && null != popupToolUIElement
				&& ( UIElementButtonStyle.Office2007RibbonButton == popupTool.ButtonStyle || UIElementButtonStyle.ScenicRibbonButton == popupTool.ButtonStyle
					|| UIElementButtonStyle.Office2010RibbonToolbarButton == popupTool.ButtonStyle || UIElementButtonStyle.Office2010RibbonButton == popupTool.ButtonStyle ) )
			{
				if (	drawParams.AppearanceData.BackColorAlpha != Alpha.Transparent 
				   )
				{
					Rectangle rect = this.Rect;

					if ( popupTool.IsLargeRibbonTool )
					{
						// The whole large button should be filled in with the background color.
						// 
						rect = popupToolUIElement.Rect;
						// Uses the parent's rect rather than this element's, so the colour covers
						// the main part of a large button as well.
						drawParams.DrawBackColor( ref drawParams.AppearanceData, rect
							, drawParams.InvalidRect, this.Enabled );
					}
					else
					{
						base.DrawBackColor( ref drawParams );
					}
				}
			}

			if ( tool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
			{
				bool drawPressedShadow = false;

				StateButtonTool stateButtonTool = tool as StateButtonTool;
				// A state button shows the shadow only when checked and displayed as a button.
				// Other popups show it when checked or open, but not as large ribbon tools.
				if ( null != stateButtonTool )
					drawPressedShadow = stateButtonTool.Checked
						&& stateButtonTool.ToolbarDisplayStyle == StateButtonToolbarDisplayStyle.Button;
				else if ( null != popupTool && ! popupTool.IsLargeRibbonTool )
					drawPressedShadow = popupTool.Checked || popupTool.IsOpen;					

				if ( drawPressedShadow )
					ButtonToolUIElement.DrawScenicRibbonPressedShadow( ref drawParams, this.Rect );
			}
		}

		#endregion //DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Draws the borders
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			UIElementButtonStyle tbs = this.Tool.ButtonStyle;
			bool isRibbonButtonStyle = UIElementButtonStyle.Office2007RibbonButton == tbs
				|| UIElementButtonStyle.WindowsVistaToolbarButton == tbs
				|| UIElementButtonStyle.ScenicRibbonButton == tbs
				|| UIElementButtonStyle.Office2010RibbonButton == tbs;

			if ( isRibbonButtonStyle )
			{
				if ( this.ShouldDrawRoundedBorders )
				{
					UIElementButtonState buttonState = this.ButtonState;
					Corners roundCorners = this.CalculateRoundCorners( );

					if ( UIElementButtonStyle.Office2007RibbonButton == tbs )
						DrawUtility.DrawOffice2007RibbonButtonBorders( ref drawParams, buttonState, 
							this.Tool.EnabledResolved, roundCorners );
					else if ( UIElementButtonStyle.ScenicRibbonButton == tbs )
					{
						if ( Utilities.IsHighContrast )
						{
							base.DrawBorders( ref drawParams );
							return;
						}
						
						DrawUtility.DrawScenicRibbonButtonBorders( ref drawParams, buttonState, roundCorners );
					}
					else if ( UIElementButtonStyle.Office2010RibbonButton == tbs )
					{
						if ( Utilities.IsHighContrast )
						{
							base.DrawBorders( ref drawParams );
							return;
						}
						
						DrawUtility.DrawOffice2010ButtonBorders( ref drawParams, buttonState, this.Tool.EnabledResolved, roundCorners );
					}
					else if ( UIElementButtonStyle.WindowsVistaToolbarButton == tbs )
						DrawUtility.DrawWindowsVistaToolbarButtonBorders( ref drawParams, roundCorners );
				}
			}
			else
			{
				base.DrawBorders( ref drawParams );
			}
		}

		#endregion // DrawBorders

		#region DrawImageBackground
		/// <summary>
		/// Draws the element's background image
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
		#endregion //DrawImageBackground

        #region InitAppearance

        /// <summary>
		/// Resolves the appearance for the element
		/// </summary>
        /// <param name="appearance">Appearance object to be populated with resolved values.</param>
        /// <param name="requestedProps">Property Flags specifying which properties to resolve</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			PopupToolBase popupTool	= (this.Tool != null) ?
				this.Tool.PopupTool : null;

			PopupToolUIElement popupToolUIElement = this.parentElement as PopupToolUIElement;

			bool drawAsActiveOverride = false;
			bool drawAsActiveOverrideFillBackground = false;
			bool drawAsActiveOverrideIsOpen = false;

			if ( null != popupTool && null != popupToolUIElement
				&& ( UIElementButtonStyle.Office2007RibbonButton == popupTool.ButtonStyle || UIElementButtonStyle.ScenicRibbonButton == popupTool.ButtonStyle
					|| UIElementButtonStyle.Office2010RibbonToolbarButton == popupTool.ButtonStyle || UIElementButtonStyle.Office2010RibbonButton == popupTool.ButtonStyle ) 
				)
			{
				if ( popupTool.IsSegmentedDropDownArrowStyle )
				{
					drawAsActiveOverrideIsOpen = popupTool.IsOpen || popupTool.IsOpening;

					if ( drawAsActiveOverrideIsOpen )
					{
						// If popup is open than treat as  active. Therefore no need to proceed any further.
						drawAsActiveOverride = true;
					}
					else
					{
						bool drawAsActiveAndParentMouseOver = popupTool.DrawAsActive
							&& popupToolUIElement.IsMouseOver;

						if ( drawAsActiveAndParentMouseOver )
						{
							// The mouse is over the arrow itself, so the normal resolution below
							// gives the hot-tracked look.
							if ( this.IsMouseOver )
							{
								drawAsActiveOverride = false;
							}
							else
							{
								// The parent is hovered but this arrow is not, which means the
								// mouse is on the main segment.
								drawAsActiveOverride = true;

								// When the mouse is over the main button rather than the down arrow,
								// fill the background so that the arrow part doesn't use the highlight.
								//
								if ( popupTool.ButtonStyle != UIElementButtonStyle.Office2010RibbonToolbarButton )
									drawAsActiveOverrideFillBackground = true;
							}
						}
						else
						{
							bool drawAsStatebuttonElementCheckedState = popupTool.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton
								&& popupTool.Checked;

							if ( drawAsStatebuttonElementCheckedState )
							{
								drawAsActiveOverride = true;
							}
						}
					}
				}
			}

			if ( drawAsActiveOverride )
			{
				if ( false == drawAsActiveOverrideFillBackground )
				{
					UIElementButtonType buttonType = UIElementButtonType.Popup;

					UIElementButtonState buttonState = this.ButtonState;
					// Any MouseOver flag is removed while the popup is open or opening, so the
					// appearance resolves as the pressed look without hot-tracking mixed in.
					if ( drawAsActiveOverrideIsOpen )
						buttonState &= ~UIElementButtonState.MouseOver;

					object context = new ToolBase.ResolveAppearanceRibbonButtonInfo( buttonType, buttonState );

					// The segmented Office 2013 hot-tracked case is left out of the active flag so
					// the arrow does not take the highlight meant for the segment under the mouse.
					// An open popup always counts as active.
					bool drawAsActiveBeforeBorderDraw = ( popupTool.DrawAsActive && ! popupToolUIElement.IsHotTrackedSegmentedOffice2013RibbonButton( ) )
						|| popupTool.IsOpen;

					popupTool.ResolveAppearance( false, ref appearance, ref requestedProps, drawAsActiveBeforeBorderDraw,
						popupTool.IsPressed, context );
				}
				else
				{
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
						 false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						if ( popupTool.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
							appearance.BackColor = ScenicRibbonColorTable.Colors.ButtonHighlightLightenColor;
						else
							appearance.BackColor = Office2007ColorTable.Colors.ButtonHighlightBorderInner;

						// Clearing the flag stops base.InitAppearance from resolving BackColor
						// again over the value set here.
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
						false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BackHatchStyle ) != 0 &&
						false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackHatchStyle ) )
					{
						appearance.BackHatchStyle = BackHatchStyle.None;
						requestedProps &= ~AppearancePropFlags.BackHatchStyle;
					}
				}
			}
			else if ( null == popupToolUIElement || ! popupToolUIElement.IsHotTrackedSegmentedOffice2013RibbonButton( ) || ! this.isMouseOver )
			{

				// The value is applied only if it was requested and not already set, so an
				// explicit appearance still wins.
				if ( ( requestedProps & AppearancePropFlags.BackColorAlpha ) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) )
				{
					// make the backcolor alpha transparent so we don't fill the background of
					// down arrow but instead we let the button element do the drawing
					//
					appearance.BackColorAlpha = Alpha.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColorAlpha;
				}
			}

			base.InitAppearance (ref appearance, ref requestedProps);
		}

        #endregion //InitAppearance

		#region OnMouseDown
		/// <summary>
		/// Notification that the mouse has been pressed down.
		/// </summary>
		/// <param name="e">Event arguments</param>
		/// <param name="adjustableArea">True if the element has SizingBorders</param>
		/// <param name="captureMouseForElement">To have a UIElement capture the mouse, set this to true and return the element from the method.</param>
		/// <returns>True if mouse down was not processed and UI should display WindowsDefaultMenu</returns>
		/// <remarks>
		/// Elements should override this method to provide mouse enabled UI capabilities.
		/// </remarks>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Let the parent popup tool element process the mouse down.
			//
			PopupToolUIElement popup = this.Parent as PopupToolUIElement;

			// Clicks on the arrow are handled by the parent popup element so the whole tool reacts
			// as one. The base handler is used only without such a parent.
			if ( popup != null )
				return popup.ForwardOnMouseDown(e, adjustableArea, ref captureMouseForElement);

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion //OnMouseDown

        #region OnMouseEnter

        // We need to maintain the state information here so that
        // the resolved style and drawing methods of the child elements
        // can take this into account. Since the parent is not a button
        // element we cannot just check the state on the buttonelement.
        //
        /// <summary>
        /// Called when the mouse enters the UIElement's area.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            // set our indicator that we're in a mouse over state
            //
            this.isMouseOver = true;

            base.OnMouseEnter();
        }

        #endregion //OnMouseEnter

        #region OnMouseLeave

        // We need to maintain the state information here so that
        // the resolved style and drawing methods of the child elements
        // can take this into account. Since the parent is not a button
        // element we cannot just check the state on the buttonelement.
        //
        /// <summary>
        /// Called when the mouse leaves the UIElement's area.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            // set our indicator that we're no longer in a mouse over state
            //
            this.isMouseOver = false;

            base.OnMouseLeave();
        }

        #endregion //OnMouseLeave

		#region Region
		/// <summary>
		/// Gets the border region for the element 
		/// </summary>
		/// <remarks>
		/// <p class="body">In the case of bordered elements this property returns the actual border region. 
		/// Otherwise it returns that element's rect as a region.</p>
		/// <p class="note">
		/// <b>Note: </b>This property gets just the border region of the element and doesn't include the interior region of the element. 
		/// For example, if the <see cref="Infragistics.Win.UIElement.BorderStyle">BorderStyle</see> is set to <i>ThreeD</i>, the 
		/// border region will only include those regions that are 3D borders. The interior region would be excluded. For regions
		/// consisting of both the border region and the interior region, use <see cref="Infragistics.Win.UIElement.RegionIncludingBorder">RegionIncludingBorder</see> 
		/// property instead.
		/// </p>
		/// </remarks>
		public override Region Region
		{
			get
			{
				Corners roundCorners = this.CalculateRoundCorners( );

				// The region follows the same rounded corners used for drawing, so hit testing and
				// painting agree.
				if ( roundCorners != Corners.None )
					return Win.DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1, roundCorners );

				return base.Region;
			}
		}
		#endregion // Region

		#endregion

		#region PositionChildElements
		/// <summary>
		/// Positions the arrow and, for large ribbon tools, the text lines.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.Rect;
			Rectangle arrowRect = new Rectangle(0,0,0,0);


			// clear the child elements
			//
			this.ChildElements.Clear();

			// Reading ArrowElement also reinitialises the arrow size from the current tool, so the
			// size used here is current.
			arrowRect.Size = this.ArrowElement.Image.Size;

			ToolBase tool = this.Tool;

			// Even if the tool's style is ribbon button and the tool is not a large ribbon tool,
			// the button line count can still be specified. In that case it doesn't get drawn but
			// still gets into the layout for the dropdown button. Therefore we need to check
			// whether it's actually a large ribbon tool because as far as large ribbon tool is
			// concerned, it can have dropdown arrow positioned to the right of the text.
			//
			bool isLargeRibboneTool = tool != null ? tool.IsLargeRibbonTool : false;

			// The tool is dereferenced here even when the line above allowed for null.
			ToolBase.LargeRibbonButtonTextInfoCache largeRibbonButtonTextInfo = tool.LargeRibbonButtonTextInfo;
			if ( ! isLargeRibboneTool || null == largeRibbonButtonTextInfo || largeRibbonButtonTextInfo.LineCount == 0 )
			{
				// Centres the arrow. For example, a 20x30 rect at (0,0) with a 7x4 arrow gives an
				// offset of (6,13).
				arrowRect.Offset( rect.Left + ( rect.Width - arrowRect.Width ) / 2,
								  rect.Top  + ( rect.Height - arrowRect.Height ) / 2 );
			}
			else
			{
				Rectangle textUIElementsContainerRect = new Rectangle( Point.Empty, largeRibbonButtonTextInfo.TotalTextSize );

				// The block holding both text lines is centred in the element. Line 1 is then
				// pinned to its top and line 2 to its bottom.
				DrawUtility.AdjustHAlign( HAlign.Center, ref textUIElementsContainerRect, rect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref textUIElementsContainerRect, rect );

				Rectangle line1Rect = new Rectangle( Point.Empty, largeRibbonButtonTextInfo.Line1Size );
				DrawUtility.AdjustHAlign( HAlign.Center, ref line1Rect, textUIElementsContainerRect );
				DrawUtility.AdjustVAlign( VAlign.Top, ref line1Rect, textUIElementsContainerRect );

				Rectangle line2Rect = new Rectangle( Point.Empty, largeRibbonButtonTextInfo.Line2Size );
				DrawUtility.AdjustHAlign( HAlign.Center, ref line2Rect, textUIElementsContainerRect );
				DrawUtility.AdjustVAlign( VAlign.Bottom, ref line2Rect, textUIElementsContainerRect );

				// With a single line the arrow is centered in the second line's area,
				// otherwise it is right aligned next to the second line's text.
				// 
				if ( 2 > largeRibbonButtonTextInfo.LineCount )
				{
					DrawUtility.AdjustHAlign( HAlign.Center, ref arrowRect, line2Rect );
					DrawUtility.AdjustVAlign( VAlign.Middle, ref arrowRect, line2Rect );
				}
				else
				{
					DrawUtility.AdjustHAlign( HAlign.Right, ref arrowRect, line2Rect );
					DrawUtility.AdjustVAlign( VAlign.Middle, ref arrowRect, line2Rect );
				}
				
				this.TextElementLine1.Text = largeRibbonButtonTextInfo.Line1;
				this.TextElementLine1.Rect = line1Rect;
				this.ChildElements.Add( this.TextElementLine1 );

				// The second text element is added only for exactly two lines, so a single-line
				// caption never shows stale line 2 text.
				if ( 2 == largeRibbonButtonTextInfo.LineCount )
				{
					this.TextElementLine2.Text = largeRibbonButtonTextInfo.Line2;
					this.TextElementLine2.Rect = line2Rect;
					this.ChildElements.Add( this.TextElementLine2 );
				}
			}

			// The arrow is added last, so it comes after the text in the child order.
			this.ArrowElement.Rect = arrowRect;

			this.ChildElements.Add( this.ArrowElement );
		}
		#endregion //PositionChildElements

        #region Properties

		#region ButtonState

		// Utility property to return the check/open state
		//
		private UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState state = 0;

				PopupToolBase popupTool = this.Tool.PopupTool;

				if ( null != popupTool )
				{
					// the control container will be displayed open if 
					// either it is truly open or we're in the process
					// of opening or closing it
					//
					if ( popupTool.IsOpen || popupTool.IsOpening || popupTool.Checked )
						state |= UIElementButtonState.Checked;

					// Must take DrawAsActive into account.
					// 
					else if ( popupTool.DrawAsActive )
						state |= UIElementButtonState.MouseOver;
				}
			
				return state;
			}
		}
		#endregion // ButtonState

		#region Tool
		/// <summary>
		/// Returns the <b>Tool</b> that this element represents
		/// </summary>
		public ToolBase Tool
		{
			get { return this.PrimaryContext as ToolBase; }
		}
		#endregion //Tool

		#region ToolbarsManager
		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> associated with this element.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.Tool.ToolbarsManager; }
		}
		#endregion //ToolbarsManager

		#region ArrowElement
		
		internal ArrowUIElement ArrowElement
		{
			get
			{
				ArrowUIElement.ArrowSize size;

				if(this.Tool.PopupTool != null)
					size = this.Tool.PopupTool.ArrowSize;
				else if(this.Tool.UseLargeImagesOnToolbarResolved)
					size = ArrowUIElement.ArrowSize.ExtraLarge;				
				else
					size = ArrowUIElement.ArrowSize.Small;

				// The element is created once, then reinitialised on each read so a change of
				// arrow size on the popup tool takes effect.
				if(arrowElement == null)
					arrowElement = new ArrowUIElement(this, this.Tool.ToolbarsManager, ArrowUIElement.ArrowOrientation.Down, size);
				else
				{
					arrowElement.Initialize(ArrowUIElement.ArrowOrientation.Down, size);
				}

				return arrowElement;
			}
		}
		#endregion //ArrowElement

		#region IsMouseOver

		// Indicates whether we're in a mouse over state
		//
		internal bool IsMouseOver
		{
			get
			{
				return this.isMouseOver;
			}
		}
		#endregion //IsMouseOver
		
		#region TextElement

		private TextUIElement TextElementLine1
		{
			get
			{
				if ( null == this.textElementLine1 )
				{
					// Created once with empty text. The text is set in PositionChildElements on
					// each layout, and the ribbon-group and hotkey settings are taken when it is
					// created.
					this.textElementLine1 = new TextUIElement( this, (string)null );
					this.textElementLine1.ShouldUseTypographicFormatString = this.Tool.OwnerIsRibbonGroup;
					this.textElementLine1.HotkeyPrefix = this.Tool.HotkeyPrefix;
                    this.textElementLine1.MultiLine = true;

                }

				return this.textElementLine1;
			}
		}

		private TextUIElement TextElementLine2
		{
			get
			{
				if ( null == this.textElementLine2 )
				{
					this.textElementLine2 = new TextUIElement( this, (string)null );
					this.textElementLine2.ShouldUseTypographicFormatString = this.Tool.OwnerIsRibbonGroup;
					// Line 2 is left aligned within its rect, while line 1 keeps the default
					// alignment.
					this.textElementLine2.TextHAlign = HAlign.Left;
					this.textElementLine2.HotkeyPrefix = this.Tool.HotkeyPrefix;
					this.textElementLine2.MultiLine = true;
                }

				return this.textElementLine2;
			}
		}

		#endregion // TextElement

		#region ShouldDrawRoundedBorders

		internal bool ShouldDrawRoundedBorders
		{
			get
			{
				ToolBase tool = this.Tool;

				if ( null == tool )
					return false;

				switch ( tool.ButtonStyle )
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.WindowsVistaToolbarButton:
					case UIElementButtonStyle.ScenicRibbonButton:
					case UIElementButtonStyle.Office2010RibbonButton:
						break;
					default:
						return false;
				}

				PopupToolBase popupTool = this.Tool.PopupTool;

				if ( null == popupTool )
					return false;

				if ( ! popupTool.IsSegmentedDropDownArrowStyle )
					return false;

				// Rounded borders show only when the segmented arrow is visibly highlighted:
				// active, checked, open or opening.
				if ( tool.DrawAsActive || popupTool.Checked || popupTool.IsOpen || popupTool.IsOpening )
					return true;

				return false;
			}
		}

		#endregion // ShouldDrawRoundedBorders

		#endregion

		#region Methods

		#region InitializeElement
		internal void InitializeElement( ToolBase tool )
		{
			this.PrimaryContext = tool;
		}
		#endregion //InitializeElement

		#region CalculateRoundCorners

		private Corners CalculateRoundCorners( )
		{
			// Returns None whenever rounded borders are off, so ClipSelf and Region fall back to
			// the base behaviour in that case.
			if ( ! this.ShouldDrawRoundedBorders )
				return Corners.None;

			PopupToolBase popupTool = this.Tool.PopupTool;
			Corners corners = Corners.None;
			bool isRightmostOrLastToolInToolbar = false;

			// Any ancestor group counts here, unlike GetRibbonButtonGroupUIElement, which looks
			// only at the parent and grandparent.
			RibbonButtonGroupUIElement ribbonButtonGroupUIElem = this.GetAncestor( typeof( RibbonButtonGroupUIElement ) ) as RibbonButtonGroupUIElement;

			if ( null == ribbonButtonGroupUIElem )
			{
				// A large ribbon tool has its arrow below the main part, so only the bottom
				// corners are rounded.
				if ( Tool.PopupTool.IsLargeRibbonTool )
					return Corners.Bottom;

				// Outside a button group, the Scenic and Office 2010 ribbon styles keep square
				// corners; the other rounded styles round the right side, where the arrow ends the
				// button.
				if ( UIElementButtonStyle.ScenicRibbonButton == Tool.ButtonStyle
					|| UIElementButtonStyle.Office2010RibbonButton == Tool.ButtonStyle )
				{
					return Corners.None;
				}

				return Corners.Right;
			}

			corners = Corners.None;
			// The arrow counts as last in its button group only when its right edge equals the
			// group's right edge exactly; an offset of even one pixel fails the test.
			isRightmostOrLastToolInToolbar = this.Rect.Right == ribbonButtonGroupUIElem.Rect.Right;

			if ( isRightmostOrLastToolInToolbar )
			{
				if ( null == popupTool )
					corners |= Corners.Right;
			}

			return corners;
		}

		#endregion // CalculateRoundCorners

        #endregion

    }
}
