using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Menu agent for the popup that lets the user pick how the ribbon is displayed; it opens from
    /// the display options caption button.
    /// </summary>
    internal class RibbonDisplayOptionsMenuAgent : MenuItemMenuAgentBase
    {
        private Ribbon ribbon;

        #region Constructor
        /// <summary>
        /// Constructor for RibbonDisplayOptionsMenuAgent
        /// </summary>
        /// <param name="ribbon"></param>
        internal RibbonDisplayOptionsMenuAgent( Ribbon ribbon )
            : base( ribbon.ToolbarsManager )
        {
            this.ribbon = ribbon;
        }
        #endregion Constructor

        #region Base Class Overrides

            #region AllowCreatePopupToolbar

        /// <summary>
        /// Indicates whether a dynamic menu item can create a popup toolbar. Since we have total control
        /// of the popup, it doesn't make sense to allow a popup toolbar to be shown since the controls
        /// would be displayed on top of this popup in some cases which is not what we want.
        /// </summary>
        internal override bool AllowCreatePopupToolbar
        {
            get { return false; }
        }

            #endregion AllowCreatePopupToolbar

            #region BeforeDropDown
        /// <summary>
        /// Called before the popup is dropped down.
        /// </summary>
        /// <param name="cancel">Set to true to cancel the drop down</param>
        protected internal override void BeforeDropDown( ref bool cancel )
        {
            if ( !cancel )
            {
                if ( this.ToolbarsManager != null )
                {
                    // If in edit mode, cancel any current edit before showing the popup
                    //
                    if ( this.ToolbarsManager.IsInEditMode )
                    {
                        // The popup is cancelled when the current edit cannot be exited; mouse
                        // capture is released only when the exit succeeds.
                        cancel = !this.ToolbarsManager.ExitEditMode();

                        if ( !cancel )
                            this.ToolbarsManager.ToolOwnerWithCapture = null;
                    }
                }
            }

            base.BeforeDropDown( ref cancel );
        }

            #endregion //BeforeDropDown

            #region GetImageBaseSize
        /// <summary>
        /// Returns the size of the image to use.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected internal override Size GetImageBaseSize( object context )
        {
            // Menu images are always given a 28x28 base size, whatever the context.
            return new Size( 28, 28 );
        }

            #endregion //GetImageBaseSize

            #region GetPopupControl
        /// <summary>
        /// Returns a reference to the popup control created for this menu agent.
        /// </summary>
        /// <returns></returns>
        protected internal override PopupControlBase GetPopupControl()
        {
            PopupMenuControl popUpMenuControl = PopupMenuControl.Create( this );
            // The popup is sized from its items before it is shown.
            popUpMenuControl.Size = this.CalculateRequiredDropDownSize();

            return popUpMenuControl;
        }

            #endregion GetPopupControl

            #region HideNonRecentlyUsedItems
        /// <summary>
        /// Indicates whether non-recently used items should be hidden.
        /// </summary>
        protected internal override bool HideNonRecentlyUsedItems
        {
            get
            {
                return false;
            }
        }
            #endregion HideNonRecentlyUsedItems

            #region OnDispose
        /// <summary>
        /// Called when the agent is being disposed.
        /// </summary>
        protected override void OnDispose()
        {
            this.ribbon = null;

            base.OnDispose();
        }

            #endregion //OnDispose

            #region OnPopupClosed
	        /// <summary>
	        /// Called when the popup is closed.
	        /// </summary>
	        /// <param name="sender"></param>
	        /// <param name="e"></param>
	        protected internal override void OnPopupClosed( object sender, EventArgs e )
	        {
		        base.OnPopupClosed( sender, e );

                UIElement buttonElement = this.GetButtonUIElement();

                // Repaints the display options button so it stops showing the active state it kept
                // while the menu was open.
                if (buttonElement != null)
                    buttonElement.Invalidate(true);
	        }
            #endregion OnPopupClosed

            #region ResolveMenuAppearance

        /// <summary>
        /// Resolves an element's appearance.
        /// </summary>
        protected internal override void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context )
        {
        }
            #endregion ResolveMenuAppearance

            #region ShowSupplementalDropShadows
        /// <summary>
        /// Indicates if the supplemental dropshadows should be shown for the popup.
        /// </summary>
        protected override bool ShowSupplementalDropShadows
        {
            get
            {
                return false;
            }
        }
            #endregion // ShowSupplementalDropShadows

            #region UIRole

        /// <summary>
        /// [Experimental] Gets the role that is applied to the element. Used to resolve the appearance of the owning element.
        /// </summary>
        /// <value>May return null if the element has no associated role. In this case the System role should be used.</value>
        /// <seealso cref="UIElement.UIRole"/>
        /// <seealso cref="AppearanceBase.UIRole"/>
        internal override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return null;
            }
        }

            #endregion //UIRole

        #endregion //Base Class Overrides

        #region Methods

        #region DropDown()
        /// <summary>
        /// Displays the popup
        /// </summary>
        /// 
        internal void DropDown()
        {
            this.DropDown( this.GetRectForButton() );
        }
        #endregion //DropDown

        #region DropDown( Rectangle )
        /// <summary>
        /// Displays the popup
        /// </summary>
        /// <param name="fileMenuButtonRect">Rectangle of the underlying button which displays this popup</param>
        internal virtual void DropDown( Rectangle fileMenuButtonRect )
        {
            // If popup/submenu is already showing then allow the click to toggle it off
            //
            if ( this.IsOpen || this.IsOpening )
            {
                // A second click while the popup is open or opening closes it instead of showing
                // it again.
                this.CloseDropDown( false );
                return;
            }


            // We will only add the items the 1st time this is opened
            //
            if (!this.HasMenuItems(this))
            {
                // Items are added once and then kept, so a later change to the tab area style does
                // not change whether Tabs Only is listed.
                this.MenuItems.Add(new Infragistics.Win.UltraWinToolbars.RibbonDisplayOptionMenuItem(RibbonDisplayMode.AutoHide));

                // Tabs Only is offered only when the tab item area resolves to the tabbed pane
                // style.
                if (this.ribbon != null && this.ribbon.TabItemAreaDisplayStyleResolved == TabItemAreaDisplayStyle.Visible)
                    this.MenuItems.Add(new Infragistics.Win.UltraWinToolbars.RibbonDisplayOptionMenuItem(RibbonDisplayMode.TabsOnly));

                this.MenuItems.Add(new Infragistics.Win.UltraWinToolbars.RibbonDisplayOptionMenuItem(RibbonDisplayMode.Full));
            }

            // The button rectangle is in ribbon container coordinates, so it is converted to
            // screen coordinates before the drop down is placed.
            System.Windows.Forms.Control ctl = this.ToolbarsManager.Ribbon.RibbonContainer;               

            // Check for null ctrl
            //
            if ( ctl == null )
                return;

            Rectangle relativeRect = ctl.RectangleToScreen( fileMenuButtonRect );

            // The drop down menu position is the bottom left corner of the group
            //
            Point dropDownPos = new Point( relativeRect.Left, relativeRect.Bottom );

            // Show drop down
            // The view menu is not associated with a toolbar. We don't want to try to activate
            // the ribbon area caption element so that the overall form is not activated so we 
            // will not wait for the settings to update.
            //
            this.DropDown( ctl, dropDownPos, relativeRect, DropDownPosition.BelowExclusionRect, false, true, false, !this.ToolbarsManager.Customizing );
        }
        #endregion //DropDown( Rectangle )

			#region GetRectForButton

		/// <summary>
		/// Returns the rectangle of the display options button.
		/// </summary>
		/// <returns>Rect of the display options button in the coordinates of its control.</returns>
		internal Rectangle GetRectForButton()
		{
			// When the button element is not found, an empty rectangle is returned and the popup
			// is placed from the container's origin.
			Rectangle rect = Rectangle.Empty;
			UIElement buttonElement = this.GetButtonUIElement();

			if ( null != buttonElement )
			{
				rect = buttonElement.Rect;
			}

			return rect;
		}

			#endregion //GetRectForButton

			#region GetButtonUIElement

		private UIElement GetButtonUIElement()
		{
			UIElement barsRegion = this.ToolbarsManager.GetUIElement( typeof( RibbonCaptionAreaUIElement ), null );

			if ( null != barsRegion )
                return barsRegion.GetDescendant( typeof(RibbonCaptionButtonUIElement), SystemButtonId.RibbonDisplayOptions );

			return null;
		}

			#endregion GetButtonUIElement

        #endregion //Methods

    }
}
