/*
 * Implements the customize dialog's context menus, input-control handlers, list setup and
 * property-change reactions, all working against the shared `toolbarsManager`. The `designMode`
 * flag picks which half of the dialog is live: in design mode the category combo, tools list and
 * property tabs are used; otherwise the commands tab with `lstCategories` and `lstCommands` is
 * used. Menu items mostly forward to the matching button handlers, so both paths share one
 * implementation. `InitDialogFields` fills the lists in a fixed order, and
 * `ReSyncToolAndCategoryLists` and `OnSubObjectPropChanged` keep the lists matched to later tool
 * and toolbar changes. Flags such as `ignoreSpinFadeDelayTextChanged`, `loadingToolbarList` and
 * the ignore-prop-change fields keep the dialog's own updates from re-entering these handlers.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Permissions;
using System.Globalization;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars.Design;
using Microsoft.Win32;

using Infragistics.Win.UltraWinEditors;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class CustomizeDialog : Form, IOwnedForm
	{
		#region Event Handlers

		#region Tools List Context Menu Event Handlers

		/// <summary>
		/// Toggles the check mark and mirrors it into `lstTools.Sorted`. Turning `Sorted` off does
		/// not put a ListBox back into its insertion order, so the list is rebuilt instead, keeping
		/// the current tool selected.
		/// </summary>
		private void mnuSortTools_Click(object sender, System.EventArgs e)
		{
			mnuSortTools.Checked = !mnuSortTools.Checked;
			this.lstTools.Sorted = this.mnuSortTools.Checked;
			if (!this.mnuSortTools.Checked)
			{
				// We have to reload the list
				this.ReloadToolsList(this.SelectedTool, true);
			}
		}

		/// <summary>
		/// Clones the selected tool and gives it a free key built from the localized "copy of"
		/// prefix. For example, with key "Save" and that key unused, the copy gets the prefix plus
		/// "Save"; if that name is taken, `GetUniqueToolName` appends 1, 2 and so on. A key that
		/// already starts with the prefix is not prefixed twice. If no free name is found, the
		/// empty result means the copy is dropped and nothing is added.
		/// </summary>
		private void mnuCopyTool_Click(object sender, System.EventArgs e)
		{
			ToolBase selectedTool = this.SelectedTool;
			if (selectedTool == null)
				return;

			ToolBase toolCopy = selectedTool.Clone(false);
			if (toolCopy != null)
			{
				string copyAppendage = SR.GetString("CustomizeDlgCopyOf");
				string suggestedToolName = string.Empty;

				if (toolCopy.Key.StartsWith(copyAppendage))
					suggestedToolName = this.GetUniqueToolName(toolCopy.Key);
				else
					suggestedToolName = this.GetUniqueToolName(copyAppendage + toolCopy.Key);

				if (suggestedToolName != null && suggestedToolName.Length > 0)
				{
					// Assign the unique tool name
					toolCopy.Key = suggestedToolName;
                    // The caption gets the prefix only when it is non-empty and not already
                    // prefixed, so copying a copy does not stack prefixes.
                    if (!ToolbarsManagerUtilities.IsNullOrEmpty(toolCopy.SharedProps.Caption) &&
                        !toolCopy.SharedProps.Caption.StartsWith(copyAppendage))
                        toolCopy.SharedProps.Caption = copyAppendage + toolCopy.SharedProps.Caption;					

					// Add the tool to the tools collection
					this.toolbarsManager.Tools.Add(toolCopy);

					// Make sure it gets added to the current category list if there is one
					this.ReloadToolsList(toolCopy, true);

					// Call the OnNewToolAdded on the customizer
					this.toolCustomizer.OnNewToolAdded(toolCopy);
				}
			}
		}

		/// <summary>
		/// Routes through the button handler so the menu item and the button run the same new-tool
		/// logic.
		/// </summary>
		private void mnuNewTool_Click(object sender, System.EventArgs e)
		{
			this.cmdNewTool_Click(this.cmdNewTool, System.EventArgs.Empty);
		}

		/// <summary>
		/// Same logic as the delete button, including its confirmation prompt.
		/// </summary>
		private void mnuDeleteTool_Click(object sender, System.EventArgs e)
		{
			this.cmdDeleteTool_Click(this.cmdDeleteTool, System.EventArgs.Empty);
		}

		/// <summary>
		/// Sets the menu state each time the menu opens, since the selection can change between
		/// openings. With no selection, both copy and delete are unavailable.
		/// </summary>
		private void contextMenuTools_Popup(object sender, System.EventArgs e)
		{
            if (this.SelectedTool == null)
            {
                this.mnuCopyTool.Enabled = false;
                this.mnuDeleteTool.Enabled = false;
                return;
            }

            // A tool whose `InheritedResolved` is true cannot be deleted, so both the button and
            // the menu item are disabled before returning.
            if ( this.SelectedTool.InheritedResolved )
            {
                this.cmdDeleteTool.Enabled = false; 
                this.mnuDeleteTool.Enabled = false;
				return;
            }

            this.mnuCopyTool.Enabled = true;

			this.mnuDeleteTool.Enabled = true;
		}
		#endregion Tools Lists Context Menu Event Handlers

		#region Toolbars List Context Menu Event Handlers

		private void contextMenuToolbars_Popup(object sender, EventArgs e)
		{
			// Only disable the menu items if the corresponding function is disabled
			// because there is no selected toolbar, etc.
			//
			this.mnuDeleteToolbar.Enabled = this.cmdDeleteToolbar.Enabled;
			this.mnuRenameToolbar.Enabled = this.cmdRenameToolbar.Enabled;
			this.mnuResetToolbar.Enabled = this.cmdResetToolbar.Enabled;
		}

		/// <summary>
		/// Each toolbar menu item forwards to its button's click handler, passing that button as
		/// sender.
		/// </summary>
		private void mnuNewToolbar_Click(object sender, System.EventArgs e)
		{
			this.cmdNewToolbar_Click(this.cmdNewToolbar, System.EventArgs.Empty);
		}

		private void mnuRenameToolbar_Click(object sender, System.EventArgs e)
		{
			this.cmdRenameToolbar_Click(this.cmdRenameToolbar, System.EventArgs.Empty);
		}

		private void mnuDeleteToolbar_Click(object sender, System.EventArgs e)
		{
			this.cmdDeleteToolbar_Click(this.cmdDeleteToolbar, System.EventArgs.Empty);
		}

		private void mnuResetToolbar_Click(object sender, System.EventArgs e)
		{
			this.cmdResetToolbar_Click(this.cmdResetToolbar, System.EventArgs.Empty);
		}
		#endregion // Toolbars List Context Menu Event Handlers

		#region Import Context Menu Event Handlers

		/// <summary>
		/// Import of menus needs a dock container plus a form main menu, and import of toolbars
		/// needs a dock container plus form toolbar controls. Otherwise the item is greyed out.
		/// </summary>
		private void contextMenuImport_Popup(object sender, System.EventArgs e)
		{
			Control container = this.toolbarsManager.DockWithinContainer;

			this.mnuImportMenus.Enabled = container != null && this.toolbarsManager.FormMainMenu != null;
			this.mnuImportToolbars.Enabled = container != null && this.toolbarsManager.FormToolbarControls != null;
		}

		private void mnuImportMenus_Click(object sender, System.EventArgs e)
		{
			this.toolbarsManager.ImportMainMenu();
		}

		private void mnuImportToolbars_Click(object sender, System.EventArgs e)
		{
			this.toolbarsManager.ImportToolbarControls();

			// After importing the toolbars we have to call InitToolbarList again
			// and select the toolbar that was active before the reload
			//
			UltraToolbar selectedToolbar = null;
			// The selection is read after the import, and the wrapped toolbar object is handed to
			// `InitToolbarList` so it can be re-selected in the rebuilt list.
			ToolbarListWrapper wrapper = this.lstToolbars.SelectedItem as ToolbarListWrapper;

			if (wrapper != null )
				selectedToolbar = wrapper.Toolbar;					

			this.InitToolbarList(selectedToolbar);
		}
		#endregion // Import Context Menu Event Handlers		

		#region Input Controls

		/// <summary>
		/// The Delete key goes through `DeleteTool`, which still asks for confirmation.
		/// </summary>
		private void lstTools_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				this.DeleteTool();
		}

		/// <summary>
		/// Relies on a tool being selected; `SelectedTool` returns null when none is.
		/// </summary>
		private void chEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SelectedTool.SharedProps.Enabled = this.chEnabled.Checked;
		}

		private void chVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SelectedTool.SharedProps.Visible = this.chVisible.Checked;
		}	

		/// <summary>
		/// `Convert.ToInt32` throws on text that is non-numeric, empty or outside the `Int32`
		/// range. In that case the delay falls back to 0 and the text is reset to "0". The guard
		/// flag is raised around the reset so that writing "0" does not re-enter this handler. For
		/// example, typing "abc" leaves a delay of 0 and shows "0".
		/// </summary>
		private void spinFloatingToolbarFadeDelay_TextChanged(object sender, System.EventArgs e)
		{
			if (this.ignoreSpinFadeDelayTextChanged)
				return;

			try
			{
				this.toolbarsManager.FloatingToolbarFadeDelay = Convert.ToInt32(this.spinFloatingToolbarFadeDelay.Text);
			}
			catch
			{
				this.toolbarsManager.FloatingToolbarFadeDelay = 0;

				this.ignoreSpinFadeDelayTextChanged = true;
				this.spinFloatingToolbarFadeDelay.Text = "0";
				this.ignoreSpinFadeDelayTextChanged = false;
			}
		}

		private void spinFloatingToolbarFadeDelay_ValueChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.FloatingToolbarFadeDelay = Convert.ToInt32(this.spinFloatingToolbarFadeDelay.Value);
		}

		/// <summary>
		/// Clearing the large-images option keeps at most one of the two options checked.
		/// `ProcessImageSizeChange` runs whether this option was checked or unchecked.
		/// </summary>
		private void opSmallImages_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.opSmallImages.Checked)
				this.opLargeImages.CheckState = System.Windows.Forms.CheckState.Unchecked;

			this.ProcessImageSizeChange();
		}

		private void opLargeImages_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.opLargeImages.Checked)
				this.opSmallImages.CheckState = System.Windows.Forms.CheckState.Unchecked;

			this.ProcessImageSizeChange();
		}
		#endregion // Input Controls	

		#region Layout Controls

        /// <summary>
        /// Centres the two options under `lblImage` with a 5-pixel gap, or left-aligns them when
        /// they are wider than the label. Example: label at left 10, width 200, options 60 and 70
        /// wide gives 135, so the small option's Left is 10 + 65/2 = 42 (integer division) and the
        /// large option's Left is its Right + 5.
        /// </summary>
        private void pnlBasicPropsInner_Resize(object sender, EventArgs e)
        {
            int optionsWidths = this.opSmallImages.Width + this.opLargeImages.Width + 5;

            if (optionsWidths > this.lblImage.Width)
                this.opSmallImages.Left = this.lblImage.Left;
            else
                this.opSmallImages.Left = this.lblImage.Left + (this.lblImage.Width - optionsWidths) / 2;

            this.opLargeImages.Left = this.opSmallImages.Right + 5;
        }
		#endregion // Layout Controls

		#endregion // Event Handlers	
	
        #region StyleLibraryName

        /// <summary>
        /// A null value is stored as an empty string, matching the `DefaultValue("")` attribute.
        /// The setter only stores the value and triggers nothing else.
        /// </summary>
        [LocalizedDescription("LD_P_StyleLibraryName")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        public string StyleLibraryName
        {
            get { return this.styleLibraryName; }
                    
            set 
            {
                if ( value == null )
                    value = string.Empty;

                if ( value != this.styleLibraryName )
                {
                    this.styleLibraryName = value; 
                }
            }
        }
        #endregion //StyleLibraryName

        #region StyleSetName

        /// <summary>
        /// Stored as given; unlike `StyleLibraryName`, null is not converted to an empty string.
        /// </summary>
        [LocalizedDescription("LD_P_StyleSetName")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        public string StyleSetName
        {
            get { return this.styleSetName; }
            set { this.styleSetName = value; }
        }
        #endregion //StyleSetName

        #region UseAppStyling

        [LocalizedDescription("LD_P_UseAppStyling")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(true)]
        public bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set { this.useAppStyling = value; }
		}
        #endregion //UseAppStyling
	
		#region SelectedTool

		/// <summary>
		/// Derived from the tools list selection rather than stored. Returns null when nothing is
		/// selected, when the index is past the end of `Items`, or when the item is not a
		/// `ToolWrapper`. Callers in this file treat null as "no tool".
		/// </summary>
		private ToolBase SelectedTool
		{
			get
			{
				if (lstTools.SelectedIndex < 0)
					return null;

				if (lstTools.SelectedIndex >= lstTools.Items.Count)
					return null;

				ToolWrapper wrapper = lstTools.Items[lstTools.SelectedIndex] as ToolWrapper;

				if (wrapper != null)
					return wrapper.Tool;

				return null;
			}
		}
		#endregion // SelectedTool
	
		#region SelectedToolHasUniqueProps

		/// <summary>
		/// Uses exact type equality, so only tools whose runtime type is exactly `ButtonTool` or
		/// `LabelTool` give false. Subclasses of those types, and every other tool type, give true;
		/// no selection gives false.
		/// </summary>
		private bool SelectedToolHasUniqueProps
		{
			get
			{
				if (this.SelectedTool == null)
					return false;

				if (this.SelectedTool.GetType() == typeof(ButtonTool) || 
					this.SelectedTool.GetType() == typeof(LabelTool))
					return false;

				return true;
			}
		}
		#endregion // SelectedToolHasUniqueProps

		#region DisplayToolContextMenu

		/// <summary>
		/// Shows the menu at a point with no exclusion rectangle, using `RightOfExclusionRect`
		/// placement.
		/// </summary>
		internal void DisplayToolContextMenu(ToolBase tool, Point point)
		{
			this.DisplayToolContextMenu(tool, point, Rectangle.Empty, DropDownPosition.RightOfExclusionRect);
		}
		#endregion // DisplayToolContextMenu

		#region DisplayToolContextMenu

		/// <summary>
		/// A null tool shows nothing; otherwise the request is forwarded to the tool customizer.
		/// </summary>
		internal void DisplayToolContextMenu(ToolBase tool, Point point, Rectangle exclusionRect, DropDownPosition dropdownPosition)
		{
			if (tool == null)
				return;

			this.ToolCustomizer.DisplayToolContextMenu(tool, point, exclusionRect, dropdownPosition);
		}
		#endregion // DisplayToolContextMenu
	
		#region DragToolStart

		/// <summary>
		/// Clears the accept and cancel buttons while a tool is dragged, so Enter or Escape does
		/// not activate `cmdClose` mid-drag. `DragToolEnd` must be called afterwards to put them
		/// back.
		/// </summary>
		internal void DragToolStart()
		{
			this.AcceptButton = null;
			this.CancelButton = null;
		}
		#endregion // DragToolStart

		#region DragToolEnd

		internal void DragToolEnd()
		{
			this.AcceptButton = this.cmdClose;
			this.CancelButton = this.cmdClose;
		}
		#endregion // DragToolEnd
	
		#region IsPointInCurrentOpenSubForm

		/// <summary>
		/// The test uses the sub form's `Location` and `Size`, so `point` must be in the same
		/// coordinate space as that `Location`. Returns false when no sub form is open.
		/// </summary>
		internal bool IsPointInCurrentOpenSubForm(Point point)
		{
			if ( null != this.currentOpenSubForm )
			{
				Rectangle r = new Rectangle( this.currentOpenSubForm.Location, this.currentOpenSubForm.Size );
				return r.Contains( point );
			}

			return false;
		}
		#endregion // IsPointInCurrentOpenSubForm

		#region OnNewCustomizeToolSelected

		/// <summary>
		/// First commits any edit in progress (caption, category, key or shortcut) so it lands on
		/// the tool that was selected before the selection moves. Design mode then tries to select
		/// the new tool's root tool in the tools list. Run mode instead remembers the tool and
		/// mouse point for the Modify Selection command.
		/// </summary>
		internal void OnNewCustomizeToolSelected(ToolBase tool, Point mousePoint)
		{
			switch (this.activeEditType)
			{
				case ActiveEditType.Caption:
					this.UpdateSelectedToolCaption();
					break;
				case ActiveEditType.Category:
					this.UpdateSelectedToolCategory(true);
					break;
				case ActiveEditType.Key:
					this.UpdateSelectedToolKey();
					break;
				case ActiveEditType.Shortcut:
					this.UpdateSelectedToolShortcut(true);
					break;
			}		
		
			if (this.designMode)
			{
				// JJD 12/16/02
				//
				// If a tool is passed in then select it, the tool's category
				// and make sure the modify selection button is enabled
				//
				if (tool != null)
				{
					// Next, try to find the tool in the tools list box.
					//
                    int indexInToolList = CustomizeDialog.FindToolInListBox(tool.SharedProps.RootTool, this.lstTools);

					if (indexInToolList > -1)
					{
						this.lstTools.SelectedIndex = indexInToolList;
					}
					else
					{
						// First, look through the current category 
						// collection to see if the tool can be found in "AllCommands"
						//
                        CategoryWrapper existingCategory = coCategories.SelectedItem != null ? coCategories.SelectedItem.DataValue as CategoryWrapper : null;

						// If the current category is already `AllCommands` and the tool was not in
						// the list, the search stops there.
						if (existingCategory == null ||
							existingCategory.Type != CategoryType.AllCommands)
						{
							// The root tool isn't in the current category, so try to find "AllCommands"
							//
							int indexInCategoryList = DesignerUtilities.FindCategoryInListControl(
										CategoryType.AllCommands,
										string.Empty, 
										this.coCategories);

							if (indexInCategoryList > -1)
							{
								this.coCategories.SelectedIndex = indexInCategoryList;
								
								// Now, try to find the tool in the tools list box.
								//
                                indexInToolList = CustomizeDialog.FindToolInListBox(tool.SharedProps.RootTool, this.lstTools);

								if (indexInToolList > -1)
								{
									this.lstTools.SelectedIndex = indexInToolList;
								}							
							}
						}
					}
				}
			}
			else
			{
				this.selectedCustomizeTool = tool;
				this.selectedCustomizeToolPoint = mousePoint;

				if (tool != null)
				{
					// Clears the commands list selection so the clicked tool is the only active
					// selection the buttons act on.
					this.lstCommands.SelectedIndex = -1;
					this.cmdModifySelection.Enabled = true;
					this.cmdCommandDescription.Enabled = true;
				}
				else
				{
					this.cmdModifySelection.Enabled = false;
					// With no tool, the description button stays usable only while a command is
					// selected in `lstCommands`.
					this.cmdCommandDescription.Enabled = this.lstCommands.SelectedIndex > -1;
				}
			}
		}
		#endregion // OnNewCustomizeToolSelected
	
		#region OnToolbarClicked

		/// <summary>
		/// Matches by reference and selects the first matching entry. A toolbar that is not in the
		/// list, for example one filtered out by `InitToolbarList`, leaves the selection unchanged.
		/// </summary>
		internal void OnToolbarClicked(UltraToolbar clickedToolbar)
		{
			for (int loop = 0; loop < this.lstToolbars.Items.Count; loop++)
			{
				ToolbarListWrapper wrapper = lstToolbars.Items[loop] as ToolbarListWrapper;

				if (wrapper != null)
				{
					if (object.ReferenceEquals(wrapper.Toolbar, clickedToolbar))
					{
						this.lstToolbars.SelectedIndex = loop;
						return;
					}
				}
			}
		}
		#endregion // OnToolbarClicked

		#region OnToolbarsManagerInitialized

		internal void OnToolbarsManagerInitialized(UltraToolbarsManager manager)
		{
			this.ReloadToolsList(this.SelectedTool, true);	
		}
		#endregion // OnToolbarsManagerInitialized

		#region ReSyncToolAndCategoryLists

		//
		internal int ReSyncToolAndCategoryLists( ToolBase tool )
		{
			// Moves the category combo to the tool's category and selects the tool, returning its
			// index in `lstTools` or -1. `tool` must be non-null. If the combo has no selection,
			// index 0 is selected first. A named category is looked up as user-defined; a null or
			// empty category maps to `UnassignedCommands`, and -1 is returned if that entry is
			// absent.
			string categoryName = tool.SharedProps.Category;

			if ( this.coCategories.SelectedIndex < 0 )
				this.coCategories.SelectedIndex = 0;

			int userDefinedCategoryIndex = -1;
			int toolIndex = -1;

			if ( null != categoryName && categoryName.Length > 0 )
			{
				userDefinedCategoryIndex = DesignerUtilities.FindCategoryInListControl(
					CategoryType.UserDefined,
					categoryName, 
					this.coCategories);

				this.coCategories.SuspendLayout();
				this.lstTools.SuspendLayout();
				this.pgTools.SuspendLayout( );

				// If the category item is not found in the categories list, it means it was deleted and user
				// may be changing the category name to recreate the deleted category, so try restoring the
				// categories list.
				//
				if ( userDefinedCategoryIndex < 0 )
				{
					// The rebuild deselects the tool first, because clearing the combo invalidates
					// what the property views showed.
					this.coCategories.Items.Clear( );
					this.OnToolDeselected( );
					DesignerUtilities.LoadCategoriesIntoControl(
						this.toolbarsManager,
						this.coCategories,
						true,
						true);

					userDefinedCategoryIndex = DesignerUtilities.FindCategoryInListControl(
						CategoryType.UserDefined,
						categoryName, 
						this.coCategories);
				}

				if ( userDefinedCategoryIndex > -1 )
				{
					if ( this.coCategories.SelectedIndex != userDefinedCategoryIndex )
						this.coCategories.SelectedIndex = userDefinedCategoryIndex;
					else
					{
						// Setting -1 and then the same index forces a real selection change even
						// when the combo already shows the target category, so whatever responds
						// to that change runs again.
						this.coCategories.SelectedIndex = -1;
						this.coCategories.SelectedIndex = userDefinedCategoryIndex;
					}

					toolIndex = CustomizeDialog.FindToolInListBox( tool, this.lstTools );
					if ( toolIndex > -1 )
					{
						this.lstTools.SelectedIndex = toolIndex;
						this.OnToolSelected( );
					}
				}

				// Layout is resumed in the reverse order of the suspends above.
				this.pgTools.ResumeLayout( );
				this.lstTools.ResumeLayout( );
				this.coCategories.ResumeLayout( );

				return toolIndex;
			}
			else if ( null == categoryName || categoryName.Length == 0 )
			{
				userDefinedCategoryIndex = DesignerUtilities.FindCategoryInListControl(
					CategoryType.UnassignedCommands,
					string.Empty, 
					this.coCategories);

				if ( userDefinedCategoryIndex < 0 )
					return -1;

				this.coCategories.SuspendLayout();
				this.lstTools.SuspendLayout();

				if ( this.coCategories.SelectedIndex != userDefinedCategoryIndex )
					this.coCategories.SelectedIndex = userDefinedCategoryIndex;
				else
				{
					this.coCategories.SelectedIndex = -1;
					this.coCategories.SelectedIndex = userDefinedCategoryIndex;
				}

				toolIndex = CustomizeDialog.FindToolInListBox( tool, this.lstTools );
				if ( toolIndex > -1 )
					this.lstTools.SelectedIndex = toolIndex;
				
				this.lstTools.ResumeLayout();
				this.coCategories.ResumeLayout();

				return toolIndex;
			}

			return -1;
		}
		#endregion // ReSyncToolAndCategoryLists	

		#region ApplySettingsFromRegistry

		/// <summary>
		/// Restores dialog state from a subkey of HKEY_CURRENT_USER; `CreateSubKey` opens the key
		/// or creates it. Each value falls back to the current setting, or to 440x488 for the
		/// design-mode size, when missing. Any exception is swallowed, so settings already applied
		/// stay and the rest keep their defaults.
		/// </summary>
		private void ApplySettingsFromRegistry()
		{			
			try
			{
				String keyName = Registry.CurrentUser.Name;
				RegistryPermission permission = new RegistryPermission(RegistryPermissionAccess.AllAccess, keyName);
				
				if (Utilities.CanAssert)
					permission.Assert();

				RegistryKey key = Registry.CurrentUser.CreateSubKey(REG_KEY);

				if (key != null)
				{
					this.Location = new Point(
						Convert.ToInt32(key.GetValue("DialogX", this.Location.X)),
						Convert.ToInt32(key.GetValue("DialogY", this.Location.Y)));
					
					if (this.designMode)
					{
						this.Size = new Size(
							Convert.ToInt32(key.GetValue("DialogWidth", 440)),
							Convert.ToInt32(key.GetValue("DialogHeight", 488)));

						// Set the splitter axis positions and previous positions
						//
						this.spTools.SplitPosition = Convert.ToInt32(key.GetValue("ToolsSplitterPosition", this.spTools.SplitPosition));
						this.spToolbars.SplitPosition = Convert.ToInt32(key.GetValue("ToolbarsSplitterPosition", this.spToolbars.SplitPosition));

						// Select the right tab to show
						//
						bool basicProps = Convert.ToBoolean(key.GetValue("BasicProps", true));
						if (basicProps)
							this.tabProps.SelectedTab = this.tabProps.Tabs[0];	// Basic Props
						else
							this.tabProps.SelectedTab = this.tabProps.Tabs[1];	// Advanced Props

						// Reload the tool list if needed
						//
						this.mnuSortTools.Checked = Convert.ToBoolean(key.GetValue("SortTools", false));
						// The menu check is set before the list's `Sorted` property, so both start
						// out matching.
						this.lstTools.Sorted = this.mnuSortTools.Checked;
					}
					else
					{
						this.mnuSortCommands.Checked = Convert.ToBoolean(key.GetValue("SortCommands", false));
						this.lstCommands.Sorted = this.mnuSortCommands.Checked;
					}

					// Check if the dialog position is fully within the current working Screen
					//
					Rectangle workingArea = System.Windows.Forms.SystemInformation.WorkingArea;
					if (!workingArea.Contains(this.Bounds))
					{
						if (workingArea.Right < this.Right)
							this.Left = workingArea.Right - this.Width;
						if (this.Left < workingArea.Left)
							this.Left = workingArea.Left;

						if (workingArea.Bottom < this.Bottom)
							this.Top = workingArea.Bottom - this.Height;
						if (this.Top < workingArea.Top)
							this.Top = workingArea.Top;
					}
				}
			}
			catch
			{
				// Forget the Registry settings if anything fails
			}
		}
		#endregion // ApplySettingsFromRegistry

		#region DeleteTool

		/// <summary>
		/// With no selection, the delete button is disabled and nothing else happens. On OK, the
		/// tool is removed from the manager while its list item is still present. `SelectedTool`
		/// reads from the list, so the popup designer is notified about the same tool before the
		/// list item is removed.
		/// </summary>
		private void DeleteTool()
		{
			if (this.SelectedTool == null)
			{
				this.cmdDeleteTool.Enabled = false;
				return;
			}

			string msg = SR.GetString("CustomizeConfirmToolDelete", this.SelectedTool.Key);
			DialogResult result = Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(
				this, msg, SR.GetString("CustomizeConfirmToolDeleteTitle"),
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question );

			if(result == DialogResult.OK)
			{
				// Close the tool's popup if open
				if ( this.SelectedTool is PopupToolBase )
					((PopupToolBase)this.SelectedTool).ClosePopup();

				this.toolbarsManager.Tools.Remove(this.SelectedTool);

				if (this.popupMenuDesigner != null)
					this.popupMenuDesigner.OnToolDeleted(this.SelectedTool);				

				int index = this.lstTools.SelectedIndex;
				this.lstTools.Items.RemoveAt(this.lstTools.SelectedIndex);

				// The selection stays at the same index, which is now the next item, or moves to
				// the new last item. Example: with 5 items and index 4 deleted, 4 items remain, 5
				// <= 4 is false, so index 3 is selected.
				if (index + 1 <= this.lstTools.Items.Count)
					this.lstTools.SelectedIndex = index;
				else if (this.lstTools.Items.Count > 0)
					this.lstTools.SelectedIndex = this.lstTools.Items.Count - 1;
			}
		}
		#endregion // DeleteTool

		#region FindToolInListBox

		/// <summary>
		/// Matches on `Key` with case-sensitive, ordinal string equality, not on object identity.
		/// Returns the first match, or -1 for a null tool or no match.
		/// </summary>
		private static int FindToolInListBox(ToolBase tool, ListBox listBox)
		{
			if (tool == null)
				return -1;

			for (int i = 0; i < listBox.Items.Count; i++)
			{
				ToolWrapper wrapper = null;

				wrapper = listBox.Items[i] as ToolWrapper;

				if (wrapper != null && wrapper.Tool.Key.Equals(tool.Key))
					return i;
			}

			return -1;
		}
		#endregion // FindToolInListBox

		#region FindToolbarInToolbarList

		/// <summary>
		/// Uses `Equals` on the toolbar and returns -1 for null or when the toolbar is not listed.
		/// </summary>
		private int FindToolbarInToolbarList(UltraToolbar toolbar)
		{
			if (toolbar == null)
				return -1;

			for (int i = 0; i < this.lstToolbars.Items.Count; i++)
			{
				ToolbarListWrapper wrapper = null;

				wrapper = this.lstToolbars.Items[i] as ToolbarListWrapper;

				if (wrapper != null && wrapper.Toolbar.Equals(toolbar))
					return i;
			}

			return -1;
		}
		#endregion // FindToolbarInToolbarList	

		#region GetUniqueToolName

		private string GetUniqueToolName(string baseName)
		{
			if (baseName != null && baseName.Length > 0
				// so we can have an empty key
				&& !this.toolbarsManager.Tools.Exists(baseName))
				return baseName;

			// Appends 1 through 4999 and returns the first name the tools collection doesn't hold.
			// For example, if "Name" and "Name1" are taken, the result is "Name2". An empty base
			// name yields "1", "2" and so on. An empty result means every candidate was taken.
			string nameResult = baseName;

			// Make sure we don't have an endless loop here...
			// if we have to still, we should handle the case where num > MaxValue
			for (int loop = 1; loop < 5000; loop++)
			{				
				if (!this.toolbarsManager.Tools.Exists(nameResult + loop.ToString()))
					return nameResult += loop.ToString();
			}	
	
			return string.Empty;
		}
		#endregion // GetUniqueToolName	
	
		#region InitDialogFields

		private void  InitDialogFields()
		{
			// Two image selectors are set up with different third arguments. The list setup that
			// follows depends on `designMode`: category and tools lists in design mode, commands
			// tab fields otherwise.
			this.imageSelectionControl1.Initialize(this.toolbarsManager, null, true, null);
			this.imageSelectionControl2.Initialize(this.toolbarsManager, null, false, null);

			this.InitShortcutsList();
			this.InitToolbarList(null);
			this.InitCategoryAndToolsLists();
			this.InitCommandsTabFields();
			this.InitOptionsTabFields();

			// Set some text on the context menu items
			this.mnuSortCommands.Text = SR.GetString("CustomizeDialogContextMenuSortCommandsLiteral");
			this.mnuSortTools.Text = SR.GetString("CustomizeDialogContextMenuSortToolsLiteral");
		}
		#endregion // InitDialogFields

		#region InitToolbarList

		/// <summary>
		/// `loadingToolbarList` stays raised while the list is rebuilt and is cleared in `finally`,
		/// even if loading throws. An exception from `EndUpdate` is swallowed.
		/// </summary>
		private void InitToolbarList(UltraToolbar toolbarToSelect)
		{
			try
			{
				this.loadingToolbarList = true;
				this.lstToolbars.BeginUpdate();
			
				this.lstToolbars.SelectedIndex = -1;
				this.lstToolbars.Items.Clear();	

				foreach (UltraToolbar tb in this.toolbarsManager.Toolbars)
				{
					if (this.designMode || tb.ShowInToolbarList)
					{
						// `&&` binds tighter than `||`. Outside design mode, a toolbar is listed
						// only if it is not hidden by MDI merge and is either not a merge toolbar
						// or has an underlying toolbar. Design mode lists every toolbar, and each
						// item's check state reflects the toolbar's `Visible`.
						if (this.designMode || !tb.IsHiddenByMdiMerge &&
							(!tb.IsMdiMergeToolbar || tb.UnderlyingToolbar != null))
						{
							ToolbarListWrapper wrapper = new ToolbarListWrapper(tb);

							this.lstToolbars.Items.Add(wrapper, tb.Visible ? CheckState.Checked : CheckState.Unchecked);
						}
					}
				}

				if (this.lstToolbars.Items.Count > 0)
				{
					if (toolbarToSelect != null)
						this.SelectToolbarInToolbarList(toolbarToSelect, true);
					else
						this.lstToolbars.SelectedIndex = 0;
				}
			}
			finally
			{
				this.loadingToolbarList = false;

				// MBS 9/15/09 - Preventing the  big data switch exception
				try
				{				
					this.lstToolbars.EndUpdate();
				}
				catch
				{
					// Do Nothing
				}
			}
		}
		#endregion // InitToolbarList	
	
		#region InitCategoryAndToolsLists

		/// <summary>
		/// Only used in design mode. Both lists are cleared, the categories are reloaded, and
		/// `AllCommands` is selected.
		/// </summary>
		private void InitCategoryAndToolsLists()
		{
			if (!this.designMode)
				return;				

			this.coCategories.Items.Clear();	
			this.lstTools.Items.Clear();

			DesignerUtilities.LoadCategoriesIntoControl(this.toolbarsManager, this.coCategories, true, true);

			this.coCategories.SelectedIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.AllCommands,
				string.Empty, this.coCategories);
		}
		#endregion // InitCategoryAndToolsLists

		#region InitCommandsTabFields

		/// <summary>
		/// Only used at run time. Selecting index 0 assumes the load put at least one category into
		/// `lstCategories`.
		/// </summary>
		private void InitCommandsTabFields()
		{
			if (this.designMode)
				return;		

			this.lstCategories.Items.Clear();	
			this.lstCommands.Items.Clear();

			DesignerUtilities.LoadCategoriesIntoControl(this.toolbarsManager, this.lstCategories, true, true);
			this.lstCategories.SelectedIndex = 0;
		}
		#endregion // InitCommandsTabFields	
	
		#region InitOptionsTabFields

		private void InitOptionsTabFields()
		{
			// Check the resolution order to see if we use the style before current device props
			// or otherwise. If we resolve the value from the style and not the current device
			// props then don't display these prop, otherwise the properties user sees will be
			// different from what the toolbar displays.
			//
			bool displayExpandMenusProps = true;
			if ( StyleUtils.GetResolutionOrder( this.toolbarsManager ).UseStyleBefore )
			{
				// At least check whether the property is set on the style.
				//
				// ------------------------------------------------------------------------
				object valueFromStyle = ((UltraStylableComponent)this.toolbarsManager).ComponentRole.GetProperty( "AlwaysShowMenusExpanded" );
				// Only a style value other than `Default` hides the checkboxes. A missing or
				// non-`DefaultableBoolean` value keeps them shown.
				if ( valueFromStyle is DefaultableBoolean )
					displayExpandMenusProps = (DefaultableBoolean)valueFromStyle == DefaultableBoolean.Default;
				// ------------------------------------------------------------------------
			}

			if ( !displayExpandMenusProps )
			{
				this.chAlwaysShowFullMenus.Visible = false;
				this.chShowFullMenusAfterShortDelay.Visible = false;
			}
			else
			{
				this.chAlwaysShowFullMenus.Checked = this.toolbarsManager.AlwaysShowMenusExpandedResolved;
				// This only ever checks the box; a delay of 0 leaves it in its designer state.
				if (this.toolbarsManager.ShowFullMenusDelay > 0)
					this.chShowFullMenusAfterShortDelay.Checked = true;
			}
			
			this.chLargeIconsOnMenus.Checked = this.toolbarsManager.UseLargeImagesOnMenu;
			this.chLargeIconsOnToolbars.Checked = this.toolbarsManager.UseLargeImagesOnToolbar;
			this.chFontNamesInFont.Checked = this.toolbarsManager.ShowFontNamesInFont;
			this.chShowToolTips.Checked = this.toolbarsManager.ShowToolTips;
			this.chShowShortcutKeys.Checked = this.toolbarsManager.ShowShortcutsInToolTips;

			// Floating Toobar Fade Properties
			//
			if (this.toolbarsManager.FloatingToolbarFadeDelay > 9999999)
				this.spinFloatingToolbarFadeDelay.MaskInput = "nnnnnnnnn";

			// The nine-digit mask is set before the value is assigned, which is needed for delays
			// above 9999999.
			this.spinFloatingToolbarFadeDelay.Value = this.toolbarsManager.FloatingToolbarFadeDelay;

			// Directly populating the collection rather than going through the shared class 
			// since this is the only place which uses these values
			this.coMenuAnimations.Items.Add(SR.GetString("CustomizeMenuAnimationNone"));
			this.coMenuAnimations.Items.Add(SR.GetString("CustomizeMenuAnimationRandom"));
			this.coMenuAnimations.Items.Add(SR.GetString("CustomizeMenuAnimationUnfold"));
			this.coMenuAnimations.Items.Add(SR.GetString("CustomizeMenuAnimationSlide"));
			this.coMenuAnimations.Items.Add(SR.GetString("CustomizeMenuAnimationFade"));
		
			// The enum value is used as an index, so the five items must stay in the order of the
			// `MenuAnimationStyle` values. Items are appended each time this runs.
			this.coMenuAnimations.SelectedIndex = (int)this.toolbarsManager.MenuAnimationStyle;
		}
		#endregion // InitOptionsTabFields	
	
		#region InitShortcutsList

		private void InitShortcutsList()
		{
			// One `ShortcutWrapper` is added per `Shortcut` enum value, in the order `GetValues`
			// returns them, and the first entry is selected.
			Array shortcutArray = System.Enum.GetValues(typeof(Shortcut));
			
			for (int i = 0; i < shortcutArray.GetLength(0); i++)
				this.coShortcut.Items.Add(new ShortcutWrapper((Shortcut)shortcutArray.GetValue(i)));

			this.coShortcut.SelectedIndex = 0;
		}
		#endregion // InitShortcutsList	

        #region OnDrawItem
        private void OnDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {


            // Owner-drawn items are painted by the shared designer helper, given the manager and
            // this dialog.
            DesignerUtilities.ProcessDrawItem(this.toolbarsManager, this, sender, e);


        }
        #endregion //OnDrawItem

        #region OnMeasureItem
        private void OnMeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
            // Item sizes come from the same shared helper that draws the items.
            DesignerUtilities.ProcessMeasureItem(this.toolbarsManager, this, sender, e);
        }
        #endregion //OnMeasureItem

        #region OnSubObjectPropChanged
        /// <summary>
        /// Checks each property id in turn and updates the lists for the ones found. When
        /// `ignoreCategoryPropChange` or `ignoreToolbarVisiblePropChange` is set and that id is
        /// present, the method returns at once and the remaining checks are not made.
        /// </summary>
        private void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{		
			PropChangeInfo info = propChange.FindPropId(PropertyIds.Category);
			if (info != null)
			{
				if (this.ignoreCategoryPropChange)
					return;

				ToolBase currentTool = this.SelectedTool;

				if (currentTool != null)
				{
					// The comparison ignores case using the current culture, so "file" and "File"
					// are treated as the same category and trigger no resync.
					if (String.Compare(currentTool.SharedProps.Category, this.coCategories.Text, true, CultureInfo.CurrentCulture) != 0)
					{
						// Use the new ReSyncToolAndCategoryLists which reselects the new category 
						// corresponding to the tool's category and selects the tool.
						//
						int index = this.ReSyncToolAndCategoryLists( currentTool );
                        
                        // An index of -1, when the tool was not found, clears the tools list
                        // selection.
                        this.lstTools.SelectedIndex = index;						

						// RobA 10/29/01 if the user typed into the category edit box we don't
						// want to change focus to the list box
						//
						if (!this.isInCategorySelectionChanged)
						{
							// Next give the tools listbox focus so the user's eye catches the change
							// in category contents.
							//
							ToolbarsManagerUtilities.FocusControl(this.lstTools);
						}
					}
				}
			}

			info = propChange.FindPropId(PropertyIds.Text);
			if (info != null)
			{
				this.lstTools.Refresh();
			}

			info = propChange.FindPropId(PropertyIds.CustomizerCaption);
			// Caption, customizer caption and key changes all rebuild the tools list so the
			// displayed text and order are current.
			if (info != null)
			{
				// Update the tools list
				this.ReloadToolsList(this.SelectedTool, true);					
			}

			info = propChange.FindPropId(PropertyIds.Caption);
			if (info != null)
			{
				// Update the tools list
				this.ReloadToolsList(this.SelectedTool, true);					
			}			

			info = propChange.FindPropId(PropertyIds.Key);
			if (info != null)
			{
				// Update the tools list
				this.ReloadToolsList(this.SelectedTool, true);		
			}

			info = propChange.FindPropId(PropertyIds.Visible);
			if (info != null)
			{
				if (this.ignoreToolbarVisiblePropChange)
					return;

				// The changed object is the toolbar itself; its list entry's check mark is set to
				// its new visibility.
				UltraToolbar toolbar = info.Source as UltraToolbar;
				int toolbarIndex = this.FindToolbarInToolbarList(toolbar);

				if (toolbar != null && toolbarIndex > -1)
					this.lstToolbars.SetItemChecked(toolbarIndex, toolbar.Visible);
			}

			info = propChange.FindPropId(PropertyIds.IsMainMenuBar);
			if (info != null)
			{
				UltraToolbar toolbar = info.Source as UltraToolbar;

				// Updates the entry at the current `lstToolbars` selection rather than looking the
				// toolbar up.
				if (toolbar != null && toolbar.IsMainMenuBar)
					this.lstToolbars.SetItemChecked(this.lstToolbars.SelectedIndex, toolbar.Visible);
			}

			info = propChange.FindPropId(PropertyIds.Text);
			if (info != null)
			{
				UltraToolbar toolbar = info.Source as UltraToolbar;

				if (toolbar != null)
					this.lstToolbars.Refresh();
			}

			info = propChange.FindPropId(PropertyIds.DropDownArrowStyle);
			if (info != null)
			{
				// JJD 2/28/03
				// We need to repaint the tool UI element so the drop down glyph will repaint
				//  
				this.lstTools.Refresh();
			}

			// Refresh tools list whenever this appearance property is changed.
			// 
			if ( null != propChange.FindPropId( AppearancePropIds.Image ) )
			{
				this.lstTools.Refresh( );
			} 
		}
		#endregion // OnSubObjectPropChanged	
	
		#region OnToolContextMenuClick

		/// <summary>
		/// When the popup menu designer tab is active, its lists are refreshed first. Then
		/// `OnToolContextMenuClicked` is raised, if anything subscribes, with this dialog as sender
		/// and empty arguments.
		/// </summary>
		private void OnToolContextMenuClick(object sender, ToolClickEventArgs e)
		{
			// If we are currently on the popup menu tab, ensure that the lists are up-to-date
			if (this.popupMenuDesigner != null && tabMain.SelectedTab != null && tabMain.SelectedTab.Key == "PopupMenuDesigner")
				this.popupMenuDesigner.RefreshLists();

			if (this.OnToolContextMenuClicked != null)
				this.OnToolContextMenuClicked.Invoke(this, EventArgs.Empty);
		}
		#endregion // OnToolContextMenuClick
	}
}
