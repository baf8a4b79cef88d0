/*
 * Runs a five-step wizard that loads a saved toolbars layout, binary or XML, into a hidden preview
 * manager, lets the user tick toolbars, popup menus and tools in three check-box lists, and then
 * copies the ticked items into the manager passed to the constructor. The CurrentStep setter swaps
 * the visible step panel, the header text and the button states, while Navigate moves between
 * steps and, on Finish from the Tools step, runs PerformImport. Checking or unchecking a toolbar
 * or popup menu is queued per list and handled later through BeginInvoke. That handling checks the
 * tools the owner contains, recursing through nested menus, or unchecks tools that no other
 * checked owner still uses. PerformImport adds root tools first and then fills menu and toolbar
 * tool collections, so each key exists in the target before instances are added to it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Shared;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	///<summary>
	///Encapsulates the Import Tools wizard used to import ultra toolbar layouts into an ultra toolbars manager.
	///</summary>
	///<remarks>
	/// <para class="body"><b>Class Scope:</b> Internal</para>
	///</remarks>
	internal class ImportToolsDialog : System.Windows.Forms.Form
	{
		#region Private Vars

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlPreviewManager;
		/// <summary>
		/// Target of the import: it receives the copied tools and toolbars, and its small image
		/// list is used to resolve tool images for the preview lists.
		/// </summary>
		private UltraToolbarsManager managerBeingUpdated;
		private System.Windows.Forms.Button cmdGetFilename;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Label lblFilename;
		private System.Windows.Forms.OpenFileDialog ofdLayoutFile;
		/// <summary>
		/// Holds the layout loaded from the chosen file; the Tag of every list item refers to a
		/// tool or toolbar owned by this manager, not by the target.
		/// </summary>
		private UltraToolbarsManager previewManager;
		private System.Windows.Forms.Panel pnlBottomNavigation;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Panel pnlStepChooseLayoutFile;
		private System.Windows.Forms.Panel pnlStepToolsList;
		private System.Windows.Forms.Panel pnlStepToolbarsList;
		private System.Windows.Forms.Panel pnlStepPopupMenuList;
		private System.Windows.Forms.Panel pnlTopDescription;
		private System.Windows.Forms.Label lblChooseLayoutInstructions;
		private System.Windows.Forms.Panel pnlLeftSpacer;
		private System.Windows.Forms.Label lblHorzLine;
		private System.Windows.Forms.Label lblHorzLineTop;
		private System.Windows.Forms.Label lblHeaderTitle;
		private System.Windows.Forms.Label lblHeaderSubtitle;
		private System.Windows.Forms.ListView lvwToolbars;
		private System.Windows.Forms.ColumnHeader lvwToolbarsColumnKey;
		private System.Windows.Forms.ColumnHeader lvwToolbarsColumnCaption;
		private System.Windows.Forms.Label lblToolbarsPageOverview;
		private System.Windows.Forms.ListView lvwPopupMenus;
		private System.Windows.Forms.ColumnHeader lvwPopupMenusColumnKey;
		private System.Windows.Forms.ColumnHeader lvwPopupMenusColumnShortcut;
		private System.Windows.Forms.ColumnHeader lvwPopupMenusColumnCaption;
		private System.Windows.Forms.Label lblToolsPageOverview;
		private System.Windows.Forms.ListView lvwTools;
		private System.Windows.Forms.ColumnHeader lvwToolsColumnKey;
		private System.Windows.Forms.ColumnHeader lvwToolsColumnCaption;
		private System.Windows.Forms.ColumnHeader lvwToolsColumnCategory;
		private System.Windows.Forms.ColumnHeader lvwToolsColumnShortcut;
		private System.Windows.Forms.ColumnHeader lvwPopupMenusColumnCategory;
		private System.Windows.Forms.Label lblPopupMenusPageOverview;
		/// <summary>
		/// Owners already walked during one EnsureToolsAreSelected pass; it is cleared at the start
		/// of each pass.
		/// </summary>
		private System.Collections.ArrayList tempSelectedToolsList;
		private System.Windows.Forms.ColumnHeader lvwToolsColumnToolType;
		/// <summary>
		/// Backing field for CurrentStep; it is changed through that property so the panel, header
		/// and buttons stay in step with it.
		/// </summary>
		private ImportToolsDialog.WizardStep currentStep;
		private System.Windows.Forms.ImageList ilToolImages;
		private System.Windows.Forms.ColumnHeader lvwToolbarsColumnType;
		private System.Windows.Forms.Panel pnlStepImporting;
		private System.Windows.Forms.ProgressBar prgImport;
		private System.Windows.Forms.Label lblOverallProgress;
		private System.Windows.Forms.Label lblTaskProgress;
		private System.Windows.Forms.ProgressBar prgTask;
		/// <summary>
		/// Owners whose uncheck is in progress; an owner in this list is not counted as keeping a
		/// tool checked.
		/// </summary>
		private System.Collections.ArrayList tempUncheckToolList;

		/// <summary>
		/// Pending ItemCheck events for the toolbars list; a non-empty list means a
		/// ProcessPendingListViewChecks call for it is already queued.
		/// </summary>
		private List<ItemCheckEventArgs> checkChangeToolbarList;
		/// <summary>
		/// Pending ItemCheck events for the popup menus list, handled the same way as the toolbars
		/// list.
		/// </summary>
		private List<ItemCheckEventArgs> checkChangeMenuList;

		#endregion

		internal ImportToolsDialog(UltraToolbarsManager manager)
		{
			InitializeComponent();
			
			this.managerBeingUpdated = manager;

			// The preview manager is docked inside a panel that the designer hides, so the loaded
			// layout has a container but is not shown to the user.
			this.previewManager = new UltraToolbarsManager();
			this.previewManager.DockWithinContainer = pnlPreviewManager;

			this.checkChangeMenuList = new List<ItemCheckEventArgs>(5);
			this.checkChangeToolbarList = new List<ItemCheckEventArgs>(5);

			// Called after InitializeComponent so the resource strings replace the designer's
			// texts.
			this.InitializeDialogStrings();
		}

		/// <summary>
		/// Disposing components also disposes the image list, which was created with components as
		/// its container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Event Handlers

		/// <summary>
		/// Picking a file wipes all three lists and the image list before reloading, so items from
		/// an earlier file never mix with the new ones. A file that fails to load, or holds neither
		/// tools nor toolbars, leaves the filename box empty, and that keeps Next disabled on the
		/// first step.
		/// </summary>
		private void cmdGetFilename_Click(object sender, System.EventArgs e)
		{
			this.ofdLayoutFile.AddExtension = false;
			this.ofdLayoutFile.CheckFileExists = true;
			this.ofdLayoutFile.RestoreDirectory = false;

			if (this.ofdLayoutFile.ShowDialog(this) == DialogResult.OK)
			{
				this.lvwPopupMenus.Items.Clear();
				this.lvwToolbars.Items.Clear();
				this.lvwTools.Items.Clear();

				this.ilToolImages.Images.Clear();
				// Reset so that a color saved in the layout, or else the first bitmap
				// AddToolsToList meets, becomes the transparent color.
				this.ilToolImages.TransparentColor = Color.Transparent;

				if (this.LoadToolInformation(this.ofdLayoutFile.FileName))
					this.txtFilename.Text = this.ofdLayoutFile.FileName;
				else
					this.txtFilename.Text = string.Empty;
			}

			this.VerifyButtons();
		}

		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			// Back moves without validating the current step.
			this.Navigate(false, false);
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			// Next validates the current step first; on the Tools step it finishes the wizard
			// instead of moving.
			this.Navigate(true, true);
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ImportToolsDialog_Load(object sender, System.EventArgs e)
		{
			// Setting the step here hides the other step panels and sets the header and buttons
			// for the first page.
			this.Navigate(WizardStep.ChooseLayout);
		}

		private void lvwTools_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// Checking a plain tool cascades to nothing; only the enabled state of Finish depends
			// on it.
			this.VerifyButtons();
		}

		private void lvwToolbars_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// Each list has its own pending queue, so every queued index refers to the ListView it
			// came from.
			ListView list = sender as ListView;
			List<ItemCheckEventArgs> argList = this.checkChangeToolbarList;

			ItemCheckHelper(list, argList, e);
		}

		private void lvwPopupMenus_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			ListView list = sender as ListView;
			List<ItemCheckEventArgs> argList = this.checkChangeMenuList;

			ItemCheckHelper(list, argList, e);
		}

		#endregion // Event Handlers

		#region Properties

		/// <summary>
		/// Setting the step shows its panel, stores the value, refreshes the buttons and then sets
		/// the header. The field must be stored before VerifyButtons, because that method switches
		/// on CurrentStep.
		/// </summary>
		private WizardStep CurrentStep
		{
			get { return this.currentStep; }
			set
			{
				this.ShowControl( value );
				this.currentStep = value;

				this.VerifyButtons();

				switch ( this.currentStep )
				{
					case WizardStep.ChooseLayout:
						this.lblHeaderTitle.Text = SR.GetString( "ImportToolsWizard_ChooseLayoutTitle" );
						this.lblHeaderSubtitle.Text = SR.GetString( "ImportToolsWizard_ChooseLayoutSubtitle" );
						break;
					case WizardStep.Toolbars:
						this.lblHeaderTitle.Text = SR.GetString( "ImportToolsWizard_SelectToolbarsTitle" );
						this.lblHeaderSubtitle.Text = SR.GetString( "ImportToolsWizard_SelectToolbarsSubtitle" );
						break;
					case WizardStep.PopupMenus:
						this.lblHeaderTitle.Text = SR.GetString( "ImportToolsWizard_SelectMenusTitle" );
						this.lblHeaderSubtitle.Text = SR.GetString( "ImportToolsWizard_SelectMenusSubtitle" );
						break;
					case WizardStep.Tools:
						this.lblHeaderTitle.Text = SR.GetString( "ImportToolsWizard_SelectToolsTitle" );
						this.lblHeaderSubtitle.Text = SR.GetString( "ImportToolsWizard_SelectToolsSubtitle" );
						break;
					case WizardStep.Importing:
						this.lblHeaderTitle.Text = SR.GetString( "ImportToolsWizard_ImportingTitle" );
						this.lblHeaderSubtitle.Text = SR.GetString( "ImportToolsWizard_ImportingSubtitle" );
						break;
				}

			} // set
		} // CurrentStep

		#endregion // Properties

		#region Methods

		#region Misc Methods

		/// <summary>
		/// Fills a list from the preview manager's root tools. Popup menus pass only when
		/// includeMenuTools is set, and every other tool only when includeNonMenuTools is set, so
		/// the two calls in LoadToolInformation split the tools between the menus list and the
		/// tools list. Each item shows key, caption, category and shortcut, adds the type name when
		/// addToolType is set, and keeps the tool in Tag.
		/// </summary>
		private void AddToolsToList(ListView list, bool includeMenuTools, bool includeNonMenuTools, bool addToolType)
		{
			list.BeginUpdate();

			foreach (ToolBase tool in this.previewManager.Tools)
			{
				// skip internal tools
				if (tool is MdiMergePlaceholderTool)
					continue;

				// Skip tools that are not applicable for the current methods "Menu" parameter
				if (tool is PopupMenuTool && !includeMenuTools)
					continue;

				// Skip tools that are not applicable for the current methods "NonMenu" parameter
				if (!(tool is PopupMenuTool) && !includeNonMenuTools)
					continue;

				ListViewItem item = new ListViewItem();
				item.Text = tool.Key;
				item.SubItems.Add(tool.CaptionResolved);
				item.SubItems.Add(tool.CategoryResolved);
				item.SubItems.Add(tool.SharedProps.ShortcutString);

				if (addToolType)
					item.SubItems.Add(tool.GetType().Name);

				item.Tag = tool;

				AppearancePropFlags requestedProps = (AppearancePropFlags)0x100;
				AppearanceData appData = new AppearanceData();
				// The owner flags give the tool's menu or toolbar context when its appearance is
				// resolved, and only the image from appData is read below.
				bool isMenuOrAdminAreaTool = tool.OwnerIsMenu || tool.OwnerIsApplicationMenuArea;
				bool isToolbarOrAdminAreaTool = tool.OwnerIsToolbarInternal;
				tool.ResolveAppearanceHelper(isMenuOrAdminAreaTool, isToolbarOrAdminAreaTool, false, ref appData, ref requestedProps, false, false, false, null);

				if (appData.Image != null)
				{
					// The image is resolved against the target manager's small image list, not the
					// preview manager's.
					Image image = appData.GetImage(this.managerBeingUpdated.ImageListSmall);

					if (image != null)
					{
						if (image is Bitmap)
						{
							// The bottom-left pixel of the first bitmap becomes the transparent
							// color only while none has been chosen, so a color from the layout or
							// from an earlier image is kept.
							if (this.ilToolImages.TransparentColor == Color.Transparent)
								this.ilToolImages.TransparentColor = ((Bitmap)image).GetPixel(0, image.Height - 1);
						}

						this.ilToolImages.Images.Add(image);
						// Images are appended, so the new image's index is the last one.
						item.ImageIndex = this.ilToolImages.Images.Count - 1;
					}
				}

				list.Items.Add(item);
			}

			list.Sort();
			list.EndUpdate();
		}

		/// <summary>
		/// Sizes each column for display after a file is loaded.
		/// </summary>
		private static void AutoSizeColumns(ListView list)
		{
			// resize columns
			foreach (ColumnHeader column in list.Columns)
				column.Width = -2;	// Autosize
		}
		
		/// <summary>
		/// Sets the check on the first item in the menus or tools list whose Tag is the same
		/// logical tool; a tool with no item changes nothing.
		/// </summary>
		private void ChangeToolCheckedState(ToolBase tool, bool newState)
		{
			// Search the matching list
			ListView list = tool is PopupMenuTool ? this.lvwPopupMenus : this.lvwTools;
			foreach (ListViewItem item in list.Items)
			{
				if (tool.IsSameLogicalTool(item.Tag as ToolBase))
				{
					item.Checked = newState;
					return;
				}
			}
		}

		/// <summary>
		/// The ItemCheck handlers are detached while items are checked, so these checks queue no
		/// further cascades through ItemCheckHelper. They are reattached afterwards, and the
		/// buttons are refreshed once because the checked counts have changed.
		/// </summary>
		private void EnsureToolsAreSelected(ToolsCollectionBase tools)
		{
			if (this.tempSelectedToolsList == null)
				this.tempSelectedToolsList = new ArrayList(4);
			else
				this.tempSelectedToolsList.Clear();

			this.lvwPopupMenus.ItemCheck -= new ItemCheckEventHandler(lvwPopupMenus_ItemCheck);
			this.lvwToolbars.ItemCheck -= new ItemCheckEventHandler(lvwToolbars_ItemCheck);
			this.lvwTools.ItemCheck -= new ItemCheckEventHandler(lvwTools_ItemCheck);

			this.lvwPopupMenus.BeginUpdate();
			this.lvwToolbars.BeginUpdate();
			this.lvwTools.BeginUpdate();

			this.EnsureToolsAreSelectedHelper(tools);

			this.lvwPopupMenus.EndUpdate();
			this.lvwToolbars.EndUpdate();
			this.lvwTools.EndUpdate();

			this.lvwPopupMenus.ItemCheck += new ItemCheckEventHandler(lvwPopupMenus_ItemCheck);
			this.lvwToolbars.ItemCheck += new ItemCheckEventHandler(lvwToolbars_ItemCheck);
			this.lvwTools.ItemCheck += new ItemCheckEventHandler(lvwTools_ItemCheck);

			this.VerifyButtons();
		}

		private void EnsureToolsAreSelectedHelper(ToolsCollectionBase tools)
		{
			// Each owner's collection is walked at most once per pass, which also stops a menu
			// that contains itself, directly or through other menus, from recursing forever.
			if (this.tempSelectedToolsList.Contains(tools.Owner))
				return;

			// Prevent endless recursion
			this.tempSelectedToolsList.Add(tools.Owner);

			foreach (ToolBase tool in tools)
			{
				// MDI merge tools have no list item, so they are skipped.
				if ( tool.IsMdiMergeTool )
					continue;
                
				this.ChangeToolCheckedState(tool, true);

				if (tool is PopupMenuTool)
				{
					// The recursion follows the menu's root tool, so the nested tools come from
					// the shared definition rather than from this instance.
					PopupMenuTool menu = (PopupMenuTool)tool.SharedProps.RootTool;
					this.EnsureToolsAreSelectedHelper(menu.Tools);
				}
			}
		}

		/// <summary>
		/// Maps a step to its panel and returns null for an unknown step, which leads ShowControl
		/// to hide every panel.
		/// </summary>
		private Control GetControl(WizardStep step)
		{
			switch(step)
			{
				case WizardStep.ChooseLayout:
					return this.pnlStepChooseLayoutFile;
				case WizardStep.Toolbars:
					return this.pnlStepToolbarsList;
				case WizardStep.PopupMenus:
					return this.pnlStepPopupMenuList;
				case WizardStep.Tools:
					return this.pnlStepToolsList;
				case WizardStep.Importing:
					return this.pnlStepImporting;
                default:
                    return null;
			}
		}

		/// <summary>
		/// Both progress bars advance by their Step of 1.
		/// </summary>
		private void IncrementTask()
		{
			this.prgImport.PerformStep();
			this.prgTask.PerformStep();
		}

		/// <summary>
		/// Replaces the designer's literal texts with resource strings, including the column
		/// headers of all three lists.
		/// </summary>
		private void InitializeDialogStrings()
		{
			// Import Tools Wizard Strings
			this.Text = SR.GetString( "ImportToolsWizard_Title" );
			this.lblFilename.Text = SR.GetString( "ImportToolsWizard_FileNameTitle" );
			this.buttonCancel.Text = SR.GetString( "ImportToolsWizard_Cancel" );
			this.buttonNext.Text = SR.GetString( "ImportToolsWizard_Next" );
			this.buttonBack.Text = SR.GetString( "ImportToolsWizard_Back" );
			this.lblChooseLayoutInstructions.Text = SR.GetString( "ImportToolsWizard_ChooseLayoutOverview" );
			this.ofdLayoutFile.Title = SR.GetString( "ImportToolsWizard_OpenLayoutTitle" );
			this.ofdLayoutFile.Filter = SR.GetString( "ImportToolsWizard_OpenLayoutFilter" );
			this.lvwToolsColumnKey.Text = SR.GetString( "ImportToolsWizard_Key" );
			this.lvwToolsColumnCaption.Text = SR.GetString( "ImportToolsWizard_Caption" );
			this.lvwToolsColumnCategory.Text = SR.GetString( "ImportToolsWizard_Category" );
			this.lvwToolsColumnShortcut.Text = SR.GetString( "ImportToolsWizard_Shortcut" );
			this.lvwToolsColumnToolType.Text = SR.GetString( "ImportToolsWizard_ToolType" );
			this.lblToolsPageOverview.Text = SR.GetString( "ImportToolsWizard_SelectToolsOverview" );
			this.lblToolbarsPageOverview.Text = SR.GetString( "ImportToolsWizard_SelectToolbarsOverview" );
			this.lvwToolbarsColumnKey.Text = SR.GetString( "ImportToolsWizard_Key" );
			this.lvwToolbarsColumnCaption.Text = SR.GetString( "ImportToolsWizard_Caption" );
			this.lvwToolbarsColumnType.Text = SR.GetString( "ImportToolsWizard_ToolbarType" );
			this.lblPopupMenusPageOverview.Text = SR.GetString( "ImportToolsWizard_SelectMenusOverview" );
			this.lvwPopupMenusColumnKey.Text = SR.GetString( "ImportToolsWizard_Key" );
			this.lvwPopupMenusColumnCaption.Text = SR.GetString( "ImportToolsWizard_Caption" );
			this.lvwPopupMenusColumnCategory.Text = SR.GetString( "ImportToolsWizard_Category" );
			this.lvwPopupMenusColumnShortcut.Text = SR.GetString( "ImportToolsWizard_Shortcut" );
			this.lblOverallProgress.Text = SR.GetString( "ImportToolsWizard_OverallProgressLabel" );
		}

		/// <summary>
		/// Picks the list to search from the owner's type, testing toolbars, then popup menus, then
		/// any other tool. The order matters because a PopupMenuTool is also a ToolBase. Any other
		/// object, or an owner that has no item, counts as unchecked.
		/// </summary>
		private bool IsObjectChecked(object toolOwner)
		{
			ListView list;

			if (toolOwner is UltraToolbar)
				list = this.lvwToolbars;
			else if (toolOwner is PopupMenuTool)
				list = this.lvwPopupMenus;
			else if (toolOwner is ToolBase)
				list = this.lvwTools;
			else
				return false;

			foreach (ListViewItem item in list.Items)
			{
				if (IsSameObject(item.Tag, toolOwner))
					return item.Checked;
			}

			return false;
		}

		/// <summary>
		/// Equal objects match; otherwise two tools match when IsSameLogicalTool says so, which
		/// lets distinct ToolBase objects count as one tool.
		/// </summary>
		private static bool IsSameObject(object toolOwner, object potentialOwner)
		{
			// Check basic compare
			if (object.Equals(toolOwner, potentialOwner))
				return true;

			// Advanced tool compare
			ToolBase ownerTool = toolOwner as ToolBase;
			ToolBase potentialOwnerTool = potentialOwner as ToolBase;
			return (ownerTool != null && potentialOwnerTool != null &&
				ownerTool.IsSameLogicalTool(potentialOwnerTool));
		}

		private void ItemCheckHelper(ListView list, List<ItemCheckEventArgs> argList, ItemCheckEventArgs e)
		{
			// Tools are getting added to the list whenever a
			// toolbar/popup menu is being loaded. We need to delay
			// checking the changes until after item check processing
			// has finished. We'll do that using BeginInvoke
			//
			if (argList.Count == 0)
			{
				// The first event for a list queues one ProcessPendingListViewChecks call, and
				// later events that arrive before it runs only join the queue.
				argList.Add(e);
				this.BeginInvoke(new ProcessPendingItemCheckHandler(this.ProcessPendingListViewChecks), new object[] { list, argList });
				return;
			}

			// An earlier pending event for the same index is dropped, so only the latest state of
			// each item is processed. For example, checking and then unchecking item 2 before the
			// queue runs leaves only the uncheck.
			for (int i = argList.Count - 1; i >= 0; i--)
			{
				ItemCheckEventArgs existingArgs = argList[i];
				if (existingArgs.Index == e.Index)
					argList.RemoveAt(i);
			}

			argList.Add(e);
		}

		/// <summary>
		/// Tries binary first and then XML; each failure is swallowed, so the result says only
		/// whether either format loaded.
		/// </summary>
		private bool LoadLayout(string filename)
		{
			try
			{
				this.previewManager.LoadFromBinary(filename);
				return true;
			}
			catch (Exception)
			{
				// Do nothing
			}

			try
			{
				this.previewManager.LoadFromXml(filename);
				return true;
			}
			catch (Exception)
			{
				// Do nothing
			}

			return false;
		}

		private bool LoadToolInformation(string filename)
		{
			// Clearing first ensures nothing from a previously loaded file remains in the preview
			// manager.
			this.previewManager.Toolbars.Clear();
			this.previewManager.Tools.Clear();

			if (this.LoadLayout(filename) == false)
				return false;

			this.previewManager.Visible = false;

			// A transparent color saved in the layout takes precedence over sampling image pixels
			// in AddToolsToList.
			if ( this.previewManager.ShouldSerializeImageTransparentColor() )
				this.ilToolImages.TransparentColor = this.previewManager.ImageTransparentColor;

			this.AddToolsToList(this.lvwTools, false, true, true);
			this.AddToolsToList(this.lvwPopupMenus, true, false, false);

			this.lvwToolbars.BeginUpdate();
			this.lvwToolbars.Items.Clear();

			foreach (UltraToolbar tool in this.previewManager.Toolbars)
			{
				ListViewItem item = new ListViewItem();
				item.Text = tool.Key;
				item.SubItems.Add(tool.Text);
				// The Type column shows whether the toolbar is the main menu bar or an ordinary
				// toolbar.
				item.SubItems.Add(tool.IsMainMenuBar ? SR.GetString("ImportToolsWizard_ToolbarTypeMenubar") : SR.GetString("ImportToolsWizard_ToolbarTypeToolbar"));
				item.Tag = tool;
				this.lvwToolbars.Items.Add(item);
			}

			this.lvwToolbars.Sort();
			this.lvwToolbars.EndUpdate();

			AutoSizeColumns(this.lvwPopupMenus);
			AutoSizeColumns(this.lvwTools);
			AutoSizeColumns(this.lvwToolbars);

			// Succeeds only when the layout yielded at least one tool or toolbar.
			return this.previewManager.Tools.Count > 0 || 
				this.previewManager.Toolbars.Count > 0;
		}

		/// <summary>
		/// Maps the current step and direction to the next step, in the order ChooseLayout,
		/// Toolbars, PopupMenus, Tools. Back from ChooseLayout and Next from Importing do nothing,
		/// and Next from Tools imports and closes the dialog instead of moving.
		/// </summary>
		private void Navigate(bool forward, bool validateStep)
		{
			if ( validateStep )
			{
				switch (this.CurrentStep)
				{
					case WizardStep.ChooseLayout:
						break;					
					case WizardStep.Toolbars:
						break;
					case WizardStep.PopupMenus:
						break;
					case WizardStep.Tools:
						break;
					case WizardStep.Importing:
						break;
				} // switch
			} // if ( validateStep )

			WizardStep step;

			switch (this.CurrentStep)
			{
				case WizardStep.ChooseLayout:
					if (!forward)
						return;

					step = WizardStep.Toolbars;
					break;

				case WizardStep.Toolbars:
					step = forward ? WizardStep.PopupMenus : WizardStep.ChooseLayout;
					break;

				case WizardStep.PopupMenus:
					step = forward ? WizardStep.Tools : WizardStep.Toolbars;
					break;

				case WizardStep.Tools:
					if (forward)
					{
						this.PerformImport();
						// A DialogResult of OK tells the caller that the import ran.
						this.DialogResult = DialogResult.OK;
						this.Close();
						return;
					}

					step = WizardStep.PopupMenus;
					break;

				case WizardStep.Importing:
					if (forward)
						return;

					step = WizardStep.Tools;
					break;

				default:
					Debug.Fail("Unknown case!");
					return;
			} // end switch

			this.Navigate(step);

		} // Navigate

		private void Navigate( WizardStep step )
		{
			this.CurrentStep = step;

		} // Navigate

		/// <summary>
		/// Runs three tasks in order. First, copies of checked tools and menus are added to the
		/// target's Tools when their key is new. Second, checked children are added to each
		/// imported menu. Third, checked toolbars are cloned or reused and their checked tools are
		/// added. Root tools must come first because instances are added by key.
		/// </summary>
		private void PerformImport()
		{
			UltraToolbarsManager manager = this.managerBeingUpdated;

			// Switch to the import step
			this.Navigate(WizardStep.Importing);

			// Display the wait cursor
			Cursor.Current = Cursors.WaitCursor;
			// Designer change notifications are turned off for the batch and restored to their
			// earlier value afterwards, and both managers are wrapped in BeginUpdate and
			// EndUpdate.
			bool wasEnabled = ((IUltraComponent)manager).DesignerChangeNotificationsEnabled;
			((IUltraComponent)manager).DesignerChangeNotificationsEnabled = false;

			this.previewManager.BeginUpdate();
			manager.BeginUpdate();

			// Initialize the progress dialog
			this.prgImport.Value = 0;
			// The overall total counts popup menus twice because they are stepped in both task 1
			// and task 2. For example, 2 menus, 1 toolbar and 5 tools give 2+1+5+2 = 10 steps.
			this.prgImport.Maximum =
					this.lvwPopupMenus.CheckedIndices.Count +
					this.lvwToolbars.CheckedIndices.Count +
					this.lvwTools.CheckedIndices.Count +
					this.lvwPopupMenus.CheckedIndices.Count;

			this.prgTask.Value = 0;

			// Start Task 1: Add Root Tools
			this.StartTask(
				this.lvwPopupMenus.CheckedIndices.Count +
				this.lvwTools.CheckedIndices.Count,
				SR.GetString( "ImportToolsWizard_ImportTaskRootTools" ) );

			// Add new tools but don't copy their settings
			foreach (ListViewItem item in this.lvwTools.CheckedItems)
			{
				ToolBase tool = item.Tag as ToolBase;
				// A key that already exists in the target keeps its tool as it is; the item still
				// counts as a progress step.
				if (!manager.Tools.Exists(tool.Key))
					manager.Tools.Add(tool.CloneTool());

				this.IncrementTask();
			}

			foreach (ListViewItem item in this.lvwPopupMenus.CheckedItems)
			{
				ToolBase tool = item.Tag as ToolBase;
				if (!manager.Tools.Exists(tool.Key))
					manager.Tools.Add(tool.CloneTool());

				this.IncrementTask();
			}

			// Start Task 2: Add Issue Commands
			this.StartTask(
				this.lvwPopupMenus.CheckedIndices.Count,
				SR.GetString( "ImportToolsWizard_ImportTaskMenuTools" ) );

			// Copy settings to popup menu children
			foreach (ListViewItem item in this.lvwPopupMenus.CheckedItems)
			{
				PopupMenuTool sourceMenu = (PopupMenuTool)item.Tag;
				if (manager.Tools[sourceMenu.Key] is PopupMenuTool)
				{
					PopupMenuTool destMenu = manager.Tools[sourceMenu.Key] as PopupMenuTool;
					foreach (ToolBase tool in sourceMenu.Tools)
					{
						// Only children still checked in their own lists are added, and each new
						// instance copies the source instance's settings.
						if ( this.IsObjectChecked( tool ) )
						{
							ToolBase newTool = destMenu.Tools.AddTool(tool.Key);
							newTool.CopyToolSettings(tool);
						}
					}

					this.IncrementTask();
				}
			}

			// Start Task 3: Add Toolbars
			this.StartTask(
				this.lvwToolbars.CheckedIndices.Count,
				SR.GetString( "ImportToolsWizard_ImportTaskToolbars" ) );

			foreach (ListViewItem listItem in this.lvwToolbars.CheckedItems)
			{
				UltraToolbar sourceBar = (UltraToolbar)listItem.Tag;
				UltraToolbar bar;

				if (!manager.Toolbars.Exists(sourceBar.Key))
				{
					bar = sourceBar.Clone() as UltraToolbar;
					// A cloned main menu bar is demoted when the target already has one, so it
					// does not compete with the existing main menu bar.
					if (manager.MainMenuBar != null && bar.IsMainMenuBar)
						bar.IsMainMenuBar = false;
					manager.Toolbars.Add(bar);
				}
				else
					bar = manager.Toolbars[sourceBar.Key];

				foreach (ToolBase tool in sourceBar.Tools)
				{
					if ( this.IsObjectChecked( tool ) )
					{
						ToolBase newTool = bar.Tools.AddTool(tool.Key);
						newTool.CopyToolSettings(tool);
					}
				}

				this.IncrementTask();
			}

			manager.EndUpdate();

			this.previewManager.EndUpdate();

			((IUltraComponent)manager).DesignerChangeNotificationsEnabled = wasEnabled;

			// Restore the cursor
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Runs from the message queue once the ItemCheck handling has finished, so the list items
		/// already show their new checked state. Indeterminate values are ignored. Draining argList
		/// lets the next ItemCheck schedule a fresh call.
		/// </summary>
		private void ProcessPendingListViewChecks(ListView list, List<ItemCheckEventArgs> argList)
		{
			while (argList.Count > 0)
			{
				ItemCheckEventArgs args = argList[0];
				argList.RemoveAt(0);

				object owner = list.Items[args.Index].Tag;
				// Tags in the toolbars list are toolbars and tags in the menus list are popup
				// menus, so the owner's Tools collection is taken from whichever it is.
				ToolsCollectionBase itemTools = owner is UltraToolbar ? ((UltraToolbar)owner).Tools : ((PopupMenuTool)owner).Tools;

				// A checked owner checks everything it contains, while an unchecked owner releases
				// only the tools that no other checked owner still uses.
				if (args.NewValue == CheckState.Checked)
					this.EnsureToolsAreSelected(itemTools);
				else if (args.NewValue == CheckState.Unchecked)
					this.UncheckToolHelper(itemTools);
			}
		}

		/// <summary>
		/// The step's panel is brought to front, enabled, shown and docked to fill. The others are
		/// sent back, hidden, disabled and undocked so they take no space, and layout is suspended
		/// so the swap lays out once.
		/// </summary>
		private void ShowControl(WizardStep step)
		{
			this.SuspendLayout();

			Control[] controls = new Control[]
			{
				this.pnlStepChooseLayoutFile,
				this.pnlStepPopupMenuList,
				this.pnlStepToolbarsList,
				this.pnlStepToolsList,
				this.pnlStepImporting,
			};

			Control stepControl = this.GetControl(step);

			foreach (Control control in controls)
			{
				if (stepControl == control)
				{
					control.BringToFront();
					control.Enabled = true;
					control.Visible = true;
					control.Dock = DockStyle.Fill;
				}
				else
				{
					control.SendToBack();
					control.Enabled = false;
					control.Visible = false;
					control.Dock = DockStyle.None;
				}
			}

			this.ResumeLayout();
		}

		/// <summary>
		/// Shows the task name at once through Update, since the import runs on the UI thread
		/// without pumping messages. It then restarts the task bar with a new range.
		/// </summary>
		private void StartTask(int maxValue, string taskDescription)
		{
			this.lblTaskProgress.Text = taskDescription;
			this.lblTaskProgress.Update();
			this.prgTask.Value = this.prgTask.Minimum;
			this.prgTask.Maximum = maxValue;
		}

		/// <summary>
		/// For each tool in the owner's collection, counts other instances of the same shared tool
		/// whose owner is still checked. It ignores instances on this owner, on owners being
		/// unchecked now, and root instances, and unchecks a tool with no such instance. For
		/// example, a tool on toolbars A and B stays checked when A is unchecked while B is still
		/// checked, and is unchecked once B is unchecked too.
		/// </summary>
		private void UncheckToolHelper(ToolsCollectionBase tools)
		{
			if (this.tempUncheckToolList == null)
				this.tempUncheckToolList = new ArrayList(3);

			// The owner is recorded only for the duration of this call and is removed at the end.
			tempUncheckToolList.Add(tools.Owner);

			// Collect the tools that are no longer referenced by any checked owner.
			// Only those are unchecked so that tools still in use stay checked.
			List<ToolBase> uncheckedList = new List<ToolBase>(5);
			foreach(ToolBase tool in tools)
			{
				// Count the instances whose owner is still checked
				int checkedInstances = 0;
				foreach (ToolBase instance in tool.SharedProps.ToolInstances)
				{
					// Skip instances that belong to the same owner
					if (IsSameObject(instance.OwnerInternal, tools.Owner))
						continue;

					bool alreadyUnchecked = false;
					if (tempUncheckToolList != null)
					{
						foreach (object listObject in tempUncheckToolList)
						{
							if (IsSameObject(instance.OwnerInternal, listObject))
							{
								alreadyUnchecked = true;
								break;
							}
						}
					}

					// Owners that are being unchecked at the moment and root
					// tools don't keep the tool checked.
					if ( alreadyUnchecked == false && 
						 instance.IsRootTool == false && 
						 IsObjectChecked( instance.OwnerInternal ) )
					{
						checkedInstances++;
					}
				}
				
				if (checkedInstances == 0)
					uncheckedList.Add(tool);
			}

			// Uncheck the matching list items
			foreach (ToolBase tool in uncheckedList)
			{
				ListView list = tool is PopupMenuTool ? this.lvwPopupMenus : this.lvwTools;
				ListViewItem item;

				// Every matching item is unchecked, not just the first. These assignments raise
				// ItemCheck, so unchecking a popup menu item queues its own cascade.
				for (int i = list.Items.Count - 1; i >= 0; i--)
				{
					item = list.Items[i];
					ToolBase itemTool = item.Tag as ToolBase;
					if (itemTool.IsSameLogicalTool(tool))
						item.Checked = false;
				}
			}

			this.tempUncheckToolList.Remove(tools.Owner);

			this.VerifyButtons();
		}

		/// <summary>
		/// Resets Next's text and enables Cancel first, so leaving the Tools or Importing step
		/// restores them. Finish on the Tools step needs at least one checked item in any of the
		/// three lists.
		/// </summary>
		private void VerifyButtons()
		{
			// Force button text back to default
			this.buttonNext.Text = SR.GetString("ImportToolsWizard_Next");
			this.buttonCancel.Enabled = true;

			switch (this.CurrentStep)
			{
				case WizardStep.ChooseLayout:
					this.buttonBack.Enabled = false;
					this.buttonNext.Enabled = this.txtFilename.Text.Length > 0;
					break;
				case WizardStep.Toolbars:
					this.buttonBack.Enabled = true;
					this.buttonNext.Enabled = true;
					break;
				case WizardStep.PopupMenus:
					this.buttonBack.Enabled = true;
					this.buttonNext.Enabled = true;
					break;
				case WizardStep.Tools:
					this.buttonBack.Enabled = true;
					this.buttonNext.Enabled =
						this.lvwPopupMenus.CheckedItems.Count > 0 ||
						this.lvwToolbars.CheckedItems.Count > 0 ||
						this.lvwTools.CheckedItems.Count > 0;

					this.buttonNext.Text = SR.GetString("ImportToolsWizard_Finish");
					break;
				case WizardStep.Importing:
					// Disable all navigation while importing so the
					// user can't change choices or import twice.
					this.buttonBack.Enabled = false;
					this.buttonNext.Enabled = false;
					this.buttonCancel.Enabled = false;
					break;
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The texts set here are replaced by InitializeDialogStrings and the CurrentStep setter,
		/// and the panel positions give way to ShowControl, which docks the active panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlPreviewManager = new System.Windows.Forms.Panel();
			this.cmdGetFilename = new System.Windows.Forms.Button();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.lblFilename = new System.Windows.Forms.Label();
			this.ofdLayoutFile = new System.Windows.Forms.OpenFileDialog();
			this.pnlBottomNavigation = new System.Windows.Forms.Panel();
			this.lblHorzLine = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonBack = new System.Windows.Forms.Button();
			this.pnlStepChooseLayoutFile = new System.Windows.Forms.Panel();
			this.lblChooseLayoutInstructions = new System.Windows.Forms.Label();
			this.pnlStepToolsList = new System.Windows.Forms.Panel();
			this.lvwTools = new System.Windows.Forms.ListView();
			this.lvwToolsColumnKey = new System.Windows.Forms.ColumnHeader();
			this.lvwToolsColumnCaption = new System.Windows.Forms.ColumnHeader();
			this.lvwToolsColumnCategory = new System.Windows.Forms.ColumnHeader();
			this.lvwToolsColumnShortcut = new System.Windows.Forms.ColumnHeader();
			this.lvwToolsColumnToolType = new System.Windows.Forms.ColumnHeader();
			this.ilToolImages = new System.Windows.Forms.ImageList(this.components);
			this.lblToolsPageOverview = new System.Windows.Forms.Label();
			this.pnlStepToolbarsList = new System.Windows.Forms.Panel();
			this.lblToolbarsPageOverview = new System.Windows.Forms.Label();
			this.lvwToolbars = new System.Windows.Forms.ListView();
			this.lvwToolbarsColumnKey = new System.Windows.Forms.ColumnHeader();
			this.lvwToolbarsColumnCaption = new System.Windows.Forms.ColumnHeader();
			this.lvwToolbarsColumnType = new System.Windows.Forms.ColumnHeader();
			this.pnlStepPopupMenuList = new System.Windows.Forms.Panel();
			this.lblPopupMenusPageOverview = new System.Windows.Forms.Label();
			this.lvwPopupMenus = new System.Windows.Forms.ListView();
			this.lvwPopupMenusColumnKey = new System.Windows.Forms.ColumnHeader();
			this.lvwPopupMenusColumnCaption = new System.Windows.Forms.ColumnHeader();
			this.lvwPopupMenusColumnCategory = new System.Windows.Forms.ColumnHeader();
			this.lvwPopupMenusColumnShortcut = new System.Windows.Forms.ColumnHeader();
			this.pnlTopDescription = new System.Windows.Forms.Panel();
			this.lblHorzLineTop = new System.Windows.Forms.Label();
			this.lblHeaderSubtitle = new System.Windows.Forms.Label();
			this.lblHeaderTitle = new System.Windows.Forms.Label();
			this.pnlLeftSpacer = new System.Windows.Forms.Panel();
			this.pnlStepImporting = new System.Windows.Forms.Panel();
			this.lblOverallProgress = new System.Windows.Forms.Label();
			this.prgImport = new System.Windows.Forms.ProgressBar();
			this.lblTaskProgress = new System.Windows.Forms.Label();
			this.prgTask = new System.Windows.Forms.ProgressBar();
			this.pnlBottomNavigation.SuspendLayout();
			this.pnlStepChooseLayoutFile.SuspendLayout();
			this.pnlStepToolsList.SuspendLayout();
			this.pnlStepToolbarsList.SuspendLayout();
			this.pnlStepPopupMenuList.SuspendLayout();
			this.pnlTopDescription.SuspendLayout();
			this.pnlStepImporting.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPreviewManager
			// 
			this.pnlPreviewManager.Location = new System.Drawing.Point(304, 144);
			this.pnlPreviewManager.Name = "pnlPreviewManager";
			this.pnlPreviewManager.Size = new System.Drawing.Size(32, 24);
			this.pnlPreviewManager.TabIndex = 1;
			this.pnlPreviewManager.Visible = false;
			// 
			// cmdGetFilename
			// 
			this.cmdGetFilename.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdGetFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdGetFilename.Location = new System.Drawing.Point(442, 64);
			this.cmdGetFilename.Name = "cmdGetFilename";
			this.cmdGetFilename.Size = new System.Drawing.Size(22, 20);
			this.cmdGetFilename.TabIndex = 11;
			this.cmdGetFilename.Text = "...";
			this.cmdGetFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdGetFilename.Click += new System.EventHandler(this.cmdGetFilename_Click);
			// 
			// txtFilename
			// 
			this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtFilename.BackColor = System.Drawing.SystemColors.Control;
			this.txtFilename.Location = new System.Drawing.Point(8, 64);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(426, 21);
			this.txtFilename.TabIndex = 10;
			this.txtFilename.Text = "";
			// 
			// lblFilename
			// 
			this.lblFilename.AutoSize = true;
			this.lblFilename.Location = new System.Drawing.Point(8, 48);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(62, 14);
			this.lblFilename.TabIndex = 9;
			this.lblFilename.Text = "Layout File:";
			// 
			// pnlBottomNavigation
			// 
			this.pnlBottomNavigation.Controls.Add(this.lblHorzLine);
			this.pnlBottomNavigation.Controls.Add(this.buttonCancel);
			this.pnlBottomNavigation.Controls.Add(this.buttonNext);
			this.pnlBottomNavigation.Controls.Add(this.buttonBack);
			this.pnlBottomNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomNavigation.Location = new System.Drawing.Point(0, 296);
			this.pnlBottomNavigation.Name = "pnlBottomNavigation";
			this.pnlBottomNavigation.Size = new System.Drawing.Size(506, 48);
			this.pnlBottomNavigation.TabIndex = 13;
			// 
			// lblHorzLine
			// 
			this.lblHorzLine.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblHorzLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblHorzLine.Location = new System.Drawing.Point(4, 0);
			this.lblHorzLine.Name = "lblHorzLine";
			this.lblHorzLine.Size = new System.Drawing.Size(498, 3);
			this.lblHorzLine.TabIndex = 11;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(432, 16);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 24);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonNext.Location = new System.Drawing.Point(352, 16);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(64, 24);
			this.buttonNext.TabIndex = 8;
			this.buttonNext.Text = "&Next >";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonBack
			// 
			this.buttonBack.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonBack.Enabled = false;
			this.buttonBack.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonBack.Location = new System.Drawing.Point(288, 16);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(64, 24);
			this.buttonBack.TabIndex = 7;
			this.buttonBack.Text = "< &Back";
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// pnlStepChooseLayoutFile
			// 
			this.pnlStepChooseLayoutFile.Controls.Add(this.lblChooseLayoutInstructions);
			this.pnlStepChooseLayoutFile.Controls.Add(this.lblFilename);
			this.pnlStepChooseLayoutFile.Controls.Add(this.txtFilename);
			this.pnlStepChooseLayoutFile.Controls.Add(this.cmdGetFilename);
			this.pnlStepChooseLayoutFile.Controls.Add(this.pnlPreviewManager);
			this.pnlStepChooseLayoutFile.Location = new System.Drawing.Point(56, 96);
			this.pnlStepChooseLayoutFile.Name = "pnlStepChooseLayoutFile";
			this.pnlStepChooseLayoutFile.Size = new System.Drawing.Size(474, 224);
			this.pnlStepChooseLayoutFile.TabIndex = 15;
			// 
			// lblChooseLayoutInstructions
			// 
			this.lblChooseLayoutInstructions.Location = new System.Drawing.Point(0, 16);
			this.lblChooseLayoutInstructions.Name = "lblChooseLayoutInstructions";
			this.lblChooseLayoutInstructions.Size = new System.Drawing.Size(418, 32);
			this.lblChooseLayoutInstructions.TabIndex = 12;
			this.lblChooseLayoutInstructions.Text = "Choose the layout file from which the Tools and/or Toolbars will be loaded.";
			// 
			// pnlStepToolsList
			// 
			this.pnlStepToolsList.Controls.Add(this.lvwTools);
			this.pnlStepToolsList.Controls.Add(this.lblToolsPageOverview);
			this.pnlStepToolsList.Location = new System.Drawing.Point(8, 112);
			this.pnlStepToolsList.Name = "pnlStepToolsList";
			this.pnlStepToolsList.Size = new System.Drawing.Size(474, 224);
			this.pnlStepToolsList.TabIndex = 16;
			// 
			// lvwTools
			// 
			this.lvwTools.AllowColumnReorder = true;
			this.lvwTools.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.lvwTools.CheckBoxes = true;
			this.lvwTools.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.lvwToolsColumnKey,
																					   this.lvwToolsColumnCaption,
																					   this.lvwToolsColumnCategory,
																					   this.lvwToolsColumnShortcut,
																					   this.lvwToolsColumnToolType});
			this.lvwTools.FullRowSelect = true;
			this.lvwTools.GridLines = true;
			this.lvwTools.Location = new System.Drawing.Point(0, 64);
			this.lvwTools.Name = "lvwTools";
			this.lvwTools.Size = new System.Drawing.Size(456, 152);
			this.lvwTools.SmallImageList = this.ilToolImages;
			this.lvwTools.TabIndex = 4;
			this.lvwTools.View = System.Windows.Forms.View.Details;
			this.lvwTools.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwTools_ItemCheck);
			// 
			// lvwToolsColumnKey
			// 
			this.lvwToolsColumnKey.Text = "Key";
			this.lvwToolsColumnKey.Width = 120;
			// 
			// lvwToolsColumnCaption
			// 
			this.lvwToolsColumnCaption.Text = "Caption";
			this.lvwToolsColumnCaption.Width = 108;
			// 
			// lvwToolsColumnCategory
			// 
			this.lvwToolsColumnCategory.Text = "Category";
			this.lvwToolsColumnCategory.Width = 120;
			// 
			// lvwToolsColumnShortcut
			// 
			this.lvwToolsColumnShortcut.Text = "Shortcut";
			this.lvwToolsColumnShortcut.Width = 80;
			// 
			// lvwToolsColumnToolType
			// 
			this.lvwToolsColumnToolType.Text = "Tool Type";
			// 
			// ilToolImages
			// 
			this.ilToolImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ilToolImages.ImageSize = new System.Drawing.Size(16, 16);
			this.ilToolImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblToolsPageOverview
			// 
			this.lblToolsPageOverview.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblToolsPageOverview.Location = new System.Drawing.Point(0, 8);
			this.lblToolsPageOverview.Name = "lblToolsPageOverview";
			this.lblToolsPageOverview.Size = new System.Drawing.Size(456, 56);
			this.lblToolsPageOverview.TabIndex = 5;
			this.lblToolsPageOverview.Text = "Select the tools that should be imported. By default, tools on the checked Toolb" +
				"ars and PopupMenuTools from the previous steps will be checked.";
			// 
			// pnlStepToolbarsList
			// 
			this.pnlStepToolbarsList.Controls.Add(this.lblToolbarsPageOverview);
			this.pnlStepToolbarsList.Controls.Add(this.lvwToolbars);
			this.pnlStepToolbarsList.Location = new System.Drawing.Point(24, 72);
			this.pnlStepToolbarsList.Name = "pnlStepToolbarsList";
			this.pnlStepToolbarsList.Size = new System.Drawing.Size(474, 224);
			this.pnlStepToolbarsList.TabIndex = 17;
			// 
			// lblToolbarsPageOverview
			// 
			this.lblToolbarsPageOverview.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblToolbarsPageOverview.Location = new System.Drawing.Point(0, 8);
			this.lblToolbarsPageOverview.Name = "lblToolbarsPageOverview";
			this.lblToolbarsPageOverview.Size = new System.Drawing.Size(456, 56);
			this.lblToolbarsPageOverview.TabIndex = 1;
			this.lblToolbarsPageOverview.Text = "Select the toolbars that should be imported. By default all of the tools on each" +
				" selected toolbar will be imported as well. This includes the tools within Popup" +
				"MenuTools that are located on the checked toolbars.";
			// 
			// lvwToolbars
			// 
			this.lvwToolbars.AllowColumnReorder = true;
			this.lvwToolbars.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.lvwToolbars.CheckBoxes = true;
			this.lvwToolbars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.lvwToolbarsColumnKey,
																						  this.lvwToolbarsColumnCaption,
																						  this.lvwToolbarsColumnType});
			this.lvwToolbars.FullRowSelect = true;
			this.lvwToolbars.GridLines = true;
			this.lvwToolbars.Location = new System.Drawing.Point(0, 64);
			this.lvwToolbars.Name = "lvwToolbars";
			this.lvwToolbars.Size = new System.Drawing.Size(456, 152);
			this.lvwToolbars.TabIndex = 0;
			this.lvwToolbars.View = System.Windows.Forms.View.Details;
			this.lvwToolbars.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwToolbars_ItemCheck);
			// 
			// lvwToolbarsColumnKey
			// 
			this.lvwToolbarsColumnKey.Text = "Key";
			this.lvwToolbarsColumnKey.Width = 146;
			// 
			// lvwToolbarsColumnCaption
			// 
			this.lvwToolbarsColumnCaption.Text = "Caption";
			this.lvwToolbarsColumnCaption.Width = 141;
			// 
			// lvwToolbarsColumnType
			// 
			this.lvwToolbarsColumnType.Text = "Type";
			this.lvwToolbarsColumnType.Width = 108;
			// 
			// pnlStepPopupMenuList
			// 
			this.pnlStepPopupMenuList.Controls.Add(this.lblPopupMenusPageOverview);
			this.pnlStepPopupMenuList.Controls.Add(this.lvwPopupMenus);
			this.pnlStepPopupMenuList.Location = new System.Drawing.Point(24, 88);
			this.pnlStepPopupMenuList.Name = "pnlStepPopupMenuList";
			this.pnlStepPopupMenuList.Size = new System.Drawing.Size(474, 224);
			this.pnlStepPopupMenuList.TabIndex = 18;
			// 
			// lblPopupMenusPageOverview
			// 
			this.lblPopupMenusPageOverview.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblPopupMenusPageOverview.Location = new System.Drawing.Point(0, 8);
			this.lblPopupMenusPageOverview.Name = "lblPopupMenusPageOverview";
			this.lblPopupMenusPageOverview.Size = new System.Drawing.Size(456, 56);
			this.lblPopupMenusPageOverview.TabIndex = 3;
			this.lblPopupMenusPageOverview.Text = "Select the PopupMenuTools that should be imported. By default, all tools within " +
				"the PopupMenuTool\'s Tools collection will be imported as well.";
			// 
			// lvwPopupMenus
			// 
			this.lvwPopupMenus.AllowColumnReorder = true;
			this.lvwPopupMenus.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.lvwPopupMenus.CheckBoxes = true;
			this.lvwPopupMenus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.lvwPopupMenusColumnKey,
																							this.lvwPopupMenusColumnCaption,
																							this.lvwPopupMenusColumnCategory,
																							this.lvwPopupMenusColumnShortcut});
			this.lvwPopupMenus.FullRowSelect = true;
			this.lvwPopupMenus.GridLines = true;
			this.lvwPopupMenus.Location = new System.Drawing.Point(0, 64);
			this.lvwPopupMenus.Name = "lvwPopupMenus";
			this.lvwPopupMenus.Size = new System.Drawing.Size(456, 152);
			this.lvwPopupMenus.TabIndex = 2;
			this.lvwPopupMenus.View = System.Windows.Forms.View.Details;
			this.lvwPopupMenus.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwPopupMenus_ItemCheck);
			// 
			// lvwPopupMenusColumnKey
			// 
			this.lvwPopupMenusColumnKey.Text = "Key";
			this.lvwPopupMenusColumnKey.Width = 120;
			// 
			// lvwPopupMenusColumnCaption
			// 
			this.lvwPopupMenusColumnCaption.Text = "Caption";
			this.lvwPopupMenusColumnCaption.Width = 108;
			// 
			// lvwPopupMenusColumnCategory
			// 
			this.lvwPopupMenusColumnCategory.Text = "Category";
			this.lvwPopupMenusColumnCategory.Width = 120;
			// 
			// lvwPopupMenusColumnShortcut
			// 
			this.lvwPopupMenusColumnShortcut.Text = "Shortcut";
			this.lvwPopupMenusColumnShortcut.Width = 80;
			//
			// pnlTopDescription
			//
			this.pnlTopDescription.BackColor = System.Drawing.Color.White;
			this.pnlTopDescription.Controls.Add(this.lblHorzLineTop);
			this.pnlTopDescription.Controls.Add(this.lblHeaderSubtitle);
			this.pnlTopDescription.Controls.Add(this.lblHeaderTitle);
			this.pnlTopDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTopDescription.Name = "pnlTopDescription";
			this.pnlTopDescription.Size = new System.Drawing.Size(506, 60);
			this.pnlTopDescription.TabIndex = 19;
			// 
			// lblHorzLineTop
			// 
			this.lblHorzLineTop.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblHorzLineTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblHorzLineTop.Location = new System.Drawing.Point(4, 69);
			this.lblHorzLineTop.Name = "lblHorzLineTop";
			this.lblHorzLineTop.Size = new System.Drawing.Size(498, 3);
			this.lblHorzLineTop.TabIndex = 12;
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblHeaderSubtitle.Location = new System.Drawing.Point(40, 28);
			this.lblHeaderSubtitle.Name = "lblHeaderSubtitle";
			this.lblHeaderSubtitle.Size = new System.Drawing.Size(456, 28);
			this.lblHeaderSubtitle.TabIndex = 1;
			this.lblHeaderSubtitle.Text = "This will contain a brief description of the current page.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.AutoSize = true;
			this.lblHeaderTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblHeaderTitle.Location = new System.Drawing.Point(16, 8);
			this.lblHeaderTitle.Name = "lblHeaderTitle";
			this.lblHeaderTitle.Size = new System.Drawing.Size(156, 14);
			this.lblHeaderTitle.TabIndex = 0;
			this.lblHeaderTitle.Text = "Import Tools And Toolbars";
			// 
			// pnlLeftSpacer
			// 
			this.pnlLeftSpacer.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeftSpacer.Location = new System.Drawing.Point(0, 60);
			this.pnlLeftSpacer.Name = "pnlLeftSpacer";
			this.pnlLeftSpacer.Size = new System.Drawing.Size(32, 236);
			this.pnlLeftSpacer.TabIndex = 20;
			// 
			// pnlStepImporting
			// 
			this.pnlStepImporting.Controls.Add(this.lblOverallProgress);
			this.pnlStepImporting.Controls.Add(this.prgImport);
			this.pnlStepImporting.Controls.Add(this.lblTaskProgress);
			this.pnlStepImporting.Controls.Add(this.prgTask);
			this.pnlStepImporting.Location = new System.Drawing.Point(36, 64);
			this.pnlStepImporting.Name = "pnlStepImporting";
			this.pnlStepImporting.Size = new System.Drawing.Size(474, 224);
			this.pnlStepImporting.TabIndex = 21;
			// 
			// lblOverallProgress
			// 
			this.lblOverallProgress.AutoSize = true;
			this.lblOverallProgress.Location = new System.Drawing.Point(32, 20);
			this.lblOverallProgress.Name = "lblOverallProgress";
			this.lblOverallProgress.Size = new System.Drawing.Size(162, 14);
			this.lblOverallProgress.TabIndex = 1;
			this.lblOverallProgress.Text = "Importing Tools and Toolbars...";
			// 
			// prgImport
			// 
			this.prgImport.Location = new System.Drawing.Point(32, 40);
			this.prgImport.Name = "prgImport";
			this.prgImport.Size = new System.Drawing.Size(368, 20);
			this.prgImport.Step = 1;
			this.prgImport.TabIndex = 0;
			// 
			// lblTaskProgress
			// 
			this.lblTaskProgress.AutoSize = true;
			this.lblTaskProgress.Location = new System.Drawing.Point(32, 84);
			this.lblTaskProgress.Name = "lblTaskProgress";
			this.lblTaskProgress.Size = new System.Drawing.Size(21, 14);
			this.lblTaskProgress.TabIndex = 1;
			this.lblTaskProgress.Text = "{0}";
			// 
			// prgTask
			// 
			this.prgTask.Location = new System.Drawing.Point(32, 104);
			this.prgTask.Name = "prgTask";
			this.prgTask.Size = new System.Drawing.Size(368, 20);
			this.prgTask.Step = 1;
			this.prgTask.TabIndex = 0;
			// 
			// ImportToolsDialog
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(506, 344);
			this.Controls.Add(this.pnlStepImporting);
			this.Controls.Add(this.pnlStepToolsList);
			this.Controls.Add(this.pnlLeftSpacer);
			this.Controls.Add(this.pnlBottomNavigation);
			this.Controls.Add(this.pnlTopDescription);
			this.Controls.Add(this.pnlStepChooseLayoutFile);
			this.Controls.Add(this.pnlStepToolbarsList);
			this.Controls.Add(this.pnlStepPopupMenuList);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportToolsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Tools And Toolbars Wizard";
			this.Load += new System.EventHandler(this.ImportToolsDialog_Load);
			this.pnlBottomNavigation.ResumeLayout(false);
			this.pnlStepChooseLayoutFile.ResumeLayout(false);
			this.pnlStepToolsList.ResumeLayout(false);
			this.pnlStepToolbarsList.ResumeLayout(false);
			this.pnlStepPopupMenuList.ResumeLayout(false);
			this.pnlTopDescription.ResumeLayout(false);
			this.pnlStepImporting.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion // Methods
		
		#region WizardStep Enumeration
		/// <summary>
		/// Steps of the wizard; Navigate moves between them through explicit cases rather than by
		/// their numeric values.
		/// </summary>
		private enum WizardStep
		{
			ChooseLayout,
			Toolbars,
			PopupMenus,
			Tools,
			Importing
		}
		#endregion // WizardStep Enumeration

		/// <summary>
		/// Signature BeginInvoke uses to call ProcessPendingListViewChecks later from the message
		/// queue.
		/// </summary>
		private delegate void ProcessPendingItemCheckHandler(ListView list, List<ItemCheckEventArgs> argList);

	}
}
