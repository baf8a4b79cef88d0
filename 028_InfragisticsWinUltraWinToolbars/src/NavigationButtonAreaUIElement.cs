#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation.Stubs;
using System.Runtime.CompilerServices;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using System.Diagnostics.CodeAnalysis;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region NavigationButtonAreaUIElement Class

	/// <summary>
	/// The area of the <see cref="UltraTaskPaneToolbar"/> used to display the
	/// navigation buttons. 
	/// </summary>
	public class NavigationButtonAreaUIElement : UIElement
	{
		#region Member Variables
		
		private NavigationButtonUIElement	previousBtnElement;
		private NavigationButtonUIElement	nextBtnElement;
		private NavigationButtonUIElement	homeBtnElement;
		private NavigationToolSeparatorUIElement			nextSepElement;
		private NavigationToolSeparatorUIElement			homeSepElement;

		#endregion //Member Variables
		
		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates a UI Automation provider (peer) for this element. This method is virtual, so the method can be overridden.
		/// </summary>
		/// <returns>UI Automation provider.</returns>
		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			return new NavigationButtonAreaUIElementUiaProviderStub(this).Provider as IRawElementProviderFragment;
		}

		#endregion // CreateUIAutomationProvider

		#region NavigationButtonAreaUIElementUiaProviderStub Class

		/// <summary>
		/// This is the class that will be returned as the UIAutomationProvider for this element. It is used for AccessibleObjects corresponding to this element.
		/// </summary>
		public class NavigationButtonAreaUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
		{
			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="NavigationButtonAreaUIElementUiaProviderStub"/> class.
			/// </summary>
			/// <param name="navigationButtonAreaUIElement">The UIElement for which the stub is created.</param>
			internal NavigationButtonAreaUIElementUiaProviderStub(UIElement navigationButtonAreaUIElement)
				: base(navigationButtonAreaUIElement)
			{
			}

			#endregion // Constructor

			#region Public Methods

			/// <summary>
			/// Creates automation id.
			/// </summary>
			/// <returns>An id that is unique to the object.</returns> 
			protected override string CreateAutomationId()
			{
				const string UltraTaskPaneToolbarNavigationAreaAutomationId = "Navigation Area";
				return UltraTaskPaneToolbarNavigationAreaAutomationId;
			}

			/// <summary>
			/// Gets Control type specific to this provider.
			/// </summary>
			/// <returns>UltraTaskPaneToolbarBase control type.</returns>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Group;
			}

			#endregion Public Methods

			#region Private Methods

			/// <summary>
			/// Gets the default UI Automation name for this element.
			/// </summary>
			/// <returns>The default name of the element.</returns>
			protected internal override string GetDefaultName()
			{
				return "Navigation Area";
			}

			/// <summary>
			/// Determines if the object can accept keyboard focus.
			/// </summary>
			/// <returns>Returns a value indicating whether the element can accept keyboard focus.</returns>
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			#endregion Private Methods
		}

		#endregion NavigationButtonAreaUIElementUiaProviderStub Class

		#region IsUiaElement
		/// <include file='.\DocComments\UIElement.xml' path='UIElement/Property[@name="IsUiaElement"]/*'/>
		public override bool IsUiaElement
		{
			get 
			{
				return true;
			}
		}
		#endregion // IsUiaElement
		
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="NavigationButtonAreaUIElement"/> 
		/// </summary>
		public NavigationButtonAreaUIElement( TaskPaneToolbarUIElement parent )
			: base( parent )
		{
		}
		#endregion //Constructor

		#region Toolbar

		internal UltraTaskPaneToolbar Toolbar
		{
			get
			{
				return this.GetContext( typeof( UltraTaskPaneToolbar ), true ) as UltraTaskPaneToolbar;
			}
		}

		#endregion //Toolbar

		#region PreviousButtonElement

		private NavigationButtonUIElement PreviousButtonElement
		{
			// Reuses one element across layouts; if the toolbar now exposes a different previous
			// tool, the existing element is rebound instead of replaced.
			get
			{
				if ( null == this.previousBtnElement )
				{
					this.previousBtnElement = new NavigationButtonUIElement( this, this.Toolbar.NavigatePreviousTool );
				}
				else if ( this.previousBtnElement.Tool != this.Toolbar.NavigatePreviousTool )
				{
					this.previousBtnElement.Initialize( this.Toolbar.NavigatePreviousTool );
				}

				return this.previousBtnElement;
			}
		}

		#endregion //PreviousButtonElement

		#region NextButtonElement

		private NavigationButtonUIElement NextButtonElement
		{
			// Same reuse rule as the previous button: create once, rebind when the toolbar's next
			// tool changes.
			get
			{
				if ( null == this.nextBtnElement )
				{
					this.nextBtnElement = new NavigationButtonUIElement( this, this.Toolbar.NavigateNextTool );
				}
				else if ( this.nextBtnElement.Tool != this.Toolbar.NavigateNextTool )
				{
					this.nextBtnElement.Initialize( this.Toolbar.NavigateNextTool );
				}

				return this.nextBtnElement;
			}
		}

		#endregion //NextButtonElement

		#region HomeButtonElement

		private NavigationButtonUIElement HomeButtonElement
		{
			// Same reuse rule for the home button element.
			get
			{
				if ( null == this.homeBtnElement )
				{
					this.homeBtnElement = new NavigationButtonUIElement( this, this.Toolbar.NavigateHomeTool );
				}
				else if ( this.homeBtnElement.Tool != this.Toolbar.NavigateHomeTool )
				{
					this.homeBtnElement.Initialize( this.Toolbar.NavigateHomeTool );
				}

				return this.homeBtnElement;
			}
		}

		#endregion //HomeButtonElement

		#region NextButtonSeparatorElement

		private NavigationToolSeparatorUIElement NextButtonSeparatorElement
		{
			// Created once and kept, so repeated layouts add the same separator instance back to
			// the child list.
			get
			{
				if ( null == this.nextSepElement )
				{
					this.nextSepElement = new NavigationToolSeparatorUIElement( this );
				}					

				return this.nextSepElement;
			}
		}

		#endregion //NextButtonSeparatorElement

		#region HomeButtonSeparatorElement

		private NavigationToolSeparatorUIElement HomeButtonSeparatorElement
		{
			get
			{
				if ( null == this.homeSepElement )
				{
					this.homeSepElement = new NavigationToolSeparatorUIElement( this );
				}

				return this.homeSepElement;
			}
		}

		#endregion //HomeButtonSeparatorElement

		#region AddNavigationButtonHelper

		/// <summary>
		/// Lays out one button (and optionally a separator before it) starting at the left of
		/// workRect, adds them as children, and returns workRect advanced past them. With no
		/// separator: 2 px gap plus the button's logical width.
		/// </summary>
		private Rectangle AddNavigationButtonHelper( Rectangle workRect, bool isFirst, NavigationButtonUIElement buttonElement, NavigationToolSeparatorUIElement separatorElement )
		{
			// add seperator if needed
			if ( null != separatorElement && !isFirst && buttonElement.Tool.IsFirstInGroupResolved )
			{
				workRect.X += 3;
				workRect.Width -= 3;

				Rectangle separatorRect = new Rectangle( workRect.X, workRect.Y, 2, workRect.Height );

				// Position separator at current work spot
				separatorElement.Rect = separatorRect;
				this.ChildElements.Add( separatorElement );

				// Advance down
				workRect.X += separatorRect.Width + 3;
				workRect.Width -= separatorRect.Width + 3;
			}

			workRect.X += 2;
			workRect.Width -= 2;

			// Check to see which style we need to draw
			TaskPaneNavigationTool btnTool = buttonElement.Tool;

			// Text and image are reset on every layout so a value from an earlier pass or an
			// earlier tool never carries over.
			buttonElement.UseTextPlacement = false;
			buttonElement.ImageAndTextElement.TranslateAlignments = false;

			buttonElement.Text = null;
			buttonElement.Image = null;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllImageProps | AppearancePropFlags.Image;
			Image resolvedImage = null;
			// Resolves the image for the current active and pressed state, so the image can differ
			// while hot-tracked or pressed.
			btnTool.ResolveAppearance( ref appearance, ref flags, btnTool.DrawAsActive, buttonElement.IsMouseDown );

			if ( appearance.Image != null )
				resolvedImage = appearance.GetImage( btnTool.ImageList );

			if ( resolvedImage == null )
			{
				// Only fall back to the tool's default image if the tool
				// doesn't display text.
				// 
				if ( ! btnTool.InstanceDisplaysText )
					resolvedImage = btnTool.DefaultImage;
			}

			// Initialize image
			if ( null != resolvedImage )
			{
				buttonElement.Image = resolvedImage;

				buttonElement.ImagePadding = new Size( 2, 2 );
				buttonElement.ReserveShadowSpace = btnTool.ToolbarsManagerInControl.ShouldToolImagesReserveShadowSpace;
				buttonElement.ScaleImage = Infragistics.Win.ScaleImage.Never;
				
				// The color map is built from the appearance image and the hot-tracked state, so
				// it is rebuilt on each layout.
				buttonElement.ImageAndTextElement.ImageElement.ColorMaps = btnTool.GetColorRemapTable( appearance.Image, true, buttonElement.IsHotTracked );
			}

			// Initialize text
			if ( btnTool.InstanceDisplaysText )
				buttonElement.Text = btnTool.CaptionResolved;

			// The button gets the tool's logical size and is not clipped to the remaining width;
			// ClipSelf and the Region property limit what is painted.
			Rectangle buttonRect = new Rectangle( workRect.Location, btnTool.CalculateLogicalSizeOfToolInstanceHelper() );

			// Position button at current work spot
			buttonElement.Rect = buttonRect;
			this.ChildElements.Add( buttonElement );

			// Advance down
			workRect.X += buttonRect.Width;
			workRect.Width -= buttonRect.Width;

			return workRect;
		}

		#endregion //AddNavigationButtonHelper

		#region ClipSelf
		
		/// <summary>
		/// Returns true if the UI element should clip its siblings and their descendent elements. The default implementation returns false.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}
		#endregion // ClipSelf

		#region InitAppearance

		/// <summary>
		/// Allows the element to initialize its display properties.
		/// </summary>
		/// <param name="appearance">An appearance object whose properties are reset and then updated to reflect the current element state.</param>
		/// <param name="requestedProps">Identifies the properties being requested by the renderer.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.Toolbar )
				this.Toolbar.ResolveNavigationAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Called after a new rect has been set. This method should be overridden to position any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The children are rebuilt from scratch on every layout; the lazily created button and
			// separator elements are re-added as needed.
			this.ChildElements.Clear();

			// Start where we should be drawing
			Rectangle workRect = this.RectInsideBorders;

			// Adjust the rect a little to add a left border
			//
			workRect.X += 3;
			// The left inset is 3 px, and 8 px come off the width in total, leaving 5 px on the
			// right. For example, 100 px inside the borders gives a 92 px work area starting at
			// X+3.
			workRect.Width -= 8;

			// Make sure we have space to write
			if ( workRect.Width <= 0 || workRect.Height <= 0 )
			{
				return;
			}

			// Get our toolbar, and make sure we have enough tools to add
			UltraTaskPaneToolbar toolbar = this.Toolbar;
			if ( null == toolbar )
			{
				return;
			}

			// Track the number of navigation buttons
			int navButtonCount = 0;

			// Add the prev/next navigation buttons
			// If button is on the toolbar, they'll be added with the other tools.
			//
			if ( toolbar.ShowNextPreviousButtons && !toolbar.ShowNextPreviousButtonInToolbar )
			{
				// Add the Prev button
				//
				workRect = this.AddNavigationButtonHelper( workRect, navButtonCount == 0, this.PreviousButtonElement, null );
				++navButtonCount;

				// Add the Next button
				//
				workRect = this.AddNavigationButtonHelper( workRect, navButtonCount == 0, this.NextButtonElement, this.NextButtonSeparatorElement );
				++navButtonCount;
			}

			// Make sure we have space to write
			if ( workRect.Width <= 0 || workRect.Height <= 0 )
			{
				return;
			}

			// If the home button is on the toolbar, it's added with the other tools.
			//
            if (toolbar.ShowHomeButtonResolved && !toolbar.ShowHomeButtonInToolbar)
			{
				// Add the Home button
				//
				workRect = this.AddNavigationButtonHelper( workRect, navButtonCount == 0, this.HomeButtonElement, this.HomeButtonSeparatorElement );
				++navButtonCount;
			}
		}

		#endregion //PositionChildElements
                        
        #region Region

        /// <summary>
        /// Returns a Region instance that specifies what portion of the elements rect should be rendered. Could return null if entire rect should be painted.
        /// </summary>
        public override System.Drawing.Region Region
        {
            get
            {
                // Painting is limited to the clip rect intersected with a rectangle whose
                // bottom-right corner is rounded by a 12 px arc.
                Region region = new Region(this.ClipRect);
                
                RectangleF borderRect = this.Rect;
                // The half-pixel growth together with the 1 px insets on Right and Bottom makes
                // the path edges line up with the element's last pixel row and column.
                borderRect.Width += 0.5f;
                borderRect.Height += 0.5f;

                using (GraphicsPath path = new GraphicsPath())
                {
			        float notchSize = 12;

			        path.AddLine(borderRect.Left, borderRect.Top, borderRect.Right - 1f, borderRect.Top);
			        path.AddLine(borderRect.Right - 1f, borderRect.Top, borderRect.Right - 1f, borderRect.Bottom - notchSize);
			        // This arc spans 0 to 90 degrees inside a 12x12 box in the bottom-right
			        // corner, joining the right edge to the bottom edge.
			        path.AddArc(borderRect.Right - 1f - notchSize, borderRect.Bottom - 1f - notchSize, notchSize, notchSize, 0f, 90f);
			        path.AddLine(borderRect.Right - 1f - notchSize, borderRect.Bottom - 1f, borderRect.Left, borderRect.Bottom - 1f);
			        path.AddLine(borderRect.Left, borderRect.Top, borderRect.Left, borderRect.Bottom - 1f);

                    region.Intersect(path);
                }

                return region;
            }
        }

        #endregion //Region

        #region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> that the element is currently using.
		/// </summary>
		/// <returns>The UIRole used by the element to obtain its AppStyling Role when drawing.</returns>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbar toolbar = this.Toolbar;

				if (toolbar == null)
					return null;

				UltraToolbarsManager tlbsManager = toolbar.ToolbarsManager;

				if (tlbsManager == null)
					return null;

				return StyleUtils.GetRole(tlbsManager, StyleUtils.Role.TaskPaneNavigationButtonArea);
			}
		}
		#endregion //UIRole

	}
	#endregion //NavigationButtonAreaUIElement Class

	#region NavigationButtonUIElement Class

	/// <summary>
	/// UI element used to display a <see cref="TaskPaneNavigationTool"/> in the 
	/// <see cref="NavigationButtonAreaUIElement"/>. 
	/// </summary>
	public class NavigationButtonUIElement : ImageAndTextButtonUIElement
	{
		#region Member Variables

		private TaskPaneNavigationTool tool;

		#endregion //Member Variables
		
		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates a UI Automation provider (peer) for this element. This method is virtual, so the method can be overridden.
		/// </summary>
		/// <returns>UI Automation provider.</returns>
		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			return new NavigationButtonUIElementUiaProviderStub(this).Provider as IRawElementProviderFragment;
		}

		#endregion // CreateUIAutomationProvider

		#region NavigationButtonUIElementUiaProviderStub Class

		/// <summary>
		/// This is the class that will be returned as the UIAutomationProvider for this element. It is used for AccessibleObjects corresponding to this element.
		/// </summary>
		public class NavigationButtonUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub, System.Windows.Automation.Provider.IInvokeProvider
		{
			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="NavigationButtonUIElementUiaProviderStub"/> class.
			/// </summary>
			/// <param name="navigationButtonUIElement">The UIElement for which the stub is created.</param>
			internal NavigationButtonUIElementUiaProviderStub(UIElement navigationButtonUIElement)
				: base(navigationButtonUIElement)
			{
			}

			#endregion // Constructor

			#region Private/Internal Accessors

			#region TaskPaneNavigationTool

			private TaskPaneNavigationTool TaskPaneNavigationTool
			{
				get
				{
					NavigationButtonUIElement elem = this.UIElement as NavigationButtonUIElement;
					if (elem == null)
						return null;
					return elem.Tool;
				}
			}

			#endregion // TaskPaneNavigationTool

			#endregion // Private/Internal Accessors

			#region Public Methods

			#region CreateAutomationId

			/// <summary>
			/// Creates automation id.
			/// </summary>
			/// <returns>An id that is unique to the object.</returns> 
			protected override string CreateAutomationId()
			{
				// The automation id is taken from the tool type, so the previous, next and home
				// buttons each get a distinct id. This assumes the tool is non-null.
				return this.TaskPaneNavigationTool.ToolType.ToString();
			}

			#endregion //CreateAutomationId

			#region GetControlType

			/// <summary>
			/// Gets Control type specific to this provider.
			/// </summary>
			/// <returns>NavigationButtonUIElement control type.</returns>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Button;
			}

			#endregion //GetControlType

			#endregion // Public Methods

			#region Private Methods

			#region GetDefaultName

			/// <summary>
			/// Gets the default UI Automation name for this element.
			/// </summary>
			/// <returns>The default name of the element.</returns>
			protected internal override string GetDefaultName()
			{
				ToolBase tool = this.TaskPaneNavigationTool;
				string captionResolved = tool.CaptionResolved;
				// Falls back to the tooltip text when the caption is null or empty, so the
				// accessible name is not blank for image-only buttons.
				return string.IsNullOrEmpty(captionResolved) ? tool.ToolTipTextResolved : captionResolved;
			}

			#endregion // GetDefaultName

			#region GetIsKeyboardFocusable

			/// <summary>
			/// Determines if the object can accept keyboard focus.
			/// </summary>
			/// <returns>Returns a value indicating whether the element can accept keyboard focus.</returns>
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			#endregion // GetIsKeyboardFocusable

			#region IInvokeProvider.Invoke

			void System.Windows.Automation.Provider.IInvokeProvider.Invoke()
			{
				// An automation invoke runs the tool's default action directly and skips the mouse
				// activation path in ButtonClick.
				this.TaskPaneNavigationTool.DoDefaultActionInternal();
			}

			#endregion//IInvokeProvider.Invoke

			#endregion Private Methods
		}

		#endregion NavigationButtonUIElementUiaProviderStub Class

		#region IsUiaElement
		/// <include file='.\DocComments\UIElement.xml' path='UIElement/Property[@name="IsUiaElement"]/*'/>
		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}
		#endregion // IsUiaElement
		
		#region Constructor
		
		internal NavigationButtonUIElement( NavigationButtonAreaUIElement parent, TaskPaneNavigationTool tool )
			: base( parent )
		{
			// Initialize
			//
			this.Initialize( tool );
		}
		#endregion //Constructor

		#region Tool

		internal TaskPaneNavigationTool Tool
		{
			get
			{
				return this.tool;
			}
		}

		#endregion //Tool

		#region ToolbarsManager

		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( null != this.tool )
				{
					return this.Tool.ToolbarsManager;
				}

				return null;
			}
		}

		#endregion //ToolbarsManager

		#region Initialize

		internal void Initialize( TaskPaneNavigationTool tool )
		{
			this.tool = tool;
			// Setting PrimaryContext lets context lookups from this element find the current tool
			// after it is rebound.
			this.PrimaryContext = tool;
		}

		#endregion //Initialize

		#region OnButtonClick

		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		/// <returns>True if the element should be left in checked state. False by default.</returns>
		protected override bool ButtonClick()
		{
			ToolBase tlToolbase = this.Tool;
			UltraToolbarsManager tlsMgr = this.ToolbarsManager;

			// While customizing, or when there is no tool or manager, a click only does the base
			// handling and no tool action runs.
			if (null != tlToolbase && null != tlsMgr && !tlsMgr.Customizing)
			{

				if (!tlToolbase.EnabledResolved)
				{
					// A disabled tool gets only the base click handling: it is not activated and
					// no click is raised.
					return base.ButtonClick();
				}

				// Select this tool
				if (this.ToolbarsManager.ActiveTool != tlToolbase)
				{
					// The tool is made active before popups close and before the click is raised.
					ToolbarsManager.InternalSetActiveTool(tlToolbase, true, true, true);
				}

				// Close popups
				//
				tlsMgr.PopupManager.CloseAllPopups(true);

				// Invalidate children of the row/cell associated with the data element
				//
				this.DirtyChildElements();

				// Let our tool know we are being clicked on	
				if (this.tool != null)
					this.tool.OnToolClick();

				// Reset the button state
				//
				this.ResetButtonState();

				// Clear the hot tracking state in case the tool is disabled after the click.
				// Then the tool needs to be repainted but we don't know which tool was hot
				// tracked. So in that case dirty all child elements to make sure we repaint
				// all the tools.
				// 
				if (null != this.Tool && !this.Tool.EnabledResolved)
				{
					// The click may have disabled the tool. Mouse-down and hot-tracked are cleared
					// directly, and all siblings are dirtied because the element that was
					// hot-tracked is not tracked here.
					this.buttonStateValue &= ~(UIElementButtonState.MouseDown | UIElementButtonState.HotTracked);

					if (this.parentElement != null)
						this.parentElement.DirtyChildElements(false);
				}
			}


			return base.ButtonClick();
		}

		#endregion //OnButtonClick


		#region ButtonState

		/// <summary>
		/// Returns or sets the button state of the element.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				
				// Check-button style reports its true state with no hot-track override.
				if (this.ButtonStyle == UIElementButtonStyle.CheckButton)
				{
					return base.ButtonState;
				}
				// While a tool is being edited, hot-tracking is suppressed. Otherwise an active
				// tool is always drawn as hot-tracked.
				if (this.ToolbarsManager != null && this.ToolbarsManager.ToolBeingEdited != null)
				{
					return base.ButtonState & ~UIElementButtonState.HotTracked;
				}
				else if (this.Tool.DrawAsActive)
				{
					return base.ButtonState | UIElementButtonState.HotTracked;
				}
				else
				{
					return base.ButtonState;
				}
			}
			set
			{
				base.ButtonState = value;
			}
		}

		#endregion //ButtonState


		#region ButtonStyle

		/// <summary>
		/// Returns the UIElementButtonStyle that should be used to render the element.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				if ( null == this.ToolbarsManager )
					return UIElementButtonStyle.Default;

				// A hot-tracked button that is not the active tool falls back to the default
				// style, so only the active tool shows the tool's own style.
				if ( !object.ReferenceEquals( this.Tool, this.ToolbarsManager.ActiveTool ) && ( base.ButtonState & UIElementButtonState.HotTracked ) != 0 )
					return UIElementButtonStyle.Default;

				return this.Tool.ButtonStyle;
			}
		}

		#endregion //ButtonStyle

		#region DrawTheme

		/// <summary>
		/// Draws the element's background using themes for the element's theme-able component parts. This method should be overridden if an element has theme-able component parts.
		/// </summary>
		/// <param name="drawParams">Encapsulated parameters for drawing the UI element.</param>
		/// <returns>True if the theme was drawn; otherwise false.</returns>
		/// <seealso cref="ThemedElement"/>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Returning false means theme drawing is never used for these buttons; the normal
			// appearance path always draws them.
			return false;
		}

		#endregion //DrawTheme

		#region Enabled

		/// <summary>
		/// Returns true if the element is enabled. Defaults to true.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// A disabled or unbound tool overrides any enabled value set on the element.
				if ( null == this.tool || !this.tool.EnabledResolved )
				{
					return false;
				}

				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		#endregion //Enabled

		#region InitAppearance

		/// <summary>
		/// Allows the element to initialize its appearance properties.
		/// </summary>
		/// <param name="appearance">An appearance object whose properties are reset and then updated to reflect the current element state.</param>
		/// <param name="requestedProps">Identifies the properties being requested by the renderer.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( null == manager || null == this.tool )
				return;

			object resolutionOrderInfo = null;
			UIElementButtonStyle appearanceButtonStyle = this.ButtonStyle;
			if ( ( appearanceButtonStyle == UIElementButtonStyle.RibbonButton || 
				 appearanceButtonStyle == UIElementButtonStyle.RibbonButtonSmall || 
				 appearanceButtonStyle == UIElementButtonStyle.RibbonButtonToolbarDefault ||
				appearanceButtonStyle == UIElementButtonStyle.RibbonButtonToolbarFlat ) )
			{
				// Ribbon button styles need the button type and state to choose their appearance
				// resolution order.
				resolutionOrderInfo = new ToolBase.ResolveAppearanceRibbonButtonInfo( this.ButtonType, this.ButtonState );
			}

			bool drawAsActive = this.tool.DrawAsActive;

			this.tool.ResolveAppearance( false, ref appearance, ref requestedProps, drawAsActive, this.tool.IsPressed || IsMouseDownAndOver, resolutionOrderInfo );

            // When the tool sits in a navigation area and MS colors are available, the resolved
            // appearance is used as is, with no extra darkening.
            if (this.Tool.OwningTaskPaneToolbar.IsToolDisplayedInNavigationArea(this.Tool) &&                
                manager.MSColors != null)
            {
                return;
            }

			// Pressed or mouse-down feedback for active tools in styles other than Office 2000.
			// Highlight colors map to the mouse-down highlight; any other color is darkened by 25,
			// or by 30 for the Visual Studio 2005 style.
			if ( drawAsActive && manager.IsNonOffice2000Style )
			{
				if ( this.IsMouseDownAndOver
					|| ( this.IsMouseOver && this.tool.IsPressed && null == this.tool.PopupTool ) )
				{
					if ( appearance.BackColor == XPItemColor.HighlightMouseOver || appearance.BackColor == XPItemColor.HighlightStateToolPressed )
					{
						appearance.BackColor = XPItemColor.HighlightMouseDown;
					}
					else
					{
						if ( manager.StyleResolved != ToolbarStyle.VisualStudio2005 )
							appearance.BackColor = UltraToolbarsManager.DarkenColor( appearance.BackColor, 25 );
						else
							appearance.BackColor = UltraToolbarsManager.DarkenColor( appearance.BackColor, 30 );
					}
				}
			}
		}

		#endregion //InitAppearance

		#region OnButtonStateChange

		/// <summary>
		/// Causes the deisgner to reposition the element's child elements. Invoked automatically when the button state of an element is changed as a result of a mouse/keyboard action in the designer.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			// We should only do this if the tool is not a Check button.
			//
			if ( ! (this.Tool.UnderlyingTool is StateButtonTool) )
				// Dirtying the parent while drawing would cause a recursive call
				// because DirtyChildElements calls PositionChildElements()
				if ( !this.IsDrawing )
				{
					this.Parent.DirtyChildElements( );
				}
		}

		#endregion //OnButtonStateChange

		#region OnDoubleClick

		/// <summary>
		/// Called when user double-clicks on the element.
		/// </summary>
		/// <param name="adjustableArea">True if the mouse was over the adjustable area of the element</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			if ( null != this.Tool && !this.Tool.EnabledResolved )
				return;

			base.OnDoubleClick( adjustableArea );
		}

		#endregion //OnDoubleClick

		#region OnMouseDown

		/// <summary>
		/// Called on mouse down if the element is contained in the tool's element
		/// </summary>
		/// <param name="e">Arguments that contain information about mouse buttons and position</param>
		/// <param name="captureMouseForElement">Settable UIElement reference that will capture the mouse once the mousedown processing is complete</param>
		/// <param name="adjustableArea">True if the mouse was down over the adjustable area of the element</param>		
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Returning true while customizing or disabled means the base mouse-down handling is
			// skipped.
			if( this.ToolbarsManager == null || this.ToolbarsManager.Customizing )
				return true;

			if ( !this.Tool.EnabledResolved )
				return true;


			// Activate the tool
			if ( this.ToolbarsManager.ActiveTool != this.Tool )
				this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, true, true );

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion //OnMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			if( this.ToolbarsManager == null || this.ToolbarsManager.Customizing )
				return;

			this.Tool.DisplayToolTip( );

			if( this.Tool.EnabledResolved )
			{
				// Becoming active is required before popups close; if activation did not take
				// effect, the enter event is not raised.
				this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, false );

				if ( ! this.Tool.Equals( this.ToolbarsManager.ActiveTool ) )
					return;

				// Closing open popups might change the captured element. Turn on a flag
				// that indicates to not release the mouse capture meanwhile.
				//
				this.ToolbarsManager.AllowToolbarCaptureRelease = false;
				try
				{
					// Deactivate the active tool if it has the pop up open
					//
					if ( null != this.Tool.OwningToolbarInternal.QuickCustomizeTool && this.Tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen )
						this.Tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown( true );
					else
						this.Tool.OwningToolbarInternal.CloseOpenSubmenuTools( this.Tool, true );
				}
				finally
				{
					this.ToolbarsManager.AllowToolbarCaptureRelease = true;
				}
			}
			else
				return;

			// Base call fires the mnouse enter event
			base.OnMouseEnter( );

		}

		#endregion //OnMouseEnter

		#region OnMouseHover

		/// <summary>
		/// Causes the element to be invalidated and repainted if the HotTracked state is changed.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			if ( null == this.ToolbarsManager )
				return;

			// Once hovered, later tooltips show immediately until the mouse leaves.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

			if ( null == this.ToolbarsManager.ActiveTool )
				this.Tool.DisplayToolTip( );
		}

		#endregion //OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			if( this.ToolbarsManager == null || this.ToolbarsManager.Customizing )
				return;

			this.Tool.HideToolTip( );

			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

			// For a disabled tool the tooltip is hidden but the base leave handling is skipped.
			if ( !this.Tool.EnabledResolved )
				return;

			base.OnMouseLeave();

			if( this.Tool.EnabledResolved )
			{
				// The comparison includes the underlying tool, so the button also deactivates when
				// the active tool is the tool it wraps.
				if( this.ToolbarsManager.ActiveTool == this.Tool ||
					this.ToolbarsManager.ActiveTool == this.Tool.UnderlyingTool )
				{
					// Only deactivate the tool if its owner doesn't have the mouse capture.
					//
					this.Tool.DeactivateToolUnlessOwnerHasCapture( );
				}
			}
		}

		#endregion //OnMouseLeave

		#region OnMouseMove

		/// <summary>
		/// Causes the element to be invalidated and repainted if the HotTracked state is changed.
		/// </summary>
		/// <param name="e">MouseEventArgArguments</param>
		protected internal override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
				return;

			// If no tool is active then instead make tooltip visible and return.
			//
			if ( null == this.ToolbarsManager.ActiveTool )
			{
				this.Tool.DisplayToolTip( );
				return;
			}
			else if ( !this.ToolbarsManager.ActiveTool.Equals( this.Tool ) )
			{
				return;
			}
			
			this.Tool.DisplayToolTip( );

			base.OnMouseMove( e );
		}

		#endregion //OnMouseMove

		#region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> that the element is currently using.
		/// </summary>
		/// <returns>The UIRole used by the element to obtain its AppStyling Role when drawing.</returns>
		public override UIRole UIRole
		{
			get
			{
				ToolBase tool = this.Tool;
				return tool != null
					? tool.UIRoleOnToolbars
					: null;
			}
		}
		#endregion //UIRole

		#region WantsMouseHoverNotification

		/// <summary>
		/// Returns true if the element has its HotTaracked property set to true.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
					return false;

				return null != this.Tool;
			}
		}

		#endregion //WantsMouseHoverNotification

	}

	#endregion //NavigationButtonUIElement Class


}
