namespace Infragistics.Win.UltraWinToolbars
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Configuration;
	using System.Drawing;
	using System.Diagnostics;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using Infragistics.Win;
	using Infragistics.Win.Notifications;
	using Infragistics.Win.UltraWinToolbars.Design;
	using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

	#endregion // Using directives

	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, 
		IUltraLicensedComponent, 
		ISupportInitialize,
		IToolsCollectionOwner,
		IExtenderProvider,
		IMessageFilter,
		IImageListProvider,
		IPopupItemProvider,
		IToolbarsManager,
		ICodeDomSerializableEX,
		ICodeDomSerializable,
		IValidatorClient,
		IPersistComponentSettings,
		IHandleUserPreferenceChanged,
		INotificationBadgeSettingsOwner
	{
		#region Tooltip Support

		/// <summary>
		/// Displays a tooltip for the specified point using the specified text.
		/// </summary>
		/// <param name="toolTipText">Text to display in the toolTip</param>
		/// <param name="toolTipTitle">Optional title to display in the toolTip</param>
		/// <param name="toolTipTextFormatted">Tags formatted text that is displayed sometimes instead of <paramref name="toolTipText"/> depending on the setting of <see cref="ToolTipDisplayStyle"/>.</param>
		/// <param name="shortCutString">Shortcut text to display in the tooltip.</param>
		/// <param name="suppressShortcuts">If true, shortcuts are not added to the tooltip.</param>
		/// <param name="exclusionRect">Area to be avoided when displaying tooltip.</param>
		/// <param name="point">Screen location for the tooltip to appear.</param>
		/// <returns>Returns true if tooltip was displayed.</returns>
		internal virtual bool DisplayToolTipHelper( string toolTipText, string toolTipTitle, string toolTipTextFormatted, string shortCutString, bool suppressShortcuts, Rectangle exclusionRect, Point point )
		{
			if (this.IsDesignMode)
				return false;

			// The control may also be disposed, hence we should also check for IsDisposed
			//
			if (this.IsDisposed)
				return false;

			// Don't display a ToolTip if we are processing gestures.
			if (this.GestureInProgress)
				return false;

			// If an editor is embedded then we cannot hot track while in edit mode which can lead to 
			// the same tool having the mouse over it as well its editor so don't display the tooltip.
			if (ToolBeingEdited != null && !CanHotTrackWhileInEditMode)
				return false;

			// If the tooltip property is set to none, don't show the tooltip.
            if ( ToolTipDisplayStyle == ToolTipDisplayStyle.None )
                return false;

			bool isFormatted = false;
			string toolTipTextUsed = toolTipText;

            // Formatted text replaces the plain text only in Native display style, and only when
            // it is non-empty. Otherwise the plain text is used, even if formatted text was
            // supplied.
            if (this.ToolTipDisplayStyle == ToolTipDisplayStyle.Native &&
                null != toolTipTextFormatted && toolTipTextFormatted.Length > 0)
            {
                isFormatted = true;
                toolTipTextUsed = toolTipTextFormatted;
            }

			// If there isn't anything to display don't bother further.
            if (null == toolTipTextUsed || toolTipTextUsed.Length == 0)
            {
                // A tip with no text is still shown when it has a title, so both must be empty to
                // skip it.
                if (null == toolTipTitle || toolTipTitle.Length == 0)
                    return false;
            }

            // Stops the pending display-mode delay timer so it cannot fire while this tip is being
            // set up.
            if (null != toolTipDisplayModeDelayTimer)
                this.toolTipDisplayModeDelayTimer.Enabled = false;

            bool ttTitlePresent = null != toolTipTitle && toolTipTitle.Length > 0;

			// if the shortcut should be displayed, append the shortcut to the tooltip
            bool showShortcuts = this.ShowShortcutsInToolTips && null != shortCutString && shortCutString.Length > 0 && false == suppressShortcuts;
            if (showShortcuts)
            {
                // When the tip is formatted or has a title, the shortcut goes on the title so the
                // formatted tags in the body are left untouched. For example, title "Save" and
                // shortcut "Ctrl+S" give the title "Save (Ctrl+S)".
                if (isFormatted || ttTitlePresent)
                {
                    toolTipTitle = string.Format("{0} ({1})", toolTipTitle, shortCutString);
                }
                else
                {
                    // With no title and plain text, the shortcut is appended to the body instead.
                    // For example, "Paste" and "Ctrl+V" give "Paste (Ctrl+V)".
                    toolTipTextUsed = string.Format("{0} ({1})", toolTipTextUsed, shortCutString);
                }
            }
			
			// initialize the tooltip appearance properties
            InitializeToolTip(toolTipTextUsed, toolTipTitle, isFormatted);

			// show the tooltip
			//
			if (exclusionRect.IsEmpty)
			{
				// With no exclusion area, the tip is placed at the point and honours right-aligned
				// menus. The other overload is used when an area must be avoided.
				this.ToolTip.Show(point, 0, true, true, true, Rectangle.Empty, false, false, this.RightAlignedMenusResolved);
			}
			else
			{
				this.ToolTip.Show(point, 0, true, true, true, exclusionRect,  false, true);
			}

			return true;
		}

        /// <summary>
        /// Initializes the ToolTip using the specified strings.
        /// </summary>
        /// <param name="toolTipText">Text of the tooltip.</param>
        /// <param name="toolTipTitle">Title of the tooltip.</param>
        /// <param name="isFormatted">Determines whether the tooltip uses formatted tags.</param>
        internal void InitializeToolTip(string toolTipText, string toolTipTitle, bool isFormatted)
        {
            if (isFormatted == false)
            {
                string tipNoWhitespace = toolTipText == null ? string.Empty : toolTipText.Trim();                    
                // A tip counts as one word when its trimmed text has no inner space and the raw
                // text has no trailing space. A null text also counts as one word here, because it
                // trims to empty.
                if ( tipNoWhitespace.IndexOf( " " ) < 0 && (toolTipText == null || toolTipText.EndsWith( " " ) == false) )
                    // The extra margin fixes the issue where italic style was cutting off
                    // the last letter of one-word tooltips.
                    this.ToolTip.RightMargin = 1;
                else if ( IsClearTypeEnabled() )
                    this.ToolTip.RightMargin = 5;
                else
                    this.ToolTip.RightMargin = 0;
            }
            else
                this.ToolTip.RightMargin = 0;

            // Formatted tips always get a zero right margin. Otherwise the style only picks the
            // tooltip look and border, and any style not listed falls back to the Standard look
            // with a single border.
            switch (this.StyleResolved)
            {
                case ToolbarStyle.Office2007:
                case ToolbarStyle.WindowsVista:
                case ToolbarStyle.ScenicRibbon:
                case ToolbarStyle.Office2010:
                    this.ToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
                    this.ToolTip.BorderStyle = ToolTipBorderStyle.None;
                    break;
                case ToolbarStyle.Default:
                case ToolbarStyle.Office2000:
                case ToolbarStyle.Office2003:
                case ToolbarStyle.VisualStudio2005:
                case ToolbarStyle.OfficeXP:
                    this.ToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
                    this.ToolTip.BorderStyle = ToolTipBorderStyle.FixedSingle;
                    break;
                case ToolbarStyle.Office2013:
                    this.ToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2013;
                    this.ToolTip.BorderStyle = ToolTipBorderStyle.Solid;
                    break;
                default:
                    this.ToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
                    this.ToolTip.BorderStyle = ToolTipBorderStyle.FixedSingle;
                    break;
            }

            this.ToolTip.ToolTipTitle = toolTipTitle;
            this.ToolTip.ToolTipText = toolTipText;
            this.ToolTip.ToolTipTextStyle = isFormatted ? ToolTipTextStyle.Formatted : ToolTipTextStyle.Plain;
            // Zero delays, because the timing of when the tip appears is handled by the caller of
            // DisplayToolTipHelper.
            this.ToolTip.InitialDelay = 0;
            this.ToolTip.AutoPopDelay = 0;

            // Don't want the ToolTip to inherit the font of the manager
            // or the font of any of its children.  Instead use the MenuFont.
            //
            this.ToolTip.Font = SystemFonts.MenuFont;

            // Protect against the form lookup failing if there is no native window
            // associated with the control.
            //
            try
            {
                // Set the Form of the DockWithinContainer as the Owner of the tool tip, so it will float over the form
                this.ToolTip.Owner = FindFormHelper(this.DockWithinContainer);
            }
            catch
            {
            }
        }

		/// <summary>
		/// Determines if the ClearType has been enabled.
		/// </summary>
		internal static bool IsClearTypeEnabled() 
		{
            try
            {
                // Reading FontSmoothingType can throw NotSupportedException on some systems, which
                // is why it is wrapped.
                return SystemInformation.FontSmoothingType == 2;
            }
            catch (NotSupportedException)
            {
                // Since we can't read the font smoothing type
                // declare cleartype as off (this will impact the margin but
                // that is better than throwing an exception)
                //
                return false;
            }
		}
	
        #endregion // Tooltip Support

        #region IToolbarsManager implementation

		// this method is for internal purposes only
		//
		internal void DockAreaInitialized(UltraToolbarsDockArea dockArea)
		{
			// Floating dock areas are not stored in the four-slot array, so they are ignored here.
			// Indexing by their position could fall outside the array.
			if (dockArea.DockedPosition == DockedPosition.Floating)
				return;

			// store the newly intitialized dock area
			//
			dockAreas[(int)dockArea.DockedPosition] = dockArea;

			// While the manager is initializing, toolbars are not added yet, so they are not
			// placed before all settings are loaded.
			if (this.Initializing == false)
				this.AddToolbarsToDockArea(dockArea.DockedPosition);
		}

		internal void DragToolCancelled()
		{
			// Ends the drag as cancelled only when a drag is really in progress. Otherwise
			// OnDragToolEnd would run with no drag state.
			if (null != this.toolBeingDragged && this.toolDragPointInfo != null)
			{
				this.ToolDragPointInfo.DragCancelled = true;
				this.OnDragToolEnd();
			}
		}

		internal static void DrawToolDragInsertionPoint(bool drawVerticalInsertionPoint, bool drawAtFarEnd, Infragistics.Win.UIElement element, ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			Rectangle rect = element.Rect;

			Point[] p1;
			Point[] p2;

			// A vertical mark is a 2-pixel line 3 pixels in from the left edge, with small
			// horizontal serifs drawn at its top and bottom ends.
			if (drawVerticalInsertionPoint)
			{
				p1 = new Point[]
					{ 
						new Point( rect.Left + 3, rect.Top),
						new Point( rect.Left + 3, rect.Bottom)
					};

				p2 = new Point[]
					{ 
						new Point( rect.Left,	rect.Top), 
						new Point( rect.Left + 5, rect.Top), 
						new Point( rect.Left + 1, rect.Top + 1), 
						new Point( rect.Left + 4, rect.Top + 1),
						new Point( rect.Left, rect.Bottom - 1), 
						new Point( rect.Left + 5, rect.Bottom - 1), 
						new Point( rect.Left + 1, rect.Bottom - 2), 
						new Point( rect.Left + 4, rect.Bottom - 2)
					};

				// Offsets by Width - 6 so the 6-pixel-wide mark sits against the right edge. For
				// example, with Width 40, Left 0 the line moves from x=3 to x=37.
				if (drawAtFarEnd)
				{

					for (int i = 0; i < 2; i++)
						p1[i].Offset(rect.Width - 6, 0);

					for (int i = 0; i < 8; i++)
						p2[i].Offset(rect.Width - 6, 0);
				}
			}
			else
			{
				p1 = new Point[]
					{ 
						new Point( rect.Left, rect.Top + 3),
						new Point( rect.Right, rect.Top + 3)
					};

				// A horizontal mark mirrors the vertical one: a line 3 pixels below the top, with
				// serifs at both the left and right ends.
				p2 = new Point[]
					{ 
						new Point( rect.Left,	rect.Top), 
						new Point( rect.Left, rect.Top + 5), 
						new Point( rect.Left + 1, rect.Top + 1), 
						new Point( rect.Left + 1, rect.Top + 4),
						new Point( rect.Right - 1, rect.Top), 
						new Point( rect.Right - 1, rect.Top + 5), 
						new Point( rect.Right - 2, rect.Top + 1), 
						new Point( rect.Right - 2, rect.Top + 4)
					};

				if (drawAtFarEnd)
				{
					for (int i = 0; i < 2; i++)
						p1[i].Offset(0, rect.Height - 6);

					for (int i = 0; i < 8; i++)
						p2[i].Offset(0, rect.Height - 6);
				}
			}

            Pen pen = Utilities.CreatePen(SystemColors.ControlText, 2);
			drawParams.Graphics.DrawLine(pen, p1[0], p1[1]);
			pen.Dispose();

			// p2 holds four pairs of start and end points, so the loop steps by 2 and draws four
			// short serif lines.
			for (int i = 0; i < 8; i += 2)
			{
				drawParams.Graphics.DrawLine(SystemPens.ControlText, p2[i], p2[i+1]);
			}
		}

		internal void DrawToolSelectionRect(Infragistics.Win.UIElement element, ref Infragistics.Win.UIElementDrawParams drawParams, ToolBase associatedTool)
		{
			Rectangle rect = element.Rect;
			// Shrinks the rectangle by one pixel on each side so the 2-pixel pen stays inside the
			// element's bounds.
			rect.Inflate(-1, -1);

			// While an insertion mark is shown for this tool, the selection frame is not drawn.
			if (this.ShouldDisplayInsertionPoint(associatedTool, element))
				return;

			this.DrawToolSelectionRect(rect, ref drawParams);
		}

		internal void DrawToolSelectionRect(Rectangle rect, ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			// No frame is drawn while a tool is being resized.
			if (this.toolBeingResized == null)
			{
				Pen pen = Utilities.CreatePen(SystemColors.ControlText, 2);
				drawParams.Graphics.DrawRectangle(pen, rect);
				pen.Dispose();
			}
		}

		internal void EnsureComponentIsSelectedInDesigner()
		{
			ISelectionService iss = this.GetService( typeof( ISelectionService ) ) as ISelectionService;

			if (iss != null)
			{
				if (iss.PrimarySelection != this)
					iss.SetSelectedComponents(new object[] { this }, SelectionTypes.Replace);
			}
		}

		internal void EnterCustomizeMode(IToolbarCustomizer dlg)
		{
			this.customizeDialog = dlg;
			this.customizing = true;
            this.RefreshStatusBar();

            // Layout is suspended while every dock area switches on its placeholders, so the
            // toolbars are laid out once, after all of them have changed.
            this.DockWithinContainer.SuspendLayout();

            // For performance reasons when entering customize mode turn on the placeholders 
            // in each dockarea first and then dirty the elements.
            // Otherwise we completely regenerate each toolbar's elements twice
            for (int i = 0; i < 4; i++)
                if (this.dockAreas[i] != null)
                    this.dockAreas[i].OnBeginCustomizing();

			// Floating windows get placeholders only when the dialog asks for them.
			// ExitCustomizeMode checks the same condition, so begin and end stay paired.
			foreach ( FloatingToolbarWindowBase floatingToolbarWindow in this.FloatingWindows )
			{
				if ( dlg.ShouldDisplayNewToolPlaceHolder( floatingToolbarWindow.Toolbar ) )
					floatingToolbarWindow.DockArea.OnBeginCustomizing();
			}

            this.DockWithinContainer.ResumeLayout(true);
            this.DockWithinContainer.PerformLayout();

            this.NotifyCustomizeModeChange();

            this.toolOwnerWithCapture = null;

			// We need to clear this, we will get the new one by moving the mouse over the toolbar(s) 
			// being customized
			//
			this.InternalSetActiveTool(null, true, true);

			// These handlers are added here and removed in ExitCustomizeMode. Entering twice
			// without exiting would attach them twice.
			Infragistics.Win.DropDownManager.ActivationChanged += new Infragistics.Win.DropDownManager.ActivationChangedEventHandler(this.OnActivationChanged);

			this.MouseHook += new MouseHookEventHandler( this.OnMouseHookMessageReceived );

            // This is raised after ResumeLayout so the toolbars don't try to position themselves
            // while layout is suspended.
            dlg.OnEnterCustomizeMode(this);
		}

		internal bool ExitEditMode()
		{
			// Make sure that no tool is in edit mode, e.g. before a dialog is opened.
			// The active tool exits edit mode without cancelling its changes.

			ToolBase tool = this.ActiveTool;
			if (tool != null)
			{
				if (tool.IsToolInEditMode)
				{
					// Exits edit mode without cancelling, so the edits are kept. Returns false
					// when the tool refuses to leave edit mode, for example when its value does
					// not validate.
					if (false == tool.ExitEditMode(false, false))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Terminates Customize mode.
		/// </summary>
		internal void ExitCustomizeMode(IToolbarCustomizer dlg)
		{
			// Use a member variable to point to dialog since 
			// we will null out the customizeDialog at the beginning
			// of this method
			//
			this.customizeDialogBeingExited = dlg;

			// Wrap in try/finally so this variable is reset correctly 
			try
			{
				Infragistics.Win.DropDownManager.ActivationChanged -= new Infragistics.Win.DropDownManager.ActivationChangedEventHandler(this.OnActivationChanged);

				this.MouseHook -= new MouseHookEventHandler( this.OnMouseHookMessageReceived );

				// Trigger lost capture to ensure that the customize button is released and the load 
				// dialog isn't still considered being dragged.
				//
				if (this.customizeDialogHasCapture)
					this.SetCustomizeDialogCapture(false);
			
				// Customize state is cleared before the dock areas end customizing, so they lay
				// out as non-customizing.
				this.customizing = false;				
				this.toolBeingCustomized = null;
				this.menuItemBeingCustomized = null;

				this.customizeDialog = null;

                if (this.DockWithinContainer != null)
                {
                    this.DockWithinContainer.SuspendLayout();
                }

                for (int i = 0; i < 4; i++)
                    if (this.dockAreas[i] != null)
                        this.dockAreas[i].OnEndCustomizing();

				foreach ( FloatingToolbarWindowBase floatingToolbarWindow in this.FloatingWindows )
				{					
					// Uses the same condition as EnterCustomizeMode, so only the windows that
					// began customizing are ended here.
					if (this.customizeDialogBeingExited.ShouldDisplayNewToolPlaceHolder( floatingToolbarWindow.Toolbar ) )
						floatingToolbarWindow.DockArea.OnEndCustomizing();
				}

                if (this.DockWithinContainer != null)
                {
                    this.DockWithinContainer.ResumeLayout(true);
                    this.DockWithinContainer.PerformLayout();
                }

                this.NotifyCustomizeModeChange();

				//  Close the toolbar drop downs after the dialog was closed (above)
				//
				this.CloseAllOpenToolbarSubmenus();

				// In design mode the 2010 application menu may have been opened during
				// customizing, so it is closed here.
				if (this.IsDesignMode && this.ribbon.HasApplicationMenu2010)
				{
					ApplicationMenu2010 applicationMenu = this.ribbon.ApplicationMenu2010;

					if (applicationMenu.IsOpen)
						applicationMenu.CloseDropDown();
				}

                DirtyChildElements();

                this.RefreshStatusBar();

				this.customizeDialogBeingExited.OnExitCustomizeMode();
			}
			finally
			{
				this.customizeDialogBeingExited = null;
			}
		}

		/// <summary>
		/// Causes manager to release capture and perform some cleanup when no ToolOwner has capture.
		/// </summary>
		internal void ExitHotkeyMode()
		{
			this.ExitHotkeyMode(true);
		}

		/// <summary>
		/// Causes manager to release capture and perform some cleanup when no ToolOwner has capture.
		/// </summary>
		private void ExitHotkeyMode(bool clearActiveTool)
		{
			// Repeated calls after the first are no-ops until hotkey mode is entered again.
			if (false == this.isInHotkeyMode)
				return;

			this.isInHotkeyMode = false;

			// Only the shortcut handler needs to clear the ActiveTool.
			//
			if (clearActiveTool)
			{
				this.ToolOwnerWithCapture = null;

				if (this.activeTool != null)
					this.InternalSetActiveTool(null, false, false);
			}

			this.RefreshActiveTool();
			
			this.DirtyAllElements();
		}
		
		internal ContainerControl FindContainer()
		{
			// A hosting Form takes priority over any other container.
			ContainerControl cc = this.FindForm();

			if (cc != null)
				return cc;

			if (this.dockWithinContainer == null)
				return null;

			// First see if the manager is hosted in a ContainerControl and return that found container.
			//
			if (this.dockWithinContainer is ContainerControl)
			{
				return this.dockWithinContainer as ContainerControl;
			}
			else
			{
                if (this.IsDesignMode)
				{
					ContainerControl container = null;

					IDesignerHost idh = this.DesignerHost;

					// In design mode, the first ContainerControl found among the designer's
					// components is taken.
					for (int i = 0; i < idh.Container.Components.Count; i++)
					{
						container = idh.Container.Components[i] as ContainerControl;

						if (container != null)
							break;
					}

					if (container != null)
						return container;
				}
			}

			try
			{
				// Walking the parent chain needs window permission; the assert is made only when
				// Utilities reports that it can be.
				System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);

				if (Utilities.CanAssert)
					perm.Assert();

				for (Control p = this.dockWithinContainer.Parent; p != null; p = p.Parent)
				{
					// Skip split containers and tool strip containers.
					if (p is ContainerControl && !(p is SplitContainer) && !(p is ToolStripContainer))
						return p as ContainerControl;
				}
			}
			catch (Exception)
			{
			}
			return null;
		}

		internal Form FindForm()
		{
			return FindFormHelper( this.dockWithinContainer);
		}

		internal static Form FindFormHelper(Control controlOnForm)
		{
            if (controlOnForm == null)
                return null;

			if (controlOnForm is Form)
				return controlOnForm as Form;

			try
			{
                System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);

				if (Utilities.CanAssert)
					perm.Assert();

                // Any exception, such as a missing handle or a security failure, is turned into a
                // null result.
                return controlOnForm.FindForm();
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Forces tool being edited to exit any embedded editing in progress of an embedded editor.
		/// </summary>
		internal void ForceExitEditMode()
		{
			this.ForceExitEditMode( false );
		}

		/// <summary>
		/// Forces tool being edited to exit any embedded editing in progress of an embedded editor.
		/// </summary>
		/// <param name="onlyIfFormIsInActive">Exits edit mode only if the form on which the control resides is not active.</param>
		internal void ForceExitEditMode(bool onlyIfFormIsInActive)
		{
			if (this.activeTool != null)
			{
				EmbeddableEditorBase editor = activeTool.Editor;

				if (editor != null && editor.IsInEditMode)
				{
					// With onlyIfFormIsInActive set, editors on the active form keep their edit
					// mode, and only editors on inactive forms are forced out. Here the edit is
					// cancelled (first argument true).
					if (!onlyIfFormIsInActive || this.IsEditorOnActiveForm( editor ) == false)
						this.activeTool.ExitEditMode(true, false);

					// Once the active tool's editor has been handled, the quick-customize branch
					// is skipped.
					return;
				}
			}
			else
			{
				// The toolbar with capture (if any) could be the assoc toolbar
				// of a popup menu tool with a quick customize tool in its dropdown list.
				// In that case exit edit mode on the editors of its bumped tools.
				//
				if ( this.ToolbarWithCapture != null &&
					this.ToolbarWithCapture.QuickCustomizeTool != null &&
					this.ToolbarWithCapture.QuickCustomizeTool.IsOpen )
				{
					QuickCustomizeAgentBase quickCustomizeAgent = this.ToolbarWithCapture.QuickCustomizeTool.MenuAgent as QuickCustomizeAgentBase;

					if (quickCustomizeAgent != null && quickCustomizeAgent.BumpedToolsToolbar != null)
					{
						foreach ( ToolBase tool in quickCustomizeAgent.BumpedToolsToolbar.Tools )
						{
							EmbeddableEditorBase editor = tool.Editor;

							if (editor != null && editor.IsInEditMode)
							{
								if (!onlyIfFormIsInActive ||
									this.IsEditorOnActiveForm( editor ) == false )
									tool.ExitEditMode(true, false);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Forwards un-handled key down messages to the embedded editor controls for the BeingEdited tool.
		/// </summary>
		/// <param name="e">EventArgs supplied by the message loop.</param>
		internal void ForwardKeyDownToEditor(KeyEventArgs e)
		{
			// Reset on every key down so a later key up is forwarded only if this key down was
			// taken by the editor.
			this.editorWantedLastKeyDown = false;

			// Forward the keydown message to the editor, if the editor hasn't set handled to true, force it to true.
			//
			if (this.ToolBeingEdited != null)
			{
				EmbeddableEditorBase editor = this.ToolBeingEdited.Editor;
				if (editor != null)
				{
					if (editor.IsInEditMode == true && false == editor.Focused && false == e.Handled)
					{
						// Some keystrokes, such as ctrl-c, when they aren't handled by the editor, should not
						// be forwarded as key stroke messages.
						//
						this.OnEditor_KeyDown(editor, e);

						// If the editor's key-down handler marks the key handled, for example for
						// copy, the key is not raised again on the editor owner.
						if (e.Handled == true)
							return;

						// Only keys the editor treats as input are raised on the editor owner and
						// marked handled. Other keys stay unhandled so the toolbar's shortcuts can
						// still act on them.
						if (editor.IsInputKey(e.KeyData))
						{
							editorWantedLastKeyDown = true;
							this.editorOwner.RaiseKeyDown(e);

							e.Handled = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Forwards un-handled key press messages to the embedded editor controls for the BeingEdited tool.
		/// </summary>
		/// <param name="e">EventArgs supplied by the message loop.</param>
		internal void ForwardKeyPressToEditor(KeyPressEventArgs e)
		{
			if (this.ToolBeingEdited != null)
			{
				EmbeddableEditorBase editor = this.ToolBeingEdited.Editor;
				if (editor != null)
				{
					if (editor.IsInEditMode == true && false == editor.Focused && false == e.Handled)
					{
						this.OnEditor_KeyPress(this.ToolBeingEdited.Editor, e);

						if (e.Handled == true)
							return;

						this.editorOwner.RaiseKeyPress(e);

						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// Forwards un-handled key up messages to the embedded editor controls for the BeingEdited tool.
		/// </summary>
		/// <param name="e">EventArgs supplied by the message loop.</param>
		internal void ForwardKeyUpToEditor(KeyEventArgs e)
		{
            // Key up is forwarded only when the editor took the matching key down, so keys and
            // shortcuts are never seen as half-pairs. The flag is cleared even if nothing is
            // forwarded.
            if (this.editorWantedLastKeyDown)
            {
				if (this.ToolBeingEdited != null)
				{
					EmbeddableEditorBase editor = this.ToolBeingEdited.Editor;
					if (editor != null)
					{
						if (editor.IsInEditMode == true && false == editor.Focused && false == e.Handled)
						{
							this.OnEditor_KeyUp(editor, e);

							if (e.Handled == false)
							{
								this.editorOwner.RaiseKeyUp(e);

								e.Handled = true;
							}
						}
					}
				}

                this.editorWantedLastKeyDown = false;
            }
		}

		//  Gets the resizing cursor for the tool.
		//  
		//  The cursor for an element along the left / right edge would be the SizeWE while
		//  the cursor for the element along the top / bottom would use the SizeNS cursor.
		internal System.Windows.Forms.Cursor GetAppropriateResizeCursor(Infragistics.Win.UIElement element, System.Drawing.Point point)
		{
			if (UltraToolbarsManager.ElementEdgeContainingPoint(element, point) == ToolResizeEdges.Left ||
				UltraToolbarsManager.ElementEdgeContainingPoint(element, point) == ToolResizeEdges.Right)
				return this.CustomizeToolResizeCursorEW;

			return this.CustomizeToolResizeCursorNS;
		}

		internal System.Drawing.Image GetDialogBoxLauncherGlyph()
		{
			return this.GetCachedBitmap(CachedBitmapIndex.RibbonGroupDialogBoxLauncher);
		}

		internal System.Drawing.Image GetRibbonDisplayOptionsItemImage(RibbonDisplayMode mode)
		{
			switch (mode)
			{
				case RibbonDisplayMode.AutoHide:
					return this.GetCachedBitmap(CachedBitmapIndex.RibbonDisplayOptionsAutoHide);

				case RibbonDisplayMode.TabsOnly:
					return this.GetCachedBitmap(CachedBitmapIndex.RibbonDisplayOptionsTabsOnly);

				case RibbonDisplayMode.Full:
					return this.GetCachedBitmap(CachedBitmapIndex.RibbonDisplayOptionsFull);
			}

			// Reached only for RibbonDisplayMode values not handled above. Release builds return
			// null.
			Debug.Fail("Unknown image");
			return null;
		}

		internal System.Drawing.Image GetCaptionButtonImage(SystemButtonId button, bool isMdiChild)
		{
			return this.GetCaptionButtonImage(button, isMdiChild, false);
		}
		#endregion //IToolbarsManager implementation 
    }
}
