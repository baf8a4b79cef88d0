using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuResizeHandleUIElement Class
    /// <summary>
    /// A ui element used to resize a popupmenu.
    /// </summary>
    public class PopupMenuResizeHandleUIElement : DropDownResizeHandleUIElement
    {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Required</param>
		/// <param name="popupControl">Required</param>
		internal PopupMenuResizeHandleUIElement( UIElement parent, PopupControlBase popupControl )
			: base( parent )
		{
			// The popup control is kept as the primary context; PopupControl and ToolbarsManager
			// read it back from there, so every theme lookup depends on it being set here.
			this.PrimaryContext = popupControl;
		}

		#region Base Class Overrides

		#region BorderSides

		/// <summary>
		/// Gets the border sides.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get { return System.Windows.Forms.Border3DSide.Top; }
		}

		#endregion //BorderSides

		#region BorderStyle

		/// <summary>
		/// Gets/returns the border style for this element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		#endregion //BorderStyle

		#region CanStartAdjustment

		/// <summary>
		/// Overridden. Returns true if the mouse is on a side that is adjustable and resizing has been implemented for the element
		/// for the current mouse point.
		/// </summary>
		/// <param name="e">Contains information about which modifiers keys are held down.</param>
		/// <returns>True if resizing can begin.</returns>
		protected override bool CanStartAdjustment(System.Windows.Forms.MouseEventArgs e)
		{
			UIElement controlElem = this.ControlElement;
			
			if ( null != controlElem )
			{
				// The manager is taken from ControlElement without a null check on the cast, so
				// this path assumes the control element belongs to an UltraToolbarsManager.
				UltraToolbarsManager manager = this.ControlElement.UltraControl as UltraToolbarsManager;

				// If exiting the edit mode of the tool is canceled by the user, then don't allow the resizing
				// to take place.
				//
				if ( manager.IsInEditMode )
				{
					// Leaving edit mode first commits or cancels the tool's pending edit; if the
					// user cancels the exit, resizing must not begin while the editor is still
					// open.
					if ( ! manager.ExitEditMode( ) )
						return false;
				}
			}

			// Only reached once no edit is pending, so the base class decides from the mouse
			// position alone.
			return base.CanStartAdjustment( e );
		}

		#endregion // CanStartAdjustment

		#region GetAdjustableCursor

		/// <summary>
		/// Returns a cursor if the mouse is on a side that is adjustable and resizing has been implemented for the element
		/// for the current mouse point.
		/// </summary>
		/// <param name="point">Mouse location</param>
		/// <returns>The cursor to use at the current mouse point, or null if no cursor should be used.</returns>
		public override Cursor GetAdjustableCursor( Point point )
		{
			// Don't resize popup menus while in the customize tool mode.
			//
			if ( this.ToolbarsManager.Customizing )
				return null;

			// Returning null above hides the resize cursor in customize mode; otherwise the base
			// class picks the cursor from the point.
			return base.GetAdjustableCursor( point );
		}
    
		#endregion // GetAdjustableCursor

		#region UIRole

		/// <summary>
		/// Styles the associated <see cref="UIRole" /> for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// The role lets an application style override this handle's appearance;
				// InitAppearance resolves it before or after the theme colours depending on the
				// resolution order.
				return StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.PopupMenuResizeHandle );
			}
		}

		#endregion //UIRole

		#region GrabHandleDarkColor

		/// <summary>
		/// Colors the used for the dark grip lines
		/// </summary>
		protected override Color GrabHandleDarkColor
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( null != manager )
				{
					// Each theme gets its own grip colours; any style not listed, including
					// Office2007, falls through to the Office2007 table below.
					switch ( manager.StyleResolved )
					{
						case ToolbarStyle.ScenicRibbon:
							return Color.FromArgb( 128, 135, 145 );
						case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
							return Color.FromArgb( 27, 27, 27 );
					}
				}
	
				// Also the result when no manager is available.
				return Office2007ColorTable.Colors.DropdownResizeGrabHandleDarkSquare;
			}
		}

		#endregion //GrabHandleDarkColor

		#region GrabHandleLightColor

		/// <summary>
		/// Colors the used for the light grip lines
		/// </summary>
		protected override Color GrabHandleLightColor
		{
			get
			{
				// The light colour pairs with the dark one above, so a new theme case should be
				// added to both getters.
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( null != manager )
				{
					switch ( manager.StyleResolved )
					{
						case ToolbarStyle.ScenicRibbon:
							return Color.White;
						case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
							return Color.FromArgb( 89, 89, 89 );
					}
				}
	

				return Office2007ColorTable.Colors.DropdownResizeGrabHandleLightSquare;
			}
		}

		#endregion //GrabHandleLightColor

		#region InitAppearance

		/// <summary>
		/// Initializes the <see cref="AppearanceData"/> with information from elements property.
		/// </summary>
		/// <param name="appearance">Structure to be color resolved</param>
		/// <param name="requestedProps">One or more of the AppearancePropFlags identifying the requested properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			#region LOB

			UltraToolbarsManager manager = this.ToolbarsManager;
			// Without a manager neither the role nor the theme is known, so nothing is resolved,
			// not even by the base class.
			if ( null == manager )
				return;

			ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder( manager );

			// The role may be applied before or after control settings; applying it both times is
			// harmless because each resolved property is cleared from requestedProps.
			if ( orderInfo.UseStyleBefore )
				this.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// No control-level appearance exists for this element, so this step is empty but keeps
			// the resolution order in place.
			if ( orderInfo.UseControlInfo ) { }

			if ( orderInfo.UseStyleAfter )
				this.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			#endregion //LOB

			#region Nexus
			// Each theme fills only the flags still requested and then clears them, so values set
			// by the role above are never overwritten and the base class only sees what is left.
			switch ( manager.StyleResolved )
			{
				case ToolbarStyle.Office2007:

					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryResizeHandleGradientLight;
						
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryResizeHandleGradientDark;
						
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryResizeHandleBorderColor;
						
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					break;

				case ToolbarStyle.ScenicRibbon:

					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryResizeHandleGradientLight;
						
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryResizeHandleGradientDark;
						
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryResizeHandleBorderColor;
						
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					break;

				case ToolbarStyle.Office2010:

					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryResizeHandleGradientLight;
						
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						appearance.BackColor2 = Office2010ColorTable.Colors.PopupGalleryResizeHandleGradientDark;
						
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryResizeHandleBorderColor;
						
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					break;
				case ToolbarStyle.Office2013:
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						appearance.BackColor = Office2013ColorTable.Colors.PopupGalleryResizeHandleGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						appearance.BackColor2 = Office2013ColorTable.Colors.PopupGalleryResizeHandleGradientDark;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;

						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = Office2013ColorTable.Colors.PopupGalleryResizeHandleBorderColor;

						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					break;
			}
			#endregion //Nexus

			// Resolves whatever flags no theme or role has supplied, including everything for
			// themes not listed.
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion	//InitAppearance

		#endregion Base Class Overrides

		#region Properties

		#region ToolbarsManager

		internal PopupControlBase PopupControl
		{
			get
			{
				return this.PrimaryContext as PopupControlBase;
			}
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.PopupControl.ToolbarsManager;
			}
		}

		#endregion //ToolbarsManager

		#endregion Properties
    }
	#endregion PopupMenuResizeHandleUIElement Class
}
