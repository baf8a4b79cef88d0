/*
 * Supplies key tips for a list tool menu entry that has no ListToolItem behind it;
 * ListToolMenuItem.GetKeyTipProviders hands these out for such entries, including special entries
 * with negative indexes. Everything is keyed on the menu item's index and resolved through the
 * list tool: the tool supplies the caption text and runs the action, and the mnemonic and key tip
 * value are derived from that caption on each read. Visibility, location and owning control come
 * from the menu item's current UI element, so they change as the menu is built or scrolled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ListToolMenuItemKeyTipProvider

	internal class ListToolMenuItemKeyTipProvider : IKeyTipProvider
	{
		#region Constructor

		private ListToolMenuItem listToolMenuItem;
		private ListTool listToolInstance;

		public ListToolMenuItemKeyTipProvider( ListToolMenuItem listToolMenuItem, ListTool listToolInstance )
		{
			this.listToolInstance = listToolInstance;
			this.listToolMenuItem = listToolMenuItem;
		}

		#endregion // Constructor

		#region IKeyTipProvider Implementation

		/// <summary>
		/// The index may be a negative special-entry value such as the cascade or tile commands,
		/// and the list tool decides what it does; this method always reports success.
		/// </summary>
		bool IKeyTipProvider.Activate( )
		{
			this.listToolInstance.DoDefaultActionForItem( this.listToolMenuItem.ListToolItemIndex );
			return true;
		}


		ContentAlignment IKeyTipProvider.Alignment
		{
			get
			{
				return ContentAlignment.TopLeft;
			}
		}


		string IKeyTipProvider.AutoGeneratePrefix
		{
			get
			{
				return null;
			}
		}


		string IKeyTipProvider.Caption
		{
			get
			{
				return this.listToolInstance.GetItemText( this.listToolMenuItem.ListToolItemIndex );
			}
		}


		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get
			{
				return true;
			}
		}


		bool IKeyTipProvider.Equals( IKeyTipProvider provider )
		{
			// Providers are compared by list tool and item index, because each call to
			// GetKeyTipProviders creates a new provider.
			ListToolMenuItemKeyTipProvider other = provider as ListToolMenuItemKeyTipProvider;
			return null != other
				&& other.listToolInstance == this.listToolInstance
				&& other.listToolMenuItem.ListToolItemIndex == this.listToolMenuItem.ListToolItemIndex;
		}


		IKeyTipContainer IKeyTipProvider.GetContainer( )
		{
			return null;
		}


		bool IKeyTipProvider.IsEnabled
		{
			get
			{
				return this.listToolMenuItem.Enabled;
			}
		}


		bool IKeyTipProvider.IsVisible
		{
			get
			{
				// A menu item that has not been laid out yet has no element, and its key tip is
				// then treated as hidden.
				UIElement elem = this.listToolMenuItem.UIElement;
				if ( null == elem )
					return false;

                // When the tool is on the backstage, the element must lie within
                // the visible client area of its parent control.
                if (this.listToolInstance.ToolBeingDisplayed.IsOnBackStage)
                {
                    Control elemControl = elem.Control as Control;
                    if (null == elemControl)
                        return false;

                    Control control = Infragistics.Win.Utilities.GetParent(elemControl);
                    if (null == control)
                        return false;

                    // The element rect is shifted by the parent's display origin before testing,
                    // e.g. with a display location of (0,-120) an element at y=150 is tested at
                    // y=30 against the client area.
                    Rectangle elemRect = elem.Rect;
                    elemRect.Offset(control.DisplayRectangle.Location);

                    return control.ClientRectangle.IntersectsWith(elemRect);
                }

				return true;
			}
		}


		string IKeyTipProvider.KeyTipValue
		{
			get
			{
				// Only a letter or digit becomes a key tip; a caption whose first mnemonic
				// character is anything else gets no key tip value.
				char ch = ( ( IKeyTipProvider )this ).Mnemonic;
				return Char.IsLetterOrDigit( ch ) ? ch.ToString( ) : null;
			}
		}


		Point IKeyTipProvider.Location
		{
			get
			{
				// The `as` cast passes null when the element is missing or is not a popup menu
				// item element.
				return ListTool.GetKeyTipLocation( this.listToolMenuItem.UIElement as PopupMenuItemUIElement );
			}
		}


		char IKeyTipProvider.Mnemonic
		{
			get
			{
				return Infragistics.Win.Utilities.GetFirstMnemonicChar( ( ( IKeyTipProvider )this ).Caption );
			}
		}


		Control IKeyTipProvider.OwningControl
		{
			get
			{
				UIElement elem = this.listToolMenuItem.UIElement;
				return null != elem ? elem.Control : null;
			}
		}

		#endregion // IKeyTipProvider Implementation
	}

	#endregion // ListToolMenuItemKeyTipProvider
}
