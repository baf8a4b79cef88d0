/*
 * Drives the drop-down of a ribbon's application menu on top of the shared menu-item agent
 * behavior. The agent is built from an ApplicationMenuBase, whose ribbon supplies the toolbars
 * manager to the base class, and it keeps that menu until disposal. Before dropping down it ends
 * any pending edit mode and refreshes the menu's tools. After dropping down it repaints the
 * application menu button. DropDown() finds the button's UI element and hands its rectangle to a
 * virtual overload that a derived agent can fill in.
 */
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ApplicationMenu is applicable with the Ribbon
	/// </summary>
	internal abstract class ApplicationMenuAgentBase : MenuItemMenuAgentBase
	{
		#region Private Members

		private ApplicationMenuBase fileMenu;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// fileMenu and its Ribbon must both be non-null here, because the base constructor reads
		/// the toolbars manager through them.
		/// </summary>
		internal ApplicationMenuAgentBase( ApplicationMenuBase fileMenu )
			: base( fileMenu.Ribbon.ToolbarsManager )
		{
			this.fileMenu = fileMenu;
		}

		#endregion Constructors

		#region Base Class Overrides

		#region AfterDropDown
		/// <summary>
		/// Notifies the <see cref="PopupMenuToolBase.MenuAgentBase"/> object that its menu is being dropped down.
		/// </summary>
		protected internal override void AfterDropDown()
		{
			// Repaints the application menu button's region first, then lets the base class finish
			// its drop-down handling.
			this.InvalidateApplicationMenuButton();

			base.AfterDropDown();
		}
		#endregion //AfterDropDown

		#region AllowCreatePopupToolbar
		internal override bool AllowCreatePopupToolbar
		{
			get { return false; }
		}
		#endregion //AllowCreatePopupToolbar

		#region BeforeDropDown
		protected internal override void BeforeDropDown( ref bool cancel )
		{
			// A cancel already set by the caller is respected: edit mode is only left when the
			// drop-down is still going ahead.
			if ( !cancel )
			{
                if (this.ToolbarsManager != null && this.ToolbarsManager.IsInEditMode)
                {
                    // If the manager refuses to leave edit mode, the drop-down is cancelled.
                    cancel = !this.ToolbarsManager.ExitEditMode();

                    // Clear the ToolOwnerWithCapture if we're successful
                    // exiting the edit mode.
                    if ( !cancel  )
                        this.ToolbarsManager.ToolOwnerWithCapture = null;
                }
			}

			// Runs whether or not the drop-down was cancelled, so the menu's tool list is current
			// before the base class handles the request.
			this.FileMenu.RefreshDropDownIfToolsWereChanged();

			base.BeforeDropDown( ref cancel );
		}
		#endregion //BeforeDropDown

		#region IncludePaddingAroundMenuItems
		internal override bool IncludePaddingAroundMenuItems
		{
			get { return false; }
		}
		#endregion IncludePaddingAroundMenuItems

		#region HideNonRecentlyUsedItems
		protected internal override bool HideNonRecentlyUsedItems
		{
			get	{ return false; }
		}
		#endregion HideNonRecentlyUsedItems

		#region OnDispose
		protected override void OnDispose()
		{
			base.OnDispose();

			// The menu reference is dropped only after base disposal has run; from then on
			// FileMenu returns null.
			this.fileMenu = null;
		}
		#endregion //OnDispose

		#region ShowSupplementalDropShadows
		protected override bool ShowSupplementalDropShadows
		{
			get { return false; }
		}
		#endregion ShowSupplementalDropShadows

		#region UIRole
		internal override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return null; }
		}
		#endregion //UIRole

		#endregion //Base Class Overrides

		#region Properties
		protected ApplicationMenuBase FileMenu
		{
			get { return this.fileMenu; }
		}
		#endregion //Properties

		#region Methods

        internal void DropDown()
        {
            // When no application menu button element exists, Rectangle.Empty is passed on.
            Rectangle fileMenuButtonRect = GetRectForApplicationMenuButton();

            this.DropDown(fileMenuButtonRect);
        }

		/// <summary>
		/// Does nothing at this level; it is virtual so that a derived agent can supply the real
		/// drop-down logic for the given button rectangle.
		/// </summary>
		internal virtual void DropDown( Rectangle fileMenuButtonRect )
		{
		}

		internal Rectangle GetRectForApplicationMenuButton()
		{
			// Looks up the application menu button's UI element through the toolbars manager; if
			// none is found, the result stays Rectangle.Empty.
			UIElement uiElementList = this.ToolbarsManager.GetUIElement(typeof(ApplicationMenuButtonUIElementBase), null );

			Rectangle rect = Rectangle.Empty;

			if ( uiElementList != null )
				rect = uiElementList.Rect;

			return rect;
		}

        /// <summary>
        /// Invalidates the region of the ApplicationMenu button
        /// </summary>
        internal void InvalidateApplicationMenuButton()
        {
            // Forwards the request only while the menu still has a ribbon.
            if ( this.FileMenu.Ribbon != null )
                this.FileMenu.Ribbon.InvalidateApplicationMenuButton();
        }

		#endregion //Methods
	}
}
