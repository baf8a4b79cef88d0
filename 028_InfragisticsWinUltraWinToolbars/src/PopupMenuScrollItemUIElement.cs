/*
 * Acts as a scroll item at the top or bottom of a popup menu that scrolls the menu while the mouse
 * is over it. The mouse handlers record hover and press state, and InitAppearance uses that state
 * to pick colors for each resolved toolbar style. Mouse enter starts a scroll through MenuAgent,
 * or changes the direction of one already running, and mouse leave sets the direction back to
 * none. The stored scrollDirection is set by the constructor or InitializeElement. UIRole,
 * GetImageElement and OnMouseEnter all read it, so changing it changes the role, the arrow and the
 * scroll request together.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win;
	using Infragistics.Win.AppStyling;
	

	#region PopupMenuScrollItemUIElement Class

	/// <summary>
	/// A ui element for an scroll item in a popup menu.
	/// </summary>
	public class PopupMenuScrollItemUIElement : PopupMenuSpecialItemUIElement
	{
		#region Private Members
 
		/// <summary>
		/// Direction handed to MenuAgent when the mouse enters. It also selects the style role and
		/// the arrow orientation, and InitializeElement can replace it on an existing element.
		/// </summary>
		private ScrollDirection													scrollDirection;
		/// <summary>
		/// True from OnMouseEnter until OnMouseLeave; InitAppearance uses it to choose hot-tracked
		/// colors over normal ones.
		/// </summary>
		private bool															isHotTracked;
		/// <summary>
		/// Set in OnMouseDown and cleared only in OnMouseUp. It is read only inside the hot-tracked
		/// branches of ScenicRibbon, Office2010 and Office2013, so Office2007 never shows a pressed
		/// look.
		/// </summary>
		private bool															isMouseDown;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Required</param>
		/// <param name="scrollDirection">Required</param>
		internal PopupMenuScrollItemUIElement( UIElement parent, ScrollDirection scrollDirection )
			: base ( parent )
		{
			this.scrollDirection = scrollDirection;
		}

		#endregion //Constructor

		#region Base Overrides

		#region BorderStyle

		/// <summary>
		/// Gets/returns the border style for this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			// Returns Rounded1 for the four styles listed below. Any other style, or a null
			// manager, falls back to the base border style.
			get
			{
				if ( null != this.ToolbarsManager )
				{
					switch ( this.ToolbarsManager.StyleResolved )
					{
						case ToolbarStyle.Office2007:
						case ToolbarStyle.ScenicRibbon:
						case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
							return UIElementBorderStyle.Rounded1;
					}
				}

				return base.BorderStyle;
			}
		}

		#endregion //BorderStyle

		#region DrawIconArea

		/// <summary>
		/// Returns false for every instance, whatever the style or state.
		/// </summary>
		internal override bool DrawIconArea
		{
			get
			{
				return false;
			}
		}

		#endregion //DrawIconArea

		#region InitAppearance

		/// <summary>
		/// Initializes the <see cref="AppearanceData"/> with information from elements property.
		/// </summary>
		/// <param name="appearance">Structure to be color resolved</param>
		/// <param name="requestedProps">One or more of the AppearancePropFlags identifying the requested properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			#region Nexus
			// For each requested flag this handles, the flag is cleared from requestedProps and
			// the value assigned, so the base call below will not resolve that property again.
			// With a null manager, nothing is set here and all flags go to the base.
			if ( null != this.ToolbarsManager )
			{
				switch ( this.ToolbarsManager.StyleResolved )
				{
					case ToolbarStyle.Office2007:
						// Office2007 has no pressed variant. When hot-tracked it puts the dark
						// color in BackColor and the light one in BackColor2, the reverse of the
						// normal state.
						if ( this.isHotTracked )
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor; 
								appearance.BackColor = Office2007ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientDark;
							}

							if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor2; 
								appearance.BackColor2 = Office2007ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientLight;
							}

							if ( ( requestedProps &  AppearancePropFlags.BackGradientStyle ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								// A member of the Office2007-specific gradient enum is cast into
								// GradientStyle so that it fits the shared appearance field.
								appearance.BackGradientStyle = (GradientStyle)Office2007GradientStyle.PopupMenuItemHotTracked;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BorderColor; 
								appearance.BorderColor = Office2007ColorTable.Colors.PopupMenuScrollItemHotTrackedBorder;
							}
						}
						else
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor; 
								appearance.BackColor = Office2007ColorTable.Colors.PopupMenuScrollItemGradientLight;
							}

							if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor2; 
								appearance.BackColor2 = Office2007ColorTable.Colors.PopupMenuScrollItemGradientDark;
							}

							if ( ( requestedProps &  AppearancePropFlags.BackGradientStyle ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
								appearance.BackGradientStyle = GradientStyle.Vertical;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BorderColor; 									
								appearance.BorderColor = Office2007ColorTable.Colors.PopupMenuScrollItemBorder;
							}
						}
						break;
					
					case ToolbarStyle.ScenicRibbon:
						if ( this.isHotTracked )
						{
							// Pressed colors need both flags. If the button is still down but the
							// mouse has left, isHotTracked is false and the normal colors below
							// are used.
							if ( this.isMouseDown )
							{
								if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor; 
									appearance.BackColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemPressedGradientDark;
								}

								if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor2; 
									appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupMenuScrollItemPressedGradientLight;
								}

								if ( ( requestedProps &  AppearancePropFlags.BorderColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BorderColor; 
									appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemPressedBorder;
								}
							}
							else
							{								
								if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor; 
									appearance.BackColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemHotTrackedGradientDark;
								}

								if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor2; 
									appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupMenuScrollItemHotTrackedGradientLight;
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BorderColor; 
									appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemHotTrackedBorder;
								}
							}
						}
						else
						{
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor; 
								appearance.BackColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemGradientDark;
							}

							if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor2; 
								appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupMenuScrollItemGradientLight;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BorderColor; 									
								appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuScrollItemBorder;
							}
						}

						// The gradient style is resolved after the state branches, so ScenicRibbon
						// uses the same gradient in the normal, hot-tracked and pressed states.
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							appearance.BackGradientStyle = (GradientStyle)ScenicRibbonGradientStyle.PopupMenuItemHotTracked;
						}
						break;

					case ToolbarStyle.Office2010:
						if ( this.isHotTracked )
						{
							if ( this.isMouseDown )
							{
								if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor; 
									appearance.BackColor = Office2010ColorTable.Colors.PopupMenuScrollItemPressedGradientDark;
								}

								if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor2; 
									appearance.BackColor2 = Office2010ColorTable.Colors.PopupMenuScrollItemPressedGradientLight;
								}

								if ( ( requestedProps &  AppearancePropFlags.BorderColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BorderColor; 
									appearance.BorderColor = Office2010ColorTable.Colors.PopupMenuScrollItemPressedBorder;
								}
							}
							else
							{								
								if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor; 
									appearance.BackColor = Office2010ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientDark;
								}

								if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor2; 
									appearance.BackColor2 = Office2010ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientLight;
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BorderColor; 
									appearance.BorderColor = Office2010ColorTable.Colors.PopupMenuScrollItemHotTrackedBorder;
								}
							}
						}
						else
						{								
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor; 
								appearance.BackColor = Office2010ColorTable.Colors.PopupMenuScrollItemGradientDark;
							}

							if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor2; 
								appearance.BackColor2 = Office2010ColorTable.Colors.PopupMenuScrollItemGradientLight;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BorderColor; 
								appearance.BorderColor = Office2010ColorTable.Colors.PopupMenuScrollItemBorder;
							}
						}

						// Office2010 uses a vertical gradient in every state; only the colors
						// differ by state.
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							appearance.BackGradientStyle = GradientStyle.Vertical;
						}
						break;
					case ToolbarStyle.Office2013:
						if ( this.isHotTracked )
						{
							if ( this.isMouseDown )
							{
								if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor; 
									appearance.BackColor = Office2013ColorTable.Colors.PopupMenuScrollItemPressedGradientDark;
								}

								if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor2; 
									appearance.BackColor2 = Office2013ColorTable.Colors.PopupMenuScrollItemPressedGradientLight;
								}

								if ( ( requestedProps &  AppearancePropFlags.BorderColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BorderColor; 
									appearance.BorderColor = Office2013ColorTable.Colors.PopupMenuScrollItemPressedBorder;
								}
							}
							else
							{								
								if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor; 
									appearance.BackColor = Office2013ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientDark;
								}

								if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BackColor2; 
									appearance.BackColor2 = Office2013ColorTable.Colors.PopupMenuScrollItemHotTrackedGradientLight;
								}

								if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
								{
									requestedProps &= ~AppearancePropFlags.BorderColor; 
									appearance.BorderColor = Office2013ColorTable.Colors.PopupMenuScrollItemHotTrackedBorder;
								}
							}
						}
						else
						{								
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor; 
								appearance.BackColor = Office2013ColorTable.Colors.PopupMenuScrollItemGradientDark;
							}

							if ( ( requestedProps &  AppearancePropFlags.BackColor2 ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BackColor2; 
								appearance.BackColor2 = Office2013ColorTable.Colors.PopupMenuScrollItemGradientLight;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
								requestedProps &= ~AppearancePropFlags.BorderColor; 
								appearance.BorderColor = Office2013ColorTable.Colors.PopupMenuScrollItemBorder;
							}
						}

						// As with Office2010, the gradient style is independent of hover and press
						// state.
						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							appearance.BackGradientStyle = GradientStyle.Vertical;
						}
						break;
				}
			}

			// The base is skipped only when every requested flag was handled above. For example,
			// GetImageElement asks for BackColor and ForeColor, and no branch handles ForeColor,
			// so that request still reaches the base.
			if ( requestedProps == 0 )
				return;
			#endregion //Nexus

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion	//InitAppearance

		#region OnMouseDown

		/// <summary>
		/// Called when a mouse down occurs on the element.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		/// <param name="adjustableArea">true if in adjustable area</param>
		/// <param name="captureMouseForElement">output parameter which is set to the element which should capture the mouse - defaults to null</param>
		/// <returns>True if the event was handled/consumed and should not be passed on. Returning true will cause the mousedown to not be passed along the positionchain or typed down to the development environment's handler for the corresponding event.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Set before the base handler runs and kept until OnMouseUp. OnMouseLeave does not
			// clear it.
			this.isMouseDown = true;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
        
		#endregion //OnMouseDown

		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.isHotTracked = true;
			// Repaints so that the hot-tracked colors chosen in InitAppearance take effect.
			this.Invalidate();
			
			base.OnMouseEnter();
			
			// If MenuAgent reports no scroll for this element, a new scroll starts in this
			// element's direction; otherwise only the direction of the running scroll is changed.
			if ( ScrollDirection.ScrollNone == this.MenuAgent.GetScrollDirection( this ) )
				this.MenuAgent.StartScroll( this.scrollDirection, this );
			else
				this.MenuAgent.SetScrollDirection( this.scrollDirection, this );

		} //end OnMouseEnter
		#endregion //OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave() 
		{
			this.isHotTracked = false;
			// Repaints so that the normal colors replace the hot-tracked ones.
			this.Invalidate();
			
			base.OnMouseLeave();

			// The scroll is not stopped by a separate call; its direction is set to ScrollNone for
			// this element.
			this.MenuAgent.SetScrollDirection( ScrollDirection.ScrollNone, this );
		} //end OnMouseLeave
		#endregion //OnMouseLeave

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse up occurs on the element.
		/// </summary>
		/// <param name="e">Contains the event data.</param>
		/// <returns>True if the event was handled/consumed and should not be passed on. Returning true will cause the mouseup to not be passed along the positionchain or typed down to the development environment's handler for the corresponding event.</returns>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			this.isMouseDown = false;

			return base.OnMouseUp( e );
		}
        
		#endregion //OnMouseUp

		#region UIRole

		/// <summary>
		/// Styles the associated <see cref="UIRole" /> for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				
				if ( null != manager )
				{
					// Only ScrollUp and ScrollDown map to roles. ScrollNone, any other value, or a
					// null manager gives a null role.
					if ( this.scrollDirection == ScrollDirection.ScrollUp )
						return StyleUtils.GetRole( manager, StyleUtils.Role.MenuScrollButtonUp );
					else if ( this.scrollDirection == ScrollDirection.ScrollDown )
						return StyleUtils.GetRole( manager, StyleUtils.Role.MenuScrollButtonDown );
				}

				return null;
			}
		}

		#endregion //UIRole

		#endregion //Base Overrides	

		#region Instance Methods

		#region GetImageElement

		/// <summary>
		/// Creates a <see cref="ImageUIElementBase"/> instance to represent the image.
		/// </summary>
		/// <param name="oldElements">Collection of child UIElements of this element prior to positioning.</param>
		/// <param name="rectParent">Bounding rectangle passed from this element's <b>PositionChildElements</b> method. The element will automatically calculate the final rectangle from this passed in rectangle.</param>
		/// <returns>An initialized <see cref="ImageUIElementBase"/></returns>
		protected internal override ImageUIElementBase GetImageElement( UIElementsCollection oldElements, Rectangle rectParent )
		{
			AppearanceData appearance = new AppearanceData();

			AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;

			this.InitAppearance( ref appearance, ref flags );
			
			// Only ScrollUp gives an up arrow; every other direction, ScrollNone included, gives a
			// down arrow.
			ArrowUIElement.ArrowOrientation arrowOrientation;
			if ( this.scrollDirection == ScrollDirection.ScrollUp )
				arrowOrientation = ArrowUIElement.ArrowOrientation.Up;
			else
				arrowOrientation = ArrowUIElement.ArrowOrientation.Down;

			// An arrow left over from the previous layout is reused and reinitialized; otherwise a
			// new medium arrow is created for this manager.
			ArrowUIElement arrowElement = (ArrowUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ArrowUIElement ), true );
			if ( arrowElement == null )
			{
				arrowElement = new ArrowUIElement( this, this.ToolbarsManager, arrowOrientation, ArrowUIElement.ArrowSize.Medium );
			}
			else
			{
				// Reinitialize the arrow
				//
				arrowElement.Initialize( arrowOrientation, ArrowUIElement.ArrowSize.Medium );
			}
					
			Image image = arrowElement.Image;
	
			Rectangle rectangle = rectParent;
				
			// Centers the arrow horizontally using integer division. For example, X 0, width 100
			// and image width 7 give X 46 and width 7.
			rectangle.X = rectangle.X + ( rectangle.Width - image.Size.Width ) / 2;
			rectangle.Width = image.Size.Width;

			// 12 pixels are reserved for the scroll region
			if ( ScrollDirection.ScrollUp == this.scrollDirection )
			{
				// The up arrow is centered in a 12-pixel band at the top. For example, Y 0 and
				// image height 4 give Y 4 and height 4. An image taller than 12 makes the offset
				// negative, so the arrow starts above the band.
				rectangle.Y = rectangle.Y + ( 12 - image.Size.Height ) / 2;
				rectangle.Height = image.Size.Height;
			}
			else
			{
				// The down arrow is centered in a 12-pixel band at the bottom. For example, Bottom
				// 200 and image height 4 give Y 192 and height 8, so the height also covers the
				// margin below the image.
				rectangle.Y = rectParent.Bottom - image.Size.Height - ( 12 - image.Size.Height ) / 2;
				rectangle.Height = rectParent.Bottom - rectangle.Y;
			}		

			// The rectangle is assigned to the arrow before it is returned to the layout code.
			arrowElement.Rect = rectangle;

			return arrowElement;
		}
		#endregion //GetImageElement

		#region InitializeElement
		/// <summary>
		/// Only the direction is replaced. The hover and press flags are left as they are, and no
		/// repaint is requested here.
		/// </summary>
		internal void InitializeElement( ScrollDirection scrollDirection )
		{
			this.scrollDirection = scrollDirection;
		}
		#endregion //InitializeElement

		#endregion //Instance Methods

		#region Properties

		#region DrawAsActive

		internal protected override bool DrawAsActive
		{
			get
			{
				// True only when a manager exists and its resolved style is Office2007; every
				// other style, or no manager, gives false.
				return this.ToolbarsManager != null && this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007;
			}
		}
		#endregion //DrawAsActive

		#endregion //Properties

	} //end Class PopupMenuScrollItemUIElement
	#endregion //PopupMenuScrollItemUIElement Class

}
