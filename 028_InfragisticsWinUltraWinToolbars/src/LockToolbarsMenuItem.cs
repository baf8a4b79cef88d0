/*
 * Adds a menu command that flips the toolbars manager's LockToolbars flag and shows a check mark
 * while the flag is set. Its caption is a fixed literal, and its app-styling role comes from the
 * manager when there is one. Layout reuses an existing LockToolbarsUIElement under the same parent
 * when it can.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class LockToolbarsMenuItem : Infragistics.Win.UltraWinToolbars.SpecialCommandMenuItemBase
	{
		/// <summary>
		/// Fixed when the item is built; IsFirstInGroup reports it so the item can open a new
		/// group.
		/// </summary>
		private bool isFirstInGroup;
		
		#region Constructor
		internal LockToolbarsMenuItem( bool isFirstInGroup )
		{
			this.isFirstInGroup = isFirstInGroup;
		}
		#endregion //Constructor

		#region Base Overrides

		#region IsCheckedAsVisible
		protected internal override bool IsCheckedAsVisible 
		{
			get
			{
				return this.ToolbarsManager.LockToolbars;
			}
		}
		#endregion // IsCheckedAsVisible

		#region GetMenuUIElement
		
		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			LockToolbarsUIElement element = null;

			// An element is reused only when its type is exactly LockToolbarsUIElement and it
			// still has this parent; otherwise a new one is created, and both paths are
			// re-initialized below.
			if ( previousElement != null &&
				previousElement.GetType() == typeof(LockToolbarsUIElement) &&
				previousElement.Parent == parentElement )
				element = previousElement as LockToolbarsUIElement;

			if ( element == null )
				element = new LockToolbarsUIElement( parentElement, this );

			element.InitializeElement( this, parentElement );

			return element;
			
		}
		#endregion // GetMenuUIElement

		#region GetMenuUIElementType
		
		protected internal override System.Type GetMenuUIElementType()
		{
			return typeof(LockToolbarsUIElement);
		}
		#endregion // GetMenuUIElementType

		#region IsFirstInGroup
		
		protected internal override bool IsFirstInGroup 
		{
			get
			{
				return this.isFirstInGroup;
			}
		}
		#endregion // IsFirstInGroup

		#region IsSameMenuItem
		
		/// <summary>
		/// Any LockToolbarsMenuItem counts as the same item, whatever its grouping flag.
		/// </summary>
		internal override bool IsSameMenuItem (MenuItemBase menuItem)
		{
			LockToolbarsMenuItem item = menuItem as LockToolbarsMenuItem;

			// we'll always have the same one since there's just one
			//
			return item != null;
		}
		#endregion // IsSameMenuItem
		
		#region OnClick
		
		protected internal override void OnClick()
		{
			// The dropdown is closed before the flag is flipped, e.g. a locked manager (true)
			// becomes unlocked (false).
			this.MenuAgent.CloseDropDown( false );

			// toggle our value
			this.ToolbarsManager.LockToolbars = !this.ToolbarsManager.LockToolbars;
		}
		#endregion // OnClick

		#endregion // Base Overrides	
    
		#region Text
		protected internal override string Text 
		{
			get
			{
				return UltraToolbarsManager.LockToolbarsLiteral;
			}
		}
		#endregion // Text

		#region UIRole
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                // Without a manager there is no role to look up, so null is returned.
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (null != manager)
                    return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemLockToolbars);
                return null;
			}
		}
		#endregion //UIRole
	}

	/// <summary>
	/// Adds no behavior of its own; the distinct type lets GetMenuUIElement recognize an element it
	/// can reuse.
	/// </summary>
	public class LockToolbarsUIElement : PopupMenuItemUIElement
	{
		internal LockToolbarsUIElement( UIElement parent, MenuItemBase menuItem )
			: base( parent, menuItem )
		{
			
		}
	}
}
