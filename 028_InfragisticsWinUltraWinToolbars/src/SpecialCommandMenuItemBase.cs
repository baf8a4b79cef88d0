using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An abstract MenuItemBase class for special command menu items.
	/// </summary>
	/// <remarks>
	/// <para class="body">Provides default implementations for the members of Infragistics.Win.UltraWinToolbars.MenuItemBase for menu items that have no drop down, no image and no shortcut.</para>
	/// </remarks>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.MenuItemBase"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.SpecialCommandMenuItemUIElement"/>
	internal abstract class SpecialCommandMenuItemBase : MenuItemBase
	{
		/// <summary>
		/// Backs DrawAsActive; set only while the item is enabled and cleared on every Deactivate,
		/// so the highlight follows the mouse rather than any menu state.
		/// </summary>
		private bool activated = false;

		internal SpecialCommandMenuItemBase()
		{
		}

		#region Base class overrides

			#region Activate

				/// <summary>
				/// Activates the MenuItemBase in the Tool.
				/// </summary>
				protected internal override void Activate()
				{
					// The base activation runs first so the menu agent's own bookkeeping is in
					// place before this item claims the highlight and closes other submenus.
					base.Activate();

					// Enabled always returns true here, so this branch always runs unless a
					// derived class overrides Enabled to return false.
					if ( this.Enabled )
					{
						this.activated = true;

						// Hovering a special item closes any open submenu tool; passing null means
						// no tool is exempt from closing.
						this.MenuAgent.CloseOpenSubmenuTools( null, true );
					}
				}

			#endregion //Activate

			#region CanActivate

				/// <summary>
				/// Returns true if the item can be activated.
				/// </summary>
				protected internal override bool CanActivate { get { return true; } }
		
			#endregion //CanActivate

			#region Deactivate

				/// <summary>
				/// Deactivates the MenuItemBase in the Tool.
				/// </summary>
				protected internal override void Deactivate()
				{
					base.Deactivate();

					// Cleared after the base call so DrawAsActive reports false once the item is
					// no longer the active one.
					this.activated = false;
				}

			#endregion //Deactivate

			#region DisplayImage

				/// <summary>
				/// Indicates whether to display the Image for the MenuItemBase.
				/// </summary>
				protected internal override bool DisplayImage { get { return false; } }

			#endregion //DisplayImage

			#region DrawAsActive

				/// <summary>
				/// Indicates whether the item should be drawn as if it is current active.
				/// </summary>
				/// <remarks>
				/// <para>The item is active while it is moused over.</para>
				/// </remarks>
				protected internal override bool DrawAsActive { get { return this.activated; } }

			#endregion //DrawAsActive

			#region DropDown

				/// <summary>
				/// Does nothing, since the item has no drop down portion.
				/// </summary>
				/// <param name="owningControl">Not used.</param>
				/// <param name="point">Not used.</param>
				/// <param name="exclusionRect">Not used.</param>
				/// <param name="dropDownPosition">Not used.</param>
				/// <param name="delay">Not used.</param>
				/// <param name="closeIfAlreadyOpen">Not used.</param>
				/// <param name="alignRight">Not used.</param>
				/// <param name="autocloseDropdown">Not used.</param>
				protected internal override void DropDown( Control owningControl, Point point,
					Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay,
					bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
				{
				}

			#endregion //DropDown

			#region Enabled

				/// <summary>
				/// Indicates whether the MenuItemBase is enabled.
				/// </summary>
				protected internal override bool Enabled 
				{ 
					// Special command items can never be disabled; Activate relies on this to
					// always set the active flag.
					get 
					{ 
						return true;
					} 
				}

			#endregion //Enabled

			#region GetTextSize

				/// <summary>
				/// Gets the size of the text for the MenuItemBase.
				/// </summary>
				/// <returns>A Size structure indicating the extent of the string.</returns>
				protected internal override Size GetTextSize( )
				{
					// A fresh AppearanceData starts empty; only the font is resolved into it
					// below.
					AppearanceData appearance = new AppearanceData( );

					// Only the font data is needed to get the text size
					//
					AppearancePropFlags resolveFlags = AppearancePropFlags.FontData;

					// Use drawAsActive just like in paint so this method returns the correct
					// size
					//
					this.ResolveAppearance( ref appearance, ref resolveFlags, this.DrawAsActive );

					// Delegates to the overload so measuring uses the same resolved font as
					// painting.
					return this.GetTextSize(ref appearance);
				}
		
			#endregion //GetTextSize

			#region GetTextSize

				/// <summary>
				/// Gets the size of the text for the MenuItemBase.
				/// </summary>
				/// <returns>A Size structure indicating the extent of the string.</returns>
				protected internal override Size GetTextSize( ref AppearanceData appearance )
				{
					string text = this.Text;

					// A null font argument leaves the font choice to the resolved appearance.
					return this.MeasureString( ref appearance, null, text );
				}

			#endregion //GetTextSize

			#region ImageList

				/// <summary>
				/// Indicates the imagelist being used.
				/// </summary>
				protected internal override ImageList ImageList { get { return null; } }

			#endregion //ImageList

			#region IsOpen

				/// <summary>
				/// Indicates whether the MenuItemBase is currently open.
				/// </summary>
				protected internal override bool IsOpen { get { return false; } }

			#endregion //IsOpen

			#region IsPopup

				/// <summary>
				/// Returns true if the MenuItemBase is a popup item.
				/// </summary>
				protected internal override bool IsPopup { get { return false; } }

			#endregion //IsPopup

			#region RecentlyUsed 

				/// <summary>
				/// Indicates whether the MenuItemBase has been recently used.
				/// </summary>
				/// <remarks>
				/// <para>This property gets called when rendering a popup tool to see if the MenuItemBase should be shown in collapsed state.</para>
				/// </remarks>
				protected internal override bool RecentlyUsed { get { return true; } }

			#endregion //RecentlyUsed

			#region ResolveAppearance

				/// <summary>
				/// Used to resolve the appearance of the MenuItemBase.
				/// </summary>
				/// <param name="appearance">An empty AppearanceData object.</param>
				/// <param name="requestedProps">Flags to specify which properties and AppearanceData actually needs to be resolved.</param>
				/// <param name="drawAsActive">Not used; the item's own active state is used.</param>
				protected internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
				{
					// When an image or add/remove check column is shown, text is forced to the
					// left so it lines up after that column; otherwise horizontal alignment is
					// left for the manager to resolve.
					if ( this.MenuAgent.ShouldShowImages( this ) || this.MenuAgent.ShouldShowAddRemoveCheckColumn( this ) )
					{
						if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 )
						{
							appearance.TextHAlign = HAlign.Left;
							// Clearing the flag marks the property as resolved so the
							// ToolbarsManager call below does not override it.
							requestedProps &= ~AppearancePropFlags.TextHAlign;
						}
					}

					// Vertical alignment is always fixed to Middle, whatever the images setting.
					if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
					{
						appearance.TextVAlign = VAlign.Middle;
						// Removed from the request so later resolution leaves the Middle value in
						// place.
						requestedProps &= ~AppearancePropFlags.TextVAlign;
					}
			
					// Let the ToolbarsManager resolve any appearance properties that it
					// has to offer.
				
					ToolbarsManager.ResolvePopupItemAppearance(
						(PopupToolBase)this.MenuAgent.TearawayTool, this.UIRole, ref appearance, ref requestedProps, this.DrawAsActive, this );
				}

			#endregion //ResolveAppearance
		
			#region ShortcutText

				/// <summary>
				/// The text of the shortcut.
				/// </summary>
				protected internal override string ShortcutText { get { return string.Empty; } }

			#endregion //ShortcutText


		#endregion //Base class overrides
	}
}
