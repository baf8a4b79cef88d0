using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarPickerControl class

    /// <summary>
    /// Class that displays <see cref="System.Windows.Forms.ToolBar"/> in a <see cref="System.Windows.Forms.CheckBox"/>.
    /// </summary>
    [ToolboxItem(false)]
	internal class ToolbarPickerControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Used by the <see cref="OnSelectionChanged"/> event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void OnSelectionChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Notifies listeners that the selected <see cref="System.Windows.Forms.ToolBar"/> has changed.
        /// </summary>
        public event OnSelectionChangedEventHandler OnSelectionChanged;

        #region Private Instance Members

		// Designer controls and variables
		private System.Windows.Forms.CheckBox chSelected;
		/// <summary>
		/// tbarDisplay shows copies of the buttons, so the source toolbar is never changed.
		/// </summary>
		private System.Windows.Forms.ToolBar tbarDisplay;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only by Initialize; null until then.
        /// </summary>
        private System.Windows.Forms.ToolBar toolbar;

        #endregion Private Instance Members

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="ToolbarPickerControl"/>.
        /// </summary>
		public ToolbarPickerControl()
		{
			// Required designer variable.
			InitializeComponent();
        }
        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Disposes of the resources used by this instance.
        /// </summary>
        /// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chSelected = new System.Windows.Forms.CheckBox();
			this.tbarDisplay = new System.Windows.Forms.ToolBar();
			this.SuspendLayout();
			// 
			// chSelected
			// 
			this.chSelected.Location = new System.Drawing.Point(8, 4);
			this.chSelected.Name = "chSelected";
			this.chSelected.Size = new System.Drawing.Size(224, 16);
			this.chSelected.TabIndex = 0;
			this.chSelected.Text = "Toolbar ?";
			this.chSelected.CheckedChanged += new System.EventHandler(this.chSelected_CheckedChanged);
			// 
			// tbarDisplay
			// 
			this.tbarDisplay.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tbarDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbarDisplay.Divider = false;
			this.tbarDisplay.Dock = System.Windows.Forms.DockStyle.None;
			this.tbarDisplay.DropDownArrows = true;
			this.tbarDisplay.Location = new System.Drawing.Point(24, 28);
			this.tbarDisplay.Name = "tbarDisplay";
			this.tbarDisplay.ShowToolTips = true;
			this.tbarDisplay.Size = new System.Drawing.Size(208, 38);
			this.tbarDisplay.TabIndex = 1;
			this.tbarDisplay.Resize += new System.EventHandler(this.tbarDisplay_Resize);
			// 
			// ToolbarPickerControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.tbarDisplay,
																	  this.chSelected});
			this.Name = "ToolbarPickerControl";
			this.Size = new System.Drawing.Size(240, 72);
			this.ResumeLayout(false);

		}
		#endregion

		private void chSelected_CheckedChanged(object sender, System.EventArgs e)
		{
			// Any change of the check box, either way, raises OnSelectionChanged.
			if( OnSelectionChanged != null )
				OnSelectionChanged( this, EventArgs.Empty );
		}

		private void tbarDisplay_Resize(object sender, System.EventArgs e)
		{
			// The control grows to keep a 3-pixel margin under the preview; for a bottom of 66 the
			// height becomes 69. It never shrinks.
			if( tbarDisplay.Bottom + 3 > Height )
				Height = tbarDisplay.Bottom + 3;
		}

        #endregion Private Methods

        #region Internal Properties

        /// <summary>
        /// Returns whether the <see cref="System.Windows.Forms.CheckBox"/> associated with this control in checked.
        /// </summary>
        internal bool Selected
        {
            get
            {
                return this.chSelected.Checked;
            }
        }

        /// <summary>
        /// Returns a reference to the <see cref="System.Windows.Forms.ToolBar"/> associated with this control.
        /// </summary>
        internal ToolBar Toolbar
        {
            get { return this.toolbar;}
        }
        #endregion Internal Properties

        #region Internal Methods

		/// <summary>
		/// Must be called before Toolbar is read; the label prefers the designer site name over
		/// Name.
		/// </summary>
		internal void Initialize( System.Windows.Forms.ToolBar toolbar )
		{
            this.toolbar = toolbar;

            this.InitToolbar( toolbar );

			if( toolbar.Site != null )
				this.chSelected.Text = toolbar.Site.Name;
			else
				this.chSelected.Text = toolbar.Name;
		}

        #endregion Internal Methods

		#region Private Methods

		/// <summary>
		/// The button is copied property by property so the preview does not take buttons from the
		/// source toolbar; the drop-down menu and tag are shared, not copied.
		/// </summary>
		static private ToolBarButton CloneToolbarButton( System.Windows.Forms.ToolBarButton existingButton )
		{
			ToolBarButton tb = new ToolBarButton();
			// Mono refuses a null drop-down menu, so only a button that has one passes it on.
			if ( existingButton.DropDownMenu != null )
				tb.DropDownMenu = existingButton.DropDownMenu;
			tb.Enabled = existingButton.Enabled;
			tb.ImageIndex = existingButton.ImageIndex;
			tb.ImageKey = existingButton.ImageKey;
			tb.PartialPush = existingButton.PartialPush;
			tb.Pushed = existingButton.Pushed;
			tb.Style = existingButton.Style;
			tb.Tag = existingButton.Tag;
			tb.Text = existingButton.Text;
			tb.ToolTipText = existingButton.ToolTipText;
			tb.Visible = existingButton.Visible;
			return tb;
		}

		private void InitToolbar( ToolBar toolbar )
		{
            // Clone the toolbar. 
            this.tbarDisplay.ImageList = toolbar.ImageList;
			this.tbarDisplay.ButtonSize = toolbar.ButtonSize;
			this.tbarDisplay.DropDownArrows = toolbar.DropDownArrows;
			this.tbarDisplay.TextAlign = toolbar.TextAlign;
			this.tbarDisplay.Wrappable = toolbar.Wrappable;

			// Buttons are appended, so a second call adds duplicates.
			foreach ( ToolBarButton button in toolbar.Buttons )
				this.tbarDisplay.Buttons.Add( CloneToolbarButton( button ) );
		}
		#endregion Private Methods
	}
	#endregion ToolbarPickerControl

	#region ToolbarPickerMenuAgent class

    /// <summary>
    /// Class to support the <see cref="ToolbarPickerMenuControl"/>.
    /// </summary>
	internal class ToolbarPickerMenuAgent : MenuItemMenuAgentBase
	{
		private QuickCustomizeTool popupMenuTool;

		#region Constructor

		public ToolbarPickerMenuAgent( QuickCustomizeTool popupMenuTool )
            : base( popupMenuTool.ToolbarsManager )
		{
			this.popupMenuTool = popupMenuTool;
		}

		#endregion Constructor

		#region Methods

		#region Protected/Internal

		#region AfterDropDown

		/// <summary>
		/// Invoked after the drop down is dropped down.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> Base object is only a placeholder.
		/// </p>
		/// </remarks>
		protected internal override void AfterDropDown( )
		{
			// Only when the quick customize tool and its agent exist are cached child positions
			// recalculated and redrawn after opening.
			if ( null != this.QuickCustomizeTool && null !=  this.QuickCustomizeTool.MenuAgent )
			{
				// The cached positions of the child elements must be recalculated.
				//
				this.QuickCustomizeTool.MenuAgent.PopupControl.ControlElement.DirtyChildElements();
				this.QuickCustomizeTool.MenuAgent.PopupControl.Refresh();
			}

			base.AfterDropDown( );
		}

		#endregion AfterDropDown

		#region GetImageBaseSize

		// The toolbar entries' images use the toolbars manager's small image size, not the toolbar's.
		//
		/// <summary>
		/// Returns the preferred size for images in drop down.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected internal override Size GetImageBaseSize( object context )
		{
			// Uses the manager's small image size rather than the toolbar's, so all entries share
			// one size.
			return this.ToolbarsManager.ImageSizeSmallResolved;
		}

		#endregion // GetImageBaseSize

		#region GetImageList

		/// <summary>
		/// Returns the <see cref="ImageList"/> to use when drawing image.
		/// </summary>
		/// <param name="context">An instance of an object or type that is being resolved</param>
		/// <returns>An instance of an <see cref="ImageList"/>.</returns>
		protected internal override System.Windows.Forms.ImageList GetImageList( object context )
		{
			return this.QuickCustomizeTool.ImageList;
		}
		#endregion GetImageList

		#region GetPopupControl

		/// <summary>
		/// Returns a <see cref="PopupControlBase"/> object associated with the <see cref="MenuToolAgent"/>.
		/// </summary>
		/// <returns></returns>
		protected internal override PopupControlBase GetPopupControl()
		{	
			ToolbarPickerMenuControl popupControl = new ToolbarPickerMenuControl( this );
			popupControl.Size = this.CalculateRequiredDropDownSize();

			return popupControl;		
		}
		#endregion // GetPopupControl

		#region HideNonRecentlyUsedItems

		/// <summary>
		/// Indicates whether to automatically hide non-recently used tools.
		/// </summary>
		protected internal override bool HideNonRecentlyUsedItems
		{
			get
			{
				return false;
			}
		}
		#endregion HideNonRecentlyUsedItems

		#region IsMenuAnimationActive

		/// <summary>
		/// Indicates if popup animations are associated with the menus
		/// </summary>
		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					return true;
			
				// Otherwise follows the owner: a toolbar's animation flag, or the owning menu's
				// sub-menu flag; with no owner it animates.
				if ( this.QuickCustomizeTool.OwnerIsToolbarInternal )
					return this.QuickCustomizeTool.OwningToolbarInternal.IsMenuAnimationActive;

				return ! this.QuickCustomizeTool.OwnerIsMenuInternal || 
					this.QuickCustomizeTool.OwningMenuInternal.IsSubMenuAnimationActive;
			}
			set
			{
				// The setter writes the owner's flag; with neither a toolbar nor a menu owner it
				// does nothing.
				if ( this.QuickCustomizeTool.OwnerIsToolbarInternal )
					this.QuickCustomizeTool.OwningToolbarInternal.IsMenuAnimationActive = value;
				else if ( this.QuickCustomizeTool.OwnerIsMenuInternal )
					this.QuickCustomizeTool.OwningMenuInternal.IsSubMenuAnimationActive = value;
			}
		}
		#endregion IsMenuAnimationActive

        #region OkToDropDown

        /// <summary>
        /// A boolean value indicating whether it is ok to drop down the associated <see cref="PopupControlBase"/>
        /// </summary>
        protected internal override bool OkToDropDown
        {
            get
            {
                return this.VisibleMenuItemCount != 0;
            }
        }
        #endregion OkToDropDown

		#region OnPendingDropDownCancelled

		/// <summary>
		/// Invoked when a <see cref="PendingDropDown"/> interval has occurred but <see cref="ProcessMouseEnterDelay"/>
		/// processing could not be completed.
		/// </summary>
		protected internal override void OnPendingDropDownCancelled( )
		{
			// A cancelled delayed drop-down also closes the picker menu, so it is not left half
			// open.
			this.QuickCustomizeTool.CloseToolbarPickerMenu();
		}

		#endregion OnPendingDropDownCancelled	

		#region OnPopupClosed

		/// <summary>
		/// Invoked when a popup is closed
		/// </summary>
		/// <param name="sender">The popup that was closed.</param>
		/// <param name="e">An empty event arguments.</param>
		/// <remarks>
		/// <p class="body">
		/// If the popup is attached to any items, the items will be notified via <see cref="MenuItemBase.OnStateChanged"/>
		/// as well. When overriding, be certain to call the base method LAST.
		/// </p>
		/// </remarks>
		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			// Sub-menu animation is turned back on and the picker menu is closed before the base
			// runs, as the base must run last.
			this.QuickCustomizeTool.IsSubMenuAnimationActive = true;
			
			this.QuickCustomizeTool.CloseToolbarPickerMenu();

			base.OnPopupClosed( sender, e );
		}

		#endregion // OnPopupClosed

		#region ProcessLeftArrowKey

		/// <summary>
		/// Method is invoked in response to the Left key. Allows a menu
		/// to override the basic left arrow key processing.
		/// </summary>
		/// <returns>True if the current menu should be closed after processing the left arrow key.</returns>
		protected internal override bool ProcessLeftArrowKey()
		{
			// Left arrow always closes this menu, and returning true closes the current menu too.
			this.CloseDropDown( false );
			return true;
		}

		#endregion // ProcessLeftArrowKey

		#region ResolveMenuAppearance

		/// <summary>
		/// Allows the Menu Tool to resolve the appearance of the menu.
		/// </summary>
		/// <param name="appearance">A new <see cref="AppearanceData"/> instance to help in resolution.</param>
		/// <param name="requestedProps">The properties requested</param>
		/// <param name="context">An item or a type that is being resolved.</param>
		protected internal override void ResolveMenuAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, object context)
		{
			this.ToolbarsManager.ResolvePopupAppearance( this.QuickCustomizeTool, this.UIRole, ref appearance, ref requestedProps );
		}

		#endregion ResolveMenuAppearance

		#region ShowSupplementalDropShadows

		/// <summary>
		/// Indicates if supplemental drop shadows are available for use with this agent.
		/// </summary>
		protected override bool ShowSupplementalDropShadows
		{
			get
			{
				return false;
			}
		}

		#endregion ShowSupplementalDropShadows	
	
		#endregion Protected/Internal

		#endregion Methods

		#region Infragistics Internal

		#region UIRole

        internal override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                return manager != null ? StyleUtils.GetRole(manager, StyleUtils.Role.ToolbarPickerMenu) : null;
            }
        }	
	
		#endregion // UIRole

		#region QuickCustomizeTool

		internal QuickCustomizeTool QuickCustomizeTool
		{
			get
			{
				return this.popupMenuTool;
			}
		}
		#endregion // QuickCustomizeTool
	
		#endregion // Infragistics Internal

	}
	#endregion ToolbarPickerMenuAgent class
}
