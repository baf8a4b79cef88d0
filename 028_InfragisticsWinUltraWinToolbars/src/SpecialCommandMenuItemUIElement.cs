using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A special UIELement that serves as the MenuItemUIElement.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.SpecialCommandMenuItemBase"/>
	public class SpecialCommandMenuItemUIElement : UIElement
	{
		/// <summary>
		/// Created on first use by TextElement and reused afterwards, so the text and hotkey prefix
		/// are refreshed on each access.
		/// </summary>
		private TextUIElement textElement;
		/// <summary>
		/// Recorded on mouse down and checked by OnClick, so only a left-button press leads to a
		/// click action.
		/// </summary>
		private bool leftButtonDown = false;

		internal SpecialCommandMenuItemUIElement( UIElement parent, MenuItemBase menuItem ) : base( parent )
		{
			// The menu item is stored only as the primary context; MenuItem casts it back and
			// returns null if it is not a MenuItemBase.
			this.PrimaryContext = menuItem;
		}

		/// <summary>
		/// Returns an accessible object associated with the element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{ 
			get
			{
				// Without a menu item there is no accessible object, which also makes
				// IsAccessibleElement false.
				if ( this.MenuItem == null )
					return null;
				return this.MenuItem.AccessibilityObject;
			}
		}

		/// <summary>
		/// The border sides.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get 
			{
				// draw all sides if menu item is active (super-flat style)
				if ( this.MenuItem.DrawAsActive &&
						this.ToolbarsManager.IsNonOffice2000Style )
					return Border3DSide.All;

				// No border sides at all when inactive or in the Office 2000 style.
				return (Border3DSide)0;
			}
		}

		/// <summary>
		/// The border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				// A solid border is drawn only while active in a non-Office 2000 style, matching
				// BorderSides which returns All in the same case.
				if ( this.MenuItem.DrawAsActive )
				{
					if ( this.ToolbarsManager.IsNonOffice2000Style )
						return UIElementBorderStyle.Solid;

					return UIElementBorderStyle.None;
				}

				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Called to draw the background color.
		/// </summary>
		/// <param name="drawParams">Parameters that specify the object being drawn.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The base back color is drawn first; the icon column background is painted over it
			// only while inactive, since the active highlight covers the whole item.
			base.DrawBackColor( ref drawParams );

			// draw the icon area background color if this item is not active
			//
			if ( ! this.MenuItem.DrawAsActive )
				ToolbarsManagerUtilities.DrawIconAreaBackColor( 
					ref drawParams,
					false,
					drawParams.InvalidRect,
					this.OwningMenuItemAreaRectInsideBorders,
					this.MenuAgent,
					this.MenuItem );
		}

		/// <summary>
		/// Called to draw the image background area.
		/// </summary>
		/// <param name="drawParams">Parameters that specify the object being drawn.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// Same rule as DrawBackColor: the icon column image background is skipped while the
			// item is drawn active.
			base.DrawImageBackground( ref drawParams );

			// draw the icon area background image if this item is not active
			//
			if ( ! this.MenuItem.DrawAsActive )
				ToolbarsManagerUtilities.DrawIconAreaImageBackground( 
					ref drawParams,
					false,
					this.MenuItem.Enabled,
					drawParams.InvalidRect,
					this.OwningMenuItemAreaRectInsideBorders,
					this.MenuAgent,
					this.MenuItem );
		}	

		/// <summary>
		/// Retrieves a strongly typed context for the element.
		/// </summary>
		/// <param name="type">The requested type of contexts.</param>
		/// <param name="checkParentElementContexts"><b>True</b> to return matching context of parents, <b>false</b> if only this element's context objects should be checked.</param>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// A quick customize tool answers an UltraToolbar request with its own toolbar instead
			// of walking the element parents.
			if ( type == typeof(UltraToolbar) && this.MenuItem.Tool is QuickCustomizeTool )
				return ((QuickCustomizeTool)this.MenuItem.Tool).Toolbar;

			return base.GetContext (type, checkParentElementContexts);
		}

		/// <summary>
		/// Called to initialize the appearance.
		/// </summary>
		/// <param name="appearance">Appearance object.</param>
		/// <param name="requestedProps">Flags that indicate the appearance properties to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The item's active state is passed through so the colors match the highlight drawn in
			// BorderStyle and DrawBackColor.
			this.MenuItem.ResolveAppearance( 
				ref appearance, 
				ref requestedProps, 
				this.MenuItem.DrawAsActive );

			// Font data is removed from the request after the item resolves it, so nothing later
			// in the chain overrides the font the item measured its text with.
			requestedProps &= ~AppearancePropFlags.FontData;
		}

		/// <summary>
		/// Returns true if the element should return AccessibleObjects (if an
		/// AccessibilityInstance is returned).
		/// </summary>
		public override bool IsAccessibleElement 
		{
			get
			{
				return this.AccessibilityInstance != null;
			}
		}

		/// <summary>
		/// Invoked when the element is clicked
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick ();

			// Clicks from other buttons are ignored, as is any click that did not begin with a
			// left-button press on this element.
			if ( this.leftButtonDown )
			{
				// All popups are closed before the item's click runs, so its action runs with no
				// menu still open.
				this.ToolbarsManager.PopupManager.CloseAllPopups( true );

				this.MenuItem.OnClick();
			}
		}

		/// <summary>
		/// Called when the mouse is pressed down.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		/// <param name="adjustableArea">Indicates whether the are pressed on is an adjustable area like a border for resizing.</param>
		/// <param name="captureMouseForElement">set to the element to capture mouse events for.</param>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Only react to present LButton
			this.leftButtonDown = ( e.Button & MouseButtons.Left ) == MouseButtons.Left;

			// Returning false leaves the mouse uncaptured and the press otherwise unhandled.
			return false;
		}

		/// <summary>
		/// called when the mouse enters the element. Derived class
		/// should override and call base.
		/// </summary>
		protected internal override void OnMouseEnter()
		{		
			base.OnMouseEnter ();

			this.MenuItem.Activate();

			// The child text element is redirtied so it repaints with the active appearance.
			this.DirtyChildElements();

			// invalidate the parent because is draws the icon boarder area for this menu item
			Debug.Assert( this.Parent != null );

			// The parent draws this item's icon border area, so it has to repaint as well as this
			// element.
			this.Parent.Invalidate();
		}

		/// <summary>
		/// called when the mouse leaves the element. Derived class
		/// should override and call base.
		/// </summary>
		protected internal override void OnMouseLeave()
		{		
			base.OnMouseLeave ();

			// The item is deactivated only while its menu is still open; if the menu has closed,
			// no deactivation or repaint happens here.
			if ( this.MenuAgent.IsOpen )
			{
				this.MenuItem.Deactivate();

				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// Returns the menu item base associated with this object. Will return null if
		/// none applies.
		/// </summary>
		internal MenuItemBase MenuItem { get { return this.PrimaryContext as MenuItemBase; } }
		
		/// <summary>
		/// Returns the MenuAgentBase for the UIElement. This can also be retrieved by 
		/// accessing the appropriate AgentBase object from the PopupControl.
		/// </summary>
		internal MenuAgentBase MenuAgent { get { return this.PopupControl.MenuAgent; } }

		/// <summary>
		/// Returns the PopupControl that owns this element.
		/// </summary>
		internal PopupControlBase PopupControl { get { return (PopupControlBase)this.Control; } }

		/// <summary>
		/// Returns the element that draws the text for the menuitem. <see cref="TextUIElement" />
		/// </summary>
		internal TextUIElement TextElement 
		{ 
			get 
			{
				// The first access creates the text element; later accesses only update its text,
				// so the same child instance is kept.
				if ( this.textElement == null )
					this.textElement = new TextUIElement( this, this.MenuItem.Text );
				else
					this.textElement.Text = this.MenuItem.Text;

				// The hotkey prefix is copied on every access so it follows changes on the menu
				// item.
				this.textElement.HotkeyPrefix = this.MenuItem.HotkeyPrefix;

				return this.textElement; 
			} 
		}

		/// <summary>
		/// Returns the toolbarsmanager for the control.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager { get { return this.PopupControl.ToolbarsManager; } }

		private Rectangle OwningMenuItemAreaRectInsideBorders
		{
			get
			{
				// The icon area has to span the whole menu item area, not just this element.
				MenuItemAreaUIElement menuItemAreaElement = (MenuItemAreaUIElement)this.GetAncestor( typeof(MenuItemAreaUIElement) );

				// Falls back to this element's own rectangle when no menu item area ancestor
				// exists.
				if ( menuItemAreaElement == null )
				{
					Debug.Fail( "Why don't we have an owning menu item area?" );
					return this.Rect;
				}

				return menuItemAreaElement.RectInsideBorders;
			}
		}

		/// <summary>
		/// Initializes the element.
		/// </summary>
		/// <param name="menuItem">The primary context.</param>
		internal void InitializeElement( MenuItemBase menuItem )
		{
			this.PrimaryContext = menuItem;
		}

		/// <summary>
		/// Allows the element to position any child elements that it may have, before
		/// they are displayed.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Example: a 100 by 20 rectangle at 0,0 becomes 98 by 18 at 1,1 after the inflate
			// below.
			Rectangle textRect = this.Rect;

			// inflate the rect so that the text's focus rectangle
			// doesn't interfere with the menu item's own
			//
			textRect.Inflate( -1, -1 );

			// Children are rebuilt on every layout; the cached text element is added back below.
			this.ChildElements.Clear();

			// Do left offset for text based on whether the owning menuIteam is 
			// showing images or not
			//
			int offset = 0;
			// Text is shifted past the image or check column. Example: image width 16 plus text
			// padding 4 minus 1 gives 19, plus image padding 2 and 2 gives 23 when images are
			// shown.
			if ( this.MenuAgent.ShouldShowImages( this.MenuItem ) || this.MenuAgent.ShouldShowAddRemoveCheckColumn( this.MenuItem ) )
			{
				offset = this.MenuItem.GetImageRect( this ).Width + this.MenuAgent.Metrics.MenuitemTextPaddingLeft - 1;

				if ( this.MenuAgent.ShouldShowImages( this.MenuItem ) )
					offset += this.MenuAgent.Metrics.MenuitemImagePaddingLeft + this.MenuAgent.Metrics.MenuitemImagePaddingRight;
			}
 
			textRect.X += offset;
			// Width shrinks by the same offset so the text keeps its right edge.
			textRect.Width -= offset;

			this.TextElement.Rect = textRect;
			this.ChildElements.Add( this.TextElement );
		}
	}
}
