using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// UI Element for close buttons.
	/// </summary>
	public class TabCloseButtonUIElement : ButtonUIElementBase
	{
		/// <summary>
		/// Created on first use by AccessibilityInstance and then kept, so accessibility clients
		/// always get the same object for this element.
		/// </summary>
		private AccessibleObject accessibleObject = null;

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="TabCloseButtonUIElement"/>.
		/// </summary>
		/// <param name="parent">Parent of this UIElement</param>
		public TabCloseButtonUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion Constructor

		#region TabManager

		/// <summary>
		/// Returns the tab manager.
		/// </summary>
		public TabManager TabManager { get { return GetContext( typeof( TabManager ), true ) as TabManager; } }

		#endregion TabManager
		
		#region ButtonStyle

		/// <summary>
		/// Returns the scroll button style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				TabManager tabManager = this.TabManager;

				// When no TabManager is found, the base button style is used.
				if ( tabManager != null )
					return tabManager.ScrollButtonStyleResolved;

				return base.ButtonStyle;
			}
		}
		#endregion ButtonStyle

		#region Enabled

		/// <summary>
		/// Returns whether the button is enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				TabManager tabManager = this.TabManager;

				// With a tab manager, the enabled state follows CanCloseTab for the tab in this
				// element's context, and the setter's value is ignored.
				if ( tabManager != null )
					return tabManager.CanCloseTab( this.Tab );

				return base.Enabled;
			}

			set
			{
				base.Enabled = value;
			}
		}
		#endregion Enabled

		#region UIRole

		/// <summary>
		/// Returns the effective ui role for this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				ITabItem tab = this.Tab;
				// The button counts as selected only when a tab is in context and it is the
				// manager's selected tab; that choice picks the active-tab close role.
				bool selected = null != tab && tab == this.TabManager.SelectedTabItem;

				return this.TabManager.GetRole( selected ? TabManager.TabRole.CloseButtonOfActiveTab : TabManager.TabRole.CloseButton );
			}
		}

		#endregion UIRole

		#region Tab

		private ITabItem Tab
		{
			get
			{
				// Found through the element's context chain; null when there is no tab context.
				return this.GetContext( typeof( ITabItem ) ) as ITabItem;
			}
		}

		#endregion Tab

		#region WantsMouseHoverNotification

		/// <summary>
		/// Overridden. Returns true to indicate that the element wants the MouseHover to fire.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			// Needed so OnMouseHover is raised and the tooltip can be set up.
			get { return true; }
		}

		#endregion //WantsMouseHoverNotification

		#region InitAppearance
		/// <summary>
		/// Initializes the appearance for this element.
		/// </summary>
		/// <param name="appearance">AppearanceData structure to initialize.</param>
		/// <param name="requestedProps">Flags indicating which appearance properties must be
		/// resolved</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			TabManager tabManager = this.TabManager;

			// Passes the tab and button state so the appearance can differ per tab; the manager's
			// values win over base.
			if ( tabManager != null )
				tabManager.ResolveCloseButtonAppearance( ref appearance, ref requestedProps, this.Tab, this.ButtonState );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region ButtonClick

		/// <summary>
		/// Triggers the button click 
		/// </summary>
		/// <returns>Returns true if the element should disappear and the parent should recalculate and position its children.</returns>
		protected override bool ButtonClick() // if true element will be invalidated completely
		{
			TabManager tabManager = this.TabManager;

			// The CloseButton reason tells the manager where the close request came from.
			if ( tabManager != null )
				tabManager.CloseButtonClick( this.Tab, TabCloseReason.CloseButton );
			
			// Returning false keeps the element in place; any change to the tabs after closing is
			// left to the tab manager.
			return false;
		}

		#endregion ButtonClick

		#region DrawTheme
		/// <summary>
		/// Used for custom theme drawing
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		/// <returns>True if default drawing should not occur</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			TabManager tabManager = this.TabManager;

			if ( tabManager != null )
			{
				// Vertical tabs draw a vertical scroll thumb and horizontal tabs a horizontal one.
				System.Windows.Forms.Orientation horizontal = tabManager.IsVerticalTab ? Orientation.Vertical : Orientation.Horizontal;

				Rectangle r = this.Rect;

				// Use our own xp visual styles stuff for consistency.
				// 
				if ( ! XPThemes.ScrollBar.DrawScrollThumb( horizontal,
                    ref drawParams, r, drawParams.InvalidRect, this.ButtonState, false ) )
					return false;

				// In ScrollBar.DrawScrollThumb the rectangle that is passed in gets reallocated to smaller rect
				// when it's too small. In which case we need to use the initial rectangle when requesting the 
				// images.
				// 
				tabManager.DrawCloseImage( ref drawParams, r, Point.Empty );
                
				// Returning true suppresses default drawing, so the thumb and close image are the
				// whole themed look.
				return true;
			}
	
			return base.DrawTheme( ref drawParams );
		}

		#endregion DrawTheme

		#region DrawForeground
		/// <summary>
		/// Override to draw the foreground of the object.
		/// </summary>
		/// <param name="drawParams">An ElementDrawParams structure that contains information to help with
		/// drawing. The properties on this structure can be modified between calls to the particular
		/// drawing functions.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			TabManager tabManager = this.TabManager;

			if ( tabManager != null )
			{
				// The offset shifts the close image to match the button state and style; the
				// themed path passes Point.Empty instead.
				Size imageOffsetSz = DrawCache.GetButtonImageOffset( this.ButtonState, this.ButtonStyle, this.ButtonType );
				Point imageOffset = new Point( imageOffsetSz.Width, imageOffsetSz.Height );

				tabManager.DrawCloseImage( ref drawParams, this.Rect, imageOffset );
			}

			base.DrawForeground( ref drawParams );
		}

		#endregion DrawForeground

		#region InitializeDefaultAppearance
		/// <summary>
		/// Initializes the appearance for when no style is in use, called from ComputeAppearance.
		/// </summary>
		/// <param name="appearanceData">AppearanceData structure to initialize</param>
		/// <param name="requestedProps">Flags indicating which appearance properties must be
		/// resolved</param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			UIElementButtonStyle buttonStyle = this.ButtonStyle;

			// Make sure that the color will be transparent in default appearance
			//
			if ( !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
				(requestedProps & AppearancePropFlags.BackColor) != 0 )
			{
				appearanceData.BackColor = Color.Transparent;
				// Clearing the request flag marks BackColor as resolved, so later steps keep the
				// transparent color.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
				(requestedProps & AppearancePropFlags.BackColor2) != 0 )
			{
				appearanceData.BackColor2 = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}
		}
		#endregion InitializeDefaultAppearance

		#region IsButtonStyleMouseActive
		/// <summary>
		/// Returns whether the mouse has been moved over the element.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				// Always true, so the mouse-over look of the button style applies to this button.
				return true;
			}
		}
		#endregion IsButtonStyleMouseActive

        #region OnMouseHover

		/// <summary>
		/// Called on ToolTip initializing to allow for setting up the ToolTip.  
		/// </summary>
		protected internal override void OnMouseHover( )
		{
			ITabItem tab = this.Tab;
			TabManager tabManager = this.TabManager;

			// Hover is passed on only for a live manager and a tab in context; false is passed as
			// the last argument to MouseHoverTab.
			if (tab != null &&
				tabManager != null &&
				!tabManager.Disposed )
			{
				tabManager.MouseHoverTab( this, this.Tab, false );
			}
		}

		#endregion //OnMouseHover

		#region Accessibility

		/// <summary>
		/// Creates the accessibility instance.
		/// </summary>
		/// <returns></returns>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode )]
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			// Accessibility clients see the PushButton role and the name "TabCloseButton".
			return new UIElementAccessibleObject( this, AccessibleRole.PushButton, "TabCloseButton" ).AccessibleObject;
		}

		/// <summary>
		/// Returns a AccessibleObject instance.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// create only once - this instance lives along with the element
				if ( accessibleObject == null )
					accessibleObject = CreateAccessibilityInstance();
				return accessibleObject;
			}
		}

		/// <summary>
		/// Returns whether this is an accessibility element.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		#endregion
	}
}
