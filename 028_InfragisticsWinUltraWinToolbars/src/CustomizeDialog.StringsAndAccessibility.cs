/*
 * Fills the customize dialog's captions, menu items, tab headers and tooltips from localized
 * resource strings. It then derives accessibility names from those captions and adds accessible
 * descriptions from their own resource keys, ending with the form itself. The caption assignments
 * must run before the accessibility block, because most accessible names are read back from the
 * Text values set just above them. Dispose detaches and releases what the dialog holds before
 * calling the base class. OnLoad configures the control styler before the Load event is raised,
 * then synchronizes child styling and shrinks two group boxes down to their headers.
 */
#region Using directives

using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics_Shared = Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region CustomizeDialog

    /// <summary>
    /// A customize dialog used by <see cref="UltraToolbarsManager"/>
    /// </summary>
    public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
	{
        #region Protected & Privates

		#region InitializeDialogStrings

		/// <summary>
		/// Each caption comes from SR.GetString with a fixed key, and tabs are looked up by key
		/// string, so a tab key renamed in the designer, or a resource key renamed in the string
		/// table, has to be changed here as well.
		/// </summary>
		private void InitializeDialogStrings()
		{
			// Tabs.
			//
			this.tabMain.Tabs["Toolbars"].Text = SR.GetString("CustomizeDialog_Toolbars");

			// Toolbars tab content: the list label, the toolbar command buttons and the load/save
			// button.
			this.label1.Text = SR.GetString("CustomizeDialog_ToolbarsList");
			this.cmdNewToolbar.Text = SR.GetString("CustomizeDialog_New");
			this.cmdResetToolbar.Text = SR.GetString("CustomizeDialog_ResetAmp");
			this.cmdRenameToolbar.Text = SR.GetString("CustomizeDialog_RenameAmp");
			this.cmdImport.Text = SR.GetString("CustomizeDialog_Import");
			this.cmdDeleteToolbar.Text = SR.GetString("CustomizeDialog_Delete");
			// One resource string serves three controls: the toolbar delete button, the toolbar
			// delete menu item and the tool delete button.
			this.mnuDeleteToolbar.Text = SR.GetString("CustomizeDialog_Delete");
			this.cmdDeleteTool.Text = SR.GetString("CustomizeDialog_Delete");
			this.cmdLoadSave.Text = SR.GetString("CustomizeDialog_LoadSave");
			// The load/save button's tooltip is attached through the toolTip1 component rather
			// than through a property on the button.
			this.toolTip1.SetToolTip(this.cmdLoadSave, SR.GetString("CustomizeDialog_LoadSave_ToolTip"));

			
            // Context menu items for toolbars use their own resource keys, separate from the
            // matching buttons' keys.
            this.mnuNewToolbar.Text = SR.GetString("CustomizeDialog_NewToolbar");
            this.mnuRenameToolbar.Text = SR.GetString("CustomizeDialog_Rename");
            this.mnuResetToolbar.Text = SR.GetString("CustomizeDialog_ResetMidAmp");
			
			// Tabs.
			//
			this.tabMain.Tabs["Commands"].Text = SR.GetString("CustomizeDialog_Commands");

            // Commands tab content: the sort menu item, the selected-command label and the buttons
            // that act on the selection.
            this.mnuSortCommands.Text = SR.GetString("CustomizeDialog_SortCommands");
			this.lblSelectedCommand.Text = SR.GetString("CustomizeDialog_SelectedCommand");
			this.cmdModifySelection.Text = SR.GetString("CustomizeDialog_ModifySelection");
			this.cmdCommandDescription.Text = SR.GetString("CustomizeDialog_Description");
			this.cmdRearrangeCommands.Text = SR.GetString("CustomizeDialog_RearrangeCommands");

			// The captions for the commands list and categories list are set on plainly named
			// labels, so the key is the only hint to which list each one belongs.
			this.label3.Text = SR.GetString("CustomizeDialog_CommandsEndAmp");
			this.label2.Text = SR.GetString("CustomizeDialog_CategoriesMidAmp");


			// Tabs.
			//
			this.tabMain.Tabs["Tools"].Text = SR.GetString("CustomizeDialog_Tools");

			// The nested property tabs are looked up by keys containing a space, such as "Basic
			// Props", which must match the tab keys exactly.
			this.tabProps.Tabs["Basic Props"].Text = SR.GetString("CustomizeDialog_BasicProps");
			this.opSmallImages.Text = SR.GetString("CustomizeDialog_SmallImage");
			this.opLargeImages.Text = SR.GetString("CustomizeDialog_LargeImage");
			this.chEnabled.Text = SR.GetString("CustomizeDialog_Enabled");
			this.label10.Text = SR.GetString("CustomizeDialog_Caption");
			this.lblImage.Text = SR.GetString("CustomizeDialog_Image");
			this.lblCaption.Text = SR.GetString("CustomizeDialog_CaptionCategoryKey");
			this.lblUniqueToolProps.Text = SR.GetString("CustomizeDialog_QuestionProperties");
			this.label13.Text = SR.GetString("CustomizeDialog_Key");
			this.label11.Text = SR.GetString("CustomizeDialog_Category");
			this.lblEnabledVisible.Text = SR.GetString("CustomizeDialog_EnabledVisible");
			this.label14.Text = SR.GetString("CustomizeDialog_Shortcut");
			this.chVisible.Text = SR.GetString("CustomizeDialog_Visible");

			// The second property tab shows all properties through the pgTools grid, whose Text is
			// set just below.
			this.tabProps.Tabs["All Props"].Text = SR.GetString("CustomizeDialog_AllProps");
			
			this.pgTools.Text = SR.GetString("CustomizeDialog_PgTools");

            // Tool context menu: new, copy, delete and alphabetical sort.
            this.mnuNewTool.Text = SR.GetString("CustomizeDialog_NewTool");
            this.mnuCopyTool.Text = SR.GetString("CustomizeDialog_CreateCopyOfTool");    
			this.mnuDeleteTool.Text = SR.GetString("CustomizeDialog_DeleteTool");
			this.mnuSortTools.Text = SR.GetString("CustomizeDialog_SortToolsAlphabetically");
			

			// The tool list's category label and the new-tool button.
			this.label8.Text = SR.GetString("CustomizeDialog_ToolsByCategory");
			this.cmdNewTool.Text = SR.GetString("CustomizeDialog_NewBeginAmp");



			

			// Tabs
			//
			this.tabMain.Tabs["Options"].Text = SR.GetString("CustomizeDialog_Options");

			// Options tab content: fade delay, menu animations, icon sizes, personalized menus and
			// screen tip settings.
			this.lblFloatingToolbarFadeDelay.Text = SR.GetString("CustomizeDialog_FloatingToolbarFadeDelay");
			this.label7.Text = SR.GetString("CustomizeDialog_MenuAnimations");
			this.chLargeIconsOnMenus.Text = SR.GetString("CustomizeDialog_LargeIconsOnMenus");
			this.grpOther.Text = SR.GetString("CustomizeDialog_Other");
			this.grpPersonalized.Text = SR.GetString("CustomizeDialog_PersonalizedMenusAndToolbars");
			this.cmdResetUsageData.Text = SR.GetString("CustomizeDialog_ResetMyUsageData");
			this.chAlwaysShowFullMenus.Text = SR.GetString("CustomizeDialog_AlwaysShowFullMenus");
			this.chShowFullMenusAfterShortDelay.Text = SR.GetString("CustomizeDialog_ShowFullMenusAfterAShortDelay");
			this.chFontNamesInFont.Text = SR.GetString("CustomizeDialog_ListFontNamesInTheirFont");
			this.chShowToolTips.Text = SR.GetString("CustomizeDialog_ShowScreenTipsOnToolbars");
			this.chShowShortcutKeys.Text = SR.GetString("CustomizeDialog_ShowShortcutKeysInScreenTips");
			this.chLargeIconsOnToolbars.Text = SR.GetString("CustomizeDialog_LargeIconsOnToolbars");
			this.lblMilliseconds.Text = SR.GetString("CustomizeDialog_Milliseconds");

			// The Close and Keyboard buttons sit outside the tab pages.
			this.cmdClose.Text = SR.GetString("CustomizeDialog_CloseNoAmp");
			this.cmdKeyboard.Text = SR.GetString("CustomizeDialog_KeyboardBeginAmp");


            // Import menu items, reached from the import command set earlier.
            this.mnuImportMenus.Text = SR.GetString("CustomizeDialog_ImportMenusFromForm");
            this.mnuImportToolbars.Text = SR.GetString("CustomizeDialog_ImportToolbarsFromForm");


			// The form title is set here, and the Form Accessibility block later copies it into
			// AccessibleName, so this line must run first.
			this.Text = SR.GetString("CustomizeDialog_CustomizeMain");


			// Warning labels shown when inherited tools or toolbars cannot be modified.
			this.lblInheritedToolWarning.Text = SR.GetString("CustomizeDialog_CantModifyInheritedToolProperties");
			this.lblInheritedToolbarWarning.Text = SR.GetString("CustomizeDialog_CantModifyInheritedToolbarProperties");

            // These tooltip keys start with "CustomizeDlgTooltip" rather than "CustomizeDialog_",
            // so each must be looked up under that exact prefix.
            this.toolTip1.SetToolTip(this.cmdDeleteTool, SR.GetString("CustomizeDlgTooltipDeleteTool"));
            this.toolTip1.SetToolTip(this.cmdNewTool, SR.GetString("CustomizeDlgTooltipCreateNewTool"));

            #region Accessibility

            // Accessibility Tabs.
            //
            this.tabMain.Tabs["Toolbars"].AccessibilityObject.Name = this.tabMain.Tabs["Toolbars"].Text;

            // Accessibility Buttons.
            //
            this.cmdNewToolbar.AccessibleName = this.cmdNewToolbar.Text;
            // The accessible name copies the localized caption set above, so it follows the UI
            // language, while the longer description comes from its own resource key.
            this.cmdNewToolbar.AccessibleDescription = SR.GetString("CustomizeDialog_New_Toolbar_AccessibleDescription");

            // Accessibility Buttons.
            //
            this.cmdResetToolbar.AccessibleName = this.cmdResetToolbar.Text;
            this.cmdResetToolbar.AccessibleDescription = SR.GetString("CustomizeDialog_Reset_Toolbar_AccessibleDescription");

            // Accessibility Buttons.
            //
            this.cmdRenameToolbar.AccessibleName = this.cmdRenameToolbar.Text;
            this.cmdRenameToolbar.AccessibleDescription = SR.GetString("CustomizeDialog_Rename_Toolbar_AccessibleDescription");

            // Accessibility Buttons.
            //
            this.cmdDeleteToolbar.AccessibleName = this.cmdDeleteToolbar.Text;
            this.cmdDeleteToolbar.AccessibleDescription = SR.GetString("CustomizeDialog_Delete_Toolbar_AccessibleDescription");

            // Accessibility Buttons.
            //
            this.cmdDeleteTool.AccessibleName = this.cmdDeleteTool.Text;
            this.cmdDeleteTool.AccessibleDescription = SR.GetString("CustomizeDialog_Delete_Tool_AccessibleDescription");

            // Accessibility Tabs.
            //
            this.tabMain.Tabs["Commands"].AccessibilityObject.Name = this.tabMain.Tabs["Commands"].Text;

            // Accessibility Buttons.
            //
            this.cmdModifySelection.AccessibleName = this.cmdModifySelection.Text;
            // Commands tab buttons follow the same pattern: name from Text, description from a
            // separate key.
            this.cmdModifySelection.AccessibleDescription = SR.GetString("CustomizeDialog_ModifySelection_AccessibleDescription");

            // Accessibility Buttons.
            //
            this.cmdRearrangeCommands.AccessibleName = this.cmdRearrangeCommands.Text;
            this.cmdRearrangeCommands.AccessibleDescription = SR.GetString("CustomizeDialog_RearrangeCommands_AccessibleDescription");

            // Accessibility Tabs.
            //
            this.tabMain.Tabs["Options"].AccessibilityObject.Name = this.tabMain.Tabs["Options"].Text;

            // Accessibility Editors.
            //
            this.spinFloatingToolbarFadeDelay.AccessibleName = this.lblFloatingToolbarFadeDelay.Text;
            // The spin editor has no caption of its own, so its accessible name is taken from the
            // fade delay label that sits beside it.
            this.spinFloatingToolbarFadeDelay.AccessibleDescription = SR.GetString("CustomizeDialog_FloatingToolbarFadeDelay_AccessibleDescription");

            // Accessibility Checks.
            //
            this.chLargeIconsOnMenus.AccessibleName = this.chLargeIconsOnMenus.Text;
            // Each option check box repeats its visible text as its name and adds a description
            // from a key ending in _AccessibleDescription.
            this.chLargeIconsOnMenus.AccessibleDescription = SR.GetString("CustomizeDialog_LargeIconsOnMenus_AccessibleDescription");

            // Accessibility Buttons.
            //
            this.cmdResetUsageData.AccessibleName = this.cmdResetUsageData.Text;
            this.cmdResetUsageData.AccessibleDescription = SR.GetString("CustomizeDialog_ResetMyUsageData_AccessibleDescription");

            // Accessibility Checks.
            //
            this.chAlwaysShowFullMenus.AccessibleName = this.chAlwaysShowFullMenus.Text;
            this.chAlwaysShowFullMenus.AccessibleDescription = SR.GetString("CustomizeDialog_AlwaysShowFullMenus_AccessibleDescription");

            // Accessibility Checks.
            //
            this.chShowFullMenusAfterShortDelay.AccessibleName = this.chShowFullMenusAfterShortDelay.Text;
            this.chShowFullMenusAfterShortDelay.AccessibleDescription = SR.GetString("CustomizeDialog_ShowFullMenusAfterAShortDelay_AccessibleDescription");

            // Accessibility Checks.
            //
            this.chFontNamesInFont.AccessibleName = this.chFontNamesInFont.Text;
            this.chFontNamesInFont.AccessibleDescription = SR.GetString("CustomizeDialog_ListFontNamesInTheirFont_AccessibleDescription");

            // Accessibility Checks.
            //
            this.chShowToolTips.AccessibleName = this.chShowToolTips.Text;
            this.chShowToolTips.AccessibleDescription = SR.GetString("CustomizeDialog_ShowScreenTipsOnToolbars_AccessibleDescription");

            // Accessibility Checks.
            //
            this.chShowShortcutKeys.AccessibleName = this.chShowShortcutKeys.Text;
            this.chShowShortcutKeys.AccessibleDescription = SR.GetString("CustomizeDialog_ShowShortcutKeysInScreenTips_AccessibleDescription");

            // Accessibility Checks.
            //
            this.chLargeIconsOnToolbars.AccessibleName = this.chLargeIconsOnToolbars.Text;
            this.chLargeIconsOnToolbars.AccessibleDescription = SR.GetString("CustomizeDialog_LargeIconsOnToolbars_AccessibleDescription");

            // Accessibility Combos.
            //
            this.coMenuAnimations.AccessibleName = this.label7.Text;
            // As with the spin editor, the animations combo borrows its accessible name from the
            // neighbouring label7 caption.
            this.coMenuAnimations.AccessibleDescription = SR.GetString("CustomizeDialog_MenuAnimations_AccessibleDescription");

            // Accessibility Buttons.
            //
            this.cmdClose.AccessibleName = this.cmdClose.Text;

            // Accessibility Buttons.
            //
            this.cmdKeyboard.AccessibleName = this.cmdKeyboard.Text;
            // cmdClose above gets only a name, while the Keyboard button gets both a name and a
            // description.
            this.cmdKeyboard.AccessibleDescription = SR.GetString("CustomizeDialog_KeyboardBeginAmp_AccessibleDescription");

            #endregion // Accessibility

            #region Form Accessibility

            // Reuses the title assigned earlier in this method, so screen readers announce the
            // localized dialog title.
            this.AccessibleName = this.Text;
            this.AccessibleDescription = SR.GetString("CustomizeDialog_CustomizeMain_AccessibleDescription");

            #endregion // Form Accessibility
        }

		#endregion // InitializeDialogStrings

		#region Dispose

		/// <summary>
		/// Disposes of the components used by the object.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only on an explicit Dispose; on the finalizer path control
			// passes straight to the base class.
			if ( disposing )
			{
				// Called first, before the toolbar grid and the tool customizer are torn down.
				this.OnToolDeselected( );

				// The toolbar's SubObjectPropChanged event holds a delegate to this dialog, so the
				// handler is removed before the grid is cleared, leaving the toolbar with no
				// reference back to the dialog.
				if ( null != this.pgToolbars.SelectedObject )
				{
					(this.pgToolbars.SelectedObject as UltraToolbar).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.pgToolbars.SelectedObject = null;
				}

				// The customizer is disposed and the field nulled, so a later Dispose call skips
				// this block.
				if ( null != this.toolCustomizer )
				{
					this.toolCustomizer.Dispose( );
					this.toolCustomizer = null;
				}

				// The tool list's Resize handler is removed only when designMode is set.
				if ( this.designMode )
					this.lstTools.Resize -= new EventHandler( this.OnToolListResized );
			}

			// Always reached, so the base form releases its components on both the disposing and
			// the finalizer paths.
			base.Dispose( disposing );
		}

		#endregion // Dispose

        #endregion // Protected & Privates

        #region OnLoad

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e)
        {
            #region Visual Style Support

            // The styler's settings are assigned before base.OnLoad raises the Load event, so
            // handlers of that event already see the chosen style set and library.
            this.inboxControlStyler1.ApplyAppStyling = this.useAppStyling ? Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Yes : Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.No;
            this.inboxControlStyler1.DefaultStyleSetName = this.styleSetName;
            this.inboxControlStyler1.DefaultStyleLibraryName = this.styleLibraryName;

            // Raises Load; the styling and sizing steps below run after any Load handlers have
            // finished.
            base.OnLoad(e);

            // Pushes the app-styling flag, style set and library to every child control after
            // load, so controls created during Load are included.
            Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.useAppStyling, this.StyleSetName, true, this.styleLibraryName);

            // Size the group boxes to their headers only.
            //
            Infragistics.Win.Misc.GroupBoxHeaderUIElement headerElementOther = 
				this.grpOther.UIElement.GetDescendant( typeof( Infragistics.Win.Misc.GroupBoxHeaderUIElement ) ) as Infragistics.Win.Misc.GroupBoxHeaderUIElement;
            
			// If the header element is not found in the group box's element tree, the group keeps
			// its designed height. Otherwise its height becomes the header rectangle's height, so
			// only the header line shows.
			if ( headerElementOther != null )
				this.grpOther.Height = headerElementOther.Rect.Height;
            
			// Same header-only sizing for the personalized menus group.
			Infragistics.Win.Misc.GroupBoxHeaderUIElement headerElementPersonalized = 
				this.grpPersonalized.UIElement.GetDescendant( typeof( Infragistics.Win.Misc.GroupBoxHeaderUIElement ) ) as Infragistics.Win.Misc.GroupBoxHeaderUIElement;
            
			if ( headerElementPersonalized != null )
				this.grpPersonalized.Height = headerElementPersonalized.Rect.Height;
            #endregion // Visual Style Support
        }
        #endregion //OnLoad
    }

    #endregion // CustomizeDialog
}
