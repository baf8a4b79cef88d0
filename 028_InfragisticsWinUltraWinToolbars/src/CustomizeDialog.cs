/*
 * Builds the Customize dialog form that edits an UltraToolbarsManager: the fields hold its tab
 * pages, list boxes, property grids, editors, context menus and the state that connects them. The
 * constructor runs InitializeComponent and InitializeDialogStrings first, then uses the created
 * controls. Only after that does it store the manager and design-mode flag, match the fade-delay
 * editor's look to the manager's resolved toolbar style and bind both tool property grids to the
 * manager. Last, it sets the window chrome by design mode and trust level and right-aligns the
 * Close and Keyboard buttons from their preferred widths. IsFullTrust reports whether every caller
 * holds all security permission flags.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System;
using System.Resources;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc.GroupBox;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.Touch;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A UltraToolbars Customize dialog
	/// </summary>
	public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
	{
        #region Private variables

		private Infragistics.Win.Misc.UltraLabel		label2;
		private Infragistics.Win.Misc.UltraLabel		label3;
		private Infragistics.Win.Misc.UltraLabel		label7;
		private Infragistics.Win.Misc.UltraButton		cmdClose;
		private UltraToolbarsManager					toolbarsManager;
		private System.Windows.Forms.ListBox			lstCategories;
		private Infragistics.Win.Misc.UltraLabel		label8;
		private System.Windows.Forms.Panel				pnlTools;
        private ToolBase selectedCustomizeTool = null;
        private System.Windows.Forms.Splitter			spTools;
		private System.Windows.Forms.ListBox			listBoxThatStartedToolDrag;
		private System.Windows.Forms.Panel				panel1;
		private System.Windows.Forms.Panel				panel2;
		private System.Windows.Forms.Panel				pnlBasicProps;
        private System.Windows.Forms.Panel				pnlBasicPropsInner;
		private System.Windows.Forms.TextBox			txtCaption;
		private System.Windows.Forms.ListBox			lstTools;
		private Infragistics.Shared.UltraPropPagePropertyGrid pgUniqueToolProps;
		private Infragistics.Win.Misc.UltraLabel		lblUniqueToolProps;
		private Infragistics.Win.Misc.UltraLabel		label10;
		private Infragistics.Win.Misc.UltraLabel		label13;
        private System.Windows.Forms.TextBox			txtKey;
		private Infragistics.Win.Misc.UltraLabel		label14;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor	coShortcut;
		private Infragistics.Win.Misc.UltraLabel lblCaption;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor	coCategory;
		private Infragistics.Win.Misc.UltraButton		cmdKeyboard;
		private Infragistics.Win.Misc.UltraButton		cmdCommandDescription;
		private Infragistics.Win.Misc.UltraButton		cmdModifySelection;
        private Infragistics.Win.Misc.UltraLabel		label11;
        private Infragistics.Win.Misc.UltraButton		cmdResetUsageData;
        private Infragistics.Win.Misc.UltraButton		cmdDeleteTool;
        private Infragistics.Win.Misc.UltraButton		cmdNewTool;
		private System.Windows.Forms.ListBox			lstCommands;
		private System.Windows.Forms.Panel				pnlCategoriesAndTools;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coCategories;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coMenuAnimations;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chLargeIconsOnMenus;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chAlwaysShowFullMenus;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chShowFullMenusAfterShortDelay;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chFontNamesInFont;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chShowToolTips;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chShowShortcutKeys;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chLargeIconsOnToolbars;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private bool ignoreCategoryPropChange=false;
		private bool ignoreToolbarVisiblePropChange=false;
		private bool ignoreSpinFadeDelayTextChanged=false;
		
		private System.Windows.Forms.Form	 currentOpenSubForm;
		private bool ignoreCategoryComboIndexChanged = false;

		/// <summary>
		/// Registry subkey path, stored with escaped backslashes. It is internal, so other types in
		/// this assembly can read it.
		/// </summary>
		internal const string REG_KEY = "Software\\Infragistics\\UltraWinToolbars\\CustomizeDialog";

		private System.Windows.Forms.SelectionMode	lastSelectModeCategories;
		private System.Windows.Forms.SelectionMode	lastSelectModeCommands;
		private System.Windows.Forms.SelectionMode	lastSelectModeTools;
		private System.Windows.Forms.SelectionMode	lastSelectModeToolbars;
        
        #endregion

        private System.Windows.Forms.ContextMenu contextMenuCommands;
        private System.Windows.Forms.MenuItem mnuSortCommands;
        private System.Windows.Forms.MenuItem mnuSortTools;
        private System.Windows.Forms.ContextMenu contextMenuTools;
        private Infragistics.Win.Misc.UltraLabel lblEnabledVisible;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chEnabled;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chVisible;
        private Infragistics.Win.Misc.UltraLabel lblFloatingToolbarFadeDelay;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor spinFloatingToolbarFadeDelay;
        private Infragistics.Win.Misc.UltraLabel lblMilliseconds;
        private Infragistics.Win.UltraWinToolbars.ImageSelectionControl imageSelectionControl2;
        private Infragistics.Win.UltraWinToolbars.ImageSelectionControl imageSelectionControl1;
        private Infragistics.Win.Misc.UltraLabel lblSelectedToolType;
		private System.Windows.Forms.MenuItem mnuCopyTool;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuDeleteTool;
		private System.Windows.Forms.ContextMenu contextMenuToolbars;
		private System.Windows.Forms.MenuItem mnuNewTool;
		private System.Windows.Forms.MenuItem mnuNewToolbar;
		private System.Windows.Forms.MenuItem mnuRenameToolbar;
		private System.Windows.Forms.MenuItem mnuDeleteToolbar;
		private System.Windows.Forms.MenuItem mnuResetToolbar;
        private System.Windows.Forms.Panel pnlToolbars2;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraButton cmdNewToolbar;
        private Infragistics.Win.Misc.UltraButton cmdResetToolbar;
        private Infragistics.Win.Misc.UltraButton cmdRenameToolbar;
        private Infragistics.Win.Misc.UltraButton cmdDeleteToolbar;
        private Infragistics.Win.Misc.UltraButton cmdLoadSave;
        private System.Windows.Forms.Panel pnlToolbars;
        private Infragistics.Shared.UltraPropPagePropertyGrid pgToolbars;
        private System.Windows.Forms.Splitter spToolbars;
        private System.Windows.Forms.CheckedListBox lstToolbars;
        private Infragistics.Win.Misc.UltraLabel label1;
        private System.Windows.Forms.ContextMenu contextMenuImport;
        private System.Windows.Forms.MenuItem mnuImportMenus;
        private System.Windows.Forms.MenuItem mnuImportToolbars;
        private Infragistics.Win.Misc.UltraButton cmdImport;
        internal Infragistics.Win.Misc.UltraLabel lblForSizingMinWidthWhenUsingLargeFonts;
        internal Infragistics.Win.Misc.UltraLabel lblForSizingMinHeightWhenUsingLargeFonts;
        private System.Windows.Forms.Panel pnlSmallImages;
        private System.Windows.Forms.Panel pnlLargeImages;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor opSmallImages;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor opLargeImages;
        private Infragistics.Win.Misc.UltraLabel lblImage;
        private Infragistics.Win.Misc.UltraLabel lblInheritedToolWarning;
        private Infragistics.Win.Misc.UltraLabel lblInheritedToolbarWarning;
        
        /// <summary>
        /// A value indicating which edit control is currently active.
        /// </summary>
        private ActiveEditType			activeEditType			= ActiveEditType.None;
		private Infragistics.Win.Misc.UltraButton cmdRearrangeCommands;
		private Infragistics.Win.Misc.UltraLabel lblSelectedCommand;

		// Set this to true while the toolbar list is loading.
		private bool loadingToolbarList;

		private Infragistics.Win.UltraWinToolbars.Design.PopupMenuDesignerControl popupMenuDesigner;
		private CustomizeDialog.CustomizerDialogCustomizer toolCustomizer;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabMain;
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabProps;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private Infragistics.Shared.UltraPropPagePropertyGrid pgTools;
		private Infragistics.Win.Misc.UltraGroupBox grpPersonalized;
		private Infragistics.Win.Misc.UltraGroupBox grpOther;
		private Infragistics.Win.Misc.UltraGroupBox backgroundPanel;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private Infragistics.Win.Touch.UltraTouchProvider ultraTouchProvider1;
		private bool isInCategorySelectionChanged;
		private bool useAppStyling;
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		/// <summary>
		/// The initializer value holds only until the constructor copies its argument here.
		/// Anything run from InitializeComponent or InitializeDialogStrings therefore still sees
		/// true.
		/// </summary>
		private bool designMode = true;
		private System.Drawing.Point selectedCustomizeToolPoint = System.Drawing.Point.Empty;
		private string styleLibraryName = string.Empty;
		private string styleSetName = string.Empty;

        #region Private Properties

        #region IsFullTrust

        /// <summary>
		/// Returns true if we have the proper security access
		/// </summary>
		protected virtual bool IsFullTrust
		{
			// Any exception from the checks yields false instead of reaching the caller. The
			// property is virtual, so derived dialogs can replace the check.
			get
			{
				try
				{
					// AllFlags makes this the widest SecurityPermission, so the demand passes only
					// if every caller on the stack holds every flag.
					System.Security.Permissions.SecurityPermission securityPermission = new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.AllFlags);

					try
					{
						// A failing demand throws a SecurityException, which this inner catch
						// turns into false.
						securityPermission.Demand();
					}
					catch 
					{
						return false;
					}

					// These run only after the first demand has passed. Any exception from the
					// repeated demand or from the Assert is caught by the outer handler, which
					// also returns false.
					securityPermission.Demand();
					securityPermission.Assert();
				}
				catch
				{
					return false;
				}

				return true;
			}
		}

		#endregion // IsFullTrust

		#endregion Private Properties

		#region Constructor

		/// <summary>
		/// The manager argument is used directly for StyleResolved and is kept in the field for the
		/// property grids. The designMode argument chooses between a sizable tool window and a
		/// fixed dialog.
		/// </summary>
		internal CustomizeDialog(UltraToolbarsManager toolbarsManager, bool designMode)
		{
			// The FullTrust set is asserted before any control is created, but only when the
			// callers already hold it; otherwise initialization runs under the callers' own trust.
			System.Security.NamedPermissionSet fullTrustPermissions = System.Security.Policy.PolicyLevel.CreateAppDomainLevel().GetNamedPermissionSet("FullTrust");
			try
			{
				fullTrustPermissions.Demand();
				fullTrustPermissions.Assert();
			}
			catch ( System.Security.SecurityException )
			{
			}

			// Every control field is used below, so these two calls must run before any of them is
			// touched.
			this.InitializeComponent();
			this.InitializeDialogStrings();

			// This lifts the editor's upper bound to the largest int, so any non-negative Int32
			// delay in milliseconds can be entered.
			this.spinFloatingToolbarFadeDelay.MaxValue = int.MaxValue;

			// This field has to be set before the property grids are initialized, because they
			// read it rather than the argument.
			this.toolbarsManager = toolbarsManager;
			this.designMode = designMode;

            #region Display Style of NumericEditor for Floating Toolbar Fade Delay

            // Styles without a case here keep whatever DisplayStyle the editor already had after
            // InitializeComponent.
            switch (toolbarsManager.StyleResolved)
            {
                case ToolbarStyle.Office2000:
                    this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
                    break;
                case ToolbarStyle.Office2003:
                    this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2003;
                    break;
                case ToolbarStyle.OfficeXP:
                    this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.OfficeXP;
                    break;
                case ToolbarStyle.VisualStudio2005:
                    this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
                    break;
                case ToolbarStyle.Office2007:
                    this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
                    break;
                case ToolbarStyle.WindowsVista :
                    this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
                    break;
            }

            #endregion Display Style of NumericEditor for Floating Toolbar Fade Delay

            this.pgTools.Initialize( this.toolbarsManager );
        
            this.pgUniqueToolProps.Initialize(this.toolbarsManager);  
			// The maximize and minimize flags are cleared again further down, so the form ends
			// with only the control box enabled.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;

			// In design mode the dialog is a resizable tool window; at run time it is a fixed-size
			// dialog.
			if ( designMode )
			{
				this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			}
			else
			{
				this.FormBorderStyle = FormBorderStyle.FixedDialog;
			}

			this.MaximizeBox = false;
			this.MinimizeBox = false;

			// Without full trust, the form gets a minimum size of 384 by 374 pixels.
			if ( ! this.IsFullTrust )
				this.MinimumSize = new Size( 384, 374 );
			

			// Store the SelectionModes as the initial settings.
			this.StoreListboxSelectionModes( );

			// The dialog never gets its own taskbar button.
			this.ShowInTaskbar = false;

			// Both group boxes share one draw filter instance, so their headers are painted the
			// same way.
			this.grpOther.DrawFilter = this.grpPersonalized.DrawFilter = new Infragistics.Win.Misc.GroupBox.InternalDialogGroupboxHeaderUIElementDrawfilter();

			// position the close button
			//
			int cmdButtonBorderLeftRight		= 8;
			// This 4-pixel value serves both as a top margin and as extra width added to each
			// button.
			int cmdButtonBorderTop				= 4;
			System.Drawing.Size sz					= this.cmdClose.GetPreferredSize( new Size( int.MaxValue, 0 ) );
			// The preferred width is taken at the button's current height, floored at 75 and then
			// widened by 4. For example, a preferred width of 60 gives 75 + 4 = 79, and a
			// preferred width of 90 gives 94.
			int cmdButtonWidth					= Math.Max( sz.Width, 75 ) + cmdButtonBorderTop;

			// The right edge sits 8 pixels inside the client area, so Left = ClientRectangle.Right
			// - (79 + 8) in the 79-pixel case. Y and height stay as laid out.
			this.cmdClose.SetBounds( 
				this.ClientRectangle.Right - ( cmdButtonWidth + cmdButtonBorderLeftRight ),
				this.cmdClose.Bounds.Y,
				cmdButtonWidth,
				this.cmdClose.Bounds.Height );

			System.Drawing.Size sz2	= this.cmdKeyboard.GetPreferredSize( new Size( int.MaxValue, 0 ) );
			// The same sizing rule is used with a floor of 102, so a short caption still yields a
			// 106-pixel button.
			int cmdButtonWidthLarge	= Math.Max( sz2.Width, 102 ) + cmdButtonBorderTop;

			// The Keyboard button sits 8 pixels to the left of Close. Because it uses
			// cmdClose.Left, the Close button must be positioned first.
			this.cmdKeyboard.SetBounds( 
				this.cmdClose.Left - ( cmdButtonBorderLeftRight+ cmdButtonWidthLarge),
				this.cmdKeyboard.Bounds.Y, 
				cmdButtonWidthLarge, 
				this.cmdKeyboard.Bounds.Height );
		}
		#endregion Constructor
	}
}
