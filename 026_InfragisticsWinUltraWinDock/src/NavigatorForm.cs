using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinDock
{
	using Infragistics.Shared;
	using Infragistics.Win;
	using Win = Infragistics.Win;


	/// <summary>
	/// Form encapsulates a set of lists (NavigateList) representing panes and mdi children.
	/// </summary>
	internal class NavigatorForm : Form, IOwnedForm
	{
		#region Member Vars

		internal const UIElementBorderStyle VS2008FormBorderStyle = UIElementBorderStyle.VisualStudio2008Dialog;
		const int BORDER_WIDTH = 1;

		#region List Refactoring

		const int INNER_LABEL_PADDING = 3;

		private System.ComponentModel.Container components;
		private Form activeMdiChild;
		private DockablePaneBase activePane;
		private UIElementButtonStyle buttonStyle;
		private NavigatorFormUIElement controlElement;
		private NavigatorDescriptionBox descriptionBox;
		private NavigatorPanel footerPanel;
		private NavigatorLabel headerLabelMdi;
		private NavigatorLabel headerLabelPane;
		private NavigatorPanel headerPanel;
		private System.Windows.Forms.Panel listHeaderLabelPanel;
		private NavigatorPanel mainAreaPanel;
		private NavigatorList navListMdi;
		private NavigatorList navListPanes;
		private NavigatorPreviewPanel previewPanel;
		private bool requireCtrlKeyDown;
		private ShadowManager shadowManager;
		private bool wasShiftKeyDownInitially;
		private Rectangle currentRegionRect = Rectangle.Empty;

		#endregion // List Refactoring

		#endregion // Member Vars

		#region Constructors

		public NavigatorForm()
		{
			InitializeComponent();
		}

		public NavigatorForm( UltraDockManager dockManager, bool requireCtrlKeyDown, ValueList panes, ValueList mdiChildren, NavigatorSettings navSettings, DockablePaneBase activePane, Form activeMdiChild, UIElementButtonStyle buttonStyle, bool isShiftKeyDown ) : this()
		{
			this.dockManager = dockManager;
			this.requireCtrlKeyDown = requireCtrlKeyDown;
			this.activeMdiChild = activeMdiChild;
			this.activePane = activePane;

			// Only these styles are stored. Any other style leaves the field at the enum's default
			// value.
			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Default:
				case UIElementButtonStyle.VisualStudio2005:
				case UIElementButtonStyle.VisualStudio2008XP:
				case UIElementButtonStyle.VisualStudio2008Vista:
				case UIElementButtonStyle.Office2007:
					this.buttonStyle = buttonStyle;
					break;
			}

			this.LoadControls( panes, mdiChildren, navSettings );

			this.wasShiftKeyDownInitially = isShiftKeyDown;

			// The one-pixel padding leaves a border strip around the docked panels, and OnPaint
			// draws it through the control element.
			this.DockPadding.All = BORDER_WIDTH;

			// Create a shadow manager to manage the shadow form
			// We pass an empty rect in since we don't know the rectangle yet
			// Even though we are creating the shadow manager now, the shadow won't
			// be shown until after the dialog is displayed
			this.shadowManager = new Infragistics.Win.ShadowManager(this, Rectangle.Empty);
		}

		#endregion // Constructors

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "NavigatorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "NavigatorForm";
			this.TopMost = true;
		}

		#endregion // InitializeComponent

		#region Underlying Form Overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();

				// dispose the shadow form
				if ( shadowManager != null )
				{
					shadowManager.Dispose();
					// Cleared so that a second Dispose call does not dispose the shadow manager
					// again.
					shadowManager = null;
				}
			}

			base.Dispose( disposing );
		}
	
		/// <summary>
		/// Raises the Deactivate event.
		/// </summary>
        protected override void OnDeactivate(System.EventArgs e)
		{
			base.OnDeactivate( e );

            // Form was being sometimes disposed. Close if it has already been disposed.
            // 
            if ( this.IsHandleCreated )
    			this.BeginInvoke( new MethodInvoker( this.CloseFormHelper) );
            else
                this.Close();
		}
		/// <summary>
		/// Raises the HandleCreated event.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

			// The region is created here rather than based on the
			// preclose size which doesn't necesarily have anything to do with 
			// the actual client size. In this case, since we're using an auto-
			// size, the initial client size is set after the handle is created.
			// The size changed event for that set of operations is fired before
			// the form becomes visible so creating it here will resize the region.
			//
			this.SetRoundedBorderRegion();

			// set the initial selected index
			this.BeginInvoke( new MethodInvoker( this.SetInitialSelectedIndexAsync ) );
		}

		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// The element's rect is refreshed on every paint, so it follows any resize.
			this.ControlElement.Rect = this.ClientRectangle;
			this.ControlElement.Draw( e.Graphics, e.ClipRectangle, true, AlphaBlendMode.Standard );
		}

		/// <summary>
		/// Raises the KeyUp event.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp( e );

			if ( !requireCtrlKeyDown )
				return;

			// Ctrl has been released. The current item is activated and the form closes, which is
			// the end of a Ctrl-held navigation.
			if ( ( e.KeyData & Keys.Control ) != Keys.Control )
			{
				this.FireSelectedItemActivated();
				this.Close();
			}
		}

		/// <summary>
		/// Raises the Shown event.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			// Call ShadowManager.Show
			shadowManager.Show();
			base.OnShown (e);
		}

		/// <summary>
		/// Raised when the size has changed
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			this.SetRoundedBorderRegion();
		}
		#endregion // Underlying Form Overrides

		#region Properties
    
		#region ButtonStyle
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
		}
		#endregion // ButtonStyle

		#region ControlElement
		internal NavigatorFormUIElement ControlElement
		{
			get
			{
				// Created on first use and reused after that.
				if ( this.controlElement == null )
					this.controlElement = new NavigatorFormUIElement( this, this.dockManager );

				return this.controlElement;
			}
		}
		#endregion // ControlElement

		#region HasDescriptionBox
		public bool HasDescriptionBox
		{
			get { return this.descriptionBox != null; }
		}
		#endregion // HasDescriptionBox


		#region HasMdiList
		/// <summary>
		/// Returns a boolean value of whether the MDI child list is shown.
		/// </summary>
		public bool HasMdiList
		{
			get { return this.navListMdi != null; }
		}
		#endregion // HasMdiList
    
		#region HasPaneList
		/// <summary>
		/// Returns a boolean value of whether the pane list is shown.
		/// </summary>
		public bool HasPaneList
		{
			get { return this.navListPanes != null; }
		}
		#endregion // HasPaneList

		#region ImageForHeaderText


		internal System.Drawing.Image ImageForHeaderText
		{
			get
			{
				// Every missing step along the way returns null: the icon option is off, there is
				// no selection, the item is in neither list, or it has no image.
				if ( !this.NavigatorSettings.IsItemIconVisibleInHeaderResolved )
					return null;

				ValueListItem selectedItem = this.SelectedItem;

				if ( selectedItem == null  )
					return null;

				NavigatorList navListFromItem = this.GetNavigatorListFromItem( selectedItem );

				if ( navListFromItem == null )
					return null;

				int listItemIndex = navListFromItem.Items.ValueListItems.IndexOf( selectedItem );

				if ( listItemIndex < 0 )
					return null;

				// resolve the item's image appearance
				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.Image;
				navListFromItem.ResolveItemAppearance( ref appearance, ref requestedProps, listItemIndex, false );

				if ( appearance.Image == null )
					return null;

				return appearance.GetImage( this.DockManager.ImageList );
			}
		}

		#endregion // ImageForHeaderText

		#region SelectedItem

		public ValueListItem SelectedItem
		{
			get
			{
				// An item counts as selected only in a focused list that has a selection. The
				// panes list is checked first.
				if ( this.HasPaneList && this.navListPanes.Focused 
					&& this.navListPanes.SelectedIndex > -1 )
					return this.navListPanes.SelectedItem;

				if ( this.HasMdiList && this.navListMdi.Focused
					&& this.navListMdi.SelectedIndex > -1 )
					return this.navListMdi.SelectedItem;

				return null;
			}
		}

		#endregion // SelectedItem

		#region IsSelectedItemInPaneList
		public bool IsSelectedItemInPaneList
		{
			get
			{
				ValueListItem vli = this.SelectedItem;

				// No selection at all is reported as being in the pane list.
				if( vli == null)
					return true;

				// Check that it's in the pane list
				if( this.HasPaneList && this.navListPanes.Items.ValueListItems.Contains( vli ) )
					return true;
				
				return false;
			}
		}
		#endregion // IsSelectedItemInPaneList

		#region NavigatorListCount
		internal int NavigatorListCount
		{
			get
			{
				int count = 0;
				// Gives 0, 1 or 2 depending on which lists were created.
				if ( this.navListMdi != null )
					++count;

				if ( this.navListPanes != null )
					++count;
				return count;
			}
		}
		#endregion // NavigatorListCount

		#region NavigatorSettings
		internal NavigatorSettings NavigatorSettings
		{
			get
			{
				return this.dockManager.NavigatorSettings;
			}
		}


		#endregion // NavigatorSettings

		#region NavigatorItemDescriptionInfo
		internal NavigatorItemDescriptionInfo SelectedItemDescriptionInfo
		{
			get
			{
				ValueListItem selectedItem = this.SelectedItem;

				if ( selectedItem == null )
					return null;

				// We store a NavigatorItemDescriptionInfo in the item's Tag
				return selectedItem.Tag as NavigatorItemDescriptionInfo;
			}
		}
		#endregion // NavigatorItemDescriptionInfo

		#endregion // Properties
    
		#region Methods

		#region SetRoundedBorderRegion

		private void SetRoundedBorderRegion()
		{
			// Only the VS2008 dialog style gets a shaped region; every other style keeps the
			// rectangular window.
			if (this.IsHandleCreated == false)
				return;

			// With no form border the client rectangle matches the size rectangle stored below, so
			// an unchanged size skips rebuilding the region.
			if (this.ClientRectangle.Equals(currentRegionRect))
				return;

			if (this.NavigatorSettings.IsVisualStudio2008StyleDialog)
			{
				try
				{
					Region oldRegion = this.Region;
					Rectangle currentSizeRect = new Rectangle(Point.Empty, this.Size);
					this.currentRegionRect = currentSizeRect;
					this.Region = DrawUtility.CreateBorderRegion(currentSizeRect, NavigatorForm.VS2008FormBorderStyle);

					// The previous region is disposed only after it has been replaced, and never
					// when it is the same object as the new one.
					if (oldRegion != null && oldRegion != this.Region)
						oldRegion.Dispose();
				}
				catch (System.Security.SecurityException)
				{
					// If we don't have full trust, we would get a security exception
					// from the above, so we'll just ignore it.
				}
			}
		}

		#endregion //SetRoundedBorderRegion

		/// <summary>
		/// Returns the size of the form.
		/// </summary>
		/// <param name="constrained">true if the size should not exceed the size of the screen</param>
		/// <returns></returns>
		private Size CalculateFormSize( bool constrained )
		{
			#region Compute list bounds

			// First compute the bounds of the inner content
			int left	= int.MaxValue;
			// Starts at the extremes so the first counted control sets every edge. LoadControls
			// only calls this after at least one list has been added.
			int top		= int.MaxValue;
			int right	= int.MinValue;
			int bottom	= int.MinValue;

			foreach( Control control in this.mainAreaPanel.Controls )
			{
				if ( control is NavigatorDescriptionBox )
					continue;

				if ( control is NavigatorPreviewPanel )
					continue;

				// Ignore the listHeaderLabelPanel
				// since we have already included its height
				if ( control == this.listHeaderLabelPanel )
					continue;

				if ( control.Left < left )
					left = control.Left;

				if ( control.Top < top )
					top = control.Top;

				if ( control.Right > right )
					right = control.Right;

				if ( control.Bottom > bottom )
					bottom = control.Bottom;
			}

			// Factor in the listHeaderLabelPanel's height
			if ( listHeaderLabelPanel != null )
				bottom += listHeaderLabelPanel.Height;

			if ( this.HasDescriptionBox )
				bottom += this.descriptionBox.Height;

			if ( this.footerPanel != null )
				bottom += this.footerPanel.Height;

			if ( this.headerPanel != null )
				bottom += this.headerPanel.Height;

			// If there is a preview panel, make sure the width and height accomodate it
			if ( this.previewPanel != null )
			{
				// Start with a default preview panel height of 210...
				int PREVIEW_PANEL_MIN_HEIGHT = 210;

				// ...and if the description is large enough to show, except for the preview panel's height
				// and also if the description has a custom height, then make PREVIEW_PANEL_MIN_SIZE equal
				// to the extra height that the description box adds
				if ( this.descriptionBox != null )
					PREVIEW_PANEL_MIN_HEIGHT += this.descriptionBox.Height;

				// ...and if there is a footer panel, then make PREVIEW_PANEL_MIN_SIZE account for its height
				if ( this.footerPanel != null )
					PREVIEW_PANEL_MIN_HEIGHT += this.footerPanel.Height;

				// ...and if there is a header panel, then make PREVIEW_PANEL_MIN_SIZE account for its height
				if ( this.headerPanel != null )
					PREVIEW_PANEL_MIN_HEIGHT += this.headerPanel.Height;

				// Factor in the height of the label header panel here to make sure
				// enough height is allocated for the previewPanel
				if ( this.listHeaderLabelPanel != null )
					PREVIEW_PANEL_MIN_HEIGHT += this.listHeaderLabelPanel.Height;

				// Adjust the bottom so there is enough space for the preview panel
				bottom = System.Math.Max( bottom, top + PREVIEW_PANEL_MIN_HEIGHT );

				// The preview panel is docked right and is not counted in the loop above, so its
				// width widens the form.
				right += this.previewPanel.Width;
			}

			Rectangle rect = Rectangle.FromLTRB( left, top, right, bottom );

			rect.Inflate( BORDER_WIDTH, BORDER_WIDTH );
			#endregion // Compute list bounds

			// If we don't need to respect the screen boundaries, simply return the size
			if ( !constrained )
				return rect.Size;

			// Get the current screen boundaries
			Rectangle screenRect = Infragistics.Win.Utilities.ScreenFromRectangle( this.DesktopBounds ).Bounds;

			// Intersect the proposed rectangle with the screen rect
			Rectangle intersectRect = Rectangle.Intersect( screenRect, rect );

			// The result never exceeds the width or height of the screen that contains the form.
			return intersectRect.Size;
		}

		/// <summary>
		/// Closes the form if it has not been disposed.
		/// </summary>
		private void CloseFormHelper()
		{
			// The form may have been disposed between posting this call and running it.
			if ( !this.IsDisposed && !this.Disposing )
				this.Close();
		}

		/// <summary>
		/// Creates the description box.
		/// </summary>
		/// <returns>The new description box.</returns>
		private NavigatorDescriptionBox CreateDescriptionBox()
		{
			// Example: three 13-pixel fonts plus 60 gives a height of 99.
			NavigatorDescriptionBox nDescriptionBox = new NavigatorDescriptionBox( this );

			// calculate the height of the description label
			int descriptionHeight = 
				// Also account for description header item fonts
				this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Header ) +
				this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Body ) +
				this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Body2 ) + 
												   60; // borders, insets and padding

			nDescriptionBox.Height = descriptionHeight;
		
			return nDescriptionBox;
		}
		/// <summary>
		/// Creates the panel for the footer.
		/// </summary>
		/// <returns>The new footer panel.</returns>
		private NavigatorPanel CreateFooterPanel()
		{
			NavigatorPanel footerPanel = new NavigatorPanel(this, StyleUtils.Role.NavigatorDialogFooter);
			footerPanel.Dock = DockStyle.Bottom;
        
			// calculate the height of the footer label

			int footerHeight =
				// Account for description's body2
				this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Body2 ) + 
													16; // borders, insets and padding

			footerPanel.Height = footerHeight;

			return footerPanel;
		}

		/// <summary>
		/// Creates a colored panel for a top or bottom bar.  
		/// </summary>
		/// <returns>The new header panel.</returns>
		private NavigatorPanel CreateHeaderPanel()
		{
			NavigatorPanel headerPanel = new NavigatorPanel(this, StyleUtils.Role.NavigatorDialogHeader);
			headerPanel.Dock = DockStyle.Top;
        
			// calculate the height of the header label
			int headerHeight = this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Header ) +
				// Also account for Body
				this.GetItemDescriptionFontHeight( NavigatorDescriptionType.Body ) +
				30; // borders, insets and padding
			headerPanel.Height = headerHeight;

			return headerPanel;
		}


		/// <summary>
		/// Creates and initializes the label that will be used to indicate the list contents.
		/// </summary>
		private NavigatorLabel CreateHeaderLabel(string caption, bool bold)
		{
			NavigatorLabel labelPanesOrDoc = new NavigatorLabel( this.dockManager, caption);

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;

			if (null != labelPanesOrDoc)
			{
				labelPanesOrDoc.ResolveAppearance( ref appData, ref flags );
				Font font = appData.CreateFont(this.Font);
				bool createdFont = null != font;
				if (!createdFont)
					font = this.Font;

				// Example: a 13-pixel font plus 3 pixels above and below gives a label height of
				// 19.
				labelPanesOrDoc.Height = font.Height + INNER_LABEL_PADDING * 2;

				// Only a font created here is disposed; the form's own Font is never disposed.
				if (createdFont)
					font.Dispose();
			}

			return labelPanesOrDoc;
		}

		/// <summary>
		/// Creates an interactive list of items out of a valuelist
		/// </summary>
		/// <param name="items"></param>
		/// <param name="maxColumns"></param>
		/// <param name="maxItemsPerColumn"></param>
		/// <returns></returns>
		private NavigatorList CreateNavigatorList( ValueList items, int maxColumns, int maxItemsPerColumn )
		{
			NavigatorList navigatorList = new NavigatorList( this, maxColumns, maxItemsPerColumn );

			// Move the items in the original valuelist
			// to the navigatorlist's valuelist
			object[] itemsArray = items.ValueListItems.All;
			// The items are moved out of the caller's ValueList, which is left empty. They are
			// copied to an array first so that clearing the source list does not affect the loop.
			items.ValueListItems.Clear(); 

			foreach( ValueListItem vli in itemsArray )
				navigatorList.Items.ValueListItems.Add( vli );

			navigatorList.Size = new Size(9999, 9999); // Workaround for weird Scaling problem
			navigatorList.KeyDown += new KeyEventHandler(OnNavigatorListKeyDown);
			navigatorList.SelectedIndexChanged	+=new EventHandler(OnNavigatorListSelectedIndexChanged);
			navigatorList.SelectedItemActivated	+=new EventHandler(OnNavigatorListSelectedItemActivated); 

			return navigatorList;

		}

		internal static StyleUtils.Role DescriptionTypeToStyleRole( NavigatorDescriptionType descriptionType )
		{
			// Any type other than Header or Body2 maps to the body role.
			switch ( descriptionType )
			{
				case NavigatorDescriptionType.Header:
					return StyleUtils.Role.NavigatorItemDescHeader;

				case NavigatorDescriptionType.Body2:
					return StyleUtils.Role.NavigatorItemDescBody2;

				default:
					return StyleUtils.Role.NavigatorItemDescBody;
			}
		}

		/// <summary>
		/// Fires the SelectedIndexChanged event, calls subscribers.
		/// </summary>
		private void FireSelectedIndexChanged()
		{
			if ( this.SelectedIndexChanged != null )
				this.SelectedIndexChanged( this, System.EventArgs.Empty );
		}
        
		/// <summary>
		/// Fires the SelectedItemActivated event, calls subscribers.
		/// </summary>
		private void FireSelectedItemActivated()
		{
			if ( this.SelectedItemActivated != null )
				this.SelectedItemActivated( this, System.EventArgs.Empty );
		}

		/// <summary>
		/// Returns the height of the item's description font.
		/// </summary>
		/// <returns></returns>
		private int GetItemDescriptionFontHeight( NavigatorDescriptionType descriptionType )
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;

			this.ResolveItemDescriptionAppearance( ref appData, ref flags, descriptionType );
			Font font = appData.CreateFont(this.Font);

			// The finally block disposes only a font created by CreateFont and never the form's
			// Font.
			bool createdFont = true;

			try
			{
				if (font == null)
				{
					font = this.Font;
					createdFont = false;
				}

				return font.Height;
			}
			finally
			{
				if (createdFont)
					font.Dispose();
			}
		}

		private int GetItemIndexFromMdiChild( Form mdiChild )
		{
			if ( this.HasMdiList )
				for ( int i=0;i < this.navListMdi.ItemCount; ++i )
					if ( this.navListMdi.Items.ValueListItems[i].DataValue == mdiChild )
						return i;

			return -1;
		}

		private int GetItemIndexFromPane( DockablePaneBase pane )
		{
			if ( this.HasPaneList )
				for ( int i=0; i< this.navListPanes.ItemCount; ++i )
					if ( this.navListPanes.Items.ValueListItems[i].DataValue == pane )
						return i;

			return -1;
		}

		private NavigatorList GetNavigatorListFromItem( Infragistics.Win.ValueListItem item )
		{
			// Ownership is decided by the identity of the item's ValueList, not by its value.
			if ( this.navListMdi != null && this.navListMdi.Items == item.ValueList )
				return this.navListMdi;

			if ( this.navListPanes != null && this.navListPanes.Items == item.ValueList )
				return this.navListPanes;

			return null;
		}

		/// <summary>
		/// Creates very basic main form layout.
		/// </summary>
		/// <param name="panes"></param>
		/// <param name="mdiChildren"></param>
		/// <param name="navSettings"></param>
		private void LoadControls( ValueList panes, ValueList mdiChildren, NavigatorSettings navSettings )
		{
			// create and add in the panel that holds the lists and the label
			// that indicates the list contents
			this.mainAreaPanel = new NavigatorPanel(this, StyleUtils.Role.NavigatorDialog);
			this.mainAreaPanel.Dock = DockStyle.Fill;
			this.Controls.Add( this.mainAreaPanel );

			// Panel to hold list header labels
			this.listHeaderLabelPanel = new System.Windows.Forms.Panel();
			this.listHeaderLabelPanel.Dock = DockStyle.Top;
			this.listHeaderLabelPanel.BackColor = Color.Transparent;

			this.mainAreaPanel.Controls.Add( this.listHeaderLabelPanel );

			// Create, populate, and add in the panes list.
			if( panes != null && panes.ValueListItems.Count > 0 )
			{
				this.navListPanes = this.CreateNavigatorList(panes, navSettings.PaneListMaxColumns, navSettings.MaxItemsPerColumn);
				this.navListPanes.Name = "Panes NavigatorList";
				this.mainAreaPanel.Controls.Add(this.navListPanes);
				this.headerLabelPane = this.CreateHeaderLabel( navSettings.PaneListCaption , true);
				this.listHeaderLabelPanel.Controls.Add( this.headerLabelPane );
			}

			// Create, populate, and add in the doc list.
			if( mdiChildren != null && mdiChildren.ValueListItems.Count > 0 )
			{
				this.navListMdi = this.CreateNavigatorList(mdiChildren, navSettings.MdiListMaxColumns, navSettings.MaxItemsPerColumn);
				this.navListMdi.Name = "MDI Children NavigatorList";
				this.mainAreaPanel.Controls.Add(this.navListMdi);
				this.headerLabelMdi = this.CreateHeaderLabel( navSettings.MdiListCaption, true );
				this.listHeaderLabelPanel.Controls.Add( this.headerLabelMdi );
			}

			// Without any list there is nothing to lay out. The rest of this method assumes at
			// least one list and its header label.
			if ( !(this.HasMdiList || this.HasPaneList) )
				return;

			// account for the headers being different heights
			int maxHeaderHeight = System.Math.Max( this.headerLabelPane != null ? this.headerLabelPane.Height : 0
				, this.headerLabelMdi != null ? this.headerLabelMdi.Height : 0 );
			
			this.listHeaderLabelPanel.Height = maxHeaderHeight;

			// create and add the preview panel if there is one
			if ( navSettings.IsPreviewVisibleResolved == true )
			{
				this.previewPanel = new NavigatorPreviewPanel( this );
				this.previewPanel.Dock = DockStyle.Right;
				this.previewPanel.Width = 213;
				this.mainAreaPanel.Controls.Add( this.previewPanel );
				this.previewPanel.BringToFront();
			}

			// create and add the description area
			switch ( navSettings.ItemDescriptionLocationResolved  )
			{
				case NavigatorItemDescriptionLocation.BelowLists:
				{
					// create and add in the description box if we aren't floating
					this.descriptionBox = this.CreateDescriptionBox();
					this.descriptionBox.Dock = DockStyle.Bottom;
					this.descriptionBox.Name = "Description Box";
					this.mainAreaPanel.Controls.Add( this.descriptionBox );

					break;
				}
				case NavigatorItemDescriptionLocation.HeaderAndFooter:
				{
					// create and add in the footer panel
					this.footerPanel = this.CreateFooterPanel();
					this.Controls.Add( this.footerPanel );

					// create and add in the header panel
					this.headerPanel = this.CreateHeaderPanel();

					this.Controls.Add( this.headerPanel );
				
					break;
				}
			}

			// Move the form to the active screen
			this.DesktopBounds = Infragistics.Win.Utilities.ScreenFromRectangle( this.DesktopBounds ).Bounds;

			// position the dynamic list area - 1 pixel border
			Point loc = Point.Empty;

			Point dynamicListLocation = loc;

			// account for the label above the list
			dynamicListLocation.Offset( 0, listHeaderLabelPanel.Height );

			// there are several possiblilities:
			//		1. Both lists are visible
			//		2. Panes list only
			//		3. Doclist only
			if ( this.HasPaneList )
			{
				// position the panes list
				this.navListPanes.Location = dynamicListLocation;

				// We can assume a list will always have at least one column
				// so we'll use its size to position the next list.
				dynamicListLocation.Offset( this.navListPanes.AutoFit().Width, 0 );

				// position the panes list header label
				this.headerLabelPane.Location = loc;
				this.headerLabelPane.Width = this.navListPanes.Width;
				loc.Offset( this.headerLabelPane.Width, 0 );
			}

			if ( this.HasMdiList )
			{
				// position the doc list
				this.navListMdi.Location = dynamicListLocation;
				this.navListMdi.AutoFit();

				// position the doc list header label
				this.headerLabelMdi.Location = loc;
				this.headerLabelMdi.Width = navListMdi.Width;
			}

			// First set the minimum size of the form so that it will not shrink below the lists. Basically
			// we want to allow users to shrink the form as much as possible for wide dialogs with entries
			// wrapped across multiple lines (we don't want the fixed form size feature where we don't allow
			// to shrink the form below a certain size if lists don't wrap so as to preserve the consistent form sizes).
			// 
			this.MinimumSize = new Size( 1, 1 );

			// By calculating the form size candidates with and without the deskop bounds constraint,
			// we'll know by what amount we need to reduce the pane and doc list widths
			Size unConstrainedFormSize	= this.CalculateFormSize( false );
			Size constrainedFormSize	= this.CalculateFormSize( true );

			// Calculate the width delta
			int widthDelta = unConstrainedFormSize.Width - constrainedFormSize.Width;


			// If any sizing is required, decrement the list widths
			if ( 0 < widthDelta )
			{
				// When both lists exist, only the MDI list is narrowed; the panes list keeps its
				// fitted width.
				if ( this.HasMdiList )
				{
					this.navListMdi.Width -= widthDelta;
					this.navListMdi.AutoFit( true );
					this.headerLabelMdi.Width = this.navListMdi.Width;
				}
				// if there's no doc list, just adjust the panes list
				else
				{
					this.navListPanes.Width -= widthDelta;
					this.navListPanes.AutoFit( true );
					this.headerLabelPane.Width = this.navListPanes.Width;
				}
			}

			// Finally, set the size (constrained by desktop bounds)
			this.Size = this.CalculateFormSize( true );

			// Finally, make sure that the heights are the same
			// since we may have shrunk the navListMdi to be smaller
			// than the navListPanes.
			if ( this.navListPanes != null && 
					this.navListMdi != null && 
					this.navListPanes.Height != this.navListMdi.Height )
			{
				if ( this.navListPanes.Height < this.navListMdi.Height )
					this.navListPanes.Height = this.navListMdi.Height;
				else
					this.navListMdi.Height = this.navListPanes.Height;
			}
		}

		private void OnNavigatorListKeyDown( object sender, KeyEventArgs e )
		{		
			// Navigation keys, Return, the modifiers and Tab are left to the list. Any other key
			// closes the form.
			switch ( e.KeyCode )
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Return:
				case Keys.ShiftKey:
				case Keys.ControlKey:
				case Keys.Tab:
					return;
			}

			this.Close();

		}

		private void OnNavigatorListSelectedIndexChanged(object sender, System.EventArgs e)
		{
			NavigatorList nl = sender as NavigatorList;
            
			// A -1 index comes from deselection, for example in DeactivateList, and raises no
			// event.
			if(nl.SelectedIndex < 0)
				return;

			this.FireSelectedIndexChanged();
			// Update paints at once, so the header and description show the new item while keys
			// are still held.
			this.Update();
		}

		private void OnNavigatorListSelectedItemActivated( object sender, System.EventArgs e )
		{		
			this.FireSelectedItemActivated();
		}

		internal void ResolveItemDescriptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, NavigatorDescriptionType descriptionType )
		{
			bool headerDescription = descriptionType == NavigatorDescriptionType.Header;
			NavigatorSettings navSettings = this.NavigatorSettings;

			AppStyling.ResolutionOrderInfo orderInfo;
			AppStyling.UIRole appearanceRole = StyleUtils.GetRole(this.DockManager, DescriptionTypeToStyleRole(descriptionType), out orderInfo);
			AppStyling.UIRole descAreaAppearanceRole = StyleUtils.GetRole(this.DockManager, StyleUtils.Role.NavigatorItemDescArea);
			AppStyling.UIRole footerDescAreaAppearanceRole = StyleUtils.GetRole(this.DockManager, StyleUtils.Role.NavigatorDialogFooter);
			AppStyling.UIRole headerDescAreaAppearanceRole = StyleUtils.GetRole(this.DockManager, StyleUtils.Role.NavigatorDialogHeader);

			if (orderInfo.UseStyleBefore)
				appearanceRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			if (orderInfo.UseControlInfo)
			{
				// Header uses the header appearance. Both Body and Body2 use the body appearance.
				if (headerDescription)
				{
					if (null != navSettings.ItemDescriptionHeaderAppearance)
						navSettings.ItemDescriptionHeaderAppearance.MergeData(ref appearance, ref requestedProps);
				}
				else
				{
					if (null != navSettings.ItemDescriptionBodyAppearance)
						navSettings.ItemDescriptionBodyAppearance.MergeData(ref appearance, ref requestedProps);
				}
			}

			if (orderInfo.UseStyleAfter)
				appearanceRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
	
			// Preserve the flags for the description area appearance.
			// 
			AppearancePropFlags descAreaAppFlags = requestedProps & ( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackGradientAlignment );
			// The background flags are taken out before the header, footer and description-area
			// appearances are merged, so an area's back color or gradient never reaches the item's
			// own appearance. They are put back at the end, where any that are still unset default
			// to transparent and show the area behind the item.
			requestedProps = requestedProps & ~( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackGradientAlignment );

			// VS200X style spans header and footer
			if (navSettings.ItemDescriptionLocationResolved == NavigatorItemDescriptionLocation.HeaderAndFooter)
			{
				switch (descriptionType)
				{
					case NavigatorDescriptionType.Header:
					case NavigatorDescriptionType.Body:
						if (orderInfo.UseStyleBefore)
							headerDescAreaAppearanceRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

						if (orderInfo.UseControlInfo && navSettings.HasHeaderAreaAppearance)
							navSettings.HeaderAreaAppearance.MergeData(ref appearance, ref requestedProps);

						if (orderInfo.UseStyleAfter)
							headerDescAreaAppearanceRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
						break;

					case NavigatorDescriptionType.Body2:
						if (orderInfo.UseStyleBefore)
							footerDescAreaAppearanceRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

						if (orderInfo.UseControlInfo && navSettings.HasFooterAreaAppearance)
							navSettings.FooterAreaAppearance.MergeData(ref appearance, ref requestedProps);

						if (orderInfo.UseStyleAfter)
							footerDescAreaAppearanceRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
						break;
				}
			}
			
			if (orderInfo.UseStyleBefore)
				descAreaAppearanceRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			if (orderInfo.UseControlInfo)
			{
				if (null != navSettings.ItemDescriptionAreaAppearance)
					navSettings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);
 
				if (null != navSettings.Appearance)
					navSettings.Appearance.MergeData(ref appearance, ref requestedProps);
			}

			if (orderInfo.UseStyleAfter)
				descAreaAppearanceRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			// Restores the background flags removed above. Only those still requested at that
			// point are restored; anything the item-level resolution already filled stays cleared.
			requestedProps = requestedProps | descAreaAppFlags;

			// Each default below applies only to a property that is still requested and still
			// unset, then clears its flag so later resolution leaves it alone.
			if ( (requestedProps & AppearancePropFlags.TextTrimming) != 0 
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) )
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps &= ~(AppearancePropFlags.TextTrimming );
			}

			// default the vertical alignment to middle
			if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// if a header description set the font for the body bold
			if ( (requestedProps & AppearancePropFlags.FontData) != 0 
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
			{
				// With font data unset, header text is bold and body text is explicitly not bold.
				appearance.FontData.Bold = (headerDescription ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False);
				requestedProps &= ~AppearancePropFlags.FontData;
			}

			// VS2008 style header description uses white foreground
			if ( (requestedProps & AppearancePropFlags.ForeColor) != 0
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor )
				&& headerDescription
				&& NavigatorItemDescriptionLocation.HeaderAndFooter == navSettings.ItemDescriptionLocationResolved
				&& navSettings.IsVisualStudio2008StyleDialog )
			{
				appearance.ForeColor = Color.White;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			// backcolor is always transparent (it should take its color from the area holding it)
			if ( (requestedProps & AppearancePropFlags.BackColor) != 0 
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// backcolor is always transparent (it should take its color from the area holding it)
			if ( (requestedProps & AppearancePropFlags.BackColor2 ) != 0 
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}
		}

		/// <summary>
		/// Causes the selection to favor the MDI child list.
		/// </summary>
		/// <remarks>
		/// If the MDI child list is not available, just takes the selection.
		/// </remarks>
		private void SetInitialSelectedIndexAsync()
		{
			// if we have an active MDI form and a doc list on display,
			// select the item that belongs to the selected child
			if ( this.activePane != null && this.HasPaneList )
			{
				// focus the list so the selection's background resolves properly
				Utilities.FocusControl( this.navListPanes );
				// If the pane is not in the list, this sets -1 and nothing is selected.
				this.navListPanes.SelectedIndex = this.GetItemIndexFromPane( this.activePane );
			}
			else if ( this.activeMdiChild != null && this.HasMdiList )
			{
				// focus the list so the selection's background resolves properly
				Utilities.FocusControl( this.navListMdi );

				// Without Shift this selects the second item when there are at least two, and
				// otherwise the first. With Shift it selects the last item. Example: with 5 items,
				// Ctrl gives index 1 and Shift+Ctrl gives index 4.
				int missingIndex = 0;

				// If we were invoked via shift-ctrl-tab then locate the last
				// item in the list
				int count = this.navListMdi.Items.ValueListItems.Count;

				if ( !wasShiftKeyDownInitially )
				{
					// It's seems natural that we shouldn't go to the selected index.
					//
					if ( count >= 2 )
						missingIndex = 1;
				}
				else
					missingIndex = count - 1;

				this.navListMdi.SelectedIndex = missingIndex;
			}
			else
			{
				if ( this.HasPaneList )
				{
					// focus the list so the selection's background resolves properly
					Utilities.FocusControl( this.navListPanes );
					this.navListPanes.SelectedIndex = 0;
				}
				else if ( this.HasMdiList)
				{
					// focus the list so the selection's background resolves properly
					Utilities.FocusControl( this.navListMdi );
					this.navListMdi.SelectedIndex = 0;
				}
			}
		}

		#endregion // Methods

		#region Events

		/// <summary>
		/// Event is fired when the index of list changes.
		/// </summary>
		public event System.EventHandler SelectedIndexChanged;

		/// <summary>
		/// Event is fired when a list item is activated (clicked on, or keyboard selected).
		/// </summary>
		public event System.EventHandler SelectedItemActivated;

		#endregion // Events

		#region BorderColor

		public Color BorderColor
		{
			get
			{
				NavigatorSettings ns = this.NavigatorSettings;
				// An explicit border color on the navigator appearance wins. After that, the
				// VS2005 button style, and then the navigator style, decide the color.
				if ( ns.HasAppearance )
				{
					if ( ! ns.Appearance.BorderColor.IsEmpty )
						return ns.Appearance.BorderColor;
				}

				if (ButtonStyle == UIElementButtonStyle.VisualStudio2005)
					return Office2003ColorTable.Colors.ToolBorder;

				switch ( ns.NavigatorStyleResolved )
				{
					case NavigatorStyle.VisualStudio2008XP:
						return SystemColors.Control;
					case NavigatorStyle.VisualStudio2008Vista:
						return Color.FromArgb( 0x6E, 0x96, 0xD5 );
					default:
						return VisualStudio2005ColorTable.Colors.ToolBorder;
				}
			}
		}

		#endregion // BorderColor

		#region ConstrainingSize

		public Size ConstrainingSize
		{
			get 
			{
				// Start with the form's size
				Size size = this.Size;

				// account for the borders
				size.Height -= BORDER_WIDTH + BORDER_WIDTH;
    	    
				// account for the label above the list
				if ( this.listHeaderLabelPanel != null )
					size.Height -= listHeaderLabelPanel.Height;

				// account for the description box
				if ( this.HasDescriptionBox )
					size.Height -= this.descriptionBox.Height;

				// account for the footer
				if ( this.footerPanel != null )
					size.Height -= this.footerPanel.Height;
    
				// account for the header panel
				if ( this.headerPanel != null )
					size.Height -= this.headerPanel.Height;

				return size;
			}
		}

		#endregion // ConstrainingSize
        
		#region DeactivateList

		/// <summary>
		/// Handles content navigation from one list to the other.
		/// </summary>
		public void DeactivateList( NavigatorList navList, Keys lastNonInputKey )
		{
			// We're deactivating the doc list, so focus the panes list
			if ( object.ReferenceEquals(navList, this.navListMdi) )
			{
				// Bail if no panes list exists
				if ( this.navListPanes == null )
					return;

				Utilities.FocusControl( this.navListPanes );

				switch( lastNonInputKey )
				{
					case Keys.Up:
						this.navListPanes.SelectedIndex = this.navListPanes.ItemCount - 1;
						break;

					case Keys.Down:
						// Select the first item down
						this.navListPanes.SelectedIndex = 0;
						break;

					case Keys.Left:
						if ( this.HasMdiList )
						{
							int visibleIndex = this.navListMdi.SelectedItemVisibleIndex;
							this.navListPanes.SetSelectedIndexFromVisibleIndex ( visibleIndex, false );
						}
						break;

					case Keys.Right:
						if ( this.HasMdiList )
						{
							int visibleIndex = this.navListMdi.SelectedItemVisibleIndex;
							this.navListPanes.SetSelectedIndexFromVisibleIndex ( visibleIndex, true );
						}
						break;

					case Keys.None:
						break;
				}
				
				// De-select from the list
				this.navListMdi.SelectedIndex = -1;
			}
			// Otherwise, we're deactivating the panes list
			else
			{
				// Bail if no doc list exists
				if ( this.navListMdi == null )
					return;

				Utilities.FocusControl( this.navListMdi );

				switch( lastNonInputKey )
				{
					case Keys.Up:
						this.navListMdi.SelectedIndex = this.navListMdi.ItemCount - 1;
						break;

					case Keys.Down:
						// Select the first item down
						this.navListMdi.SelectedIndex = 0;
						break;

					case Keys.Left:
						if ( this.HasPaneList )
						{
							int visibleIndex = this.navListPanes.SelectedItemVisibleIndex;
							this.navListMdi.SetSelectedIndexFromVisibleIndex ( visibleIndex, false );
						}
						break;

					case Keys.Right:
						if ( this.HasPaneList )
						{
							int visibleIndex = this.navListPanes.SelectedItemVisibleIndex;
							this.navListMdi.SetSelectedIndexFromVisibleIndex ( visibleIndex, true );
						}
						break;

					case Keys.None:
						break;
				}

				// De-select from the list
				this.navListPanes.SelectedIndex = -1;
			}
		}

		#endregion // DeactivateList

		#region DockManager

		UltraDockManager dockManager;

		/// <summary>
		/// Reference to the assocaited dock manager.
		/// </summary>
		public UltraDockManager DockManager
		{
			get
			{ 
				return this.dockManager; 
			}
		}

		#endregion // DockManager
 
		#region ButtonStyleScrollButton

		/// <summary>
		/// ButtonStyle for the scroll buttons
		/// </summary>
		public UIElementButtonStyle ButtonStyleScrollButton
		{
			get
			{
				object retVal;

				// The value is cached on the dock manager, so the fallback below is computed only
				// when no cached value exists yet.
				if ( ! StyleUtils.GetCachedPropertyVal( this.dockManager, StyleUtils.CachedProperty.ButtonStyleNavigatorScrollButton, out retVal ) )
				{
					// Only the Visual Studio button styles are used as the default,
					// any other style falls back to Button3D.
					UIElementButtonStyle navigatorButtonStyle = this.buttonStyle;
					// Default and Office2007 fall back to Button3D here as well.
					if ( navigatorButtonStyle != UIElementButtonStyle.VisualStudio2008XP &&
						navigatorButtonStyle != UIElementButtonStyle.VisualStudio2005 &&
						navigatorButtonStyle != UIElementButtonStyle.VisualStudio2008Vista )
					{
						navigatorButtonStyle = UIElementButtonStyle.Button3D;
					}

					retVal = StyleUtils.CacheButtonStylePropertyValue(
						this.dockManager,
						StyleUtils.CachedProperty.ButtonStyleNavigatorScrollButton,
						StyleUtils.Role.NavigatorScrollButtonItem,
						UIElementButtonStyle.Default,
						navigatorButtonStyle );
				}

				return (UIElementButtonStyle)retVal;
			}
		}
		#endregion // ButtonStyleScrollButton

		#region ButtonStyleItem

		/// <summary>
		/// ButtonStyle for the items
		/// </summary>
		public UIElementButtonStyle ButtonStyleItem
		{
			get
			{
				object retVal;

				// The value is cached on the dock manager, so the fallback below is computed only
				// when no cached value exists yet.
				if ( ! StyleUtils.GetCachedPropertyVal( this.dockManager, StyleUtils.CachedProperty.ButtonStyleNavigatorItem, out retVal ) )
				{
					// Only the Visual Studio button styles are used as the default,
					// any other style falls back to Button3D.
					UIElementButtonStyle navigatorButtonStyle = this.buttonStyle;
					if ( navigatorButtonStyle != UIElementButtonStyle.VisualStudio2008XP &&
						navigatorButtonStyle != UIElementButtonStyle.VisualStudio2005 &&
						navigatorButtonStyle != UIElementButtonStyle.VisualStudio2008Vista )
					{
						navigatorButtonStyle = UIElementButtonStyle.Button3D;
					}

					retVal = StyleUtils.CacheButtonStylePropertyValue(
						this.dockManager,
						StyleUtils.CachedProperty.ButtonStyleNavigatorItem,
						StyleUtils.Role.NavigatorItem,
						UIElementButtonStyle.Default,
						navigatorButtonStyle );
				}

				return (UIElementButtonStyle)retVal;
			}
		}
		#endregion // ButtonStyleItem

		System.Windows.Forms.Control IOwnedForm.Owner
		{
			get
			{
				// Without a dock manager the form reports no owner.
				if ( null != this.dockManager )
					return this.dockManager.HostControl;

				return null;
			}
		}
	}
}
