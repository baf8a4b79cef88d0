using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{	
	#region RibbonPagerButtonUIElement
	/// <summary>
	/// The scroll button used by the pager area.
	/// </summary>
	public class RibbonPagerButtonUIElement : ScrollButtonUIElement
	{
		#region Private Vars

		private ArrowUIElement arrowElement;

		#endregion // Private Vars

		#region Constructor
		/// <summary>
		/// Always created as the left scroll button with a 150 ms initial delay and 500 ms repeat;
		/// which way it actually points comes from the pager area's GetArrowOrientation, not from
		/// this ScrollButton value.
		/// </summary>
		internal RibbonPagerButtonUIElement(RibbonPagerAreaUIElement parent)
			: base(parent, ScrollButton.Left, 150, 500)
		{
		} 
		#endregion // Constructor

		#region Base Class Overrides

		#region ButtonClick

		/// <summary>
		/// Invoked when the button is clicked.
		/// </summary>
		protected override bool ButtonClick()
		{
			( (RibbonPagerAreaUIElement)this.parentElement ).ProcessScrollButtonClick( this );

			// Returning true reports the click as handled; the scroll itself is done by the pager
			// area, which decides direction from which of its buttons this is.
			return true;
		}

		#endregion // ButtonClick

		#region ButtonStyle

		/// <summary>
		/// Gets the button's style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// The ribbon is looked up through the element context and can be null while the
				// element is not yet hosted, so the style falls back to the base class.
				Ribbon ribbon = this.Ribbon;

				return null != ribbon
					? ribbon.Metrics.PagerButtonStyle
					: base.ButtonStyle;
			}
		} 
		#endregion // ButtonStyle

		#region ClipSelf

		// We have to explicitly clip the borders in the case of rounded border styles.
		// 
		/// <summary>
		/// Returns true if the element needs to have its drawing clipped to its owned space. For performance reasons
		/// you should override this default behavior to return true if you don't expect the element to paint outside of 
		/// its rect.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Clipping is only needed when the pager area uses a rounded border style, because
				// those borders would otherwise paint past the rectangle's corners.
				return DrawUtility.IsRoundedBorderStyle( this.PagerArea.BorderStyleRegion );
			}
		} 

		#endregion // ClipSelf

		#region DrawBorders

		/// <summary>
		/// Called to draw the borders of the element.
		/// </summary>
		/// <param name="drawParams">Parameters to use when drawing, normally retrieved by calling GetDrawParams</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Only the Office 2007 style gets the custom border: a vertical gradient outer line
			// from BorderColor to BorderColor2 plus an inner line in BorderColor3DBase, with
			// corners chosen per button by the pager area.
			if ( this.ButtonStyle == UIElementButtonStyle.Office2007RibbonScrollButton )
			{
				AppearanceData appData = drawParams.AppearanceData;
				UIElementBorderStyle borderStyle = this.PagerArea.BorderStyleRegion;
				Corners corners = this.PagerArea.GetButtonCorners( this );				

				Border3DSide sides = Border3DSide.All;

				// The two 3D pens share one gradient brush; all three GDI objects are disposed
				// when the draw call returns.
				using ( LinearGradientBrush lgb = new LinearGradientBrush( this.Rect, appData.BorderColor, appData.BorderColor2, LinearGradientMode.Vertical ) )
				using ( Pen border3dPen = new Pen( lgb ) )
				using ( Pen borderPen = new Pen( appData.BorderColor3DBase ) )
					drawParams.DrawBorders( borderStyle, sides, corners, border3dPen, border3dPen, borderPen, borderPen, this.Rect, drawParams.InvalidRect );
			}
			else
			{				
				// Every other button style uses the ordinary scroll button borders.
				base.DrawBorders( ref drawParams );
			}
		}

		#endregion // DrawBorders

		#region DrawForeground

		/// <summary>
		/// Called to draw the foreground part of the element.
		/// </summary>
		/// <param name="drawParams">Parameters to use when drawing</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
		} 
		#endregion // DrawForeground

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for the button element.
		/// </summary>
		/// <param name="appearanceData">AppearanceStruct to initialize with the desired values</param>
		/// <param name="requestedProps">An AppPropertyFlags enum specifying which properties of the appearance are actually being requested</param>
		protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			// Mouse state is read once so the role resolution and the colour switch below see the
			// same pressed and hot-tracked values.
			bool isMouseDown = base.IsMouseDown;
			bool isMouseOver = base.IsMouseOver;

			// Role appearances are applied only when the style resolution order uses the
			// application style before or after the control's own settings.
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.ToolbarsManager );
			// The role is null when there is no toolbars manager or the arrow is neither left nor
			// right; the style then comes only from the hard-coded colours below.
			UIRole role = this.UIRole;
			if ( null != role )
			{
				// Most pressed. MouseDown takes precendce over MouseOver state.
				if ( isMouseDown )
				{
					// Pressed is resolved first so its values win; later states fill in only
					// properties still left in requestedProps.
					if ( order.UseStyleBefore || order.UseStyleAfter )
						role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Pressed );
				}


				// Next is MouseOver.
				if ( isMouseOver )
				{
					if ( order.UseStyleBefore || order.UseStyleAfter )
						role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.MouseOver );
				}


				// Lastly check the role's state.
				if ( order.UseStyleBefore || order.UseStyleAfter )
					role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );
			}


			// Each case below sets a property only if it was requested and not already set by the
			// role, then clears its flag so the base class does not overwrite it.
			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			switch (buttonStyle)
			{
				case UIElementButtonStyle.ScenicRibbonPagerButtonDarkGlassEx:
					// In the dark glass style the dark gradient colour goes in BackColor and the
					// light one in BackColor2.
					if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) && ! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						if ( isMouseDown )
							appearanceData.BackColor = ScenicRibbonColorTable.Colors.PagerButtonPressedGradientDark;
						else if ( isMouseOver )
							appearanceData.BackColor = ScenicRibbonColorTable.Colors.PagerButtonHotTrackedGradientDark;
						else
							appearanceData.BackColor = ScenicRibbonColorTable.Colors.PagerButtonGradientDark;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						if ( isMouseDown )
							appearanceData.BackColor2 = ScenicRibbonColorTable.Colors.PagerButtonPressedGradientLight;
						else if ( isMouseOver )
							appearanceData.BackColor2 = ScenicRibbonColorTable.Colors.PagerButtonHotTrackedGradientLight;
						else
							appearanceData.BackColor2 = ScenicRibbonColorTable.Colors.PagerButtonGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						// The glass gradient needs both colours, so BackColor2 must stay set
						// whenever this style is used.
						appearanceData.BackGradientStyle = GradientStyle.PostBlackMaterialGlass;

						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) && ! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						if ( isMouseDown )
							appearanceData.BorderColor = ScenicRibbonColorTable.Colors.PagerButtonPressedBorderColor;
						else if ( isMouseOver )
							appearanceData.BorderColor = ScenicRibbonColorTable.Colors.PagerButtonHotTrackedBorderColor;
						else
							appearanceData.BorderColor = ScenicRibbonColorTable.Colors.PagerButtonBorderColor;

						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					break;

				case UIElementButtonStyle.Office2010RibbonScrollButton:
					{
						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							// In the Office 2010 style the pressed and hot-tracked states put the
							// light colour first, the reverse of the normal state, so the vertical
							// gradient flips on interaction.
							if ( isMouseDown )
								appearanceData.BackColor = Office2010ColorTable.Colors.PagerButtonPressedGradientLight;
							else if ( isMouseOver )
								appearanceData.BackColor = Office2010ColorTable.Colors.PagerButtonHotTrackedGradientLight;
							else
								appearanceData.BackColor = Office2010ColorTable.Colors.PagerButtonGradientDark;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							if ( isMouseDown )
								appearanceData.BackColor2 = Office2010ColorTable.Colors.PagerButtonPressedGradientDark;
							else if ( isMouseOver )
								appearanceData.BackColor2 = Office2010ColorTable.Colors.PagerButtonHotTrackedGradientDark;
							else
								appearanceData.BackColor2 = Office2010ColorTable.Colors.PagerButtonGradientLight;

							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearanceData.BackGradientStyle = GradientStyle.Vertical;

							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							if ( isMouseDown )
								appearanceData.BorderColor = Office2010ColorTable.Colors.PagerButtonPressedBorderColor;
							else if ( isMouseOver )
								appearanceData.BorderColor = Office2010ColorTable.Colors.PagerButtonHotTrackedBorderColor;
							else
								appearanceData.BorderColor = Office2010ColorTable.Colors.PagerButtonBorderColor;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					}
					break;

				case UIElementButtonStyle.Office2013RibbonScrollButton:
				{
                    // The Office 2013 style is flat: no BackColor2 is set and the gradient style
                    // is None, so only BackColor shows.
                    if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                    {
                        if ( isMouseDown )
                            appearanceData.BackColor = Office2013ColorTable.Colors.PagerButtonPressedGradientLight;   
                        else if ( isMouseOver )
                            appearanceData.BackColor = Office2013ColorTable.Colors.PagerButtonHotTrackedGradientLight; 
                        else
                            appearanceData.BackColor = Office2013ColorTable.Colors.PagerButtonGradientDark; 

                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
                    {
                        appearanceData.BackGradientStyle = GradientStyle.None; 

                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
                    { 
                        if ( isMouseDown )
                            appearanceData.BorderColor = Office2013ColorTable.Colors.PagerButtonPressedBorderColor;
                        else if ( isMouseOver )
                            appearanceData.BorderColor = Office2013ColorTable.Colors.PagerButtonHotTrackedBorderColor;
                        else
                            appearanceData.BorderColor = Office2013ColorTable.Colors.PagerButtonBorderColor; 

                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
				}
					break;

				case UIElementButtonStyle.Office2007RibbonScrollButton:
                    {
                        // Office 2007 also fills BorderColor2 and BorderColor3DBase, which its
                        // DrawBorders override uses for the gradient outer border and the inner
                        // border.
                        if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) && ! appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                        {
                            if ( isMouseDown )
                                appearanceData.BackColor = Office2007ColorTable.Colors.PagerButtonPressedGradientDark;
                            else if ( isMouseOver )
                                appearanceData.BackColor = Office2007ColorTable.Colors.PagerButtonHotTrackedGradientDark;
                            else
                                appearanceData.BackColor = Office2007ColorTable.Colors.PagerButtonGradientDark;

                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
                        {
                            if ( isMouseDown )
                                appearanceData.BackColor2 = Office2007ColorTable.Colors.PagerButtonPressedGradientLight;
                            else if ( isMouseOver )
                                appearanceData.BackColor2 = Office2007ColorTable.Colors.PagerButtonHotTrackedGradientLight;
                            else
                                appearanceData.BackColor2 = Office2007ColorTable.Colors.PagerButtonGradientLight;

                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }

                        if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
                        {
                            appearanceData.BackGradientStyle = GradientStyle.VerticalBump;

                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }

                        if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
                        {
                            if ( isMouseDown )
                                appearanceData.BorderColor = Office2007ColorTable.Colors.PagerButtonPressedBorderColor;
                            else if ( isMouseOver )
                                appearanceData.BorderColor = Office2007ColorTable.Colors.PagerButtonHotTrackedBorderColor;
                            else
                                appearanceData.BorderColor = Office2007ColorTable.Colors.PagerButtonBorderColor;

                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }

                        if ( 0 != ( AppearancePropFlags.BorderColor2 & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
                        {
                            if ( isMouseDown )
                                appearanceData.BorderColor2 = Office2007ColorTable.Colors.PagerButtonPressedBorderColor2;
                            else if ( isMouseOver )
                                appearanceData.BorderColor2 = Office2007ColorTable.Colors.PagerButtonHotTrackedBorderColor2;
                            else
                                appearanceData.BorderColor2 = Office2007ColorTable.Colors.PagerButtonBorderColor2;

                            requestedProps &= ~AppearancePropFlags.BorderColor2;
                        }

                        if ( 0 != ( AppearancePropFlags.BorderColor3DBase & requestedProps ) && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
                        {
                            if ( isMouseDown )
                                appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.PagerButtonPressedBorderInner;
                            else if ( isMouseOver )
                                appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.PagerButtonHotTrackedBorderInner;
                            else
                                appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.PagerButtonBorderInner;

                            requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
                        }
                    }
                    break;
				// These styles, and any not listed, get no colours here and rely on the role and
				// the base class.
				case UIElementButtonStyle.ScenicRibbonPagerButtonDarkGlass:
				case UIElementButtonStyle.VisualStudio2010ScrollButtonAlt:
				default:
					break;
			}

			// The base class runs after the style-specific defaults so it only supplies properties
			// still requested.
			base.InitAppearance( ref appearanceData, ref requestedProps );

			// The themed background is made fully transparent; the XOR clears the flag because the
			// test just above proved it is set.
			if ( 0 != ( AppearancePropFlags.ThemedElementAlpha & requestedProps ) )
			{
				appearanceData.ThemedElementAlpha = Alpha.Transparent;
				requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
			}
		} 
		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Allows you to add child elements when the element is being positioned. This method is called every time the 
		/// element is being positioned such as when its Rect property is set or RefreshRect method is called. Note that 
		/// it's typical for ButtonElements not to have any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The arrow is the only child; clearing first keeps it from being added twice on
			// repeated positioning.
			this.ChildElements.Clear();

			Rectangle rect = this.rectValue;            

			// And draw the arrow. Center the arrow on the button.
			Rectangle arrowRect = new Rectangle( Point.Empty, this.ArrowElement.Image.Size );
			// Centres the arrow image; e.g. a 20x30 button with a 6x8 arrow gives an offset of (7,
			// 11) from the top-left.
			arrowRect.Offset( rect.Left + ( rect.Width - arrowRect.Width ) / 2, 
				rect.Top + ( rect.Height - arrowRect.Height ) / 2 );
			// Orientation is set on every layout because the pager area decides it per button; the
			// arrow is always drawn small.
			this.ArrowElement.Initialize( this.PagerArea.GetArrowOrientation( this ), ArrowUIElement.ArrowSize.Small );
			this.ArrowElement.Rect = arrowRect;

			this.ChildElements.Add( this.ArrowElement );
		}

		#endregion // PositionChildElements 

		#endregion // Base Class Overrides

		#region Properties

		#region ArrowElement

		private ArrowUIElement ArrowElement
		{
			get
			{
				// Created lazily, once per button; its starting orientation is replaced in
				// PositionChildElements.
				if ( null == this.arrowElement )
				{
					UltraToolbarsManager tbsMgr = this.ToolbarsManager;
					this.arrowElement = new ArrowUIElement( this, tbsMgr, ArrowUIElement.ArrowOrientation.Left, ArrowUIElement.ArrowSize.Small );
				}

				return this.arrowElement;
			}
		} 

		#endregion // ArrowElement

		#region PagerArea

		/// <summary>
		/// The constructor only accepts a pager area as parent, so this cast relies on the parent
		/// never being replaced by another element type.
		/// </summary>
		private RibbonPagerAreaUIElement PagerArea
		{
			get { return (RibbonPagerAreaUIElement)this.parentElement; }
		}

		#endregion // PagerArea

		#region Ribbon

		private Ribbon Ribbon
		{
			get { return this.GetContext( typeof( Ribbon ) ) as Ribbon; }
		}

		#endregion // Ribbon

		#region ToolbarsManager

		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				return null == ribbon ? null : ribbon.ToolbarsManager;
			}
		} 

		#endregion // ToolbarsManager

		#endregion

		#region Region

		/// <summary>
		/// Hit testing and painting follow the same rounded shape and per-button corners that
		/// DrawBorders uses.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				// Show the rounded border styles/region if the border style is one of the rounded border styles.
				// 
				return DrawUtility.CreateBorderRegion( this.Rect, this.PagerArea.BorderStyleRegion,
					this.PagerArea.GetButtonCorners( this ) );
			}
		}
		#endregion Region

		#region UIRole

		/// <summary>
		/// Returns the UIRole object associated with this toolbar item. This is the UIRole object that's used to 
		/// resolve the appearance of the element. Default implementation returns null.
		/// </summary>
		/// <value>An instance of <see cref="Infragistics.Win.AppStyling.UIRole"/> object or null if there isn't one.</value>
		/// <seealso cref="Infragistics.Win.AppStyling.UIRole"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tbsMgr = this.ToolbarsManager;
				if ( null == tbsMgr )
					return null;

				// Only left and right arrows have pager button roles; any other orientation
				// resolves no role.
				switch ( this.PagerArea.GetArrowOrientation( this ) )
				{
					case ArrowUIElement.ArrowOrientation.Left:
						return StyleUtils.GetRole( tbsMgr, StyleUtils.Role.RibbonPagerButtonLeft );
					case ArrowUIElement.ArrowOrientation.Right:
						return StyleUtils.GetRole( tbsMgr, StyleUtils.Role.RibbonPagerButtonRight );
					default:
						return null;
				}
			}
		}

		#endregion // UIRole

		#region UIAutomationProvider

		/// <summary>
		/// IRawElementProviderSimple provider for the ribbon pager button element.
		/// </summary>        
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            // The orientation is captured when the provider is created, so its name and id stay
            // fixed even if the button's orientation later changes.
            return new RibbonPagerButtonUIElementUiaProviderStub( this, this.PagerArea.GetArrowOrientation( this ) ).Provider;
        }

		// We need to prevent Windows Forms from treating these pager buttons are AxIT buttons.
		#region IsUiaElement

		/// <summary>
		/// Returns a boolean flag indicating whether this UI element is a standard Microsoft Windows UI Automation element.
		/// </summary>
		/// <value>True if this element is a standard UI Automation element.</value>
		/// <remarks>
		/// <para class="body">
		/// Note that returning true here simply means that this UIElement is a standard element that is recognized by 
		/// Microsoft Windows UI Automation, but it does not automatically assume that this element needs a UI Automation 
		/// provider implementation. If an approrpriate provider implementation is available among the .UIAutomation 
		/// assembly provider stub implemenations the framework will use that. For elements for which UI Automation stub 
		/// implementation does not exist and for which you need to provide providers you will need to return a custom 
		/// UIAutomation stub via CreateUIAutomationProvider method.
		/// </para>
		/// </remarks>
        public override bool IsUiaElement
		{
			// Always true so the button is exposed through UI Automation via the custom provider
			// rather than as a plain Windows Forms button.
			get { return true; }
		}
		#endregion // IsUiaElement

		#region RibbonPagerButtonUIElementUiaProviderStub

		/// <summary>
		/// The UIAutomation provider for this UIElement derived class.
		/// </summary>
		public class RibbonPagerButtonUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
		{
			#region Member Vars

            private ArrowUIElement.ArrowOrientation orientation = ArrowUIElement.ArrowOrientation.Left;

            #endregion Member Vars

			#region Constructor
            internal RibbonPagerButtonUIElementUiaProviderStub( UIElement ribbonPagerButtonUIElement,
                                                                ArrowUIElement.ArrowOrientation orientation )
				: base( ribbonPagerButtonUIElement )
			{
                this.orientation = orientation;
			}
			#endregion // Constructor

			#region Base Class Overrides

            #region CreateAutomationId

            /// <summary>
            /// Returns the automation Id of the managed UIElement. Override
            /// this method to provide an Id that can be used by accessibility clients
            /// to find their elements.
            /// </summary>
            /// <remarks>By default, if the managed UIElement is a UIButtonElement
            /// or it is a child of the UIButtonElement then this method returns the button's
            /// text</remarks>
            protected override string CreateAutomationId()
            {
                // The id and name are the same text built from the orientation, e.g. "Scroll Left"
                // or "Scroll Right".
                return string.Format( "Scroll {0}", this.orientation.ToString() );                
            }

            #endregion //CreateAutomationId

            #region GetControlType

            /// <summary>
            /// Returns the type of the control that this object exposes.
            /// </summary>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }
            #endregion // GetControlType

            #region GetDefaultName

            /// <summary>
            /// Returns the name of the managed UIElement.
            /// </summary>
            protected internal override string GetDefaultName()
            {
                return string.Format( "Scroll {0}", this.orientation.ToString() );
            }

            #endregion // GetDefaultName

			#region GetIsKeyboardFocusable
			// Since we are telling Windows forms that these buttons are not pure Winforms buttons, we need to specifiy
			// how they should behave. Neither of these buttons can take focus.
			/// <summary>
			/// Indicates whether the UI element can receive the keyboard focus.
			/// </summary>
			/// <returns>True if the element can receive keyboard focus.</returns>
			protected override bool GetIsKeyboardFocusable()
			{
				// Pager buttons are reached by mouse only and never take keyboard focus.
				return false;
			}
			#endregion // GetIsKeyboardFocusable

			#endregion // Base Class Overrides
        
            #region RibbonPagerButtonUIElement

            internal RibbonPagerButtonUIElement RibbonPagerButtonUIElement
            {
                get { return this.UIElement as RibbonPagerButtonUIElement; }
            }

            #endregion // RibbonPagerButtonUIElement

			#region Ribbon

            private Ribbon Ribbon
			{
                get { return null != this.UIElement ? this.UIElement.GetContext( typeof( Ribbon ) ) as Ribbon : null; }
			}
			#endregion // Ribbon
		}
		#endregion // RibbonPagerButtonUIElementUiaProviderStub

		#endregion // UIAutomationProvider
	} 
	#endregion // RibbonPagerButtonUIElement
}
