using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    #region CustomizeDialog Class

    /// <summary>
    /// The form used by the end user to customize the UltraToolbarsManager control.
    /// </summary>
    public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
    {

        #region spinFloatingToolbarFadeDelay_EditorSpinButtonClick

        private void spinFloatingToolbarFadeDelay_EditorSpinButtonClick(object sender, Infragistics.Win.UltraWinEditors.SpinButtonClickEventArgs e)
        {
            // Each click moves the value by 100, kept within 0 to MaxValue.
            int timeVal = System.Convert.ToInt32(this.spinFloatingToolbarFadeDelay.Value);
            int maxVal = System.Convert.ToInt32(this.spinFloatingToolbarFadeDelay.MaxValue);

            // increment/decrement by 100 ms
            // 
            
            if (e.ButtonType == Infragistics.Win.UltraWinEditors.SpinButtonItem.Next)
            {
                // Next clamps to MaxValue instead of overshooting. With a maximum of 1000 and a
                // value of 950 the result is 1000, and the method returns without touching the
                // mask.
                if (timeVal + 100 > maxVal)
                {
                    this.spinFloatingToolbarFadeDelay.Value = maxVal;
                    return;
                }
                else if (timeVal + 100 > 9999999)
                {
                    // This branch is only reached when the new value still fits within MaxValue.
                    // The mask is widened before a value above 9999999 is assigned below.
                    this.spinFloatingToolbarFadeDelay.MaskInput = "nnnnnnnnn";
                }								
				
                this.spinFloatingToolbarFadeDelay.Value = timeVal + 100;
			} 
            else if (e.ButtonType == Infragistics.Win.UltraWinEditors.SpinButtonItem.Previous)
            {
					// Previous floors at zero, so a value of 50 becomes 0 rather than -50.
					if (timeVal < 100)
					{
						this.spinFloatingToolbarFadeDelay.Value = 0;
						return;
					}

					this.spinFloatingToolbarFadeDelay.Value = timeVal - 100;				
			}			
        }

        #endregion // spinFloatingToolbarFadeDelay_EditorSpinButtonClick	

        #region CustomizeDialog_Load

        private void CustomizeDialog_Load(object sender, System.EventArgs e)
        {
            // Layout stays suspended through all tab and size changes and is resumed before label7
            // is auto-sized, so the combo is placed from label7's final width.
            this.SuspendLayout();

            // reset the list boxes to their default mode
            //
            ResetListboxSelectionModes(false);

            // create the tab that lets the user design the popup menu
            //
            CreatePopupMenuDesignerTab();

            // initialize all the fields in the dialog
            //
            InitDialogFields();

            // do some formatting based on whether we're in design mode or not
            //
            if (this.designMode)
            {
                // in design mode we don't want to show the "commands" tab (since there's nothing to drag anywhere)
                //
                this.tabMain.Tabs.Remove(this.tabMain.Tabs[ "Commands" ]);

                // we want to show the toolbars list with checkboxes on it
                //
                this.spToolbars.Visible        = true;
                this.pgToolbars.Visible        = true;

                // make the dialog wider to accommodate the question mark button on the tools tab
                //
                this.Width = (int)((1.3)* this.Width);

                // hook into the listbox resize, so that when we get bigger or smaller, we can modify the column widths
                // so that it appears that that the 3rd column is anchored to the right edge of the list box
                //
                this.lstTools.Resize += new System.EventHandler(this.OnToolListResized);

                // only enable the import button if we have a menu or toolbar to import from
                //
                this.cmdImport.Enabled         = (this.toolbarsManager.FormMainMenu != null) || (this.toolbarsManager.FormToolbarControls != null);

                // Save/Load settings to/from XML
                //
                this.cmdLoadSave.Visible = true;

                // if we're inheriting, then disable the save button
                //
                if (this.toolbarsManager.IsInherited)
                    this.cmdLoadSave.Enabled = false;
                else
                    this.cmdLoadSave.Enabled = true;

                this.cmdKeyboard.Visible      = false;
                this.cmdResetToolbar.Visible  = false;
                this.mnuResetToolbar.Visible  = false;
            }
            else
            {
                // in runtime mode we don't want to show the "tools" tab (which you can only use at design-time)
                //
                this.tabMain.Tabs.Remove(this.tabMain.Tabs[ "Tools" ]);

                // in runtime mode we don't want to show the toolbars list with the checkboxes next to the toolbar names
                //
                this.spToolbars.Visible        = false;
                this.pgToolbars.Visible        = false;

                // make the list box fill the property sheet so we don't leave a gap next to the buttons
                //
                this.lstToolbars.Dock          = DockStyle.Fill;

                this.cmdResetUsageData.Enabled = true;

                this.cmdImport.Visible = false;
                this.cmdLoadSave.Visible = false;

                // With MSColors set, Modify Selection takes the hidden label's place and Rearrange
                // Commands sits 12 pixels to its right. A button at X 20 with width 100 puts
                // Rearrange at X 132.
                if (this.toolbarsManager.MSColors != null)
                {
                    this.lblSelectedCommand.Visible = false;
                    this.cmdCommandDescription.Visible = false;

                    this.cmdModifySelection.Location = this.lblSelectedCommand.Location;
                    this.cmdRearrangeCommands.Location = new Point(this.cmdModifySelection.Location.X + this.cmdModifySelection.Width + 12, this.cmdModifySelection.Location.Y);
                    this.cmdRearrangeCommands.Visible = true;
                }
            }

            // force update of the initialized selected tab otherwise the properties next to the commands
            // don't get displayed for the command selected by default
            //
            this.tabMain.SelectedTab       = this.tabMain.Tabs[0];

            this.ApplySettingsFromRegistry();

            // Set the minimum size such that all the tabs are selectable.
            // 
            if ( ! IsFullTrust )
            {
                // MinimumSize only grows here. A label at Left 600 against a minimum width of 500
                // sets the minimum width to 600; a smaller Left changes nothing.
                if ( this.lblForSizingMinWidthWhenUsingLargeFonts.Left > MinimumSize.Width )
                    MinimumSize = new Size( this.lblForSizingMinWidthWhenUsingLargeFonts.Left, MinimumSize.Height );
                if ( this.lblForSizingMinHeightWhenUsingLargeFonts.Top > MinimumSize.Height )
                    MinimumSize = new Size( MinimumSize.Width, this.lblForSizingMinHeightWhenUsingLargeFonts.Top );
            }

            this.ResumeLayout();

            this.label7.AutoSize = true;
            // Placed 4 pixels right of label7 after it auto-sizes, so longer label text pushes the
            // combo over.
            this.coMenuAnimations.Location = new Point( this.label7.Right + 4, this.coMenuAnimations.Top );

            
			// cmdKeyboard is hidden in design mode, so only the runtime case repaints it.
			if ( !designMode )
			{
                this.cmdKeyboard.Refresh( );
            }

            this.cmdClose.Refresh( );
        }

        #endregion // CustomizeDialog_Load		
	
        #region cmdClose_Click

        /// <summary>
        /// A resize in progress also blocks closing; the click is then ignored.
        /// </summary>
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            // do not allow the dialog to be closed if we're dragging a tool (like via the modify selection menu)
            //
            if ( this.toolbarsManager.ToolBeingDragged == null && this.toolbarsManager.ToolBeingResized == null )
                this.Close();
        }

        #endregion // cmdClose_Click

        #region cmdNewToolbar_Click

        private void cmdNewToolbar_Click(object sender, System.EventArgs e)
        {
            CustomizeDialogNewToolbar dlg = new CustomizeDialogNewToolbar(this.toolbarsManager);

            this.ShowDialog(dlg);

            // The result is read before Dispose. The toolbar list is rebuilt around the new
            // toolbar only on OK.
            if ( dlg.DialogResult == DialogResult.OK )
                this.InitToolbarList(dlg.NewToolbar);

            dlg.Dispose();
        }

        #endregion // cmdNewToolbar_Click

        #region lstToolbars_ItemCheck

        private void lstToolbars_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // While the list is being filled, check changes are not written back to the toolbars.
            if ( false == this.loadingToolbarList )
            {
                ToolbarListWrapper wrapper   = this.lstToolbars.Items[e.Index] as ToolbarListWrapper;

                if ( wrapper != null )
                {
                    // A visible toolbar whose settings forbid hiding cannot be unchecked. The
                    // check is forced back on before anything on the toolbar changes.
                    if ( e.NewValue == CheckState.Unchecked && wrapper.Toolbar.VisibleResolved == true && wrapper.Toolbar.SettingsResolved.AllowHidingResolved == false )
                    {
                        e.NewValue = CheckState.Checked;
                        return;
                    }

                    this.ignoreToolbarVisiblePropChange = true;

                    // If VerifyCanBeModified or InternalSetVisible throws, the checkbox reverts to
                    // its current state. Every exception is caught, so
                    // ignoreToolbarVisiblePropChange is always cleared below.
                    try
                    {
                        // if the toolbar may not be modified, we don't want the toolbar to get modified.
                        //
                        wrapper.Toolbar.VerifyCanBeModified( );
                        
                        // set the visible property of the toolbar
                        //
                        wrapper.Toolbar.InternalSetVisible( e.NewValue == CheckState.Checked, false );
                    }
                    catch
                    {
                        e.NewValue = e.CurrentValue;
                    }

                    this.ignoreToolbarVisiblePropChange = false;
                }
            }
        }

        #endregion // lstToolbars_ItemCheck

        #region cmdNewTool_Click

        private void cmdNewTool_Click(object sender, System.EventArgs e)
        {
            // if the user has a built-in category selected, then default the category to whatever is currently selected
            //
            string categoryName   = string.Empty;

            if ( this.coCategories.SelectedIndex > -1 )
            {
                CategoryWrapper category  = this.coCategories.Items[this.coCategories.SelectedIndex].DataValue as CategoryWrapper;

                // Only a category named by the tools themselves seeds the new tool's category.
                // All Commands and Unassigned leave categoryName empty.
                if ( category != null && CategoryType.UserDefined == category.Type )
                    categoryName = category.Text;
            }			

            CustomizeDialogNewTool dlg = new CustomizeDialogNewTool(this.toolbarsManager, this.ToolCustomizer, categoryName);

            this.ShowDialog(dlg);

            dlg.Dispose();
        }

        #endregion // cmdNewTool_Click

        #region lstTools_SelectedIndexChanged

        private void lstTools_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // first make sure to notify the tools that they're not being edited anymore
            //
            this.OnToolDeselected();

            // Deselection has already been signalled, so an empty selection only disables
            // deletion.
            if ( this.SelectedTool != null )
            {
                // notify the tools that they're being edited
                //
                this.OnToolSelected();

                // inherited tools cannot be deleted here
                //
                if ( this.SelectedTool.InheritedResolved == true )
                {
                    this.cmdDeleteTool.Enabled = false;
                    this.mnuDeleteTool.Enabled = false;
                }
                else
                {
                    this.cmdDeleteTool.Enabled = true;
                    this.mnuDeleteTool.Enabled = true;
                }
            }
            else
            {
                this.cmdDeleteTool.Enabled = false;
                this.mnuDeleteTool.Enabled = false;
            }
        }

        #endregion // lstTools_SelectedIndexChanged

        #region coCategories_SelectionChanged

        private void coCategories_SelectionChanged(object sender, System.EventArgs e)
        {
            this.ReloadToolsList( null, true );
        }

        #endregion // coCategories_SelectionChanged

        #region cmdDeleteToolbar_Click

        private void cmdDeleteToolbar_Click(object sender, System.EventArgs e)
        {
            // don't do anything if the toolbar isn't selected from the list
            //
            if ( this.lstToolbars.SelectedIndex < 0 )
            {
                // Disabling here keeps the button in step when it is clicked with nothing valid
                // selected.
                this.cmdDeleteToolbar.Enabled = false;
                return;
            }

            // make sure that the item is a toolbar set wrapper and not one of the toolbar groups (like application)
            //
            ToolbarListWrapper wrapper    = this.lstToolbars.Items[this.lstToolbars.SelectedIndex] as ToolbarListWrapper;

            if ( wrapper == null )
            {
                this.cmdDeleteToolbar.Enabled = false;
                return;
            }

            // confirm the delete, since there's no undo
            // get the toolbar's name just for the confirmation dialog
            //
            string confirmText = Shared.SR.GetString("CustomizeConfirmToolbarDelete",
                                             this.lstToolbars.Items[this.lstToolbars.SelectedIndex].ToString()); 
        
            DialogResult hr    = Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(this, confirmText,
                                        Shared.SR.GetString("CustomizeConfirmToolbarDeleteTitle"), 
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question );


            // The toolbar leaves the manager's collection before its list item is removed, while
            // the wrapper and the selected index still point at it.
            if ( hr == DialogResult.OK )
            {
                // remove the toolbar from the collection.  It takes care of removing toolbars from
                // the UI elements it was on (toolbar manager and floating windows)
                //
                this.toolbarsManager.Toolbars.Remove( wrapper.Toolbar );

                // remove the toolbar from the list
                //
                int selectedIndex = this.lstToolbars.SelectedIndex;
                // The index is captured before removal, after which the following item moves into
                // that slot. With three items, deleting index 0 reselects index 0. Deleting index
                // 2 leaves two items, so 3 <= 2 fails and index 1, the new last item, is selected.
                // An emptied list gets no selection.
                this.lstToolbars.Items.RemoveAt( this.lstToolbars.SelectedIndex );

                // select the next item in the list
                //
                if ( selectedIndex + 1 <= this.lstToolbars.Items.Count ) 
                    this.lstToolbars.SelectedIndex = selectedIndex;
                else if ( this.lstToolbars.Items.Count > 0 )
                    this.lstToolbars.SelectedIndex = this.lstToolbars.Items.Count - 1;
            }
        }

        #endregion // cmdDeleteToolbar_Click
		
        #region lstToolbars_SelectedIndexChanged

        private void lstToolbars_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.lblInheritedToolbarWarning.Visible = false;

            // enable/disable the delete and rename buttons depending on if an item in the toolbar list is selected
            //
            if ( this.lstToolbars.SelectedIndex < 0 )
            {
                this.cmdDeleteToolbar.Enabled = this.cmdRenameToolbar.Enabled = this.cmdResetToolbar.Enabled = false;
                
                this.mnuDeleteToolbar.Enabled = this.mnuRenameToolbar.Enabled = this.mnuResetToolbar.Enabled = false;

                return;
            }

            ToolbarListWrapper wrapper    = this.lstToolbars.Items[this.lstToolbars.SelectedIndex] as ToolbarListWrapper;

            if ( null == wrapper )
            {
                this.cmdDeleteToolbar.Enabled = this.cmdRenameToolbar.Enabled = this.cmdResetToolbar.Enabled = false;
                this.mnuDeleteToolbar.Enabled = this.mnuRenameToolbar.Enabled = this.mnuResetToolbar.Enabled = false;

                return;
            }

            // In design mode inherited toolbars cannot be deleted or renamed, and the warning
            // label is shown. At runtime stock toolbars are protected instead, and reset is always
            // allowed.
            if ( this.designMode )
            {
                if ( wrapper.Toolbar.Inherited )
                {
                    this.cmdDeleteToolbar.Enabled = this.cmdRenameToolbar.Enabled = false;
                    this.lblInheritedToolbarWarning.Visible = true;
                }
                else
                {
                    this.cmdDeleteToolbar.Enabled = this.cmdRenameToolbar.Enabled = true;
                }
            }
            else
            {
                // disable the delete button if the toolbar is a stock toolbar.  
                // Also enable/disable the rename button, since stock toolbars cannot be renamed
                //
                this.cmdDeleteToolbar.Enabled = this.cmdRenameToolbar.Enabled = !wrapper.Toolbar.IsStockToolbar; 
                this.cmdResetToolbar.Enabled = true;
            }

            // In the design mode the property sheet has to be tied to the selected toolbar.
            //
            if ( this.designMode )
            {
                // The previous SelectedObject is detached before the new toolbar is attached, so
                // the handler stays hooked only to the toolbar on display. The cast requires
                // anything placed in pgToolbars.SelectedObject to derive from SubObjectBase.
                if ( null != this.pgToolbars.SelectedObject )
                    ( (Infragistics.Shared.SubObjectBase)this.pgToolbars.SelectedObject ).SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

                this.pgToolbars.SelectedObject = wrapper.Toolbar;
                ( (Infragistics.Shared.SubObjectBase)wrapper.Toolbar ).SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
            }

            // The context menu items copy the button states decided above, so these lines must
            // stay after every branch that sets those buttons.
            this.mnuDeleteToolbar.Enabled = this.cmdDeleteToolbar.Enabled;
            this.mnuRenameToolbar.Enabled = this.cmdRenameToolbar.Enabled;
            this.mnuResetToolbar.Enabled = this.cmdResetToolbar.Enabled;
        }

        #endregion // lstToolbars_SelectedIndexChanged		

        #region cmdRenameToolbar_Click

        private void cmdRenameToolbar_Click(object sender, System.EventArgs e)
        {
            // don't do anything if the toolbar isn't selected from the list
            //
            if ( this.lstToolbars.SelectedIndex < 0 )
            {
                this.cmdRenameToolbar.Enabled = false;
                return;
            }

            // make sure that the item is a toolbar set wrapper and not one of the toolbar groups (like application)
            //
            ToolbarListWrapper wrapper    = this.lstToolbars.Items[this.lstToolbars.SelectedIndex] as ToolbarListWrapper;

            if ( wrapper == null )
            {
                this.cmdRenameToolbar.Enabled = false;
                return;
            }

            // allow the user to rename the toolbar in the customize dialog
            //
            CustomizeDialogRenameToolbar dlg = new CustomizeDialogRenameToolbar( this.toolbarsManager, wrapper.Toolbar );

            this.ShowDialog( dlg );

            // reload the toolbars in the list
            //
            if ( dlg.DialogResult == DialogResult.OK )
                this.InitToolbarList(wrapper.Toolbar);

            dlg.Dispose();
        }

        #endregion // cmdRenameToolbar_Click

        #region cmdDeleteTool_Click

        private void cmdDeleteTool_Click(object sender, System.EventArgs e)
        {
            this.DeleteTool();
        }

        #endregion // cmdDeleteTool_Click

        #region cmdResetToolbar_Click

        private void cmdResetToolbar_Click(object sender, System.EventArgs e)
        {
            // don't do anything if the toolbar isn't selected from the list
            //
            if ( this.lstToolbars.SelectedIndex < 0 )
            {
                this.cmdResetToolbar.Enabled = false;
                return;
            }

            // make sure that the item is a toolbar set wrapper and not one of the toolbar groups (like application)
            //
            ToolbarListWrapper wrapper    = this.lstToolbars.Items[this.lstToolbars.SelectedIndex] as ToolbarListWrapper;

            if ( wrapper == null )
            {
                this.cmdResetToolbar.Enabled = false;
                return;
            }

            // confirm the reset, since there's no undo
            // get the toolbar's name just for the confirmation dialog
            //
            string confirmText = Shared.SR.GetString("CustomizeConfirmToolbarReset",
                                             this.lstToolbars.Items[this.lstToolbars.SelectedIndex].ToString()); 
        
            DialogResult hr    = Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(this, confirmText,
                                        Shared.SR.GetString("CustomizeConfirmToolbarResetTitle"), 
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question );


            // ResetState cannot be undone, so it waits for OK.
            if ( hr == DialogResult.OK )
            {
                // reset the toolbar
                //
                wrapper.Toolbar.ResetState();
            }
        }

        #endregion // cmdResetToolbar_Click
		
        #region cmdKeyboard_Click

        private void cmdKeyboard_Click(object sender, System.EventArgs e)
        {
            // show the keyboard dialog
            //
            CustomizeDialogKeyboard dlg   = new CustomizeDialogKeyboard(this.toolbarsManager, this.designMode);

            this.ShowDialog(dlg);

            dlg.Dispose();
        }

        #endregion // cmdKeyboard_Click

        #region cmdCommandDescription_Click

        private void cmdCommandDescription_Click(object sender, System.EventArgs e)
        {
            // A selected command takes precedence over the picked tool. With neither, nothing is
            // shown.
            DescriptionToolTipDialog dlg  = null;

            // commands tab
            //
            if ( this.lstCommands.SelectedIndex > -1 )
            {
                ToolWrapper wrapper   = this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;

                if ( wrapper != null )
                {
                    dlg = new DescriptionToolTipDialog(wrapper.Tool.CaptionResolved, wrapper.Tool.CustomizerDescriptionResolved);
                    // The dialog is centred horizontally on the cursor, 10 pixels below it. A
                    // 200-wide dialog with the mouse at (500, 300) opens at (400, 310).
                    dlg.Location = new Point(Control.MousePosition.X - dlg.Size.Width / 2, Control.MousePosition.Y + 10);
                }
                else
                    return;
            }
            else
            {
                // tools tab
                //
                if ( this.selectedCustomizeTool != null )
                {
                    dlg = new DescriptionToolTipDialog(this.selectedCustomizeTool.CaptionResolved, this.selectedCustomizeTool.CustomizerDescriptionResolved);
                    dlg.Location = this.selectedCustomizeToolPoint;
                }
                else
                    return;
            }

            // Shown modeless, so this method returns at once.
            dlg.Show();
        }

        #endregion // cmdCommandDescription_Click
        			
        #region cmdModifySelection_Click

        private void cmdModifySelection_Click(object sender, System.EventArgs e)
        {
            // The menu opens at the button's bottom-left corner in screen coordinates, with the
            // button's screen rectangle as the exclusion area.
            Point location  = this.cmdModifySelection.PointToScreen( new Point(0, this.cmdModifySelection.Height) );
            Rectangle b     = this.cmdModifySelection.RectangleToScreen( this.cmdModifySelection.ClientRectangle );
            this.DisplayToolContextMenu(this.selectedCustomizeTool, location, b, Infragistics.Win.DropDownPosition.BelowExclusionRect);
        }

        #endregion // cmdModifySelection_Click

        #region cmdResetUsageData_Click

        private void cmdResetUsageData_Click(object sender, System.EventArgs e)
        {
            // The reset only runs at runtime; in design mode the click does nothing.
            if ( false == this.designMode )
            {
                DialogResult hr  = Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, 
                    Shared.SR.GetString( "CustomizeConfirmResetUsageData" ), Shared.SR.GetString( "CustomizeConfirmResetUsageDataTitle" ),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question );

                if ( hr == DialogResult.Yes )
                {
                    System.ComponentModel.CancelEventArgs cancelEventArgs = new CancelEventArgs( );
                    // Handlers of BeforeComponentReset can cancel. When they do, no click count
                    // changes and AfterComponentReset is not raised.
                    this.toolbarsManager.FireEvent( ToolbarEventIds.BeforeComponentReset, cancelEventArgs );
                    if ( cancelEventArgs.Cancel )
                        return;

                    // Counts are reset on every instance listed in each tool's
                    // SharedProps.ToolInstances.
                    foreach ( Infragistics.Win.UltraWinToolbars.ToolBase tool in this.toolbarsManager.Tools )
                    {
                        foreach ( Infragistics.Win.UltraWinToolbars.ToolBase instantiatedTool in tool.SharedProps.ToolInstances )
                        {
                            instantiatedTool.ResetClickCount( );
                        }
                    }

                    // Also fire the AfterComponentReset event.
                    // 
                    this.toolbarsManager.FireEvent( ToolbarEventIds.AfterComponentReset, EventArgs.Empty );
                }
            }
        }

        #endregion // cmdResetUsageData_Click
		
        #region chAlwaysShowFullMenus_CheckedChanged

        private void chAlwaysShowFullMenus_CheckedChanged(object sender, System.EventArgs e)
        {
            // The property is written only when the resolved value differs. A box already matching
            // the manager therefore does not turn a default into an explicit True or False, and
            // the delay box's enabled state is left alone.
            if ( this.toolbarsManager.AlwaysShowMenusExpandedResolved != this.chAlwaysShowFullMenus.Checked )
            {
                this.toolbarsManager.AlwaysShowMenusExpanded = this.chAlwaysShowFullMenus.Checked ? 
                    Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;

                // The short-delay option is disabled while menus always show expanded.
                if ( this.chAlwaysShowFullMenus.Checked ) 
                    this.chShowFullMenusAfterShortDelay.Enabled = false;
                else
                    this.chShowFullMenusAfterShortDelay.Enabled = true;
            }
        }

        #endregion // chAlwaysShowFullMenus_CheckedChanged

        #region chShowFullMenusAfterShortDelay_CheckedChanged

        private void chShowFullMenusAfterShortDelay_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checked gives a delay of 500, unchecked gives 0.
            this.toolbarsManager.ShowFullMenusDelay = this.chShowFullMenusAfterShortDelay.Checked ? 500 : 0;
        }

        #endregion // chShowFullMenusAfterShortDelay_CheckedChanged

        #region chLargeIconsOnMenus_CheckedChanged

        private void chLargeIconsOnMenus_CheckedChanged(object sender, System.EventArgs e)
        {
            this.toolbarsManager.UseLargeImagesOnMenu = this.chLargeIconsOnMenus.Checked;
        }

        #endregion // chLargeIconsOnMenus_CheckedChanged

        #region chLargeIconsOnToolbars_CheckedChanged

        private void chLargeIconsOnToolbars_CheckedChanged(object sender, System.EventArgs e)
        {
            this.toolbarsManager.UseLargeImagesOnToolbar = this.chLargeIconsOnToolbars.Checked;
        }

        #endregion // chLargeIconsOnToolbars_CheckedChanged
		
        #region chShowToolTips_CheckedChanged

        private void chShowToolTips_CheckedChanged(object sender, System.EventArgs e)
        {
            this.toolbarsManager.ShowToolTips = this.chShowToolTips.Checked;
            // The shortcut option is only available while tooltips are shown.
            this.chShowShortcutKeys.Enabled   = this.chShowToolTips.Checked;
        }

        #endregion // chShowToolTips_CheckedChanged

        #region chShowShortcutKeys_CheckedChanged

        private void chShowShortcutKeys_CheckedChanged(object sender, System.EventArgs e)
        {
            this.toolbarsManager.ShowShortcutsInToolTips = this.chShowShortcutKeys.Checked;
        }

        #endregion // chShowShortcutKeys_CheckedChanged

        #region chFontNamesInFont_CheckedChanged

        private void chFontNamesInFont_CheckedChanged(object sender, System.EventArgs e)
        {
            this.toolbarsManager.ShowFontNamesInFont = this.chFontNamesInFont.Checked;
        }

        #endregion // chFontNamesInFont_CheckedChanged

        #region coMenuAnimations_SelectionChanged

        private void coMenuAnimations_SelectionChanged(object sender, System.EventArgs e)
        {
            if ( this.coMenuAnimations.SelectedIndex > -1 )
            {
                // The selected index is cast straight to MenuAnimationStyle, so the combo's item
                // order must match the enum values. Index 2 becomes the style whose value is 2.
                this.toolbarsManager.MenuAnimationStyle = (MenuAnimationStyle)this.coMenuAnimations.SelectedIndex;
            }
        }

        #endregion // coMenuAnimations_SelectionChanged
				
        #region lstCategories_SelectedIndexChanged

        private void lstCategories_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ( this.lstCategories.SelectedIndex < 0 )
                return;

            try
            {
                // EndUpdate runs in finally, so the list repaints even when the selection is not a
                // CategoryWrapper and the method returns early.
                this.lstCommands.BeginUpdate();				

                // The list is cleared before the wrapper check, so a non-category selection leaves
                // it empty.
                this.lstCommands.Items.Clear();				

                CategoryWrapper wrapper   = this.lstCategories.Items[this.lstCategories.SelectedIndex] as CategoryWrapper;

			    if ( wrapper == null )
				    return;

                Infragistics.Win.UltraWinToolbars.Design.DesignerUtilities.LoadToolsList(this.toolbarsManager, this.lstCommands, wrapper, this.designMode);
            }
            finally
            {
                try
                {
                    this.lstCommands.EndUpdate();
                }
                catch {}
            }
        }

        #endregion // lstCategories_SelectedIndexChanged				

        #region lstCommands_MouseDown

        private void lstCommands_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The index is range-checked before Items is read.
            if ( e.Button == MouseButtons.Left && this.lstCommands.SelectedIndex > -1 && this.lstCommands.SelectedIndex < this.lstCommands.Items.Count )            
            {
                ToolWrapper wrapper   = this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;

                // do the drag operation
                //
                if ( wrapper != null )
                {
                    this.toolbarsManager.OnDragToolBegin(wrapper.Tool);

                    // we need this control around to re-synch once the drag action is complete.  We may or may not have
                    // changed lists when the drag is done, depending on what the user does with the tool
                    //
                    this.listBoxThatStartedToolDrag = this.lstCommands;
                }
            }
        }

        #endregion // lstCommands_MouseDown
		
        #region lstTools_MouseDown

        private void lstTools_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ( e.Button == MouseButtons.Left && this.SelectedTool != null )            
            {
                // do the drag operation
                //
                this.toolbarsManager.OnDragToolBegin(this.SelectedTool);

                // we need this control around to re-synch once the drag action is complete.  We may or may not have
                // changed lists when the drag is done, depending on what the user does with the tool
                //
                this.listBoxThatStartedToolDrag = this.lstTools;
            }

            // Select the tool underneath the mouse right away as the user is right-clicking on it.
            // Otherwise the tool context menu operates on some other item.
            //
            if ( e.Button == MouseButtons.Right )
            {
                // IndexFromPoint returns ListBox.NoMatches (-1) over empty space, which leaves the
                // selection unchanged.
                int index     = this.lstTools.IndexFromPoint(e.X, e.Y);

                if ( index > -1 && index < this.lstTools.Items.Count )
                {
                    this.lstTools.SelectedIndex = index;
                }
            }
        }

        #endregion // lstTools_MouseDown

        #region lstToolbars_MouseDown

        private void lstToolbars_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // We want make the toolbar underneath the mouse be selected as the user might be right-clicking on 
            // the toolbar in which case we want to operate on the toolbar underneath the mouse. 
            //
            if ( e.Button == MouseButtons.Right )
            {
                int index     = this.lstToolbars.IndexFromPoint(e.X, e.Y);

                if ( index > -1 && index < this.lstToolbars.Items.Count )
                {
                    this.lstToolbars.SelectedIndex = index;
                }
            }
        }

        #endregion // lstToolbars_MouseDown
        		
        #region lstCommands_SelectedIndexChanged

        private void lstCommands_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The description button works for either a selected command or a picked tool. Modify
            // Selection needs the picked tool.
            this.cmdCommandDescription.Enabled = this.lstCommands.SelectedIndex > -1 || this.selectedCustomizeTool != null;
         
            this.cmdModifySelection.Enabled = this.selectedCustomizeTool != null && ( this.designMode || this.lstCommands.SelectedIndex < 0 );

            // if we're not at design-time, then get rid of our tool when its listbox isn't selected
            //
            if ( false == this.designMode && this.lstCommands.SelectedIndex > -1 )
            {
                // At runtime, choosing a command discards the tool picked on the toolbars, so only
                // one selection source stays active.
                this.selectedCustomizeTool = null;
                this.selectedCustomizeToolPoint = Point.Empty;
                this.toolbarsManager.ToolBeingCustomized = null;
            }
        }

        #endregion // lstCommands_SelectedIndexChanged
				
        #region cmdImport_Click

        private void cmdImport_Click(object sender, System.EventArgs e)
        {
            this.contextMenuImport.Show(this.cmdImport, new Point(0, this.cmdImport.Height));

            // The popup menu designer is reset only when it exists.
            if ( this.popupMenuDesigner != null )
                this.popupMenuDesigner.Reset();
        }

        #endregion // cmdImport_Click

        #region Hooking Mouse Events on Dialog

        
        /// <summary>
        /// Mouse events are forwarded only while the manager holds capture for the dialog.
        /// Otherwise they are dropped.
        /// </summary>
        private void CustomizeDialog_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // forward the mousedown to the toolbars manager
            //
            if ( this.toolbarsManager.CustomizeDialogHasCapture )
                this.toolbarsManager.OnCustomizeDialogMouseDown( e );
        }

        private void CustomizeDialog_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // forward the mousemove to the toolbars manager
            //
            if ( this.toolbarsManager.CustomizeDialogHasCapture )
                this.toolbarsManager.OnCustomizeDialogMouseMove( e );
        }

        private void CustomizeDialog_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // forward the mouseup to the toolbars manager
            //
            if ( this.toolbarsManager.CustomizeDialogHasCapture )
                this.toolbarsManager.OnCustomizeDialogMouseUp( e );


            // If a tool was being dragged, re-synch the list box that started the drag.
            // 
            if ( null != this.listBoxThatStartedToolDrag )
            {
                // The handler of the list that started the drag is replayed after mouse-up to
                // refresh button states and tool notifications for whatever is now selected. The
                // field is then cleared, so a later mouse-up skips this block.
                if ( this.listBoxThatStartedToolDrag == this.lstCommands )
                    this.lstCommands_SelectedIndexChanged( this.lstCommands, System.EventArgs.Empty );
                else if ( this.listBoxThatStartedToolDrag == this.lstTools )
                    this.lstTools_SelectedIndexChanged( this.lstTools, System.EventArgs.Empty );
                            
                // reset the drag flag
                //
                this.listBoxThatStartedToolDrag = null;
            }
        }

        #endregion // Hooking Mouse Events on Dialog

        #region CustomizeDialog_Closed

        private void CustomizeDialog_Closed(object sender, System.EventArgs e)
        {
            // first save the settings to the registry
            //
            this.SaveSettingsToRegistry();

            // store and reset the selection modes of the listboxes
            //
            StoreListboxSelectionModes();

            // Selection modes are stored before they are reset.
            ResetListboxSelectionModes(true);
        }

        #endregion // CustomizeDialog_Closed
		
        #region txtCaption_Enter

        private void txtCaption_Enter(object sender, System.EventArgs e)
        {
            // With AcceptButton cleared while a field is edited, Enter reaches the field instead
            // of pressing Close. Leaving restores Close and commits the edit.
            this.AcceptButton               = null;
            this.activeEditType = ActiveEditType.Caption;
        }

        #endregion // txtCaption_Enter
				
        #region txtCaption_Leave

        private void txtCaption_Leave(object sender, System.EventArgs e)
        {
            this.AcceptButton               = this.cmdClose;
            this.UpdateSelectedToolCaption();
        }

        #endregion // txtCaption_Leave

        #region txtKey_Enter

        private void txtKey_Enter(object sender, System.EventArgs e)
        {
            this.AcceptButton               = null;
            this.activeEditType = ActiveEditType.Key;
        }

        #endregion // txtKey_Enter
				
        #region txtKey_Leave

        private void txtKey_Leave(object sender, System.EventArgs e)
        {
            this.AcceptButton               = this.cmdClose;
            this.UpdateSelectedToolKey();
        }

        #endregion // txtKey_Leave

        #region coShortcut_Enter

        private void coShortcut_Enter(object sender, System.EventArgs e)
        {
            this.activeEditType = ActiveEditType.Shortcut;
        }

        #endregion // coShortcut_Enter
				
        #region coShortcut_Leave

        private void coShortcut_Leave(object sender, System.EventArgs e)
        {
            this.UpdateSelectedToolShortcut( true );
        }

        #endregion // coShortcut_Leave

        #region coCategory_Enter

        private void coCategory_Enter(object sender, System.EventArgs e)
        {
			this.AcceptButton = null;
            this.activeEditType = ActiveEditType.Category;
        }

        #endregion // coCategory_Enter
		
        #region coCategory_Leave

        private void coCategory_Leave(object sender, System.EventArgs e)
        {
			this.AcceptButton = this.cmdClose;
            this.UpdateSelectedToolCategory( true );
        }

        #endregion // coCategory_Leave

        #region coCategory_SelectionChanged

        private void coCategory_SelectionChanged(object sender, System.EventArgs e)
        {
            // While ignoreCategoryComboIndexChanged is set, selection changes do not update the
            // tool.
            if ( this.ignoreCategoryComboIndexChanged )
                return;


            // The previous value is restored rather than cleared, so a nested call does not reset
            // the outer call's flag.
            bool origVal4 = this.isInCategorySelectionChanged;
            this.isInCategorySelectionChanged = true;
            
            try
            {
                this.UpdateSelectedToolCategory( false );
            }
            finally
            {
                this.isInCategorySelectionChanged = origVal4;
            }
        }

        #endregion // coCategory_SelectionChanged

        #region coCategory_KeyPress

        private void coCategory_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter commits the category immediately instead of waiting for the field to lose
            // focus.
            if ( e.KeyChar == '\r' )
            {
                this.UpdateSelectedToolCategory( false );
            }
        }

        #endregion // coCategory_KeyPress
				
        #region coShortcut_SelectionChanged

        private void coShortcut_SelectionChanged(object sender, System.EventArgs e)
        {
			this.UpdateSelectedToolShortcut( false );
        }

        #endregion // coShortcut_SelectionChanged

        #region tabProps_SelectedTabChanged

        private void tabProps_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // We need to update the selected tool.
            //
            if ( null != this.SelectedTool )
                lstTools_SelectedIndexChanged( this.lstTools, EventArgs.Empty );

            // Scroll to the top so the newly shown properties start at the first field.
            this.pnlBasicProps.AutoScrollPosition = new Point( 0, 0 );
        }
        				
        #endregion // tabProps_SelectedTabChanged
				
        #region tabMain_SelectedTabChanged

        private void tabMain_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            this.pnlBasicProps.AutoScrollPosition = new Point( 0, 0 );

            // Index 0 is the toolbars tab whichever tab was removed at load. Returning to it
            // reapplies button states and the property grid binding.
            if ( e.Tab.Index == 0 ) // Toolbars
                this.lstToolbars_SelectedIndexChanged( this.lstToolbars, EventArgs.Empty );
            else
                // Hide the lblInheritedToolbarWarning.
                // 
                this.lblInheritedToolbarWarning.Visible = false;



            // The popup menu designer tab is matched by key and refreshes its lists each time it
            // is selected.
            if ( "PopupMenuDesigner" == e.Tab.Key )
                this.popupMenuDesigner.RefreshLists();
        }
        
        #endregion // tabMain_SelectedTabChanged
				
        #region imageSelectionControl1_OnImageSelected

        private void imageSelectionControl1_OnImageSelected(object sender, System.EventArgs e)
        {
            // Images go to SharedProps. Control 1 sets the small image and control 2 the large
            // one.
            if ( this.SelectedTool != null )
                this.SelectedTool.SharedProps.AppearancesSmall.Appearance.Image = imageSelectionControl1.SelectedImage;
        }

        #endregion // imageSelectionControl1_OnImageSelected

        #region imageSelectionControl2_OnImageSelected

        private void imageSelectionControl2_OnImageSelected(object sender, System.EventArgs e)
        {
            if ( this.SelectedTool != null )
                this.SelectedTool.SharedProps.AppearancesLarge.Appearance.Image = imageSelectionControl2.SelectedImage;
        }

        #endregion // imageSelectionControl2_OnImageSelected
				
        #region CustomizeDialog_KeyPress

        private void CustomizeDialog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter commits whichever of caption, key or category has focus. Character 27 is
            // Escape, which only cancels a drag in progress.
            if ( e.KeyChar == '\r' )
            {
                if ( this.txtCaption.Focused )
                    this.UpdateSelectedToolCaption();
                else
                    if ( this.txtKey.Focused )
                        this.UpdateSelectedToolKey();
                    else
                        if ( this.coCategory.Focused )
                            this.UpdateSelectedToolCategory( false );
            }

            // figure out if the escape key should cancel the drag and drop
            //
            if ( e.KeyChar == 27 && this.toolbarsManager.ToolBeingDragged != null )
                this.toolbarsManager.DragToolCancelled();
        }

        #endregion // CustomizeDialog_KeyPress
		
		#region cmdLoadSave_Click

        private void cmdLoadSave_Click(object sender, System.EventArgs e)
        {
            // this dialog will directly call Reinitialize, so no need to do all the work here
            //
			CustomizeDialogLoadSave dlg = new CustomizeDialogLoadSave(this.toolbarsManager);

            // We only need to update the controls if the load actually resulted in a reinitialize.
            //
            int loadVersion = toolbarsManager.LoadVersion;
            
            this.ShowDialog(dlg);

            // LoadVersion is compared with the value taken before the dialog opened. If it is
            // unchanged, the controls are left as they are.
            if (loadVersion != toolbarsManager.LoadVersion)
                this.ReinitializeDialog();
			
			dlg.Dispose();
        }

		#endregion // cmdLoadSave_Click	
		
        #region mnuSortCommands_Click

        private void mnuSortCommands_Click(object sender, System.EventArgs e)
        {
            this.mnuSortCommands.Checked = !this.mnuSortCommands.Checked;
            // Turning Sorted off does not restore a ListBox's earlier order, so the list is
            // reloaded from the selected category.
            this.lstCommands.Sorted = this.mnuSortCommands.Checked;

            if ( false == this.mnuSortCommands.Checked )
                this.lstCategories_SelectedIndexChanged( lstCategories, System.EventArgs.Empty );
        }

        #endregion // mnuSortCommands_Click
    }

    #endregion // CustomizeDialog Class	
}
