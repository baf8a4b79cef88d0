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
	/// UI Element for the new tab button.
	/// </summary>
	public class NewTabButtonUIElement : ButtonUIElementBase
	{
		/// <summary>
		/// Created on first use by AccessibilityInstance and then kept, so accessibility clients
		/// always get the same object for this element.
		/// </summary>
		private AccessibleObject accessibleObject = null;

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="NewTabButtonUIElement"/>.
		/// </summary>
		/// <param name="parent">Parent of this UIElement</param>
		public NewTabButtonUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion Constructor

		#region TabManager
		/// <summary>
		/// Returns the tab manager responsible for this element.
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
				// When no TabManager is found in the context chain, the base button style is used.
				TabManager tabManager = this.TabManager;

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

				// With a tab manager, the button is disabled only when its location is Hidden, and
				// the value passed to the setter is ignored.
				if ( tabManager != null )
					return NewTabButtonLocation.Hidden != tabManager.NewTabButtonLocation;

				return base.Enabled;
			}

			set
			{
				// The stored value is reported only when no tab manager is found; otherwise the
				// getter works it out from NewTabButtonLocation.
				base.Enabled = value;
			}
		}
		#endregion Enabled

		#region UIRole

		/// <summary>
		/// Returns the effective ui role for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return this.TabManager.GetRole( TabManager.TabRole.NewTabButton );
			}
		}

		#endregion UIRole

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

			// The tab manager resolves first, using the current button state, so its values win;
			// the base call then fills only the properties still requested.
			if ( tabManager != null )
				tabManager.ResolveNewTabButtonAppearance( ref appearance, ref requestedProps, this.ButtonState );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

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
				if ( !XPThemes.ScrollBar.DrawScrollThumb( horizontal, ref drawParams, r, drawParams.InvalidRect, ButtonState, false ) )
					return false;

				// In ScrollBar.DrawScrollThumb the rectangle that is passed in gets reallocated to smaller rect
				// when it's too small. In which case we need to use the initial rectangle when requesting the 
				// images.
				// 
				tabManager.DrawNewTabButtonImage( ref drawParams, r, Point.Empty );
				
				// Returning true suppresses default drawing, so the thumb and image drawn above
				// are the whole themed look.
				return true;
			}

			// Without a tab manager there is no image to draw, so the base theme drawing decides.
			return base.DrawTheme( ref drawParams );
		}

		#endregion DrawTheme

		#region DrawForeground

		/// <summary>
		/// Override to draw the forground of the object.
		/// </summary>
		/// <param name="drawParams">An ElementDrawParams structure that contains information to help with
		/// drawing. The properties on this structure can be modified between calls to the particular
		/// drawing functions.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			TabManager tabManager = this.TabManager;
		
			if ( tabManager != null )
			{
				// The offset shifts the image to match the button state and style, such as a
				// pressed look; the themed path passes Point.Empty instead.
				Size imageOffsetSz = DrawCache.GetButtonImageOffset( ButtonState, ButtonStyle, ButtonType );
				Point imageOffset = new Point( imageOffsetSz.Width, imageOffsetSz.Height );

				tabManager.DrawNewTabButtonImage( ref drawParams, this.Rect, imageOffset );
			}

			// The base foreground is drawn after the image.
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
				// Clearing the request flag marks BackColor as resolved, so later resolution steps
				// keep the transparent color.
				appearanceData.BackColor = Color.Transparent;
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
		/// Returns whether the mouse has been moved over the new tab button.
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

		#region ButtonClick
		/// <summary>
		/// Triggers the button click 
		/// </summary>
		/// <returns>Returns true if the element should disappear and the parent should recalculate and position its children.</returns>
		protected override bool ButtonClick() // if true element will be invalidated completely
		{
			TabManager tabManager = this.TabManager;

			if ( tabManager != null )
				tabManager.NewTabButtonClick();

			// Returning false keeps the element in place and does not make the parent re-position
			// its children after the click.
			return false;
		}
		#endregion ButtonClick

		#region Accessibility

		/// <summary>
		/// Creates the accessibility instance.
		/// </summary>
		/// <returns></returns>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode )]
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			// Accessibility clients see the PushButton role and the name "NewTabButton".
			return new UIElementAccessibleObject( this, AccessibleRole.PushButton, "NewTabButton" ).AccessibleObject;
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
