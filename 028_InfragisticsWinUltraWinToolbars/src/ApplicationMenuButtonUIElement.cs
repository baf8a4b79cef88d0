using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using static Infragistics.Win.DrawCache;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;
using PenType = Infragistics.Win.DrawCache.PenType;

namespace Infragistics.Win.UltraWinToolbars
{

	/// <summary>
	/// UI Element that represents Ribbon Application Menu Button.
	/// </summary>
	public class ApplicationMenuButtonUIElement : ApplicationMenuButtonUIElementBase
	{
		#region Constructor

		internal ApplicationMenuButtonUIElement( RibbonAreaUIElement parent )
			: base( parent )
		{
		}


		internal ApplicationMenuButtonUIElement( ApplicationMenuControlUIElement parent )
			: base( parent )
		{
		}

		#endregion



		// Added DrawAsActive property to facilitate knowing whether the element should be drawn as active
		//
		private bool DrawAsActive
		{
			get
			{
				// Hot tracking alone is not enough. It is dropped in design mode, while a tool
				// holds capture and hot tracking in edit mode is off, or while a popup other than
				// this menu is open.
				bool isActive = this.IsHotTracked;

				// If hot-tracked and file menu does not happen to be expanded, check to see if
				// tabs should draw as hot-tracked.
				// 
				Ribbon ribbon = this.Ribbon;
				if ( isActive )
				{
					if ( null != ribbon && ! ribbon.ApplicationMenu.IsOpen )
					{
						UltraToolbarsManager tbsMgr = ribbon != null ? ribbon.ToolbarsManager : null;
						if ( null == tbsMgr || tbsMgr.IsDesignMode )
						{
							isActive = false;
						}
						else if ( null != tbsMgr.ToolOwnerWithCapture
							&& ! tbsMgr.CanHotTrackWhileInEditMode )
						{
							// If a tool has capture (a tool in edit mode has capture) and buttons/tabs
							// cannot hot track while in edit mode, then return false. This is consistent
							// with the toolbars.
							// 
							isActive = false;
						}
						else if ( null != tbsMgr.CurrentPopupControl
							&& ! ( tbsMgr.CurrentPopupControl is ApplicationMenuControl ) )
						{
							// Since there can only be one popup control open at a time, check to
							// see if any other popup control is open before we allow buttons to
							// hot track. Fix for MR2.12/ M2.23.
							// 
							isActive = false;
						}
					}
				}
				else
				{
					// Without the mouse, the button still draws as active when ribbon keyboard
					// focus sits on the application menu item.
					if ( null != ribbon
						&& null != ribbon.ItemWithFocus
						&& ribbon.ItemWithFocus.ItemType == RibbonItemType.ApplicationMenu )
					{
						isActive = true;
					}
				}

				return isActive;
			}
		}

		protected override bool ClipSelf { get { return true; } }


		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			if ( Utilities.IsHighContrast )
			{
				Rectangle rect = drawParams.Element.Rect;
				// High contrast fills a circle 5 pixels inside the element. A 40x40 rect gives a
				// 30x30 ellipse at offset (5,5).
				rect.Inflate( -5, -5 );
				
				using ( GraphicsPath path = new GraphicsPath() )
				{
					path.AddEllipse( rect );
					drawParams.Graphics.FillPath( drawParams.BackBrush, path );
				}
			}
			else
			{
				base.DrawBackColor( ref drawParams );
			}
		}

		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( Utilities.IsHighContrast )
			{
				Rectangle rect = drawParams.Element.Rect;
				int sizeged = 4;
				// With sizeged 4 the outer ring is inset 3 pixels, and the next two rings are
				// inset 4 and 5. The border colour is drawn outside and inside, with BorderColor2
				// between them.
				rect.Inflate( -sizeged + 1, -sizeged + 1 );
				Pen pen = drawParams.GetPen( PenType.Solid, drawParams.AppearanceData.BorderColor );
				drawParams.Graphics.DrawEllipse( pen, rect );
				rect.Inflate( -1, -1 );
				pen = drawParams.GetPen( PenType.Solid2, drawParams.AppearanceData.BorderColor2 );
				drawParams.Graphics.DrawEllipse( pen, rect );
				rect.Inflate( -1, -1 );
				pen = drawParams.GetPen( PenType.Solid, drawParams.AppearanceData.BorderColor );
				drawParams.Graphics.DrawEllipse( pen, rect );
			}           
			else
			{
				base.DrawBorders( ref drawParams );
			}
		}

		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage( null );
            
			if ( null != image )
			{
				AnimatedImageManager.AnimateImage( image, this );

				// The image is capped at 32 pixels on each side, keeping its own size when
				// smaller. A 48x40 image draws at 32x32, and a 24x48 image at 24x32.
				Size size = new Size( Math.Min( image.Width, 32 ),
					Math.Min( image.Height, 32 ) );

				Rectangle imageRect = new Rectangle( Point.Empty, size );

				DrawUtility.AdjustHAlign( HAlign.Center, ref imageRect, this.RectInsideBorders );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref imageRect, this.RectInsideBorders );

				drawParams.DrawImage( image, imageRect, true, null, true );
			}
		}

		protected override void InitAppearance( ref AppearanceData appearanceData,
			ref AppearancePropFlags requestedProps )
		{
			// Initialize the background with default
			// 
			Ribbon ribbon = this.Ribbon;
			if ( 0 != ( (long)AppearancePropFlags.BackColor & (long)requestedProps ) )
			{
				if ( Utilities.IsHighContrast )
				{
					
					if ( this.IsHotTracked || this.IsPressed )
					{   
						appearanceData.BackColor = SystemColors.Highlight;
					}
					else
					{
						appearanceData.BackColor = SystemColors.Control;
					}
				}
				else
				{
					appearanceData.BackColor = Color.Transparent;
				}

				// XOR clears BackColor only because the test above proved the bit is set; on an
				// unset bit XOR would turn it on instead.
				requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
			}

			ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( this.ToolbarsManager );
			UIRole role = this.UIRole;

			bool isActive = this.DrawAsActive;
			bool isPressed = this.IsPressed;
			// Pressed beats active. An open menu shows the pressed state even while the mouse is
			// over the button.
			RoleState state = isPressed ? RoleState.Pressed 
				: ( isActive ? RoleState.Selected : RoleState.Normal );

			// Whichever source runs first wins, since each clears the flags it fills. With
			// UseStyleBefore the role's image beats the ribbon's ApplicationMenuButtonImage;
			// otherwise the ribbon image is taken first.
			if ( resOrder.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearanceData, ref requestedProps, state );

			if ( resOrder.UseControlInfo && 0 != ( (long)AppearancePropFlags.Image & (long)requestedProps )
				&& null != ribbon && null != ribbon.ApplicationMenuButtonImage )
			{
				appearanceData.Image = ribbon.ApplicationMenuButtonImage;
				requestedProps = requestedProps ^ AppearancePropFlags.Image;
			}

			if ( resOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearanceData, ref requestedProps, state );


			// Check to see if any of the properties need to be initialized from the
			// control's appearance
			//
			if ( 0 != ( (long)AppearancePropFlags.ImageBackground & (long)requestedProps ) 
				&& ! Utilities.IsHighContrast )
			{
				// This relies on Ribbon being non-null; the ribbon checks above only guard the
				// image and the role. High contrast skips the bitmap background so the system
				// colours stay visible.
				appearanceData.ImageBackground = ribbon.ToolbarsManager.GetApplicationMenuButtonImage( isActive, isPressed );
				requestedProps = requestedProps ^ AppearancePropFlags.ImageBackground;
			}

			if ( Utilities.IsHighContrast )
			{
				if ( 0 != ( (long)AppearancePropFlags.BorderColor & (long)requestedProps ) )
				{
					if ( this.IsMouseDownAndOver || this.IsPressed )
						appearanceData.BorderColor = SystemColors.ControlDark;
					else if ( this.IsMouseOver )
						appearanceData.BorderColor = SystemColors.HighlightText;
					else
						appearanceData.BorderColor = SystemColors.ControlLightLight;

					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
				}

				if ( 0 != ( (long)AppearancePropFlags.BorderColor2 & (long)requestedProps ) )
				{
					appearanceData.BorderColor2 = SystemColors.WindowFrame;
					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
				}
			}

			base.InitAppearance( ref appearanceData, ref requestedProps );
			// Every remaining flag is marked handled here, so callers see nothing left to resolve
			// after the base pass.
			requestedProps = AppearancePropFlags.None;

		}

		



		protected override bool IsButtonStyleMouseActive { get { return true; } }

		// Added IsPressed property
		//
		/// <summary>
		/// Returns true if this element is pressed down.
		/// </summary>
		public override bool IsPressed
		{
			get
			{
				// A copy hosted inside the open menu popup always draws pressed, matching the
				// ribbon button that opened it.
				if ( this.Parent is ApplicationMenuControlUIElement )
					return true;

				return base.IsPressed
					|| this.Ribbon.ApplicationMenu.IsOpen
					|| ( this.Ribbon.HasApplicationMenu2010 && this.Ribbon.ApplicationMenu2010.IsOpen );
			}
		}

		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			if ( this.IsSelected )
			{
				using ( Pen focusRect = Utilities.CreatePen( SystemColors.ControlText, 2 ) )
				{
					// The focus ring is inset 2 per side and then trimmed 1 more. A 30-pixel-wide
					// interior becomes 26 and then 25, so the 2-pixel pen stays inside the clipped
					// area.
					Rectangle rect = Rectangle.Inflate( this.RectInsideBorders, -2, -2 );					
					// Had to shrink the rect so the border would show
					rect.Width -= 1;
					rect.Height -= 1;
					drawParams.Graphics.DrawEllipse( focusRect, rect );
				}
			}
			base.OnAfterDraw( ref drawParams );
		}

		#region OnDoubleClick

		// Implemented double-click support for the application menu button
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// The flag is cleared so one press produces a single double-click notification.
			// Double-clicks in the adjustable area, or without a recorded left press, go to the
			// base.
			if ( adjustableArea == false && this.leftButtonDown )
			{
				this.leftButtonDown = false;

				Ribbon ribbon = this.Ribbon;
				if ( ribbon != null )
					ribbon.OnApplicationMenuButtonDoubleClick();

				return;
			}

			base.OnDoubleClick( adjustableArea );
		}

		#endregion OnDoubleClick

		// Implemented tooltip on the Office 2007 ribbon application menu.
		// 
		#region OnMouseHover

		protected internal override void OnMouseHover( )
		{
			if (  null != this.ToolbarsManager 
				&& ! this.ToolbarsManager.Customizing )
			{
				Point pt = Control.MousePosition;
				// The tooltip is placed 20 pixels below the cursor so it does not sit under the
				// pointer.
				pt.Offset( 0, 20 );

				ApplicationMenuBase appMenu = this.Ribbon.GetResolvedFileMenu( );
				// Hovering shows nothing when the resolved menu opts out of the button tooltip.
				if ( null == appMenu || ! appMenu.ShouldShowToolTipOnFileMenuButton )
					return;

				// Immediate display is switched back off in OnMouseLeave. Both must stay paired,
				// or later tooltips would skip their delay.
				this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
				string toolTipText = appMenu.ToolTipText;
				string toolTipTitle = appMenu.ToolTipTitle;
				string toolTipTextFormatted = appMenu.ToolTipTextFormatted;
				this.ToolbarsManager.DisplayToolTipHelper( toolTipText,
					toolTipTitle, toolTipTextFormatted, string.Empty, true,
					Rectangle.Empty, pt );
			}

			base.OnMouseHover( );
		}

		#endregion // OnMouseHover

		#region OnMouseLeave

		protected internal override void OnMouseLeave( )
		{
			UltraToolbarsManager tbsMgr = this.ToolbarsManager;
			if ( null != tbsMgr )
			{
				tbsMgr.ImmediateToolTipDisplayMode = false;
				tbsMgr.HideToolTip( );

				// The leave transition runs only when the ribbon enables transitions; otherwise
				// the state changes at once.
				if ( tbsMgr.Ribbon.AreTransitionsEnabled )
					this.InitiateTransition( Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.DefaultTransitionSettings, Infragistics.Win.UIElementTransitionType.None );
			}

			base.OnMouseLeave( );
		}

		#endregion // OnMouseLeave

		public override System.Drawing.Region Region
		{
			get
			{
				using ( GraphicsPath gp = new GraphicsPath( ) )
				{
					gp.AddEllipse( this.Rect );

					// Hit testing and clipping follow the ellipse, so the square corners outside
					// the circle do not react to the mouse.
					return new Region( gp );
				}
			}
		}

		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// No hover events arrive while pressed, so no tooltip opens over the open menu.
				if ( this.IsPressed )
					return false;

				// Implemented tooltip on the Office 2007 ribbon application menu.
				// 
				if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
					return false;

				return true;
			}
		}
	}

	#region ApplicationMenuButtonUIElementBase class

	/// <summary>
	/// <b>Note:</b> <b>This</b> <b>class</b> <b>is</b> <b>intended</b> <b>for</b> <b>exclusive</b> <b>use</b> <b>by</b> <b>the</b> <b>[NetAdvantage]</b>. <b>To preserve your 
	/// code from potential changes in the [NetAdvantage], we recommend not using this class in your custom code.
	/// 
	/// <para class="body">This is the base class for the <see cref="ApplicationMenuButtonUIElement"/> and the <see cref="ScenicApplicationMenuButtonUIElement"/>.</para>
	/// </summary>
	public class ApplicationMenuButtonUIElementBase : ButtonUIElementBase
	{
		#region Constructor

		internal ApplicationMenuButtonUIElementBase( UIElement parent )
			: base( parent )
		{
		}

		#endregion // Constructor

		/// <summary>
		/// The click is reported handled (true) even when ignored during customizing, so it is not
		/// passed on.
		/// </summary>
		protected override bool ButtonClick( )
		{
			// If the toolbars manager is in customize mode or there is no toolbars manager or
			// ribbon, then return without doing anything.
			// 
			if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
				return true;

			this.Ribbon.OnApplicationMenuButtonClick( this.Rect );
			return true;
		}

		/// <summary>
		/// Returns Flat.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Flat; }
		}

		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Returning false makes the element always use its own drawing, never the system
			// theme.
			return false;
		}

		/// <summary>
		/// Overrides the default implementation that just returns null. This override picks up the 
		/// UIRole if there is one associated with the toolbar manager.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// Controlled through a UIRole.
				//
				UltraToolbarsManager tbsMgr = this.ToolbarsManager;
				if ( null == tbsMgr )
					return null;

				return StyleUtils.GetRole( tbsMgr, StyleUtils.Role.ApplicationMenuButton );
			}
		}

		internal ApplicationMenu ApplicationMenu
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				return null != ribbon ? ribbon.ApplicationMenu : null;
			}
		}

		internal ApplicationMenu2010 ApplicationMenu2010
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				return null != ribbon ? ribbon.ApplicationMenu2010 : null;
			}
		}

		// Added IsSelected property to be consistent with most other buttons in the ribbon
		// (ribbon group items, quick access toolbar buttons etc...).
		// 
		internal bool IsSelected
		{
			get
			{
				UltraToolbarsManager tbsMgr = this.ToolbarsManager;
				if ( null == tbsMgr )
					return false;

				// The button counts as selected only while the customize dialog has the resolved
				// file menu selected; the focus ring in OnAfterDraw depends on this.
				ApplicationMenuBase applicationMenu = tbsMgr.Ribbon.GetResolvedFileMenu( );
				if ( null == applicationMenu )
					return false;

				if ( tbsMgr.Customizing && null != tbsMgr.CustomizeDialog
					&& applicationMenu == tbsMgr.CustomizeDialog.SelectedObject )
				{
					return true;
				}

				return false;
			}
		}

		internal Ribbon Ribbon
		{
			get
			{
				// A button hosted in the menu popup has no Ribbon context of its own, so the
				// ribbon is reached through the ApplicationMenu context instead.
				Ribbon ribbon = this.GetContext( typeof( Ribbon ) ) as Ribbon;
				if ( null != ribbon )
					return ribbon;

				ApplicationMenu applicationMenu = this.GetContext( typeof( ApplicationMenu ) ) as ApplicationMenu;
				if ( null != applicationMenu )
					return applicationMenu.Ribbon;

				return null;
			}
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				return null != ribbon ? ribbon.ToolbarsManager : null;
			}
		}

		#region UI Automation Support

		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
		{
			return new ApplicationMenuButtonUIElementBaseUiaProviderStub( this ).Provider as System.Windows.Automation.Provider.IRawElementProviderFragment;
		}

		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Custom UIA Stub for <see cref="Infragistics.Win.UltraWinToolbars.ApplicationMenuButtonUIElementBase"/>
		/// </summary>
		public class ApplicationMenuButtonUIElementBaseUiaProviderStub : UIElementUIAProviderStub, System.Windows.Automation.Provider.IInvokeProvider
		{

			#region Constructor


			internal ApplicationMenuButtonUIElementBaseUiaProviderStub(UIElement appMenuButtonUIElement) : base(appMenuButtonUIElement) { }
			#endregion Constructor

			#region Base Class Overrides

			protected override string CreateAutomationId()
			{
				// This fixed id lets automation find the button whatever its caption is.
				return "Application Menu Button";
			}

			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Button;
			}

			protected internal override string GetDefaultName()
			{
				// Use the resolved file menu button caption.
				// 
				Ribbon ribbon = this.Ribbon;
				if ( null != ribbon )
				{
					// An empty or null caption falls back to the base default name.
					string appMenuCaption = ribbon.FileMenuButtonCaptionResolved;

					if ( !string.IsNullOrEmpty( appMenuCaption ) )
						return appMenuCaption;
				}


				return base.GetDefaultName();
			}

			protected override bool GetIsKeyboardFocusable( )
			{
				// The button reports itself as not keyboard focusable; keyboard access goes
				// through ribbon navigation.
				return false;
			}

			private Ribbon Ribbon
			{
				get
				{
					UIElement element = this.UIElement;

					if ( element != null )
						return element.GetContext( typeof( Ribbon ) ) as Ribbon;

					return null;
				}
			}

			#endregion Base Class Overrides

			#region IInvokeProvider
			void System.Windows.Automation.Provider.IInvokeProvider.Invoke()
			{
				UIElement element = this.UIElement;

				// Invoke opens the menu the same way a mouse click does, anchored to the element's
				// rect.
				if ( element != null )
					this.Ribbon.OnApplicationMenuButtonClick( element.Rect );
			}

			#endregion IInvokeProvider
		}


		#endregion UI Automation Support
	}



	#endregion // ApplicationMenuButtonUIElementBase class


	#region ApplicationMenuControl class

	/// <summary>
	/// Defines a <see cref="Control"/> used to display the contents of a <see cref="ApplicationMenu"/>.
	/// </summary>
	[ToolboxItem( false )]
	public class ApplicationMenuControl : PopupControlBase
	{
		private ApplicationMenu fileMenu;
		private ApplicationMenuControlUIElement mainElement;

		/// <summary>
		/// Initializes the <see cref="ApplicationMenuControl"/>
		/// </summary>
		/// <param name="menuAgent">Specifies the owning <see cref="ApplicationMenuAgent"/>.</param>
		internal ApplicationMenuControl(ApplicationMenuAgent menuAgent)
			: base(menuAgent)
		{
			this.fileMenu = menuAgent.ApplicationMenu;
		}
        
		internal static ApplicationMenuControl Create(ApplicationMenuAgent menuAgent)
		{
		    // The UI permission is checked before the trusted subclass is touched. If the check or
		    // the construction throws, a plain ApplicationMenuControl without the key handling is
		    // returned.
		    try
			{
                System.Security.Permissions.UIPermission uiPermission = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
				ToolbarsManagerUtilities.VerifyPermission(uiPermission);
				return CreatePopupGalleryControlFull(menuAgent);
			}
			catch (Exception ) 
			{
				return new ApplicationMenuControl(menuAgent);
			}
		}


		/// <summary>
		/// This entire method will get JITed __ONLY IF__ the permission check for security permissions 
		/// in the Create() suceeds Thus this way there should never be unverifiable JITing.
		/// </summary>
		/// <param name="menuAgent"></param>
		/// <returns></returns>
		private static ApplicationMenuControl CreatePopupGalleryControlFull(ApplicationMenuAgent menuAgent)
		{
			try 
			{
				// Constructing the subclass can still fail, so it also falls back to the base
				// control.
				return new ApplicationMenuControlTrusted(menuAgent);
			}
			catch (Exception ) 
			{
				return new ApplicationMenuControl(menuAgent);
			}
		}

		protected override AccessibleObject CreateAccessibilityInstance( )
		{
			return this.ToolbarsManager.CreateAccessibilityInstance( this );
		}


		protected override void Dispose(bool disposing)
		{
			#region Dispose Created Children

			// Hosted controls of container tools are taken out of the footer dock area first. This
			// leaves them out of the area's child controls when it is reset.
			ApplicationMenuFooterToolbar footer = this.ApplicationMenu.FooterToolbar;
			UltraToolbarsDockArea footerDockArea = this.ApplicationMenu.FooterDockArea;

			if (null != footer && null != footerDockArea)
			{
				foreach( ToolBase tool in footer.Tools )
				{
					ControlContainerTool controlContainerTool = tool as ControlContainerTool;
					if ( null == controlContainerTool )
						controlContainerTool = tool.UnderlyingTool as ControlContainerTool;

					if (null != controlContainerTool && null != controlContainerTool.Control)
					{
						footerDockArea.Controls.Remove(controlContainerTool.Control);
					}
				}
			}

			this.ApplicationMenu.ResetFooterDockArea();

			#endregion //Dispose Created Children

			base.Dispose(disposing);
		}

		protected internal override ControlUIElementBase GetControlUIElement()
		{
            // One main element is created lazily and reused for the life of the control.
            if (this.mainElement == null)
                this.mainElement = new ApplicationMenuControlUIElement(this);

            return this.mainElement;
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			((ApplicationMenuAgent)MenuAgent).PositionChildrenInControl(this.Size);
		}

		/// <summary>
		/// Returns the associated <see cref="ApplicationMenu"/>
		/// </summary>
		internal ApplicationMenu ApplicationMenu
		{
			get
			{
				return this.fileMenu;
			}
		}



		#region UI Automation Support

		/// <summary>
		/// AccessibleObject implementation for the <see cref="ApplicationMenuControl"/>.
		/// </summary>
		public class ApplicationMenuControlAccessibleObject : ControlAccessibleObject
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="Infragistics.Win.UltraWinToolbars.ApplicationMenuControl.ApplicationMenuControlAccessibleObject"/> class.
			/// </summary>
			/// <param name="applicationMenuControl"></param>
			public ApplicationMenuControlAccessibleObject( ApplicationMenuControl applicationMenuControl )
				: base( applicationMenuControl )
			{
			}

			/// <summary>
			/// Returns the specified child accessible object.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override AccessibleObject GetChild( int index )
			{
				// The first child is the sidebar, then the main area, then the footer area.
				//
				// The ApplicationMenu class has one set of accessible objects, so no creation of child objects is needed.
				//
				switch ( index )
				{
					// The fixed order is the left tool area, the right tool area, then the footer
					// toolbar. Any other index returns null.
					case 0:
						return this.ApplicationMenuControl.ApplicationMenu.ToolAreaLeft.AccessibilityObject;
					case 1:
						return this.ApplicationMenuControl.ApplicationMenu.ToolAreaRight.AccessibilityObject;
					case 2:
						return this.ApplicationMenuControl.ApplicationMenu.FooterToolbar.AccessibilityObject;
				}

				return null;
			}

			/// <summary>
			/// Returns the number of children owned by this control
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				// The count is always 3, matching the three cases in GetChild.
				return 3;
			}

			/// <summary>
			/// Gets or sets the name of the control.
			/// </summary>
			/// <value></value>
			/// <returns>The name of the control. The default is null.</returns>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if( null != name && name.Length > 0 )
						return name;

					return Infragistics.Shared.SR.GetString( "AccessibleName_ApplicationMenu" );
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Determines what is above the specified owner in the accessibility hierarchy
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns></returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				// Wire up first and last child navigation

				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
						return this.GetChild( 0 );

					case AccessibleNavigation.LastChild:
						// LastChild resolves to index 2, the footer toolbar.
						int childCount = this.GetChildCount() - 1;
						return this.GetChild( childCount );

					// Only first and last child are supported; sibling and direction moves return
					// null.
					default:
						return null;
				}
			}

			/// <summary>
			/// Returns the parent of the <see cref="ApplicationMenuControl"/>
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					// The popup's accessible parent is the application menu button's accessible
					// object, not the form.
					return this.ApplicationMenuControl.ToolbarsManager.Ribbon.ApplicationMenu.ApplicationMenuButtonAccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.MenuPopup;
				}
			}

			/// <summary>
			/// Returns the owning <see cref="ApplicationMenuControl"/>.
			/// </summary>
			public ApplicationMenuControl ApplicationMenuControl
			{
				get
				{
					return this.Owner as ApplicationMenuControl;
				}
			}
		}
		#endregion // UI Automation Support
	}
	#endregion // ApplicationMenuControl class

	
	#region ApplicationMenuControlTrusted class

	/// <summary>
	/// Defines the trusted <see cref="ApplicationMenuControl"/>.
	/// </summary>
	[ToolboxItem( false )]
	public class ApplicationMenuControlTrusted : ApplicationMenuControl
	{
		/// <summary>
		/// Initializes the <see cref="ApplicationMenuControlTrusted"/>
		/// </summary>
		/// <param name="menuAgent">Specifies the owning <see cref="ApplicationMenuAgent"/>.</param>
		internal ApplicationMenuControlTrusted(ApplicationMenuAgent menuAgent)
			: base(menuAgent)
		{
		}

		[System.Security.Permissions.UIPermission( System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows )]
		protected override bool ProcessDialogKey( Keys keyData )
		{
			// Modifiers are stripped so that, for example, Shift+Down is handled like Down.
			Keys keyCode = keyData & ~( Keys.Control | Keys.Shift | Keys.Alt );
			
			switch ( keyCode )
			{
				case Keys.Escape: 
				{
					// Close preview popup
					if ( this.MenuAgent.IsOpen )
						return this.MenuAgent.ToolbarsManager.ProcessEscapeKey( false );
				}
					break;
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Enter:
					// Arrows and Enter always go to the manager's navigation, never to the base
					// dialog key handling.
					return this.MenuAgent.ToolbarsManager.ProcessNavigationKey( keyCode, false );
			}     

			return base.ProcessDialogKey (keyData);
		}

	}
	#endregion // ApplicationMenuControlTrusted class

	#region ApplicationMenuControlUIElement class

	/// <summary>
	/// <b>Note:</b> <b>This</b> <b>class</b> <b>is</b> <b>intended</b> <b>for</b> <b>exclusive</b> <b>use</b> <b>by</b> <b>the</b> <b>[NetAdvantage]</b>. <b>To preserve your 
	/// code from potential changes in the [NetAdvantage], we recommend not using this class in your custom code.
	/// 
	/// <para class="body">Main <see cref="UIElement"/> for the <see cref="ApplicationMenuControl"/>.</para>
	/// </summary>
	public class ApplicationMenuControlUIElement : ControlUIElementBase
	{
		#region Private Vars

        private ApplicationMenuButtonUIElement buttonElement;
        private ApplicationMenu fileMenu;
        private ApplicationMenuHeaderUIElement headerElement;
        private ApplicationMenuMainAreaUIElement mainElement;
        private ScenicApplicationMenuButtonUIElement scenicButtonElement;
        private ApplicationMenuSideBarUIElement sideBarLeftElement;
        private ApplicationMenuSideBarUIElement sideBarRightElement;
		#endregion // Private Vars

		#region Constructor

		internal ApplicationMenuControlUIElement(ApplicationMenuControl menuControl)
			: base(menuControl, menuControl.ToolbarsManager)
		{
			this.fileMenu = menuControl.ApplicationMenu;
			this.PrimaryContext = menuControl;
		}

		#endregion //Constructor

		#region Base class overrides

		#region AreTouchMetricsEnabled
		/// <summary>
		/// Checks the <see cref="UltraToolbarsManager.TouchMetricsEnabledResolved"/> setting.
		/// </summary>
		public override bool AreTouchMetricsEnabled
		{
			get { return this.fileMenu.Ribbon.ToolbarsManager.TouchMetricsEnabledResolved; }
		}
		#endregion // AreTouchMetricsEnabled

		#region BorderSides

		public override Border3DSide BorderSides
		{
			get 
            {
				return this.fileMenu.MenuAgent.DropDownBorderSides;
            }
		}

		#endregion //BorderSides

		#region BorderStyle

		public override UIElementBorderStyle BorderStyle
		{
			get 
            {
				return this.fileMenu.MenuAgent.DropDownBorderStyle;
			}
		}
		

		#endregion //BorderStyle



		#region DrawChildElements

		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			base.DrawChildElements (ref drawParams);
            
			if ( RibbonStyle.Fluent == this.fileMenu.Ribbon.Style )
			{
				using ( Pen pen = new Pen( Office2007ColorTable.Colors.ApplicationMenuBorderColor2 ) )
				{
					DrawUtility.DrawRounded1Border(
						drawParams.Graphics, Border3DSide.All, pen, Rectangle.Inflate( this.Rect, -1, -1 ),
						drawParams.InvalidRect, Corners.BottomLeft | Corners.BottomRight | Corners.TopRight | Corners.TopLeft,
						true );
				}

				// This elements is only positioned in the Rect of the app menu, always draw it
				this.ButtonElement.DrawElement(ref drawParams);
			}
			
		}

		#endregion //DrawChildElements

		#region GetContext

		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type )
			{
				// The menu is matched before the ribbon, so a request for a common base type gets
				// the menu.
				if ( type.IsAssignableFrom( this.fileMenu.GetType( ) ) )
					return this.fileMenu;

				if ( type.IsAssignableFrom( typeof( Ribbon ) ) )
					return this.fileMenu.Ribbon;
			}

			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion //GetContext

		#region InitAppearance
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			#region BorderColor
			// Check to see if any of the properties need to be initialized from the
			// control's appearance
			//
			// Get the border color of the menu, including the footer upper border, for the menu with a grey background.
			//
			if (0 != ((long)AppearancePropFlags.BorderColor & (long)requestedProps))
			{
				switch ( this.fileMenu.Ribbon.Style )
				{
					case RibbonStyle.Fluent:
					default:
						appearance.BorderColor = Office2007ColorTable.Colors.ApplicationMenuBorderColor;
						break;
					case RibbonStyle.Scenic:
						appearance.BorderColor = ScenicRibbonColorTable.Colors.ApplicationMenuBorderColor;
						break;
					case RibbonStyle.Office2010:
						appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010BorderColor;
						break;
					case RibbonStyle.Office2013:
						appearance.BorderColor = Office2013ColorTable.Colors.ApplicationMenu2010BorderColor;
						break;
				}

				// Here the flag is cleared with AND-NOT, which is correct whether or not it was
				// set.
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			#endregion //BorderColor

			base.InitAppearance(ref appearance, ref requestedProps);
		}
        #endregion //InitAppearance

        #region PositionChildElements

        protected override void PositionChildElements()
		{
			// Children are always cleared first, so a closed menu that is not opening lays out no
			// elements.
			this.ChildElements.Clear();

			if (!this.fileMenu.IsOpen && !this.fileMenu.IsOpening)
				return;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			int headerHeight = this.fileMenu.HeaderHeight;
			int sidebarWidthLeft = this.fileMenu.SidebarWidthLeft;
			int sidebarWidthRight = this.fileMenu.SidebarWidthRight;


			// position the top header ui element
			//
			Rectangle rect = rectInsideBorders;
			rect.Height = headerHeight;
			this.HeaderElement.Rect = rect;
			this.ChildElements.Add( this.HeaderElement );
			

			// The main UIElement that encapsulated the two toolareas
			//
			Rectangle maineRect = rectInsideBorders;
			// The main area sits between the sidebars and between the header and footer. With a
			// 400x300 interior, sidebars of 20 and 10, a 60-pixel header and a 40-pixel footer, it
			// is 370x200 at (20,60).
			maineRect.X = maineRect.X + sidebarWidthLeft;
			maineRect.Width = maineRect.Width - (sidebarWidthLeft + sidebarWidthRight);
			maineRect.Y = maineRect.Y + headerHeight;
			maineRect.Height = maineRect.Height - (fileMenu.FooterDockArea.Height + headerHeight);
			
			this.MainElement.Rect = maineRect;
			this.ChildElements.Add( this.MainElement );

            
			// Left Sidebar
			//
			if (sidebarWidthLeft > 0)
			{
				Rectangle sidebarRect = maineRect;
				// The left sidebar occupies the strip just left of the main area, at the same
				// height.
				sidebarRect.X -= sidebarWidthLeft;
				sidebarRect.Width = sidebarWidthLeft;
				this.SideBarLeftElement.Rect = sidebarRect;
				this.ChildElements.Add( this.SideBarLeftElement );
			}

			
			// Right Sidebar
			//
			if (sidebarWidthRight > 0)
			{
				Rectangle sidebarRect = maineRect;
				// The right sidebar starts at the main area's right edge.
				sidebarRect.X = maineRect.Right;
				sidebarRect.Width = sidebarWidthRight;
				this.SideBarRightElement.Rect = sidebarRect;
				this.ChildElements.Add( this.SideBarRightElement );
			}
            
			RibbonStyle style = this.fileMenu.Ribbon.Style;

			switch ( style )
			{
				case RibbonStyle.Fluent:
				default:
					{
						// Only show the file menu button in this popup if it overlaps the popup.
						ApplicationMenuButtonUIElement appMenuBtn = this.fileMenu.Ribbon.ToolbarsManager.GetUIElement(typeof(ApplicationMenuButtonUIElement), null) as ApplicationMenuButtonUIElement;
						// Without an on-ribbon button there is nothing to mirror in the popup.
						if (null == appMenuBtn)
							return;

						// The button's rect is moved from its control's coordinates into this
						// popup's coordinates through screen space.
						Rectangle btnRect = this.Control.RectangleToClient( appMenuBtn.Control.RectangleToScreen(appMenuBtn.Rect) );
						Rectangle popupRect = this.Rect;

						// The copy is added only if the real button overlaps the popup.
						if ( !popupRect.IntersectsWith( btnRect ) )
							return;

						this.ButtonElement.Rect = btnRect;
						this.ChildElements.Add( this.ButtonElement );
					}
					break;
			
				case RibbonStyle.Scenic:
				case RibbonStyle.Office2010:
				case RibbonStyle.Office2013:
					{
						ScenicApplicationMenuButtonUIElement appMenuBtn = this.fileMenu.Ribbon.ToolbarsManager
							.GetUIElement( typeof( ScenicApplicationMenuButtonUIElement ), null ) as ScenicApplicationMenuButtonUIElement;

						if ( null == appMenuBtn )
							return;

						Point p = this.Control.PointToClient( appMenuBtn.Control.PointToScreen( appMenuBtn.Rect.Location ) );

						// Here only the button's top-left corner must fall inside the popup.
						if ( !this.Rect.Contains( p ) )
							return;

						// The button width comes from the metrics, and its height is the header
						// height less 1, aligned to the header's top.
						Rectangle btnRect = new Rectangle( p.X, rect.Y, this.fileMenu.Ribbon.Metrics.ScenicApplicationMenuButtonWidth, rect.Height - 1 );
						this.ScenicButtonElement.Rect = btnRect;
						this.ChildElements.Add( this.ScenicButtonElement );
					}
					break;
			}
		}
		#endregion //PositionChildElements
		#endregion // Base class overrides

		private ApplicationMenuButtonUIElement ButtonElement
		{
			get
			{
				if ( null == this.buttonElement )
					this.buttonElement = new ApplicationMenuButtonUIElement( this );

				return this.buttonElement;
			}
		}

		private ApplicationMenuHeaderUIElement HeaderElement
		{
			get
			{
				if ( this.headerElement == null )
					this.headerElement = new ApplicationMenuHeaderUIElement( this );
				
				return this.headerElement;
			}
		}


		private ApplicationMenuMainAreaUIElement MainElement
		{
			get
			{
				if ( this.mainElement == null )
					this.mainElement = new ApplicationMenuMainAreaUIElement( this, this.fileMenu );
				
				return this.mainElement;
			}
		}

		private ScenicApplicationMenuButtonUIElement ScenicButtonElement
		{
			get
			{
				if ( null == this.scenicButtonElement )
					this.scenicButtonElement = new ScenicApplicationMenuButtonUIElement( this );

				return this.scenicButtonElement;
			}
		}

		private ApplicationMenuSideBarUIElement SideBarLeftElement
		{
			get
			{
				if ( this.sideBarLeftElement == null )
					this.sideBarLeftElement = new ApplicationMenuSideBarUIElement( this );
				
				return this.sideBarLeftElement;
			}
		}

		private ApplicationMenuSideBarUIElement SideBarRightElement
		{
			get
			{
				if ( this.sideBarRightElement == null )
					this.sideBarRightElement = new ApplicationMenuSideBarUIElement( this );
				
				return this.sideBarRightElement;
			}
		}
	}

	#endregion // ApplicationMenuControlUIElement class
}
