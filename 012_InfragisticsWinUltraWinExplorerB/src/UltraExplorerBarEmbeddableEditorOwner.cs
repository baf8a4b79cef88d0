using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinExplorerBar
{
    #region UltraExplorerBarEmbeddableEditorOwner Class

    /// <summary>
	/// Base class for all IEmbeddableEditorOwner implementations for the UltraExplorerBar.
	/// </summary>
	public class UltraExplorerBarEmbeddableEditorOwner :
		EmbeddableEditorOwnerBase
	{
		private UltraExplorerBar explorerBar;

        /// <summary>
        /// Constructor for UltraExplorerBarEmbeddableEditorOwner.
        /// </summary>
        /// <param name="explorerBar"></param>
        public UltraExplorerBarEmbeddableEditorOwner( UltraExplorerBar explorerBar )
		{
			// A null bar would make every override that reads this.explorerBar fail later, so it
			// is rejected here at construction.
			if ( explorerBar == null )
			{
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_0") );
			}

			this.explorerBar = explorerBar;
		}

		#region Base class overrides

		/// <summary>
		/// Returns the ComponentRole based on the type of <paramref name="ownerContext"/>
		/// </summary>
		/// <param name="ownerContext">Owner context for which the ComponentRole should be returned.</param>
		/// <returns>ComponentRole.</returns>
		public override Infragistics.Win.AppStyling.ComponentRole GetComponentRole( object ownerContext )
		{
            // Every group and item edited through this owner shares the control's role, so
            // ownerContext is ignored.
            return this.explorerBar.ComponentRole;
		}

		/// <summary>
		/// Returns the Control that owns the UIElements for <paramref name="ownerContext"/>
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns></returns>
		public override System.Windows.Forms.Control GetControl( object ownerContext )
		{
            // While the navigation pane flyout is open, the edited element lives in the flyout
            // container rather than the bar, so the editor must be hosted by that control.
            if ( this.explorerBar.IsNavigationPaneFlyoutVisible )            
                return this.explorerBar.NavigationPaneExpansionManager.FlyoutContainerControl;

			return this.explorerBar;
		}

		/// <summary>
		/// Returns the .NET type that the value of the editor should be cast to.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns>Type that the value of the editor should be cast to.</returns>
		public override System.Type GetDataType( object ownerContext )
		{
			// Always return the type of string since that is what the Text property is.
			return typeof(System.String);
		}

		/// <summary>
		/// Returns the max lines that the value of the editor should be wrapped so.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <param name="maxLines">Out parameter; max number of lines the editor value should wrapped to.</param>
		/// <returns>True if <paramref name="maxLines"/> parameter is set to a valid value.</returns>
		public override bool GetMaxLines( object ownerContext, out int maxLines )
		{
			// Zero is the value left in the out parameter when false is returned, so callers
			// always see a defined value.
			maxLines = 0;

			// Only items and groups carry a MaxLines setting; any other context falls through and
			// reports that no value was set.
			if ( ownerContext is UltraExplorerBarItem )
			{
				UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;

				maxLines = item.SettingsResolved.MaxLines;

				return true;
			}
			else if ( ownerContext is UltraExplorerBarGroup )
			{
				UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;

				maxLines = group.SettingsResolved.MaxLines;

				return true;
			}

			return false;
		}
	
		/// <summary>
		/// Returns the value of the editor that is associated with <paramref name="ownerContext"/>.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns></returns>
		public override object GetValue( object ownerContext )
		{
			// Items and groups edit their Text; any other context yields an empty string rather
			// than null, matching IsNullable returning false.
			if ( ownerContext is UltraExplorerBarItem )
			{
				UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;

				return item.Text;
			}
			else if ( ownerContext is UltraExplorerBarGroup )
			{
				UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
				
				return group.Text;
			}

			return string.Empty;
		}
	
		/// <summary>
		/// Returns true if the editor should be enabled.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns>True if the editor retrieved through <see cref="GetEditor"/> should be enabled.</returns>
		/// <remarks>This property delegates to the underlying <see cref="UltraExplorerBarItem.SettingsResolved"/>
		/// or <see cref="UltraExplorerBarGroup.SettingsResolved"/> resolved settings instance.</remarks>
		public override bool IsEnabled( object ownerContext )
		{
			// Items read the enabled flag from their resolved settings while groups use
			// EnabledResolved; an unknown context defaults to enabled.
			if ( ownerContext is UltraExplorerBarItem )
			{
				UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;

				return item.SettingsResolved.Enabled;
			}
			else if ( ownerContext is UltraExplorerBarGroup )
			{
				UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;

				return group.EnabledResolved;
			}

			return true;
		}
	
		/// <summary>
		/// Returns true if the value of the editor should be allowed to be null.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns>True if the value associated with the IEmbeddableEditorOwner can be null.</returns>
		public override bool IsNullable( object ownerContext )
		{
			// Always return false since editing Text is not really dependent on null-ability.
			return false;
		}

		/// <summary>
		/// Resolves appearance for <paramref name="ownerContext"/>
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <param name="appearance">Appearance which will be modified by this call.</param>
		/// <param name="requestedProps">Which properties should be resolved?</param>
		/// <param name="area">Area of the editor for which the appearance should be resolved.</param>
		/// <param name="hotTracking">Is the mouse currently over the editor?</param>
		/// <param name="customArea">Name of the custom area for which the appearance should be resolved if <paramref name="area"/> is <see cref="EmbeddableEditorArea.Custom"/>.</param>
		/// <returns>True if appearance was resolved.</returns>
		public override bool ResolveAppearance( object ownerContext, 
												ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
												EmbeddableEditorArea area, 
												bool hotTracking, string customArea )
		{
			// Only the default and button areas are resolved here; every other area returns false
			// so the editor falls back to its own defaults.
			if ( area == EmbeddableEditorArea.Default || area == EmbeddableEditorArea.Button )
			{
				bool inEditMode = false;

				// inEditMode is captured per context so the back color alpha rule below can be
				// applied after the flags are cleared.
				if ( ownerContext is UltraExplorerBarItem )
				{
					UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
					item.ResolveAppearance( ref appearance, ref requestedProps );
					
					inEditMode = item.IsInEditMode;
				}
				else if ( ownerContext is UltraExplorerBarGroup )
				{
					UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
					
					// The null checks keep this false when either the bar or the group is missing;
					// a selected group in the Outlook navigation pane style is resolved as the
					// button header.
					bool isOutlookBtnHeader = this.explorerBar != null && this.explorerBar.IsOutlookNavigationPaneStyle &&
						group != null && group.Selected;

					// The group's current edit, hot tracking, active, selected and large image
					// state are all passed so the header appearance matches what the bar itself
					// draws.
					group.ResolveHeaderAppearance( ref appearance, ref requestedProps, 
						group.IsInEditMode, group.IsHeaderHotTracking, group.Active, group.Selected, group.IsDisplayingLargeHeaderImages, 
						isOutlookBtnHeader);

					inEditMode = group.IsInEditMode;
				}
				else
					return false;

				// Clear the Image flag so that clearing Image propagates through the editor UIElement
				appearance.Image = null;
				// Removing the flag after nulling the value marks Image as resolved, so later
				// resolution cannot fill it back in from another source.
				requestedProps &= ~AppearancePropFlags.Image;

				// Clear the ImageBackground flag so that clearing ImageBackground propagates through the editor UIElement
				appearance.ImageBackground = null;
				requestedProps &= ~AppearancePropFlags.ImageBackground;

				// The disabled background image is cleared and marked resolved for the same reason
				// as the other image values above.
				appearance.ImageBackgroundDisabled = null;
				requestedProps &= ~AppearancePropFlags.ImageBackgroundDisabled;

				// If we're not in edit mode, make sure the backcolor isn't transparent since the background
				// isn't being drawn by the EmbeddableTextUIElement
				//
				if ( false == inEditMode )
				{
					// Forcing UseAlphaLevel and marking it resolved keeps a transparent alpha from
					// being picked up later while the text element is not painting the background.
					appearance.BackColorAlpha = Alpha.UseAlphaLevel;
					requestedProps &= ~AppearancePropFlags.BackColorAlpha;
				}

				return true;
			}

			return false;
		}
	
		/// <summary>
		/// Returns true if the focus should be drawn in the editor.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns>True if the focus should be drawn.</returns>
		public override bool ShouldDrawFocus( object ownerContext )
		{
			// The the explorer bar does not draw its own focus indicators for groups, no need to for the embeddables.
			//
			return false;
		}

		/// <summary>
		/// Returns true if <paramref name="ownerContext"/> supports auto wordwrapping.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns>True if the editor retrieved through <see cref="GetEditor"/> should wordwrap.</returns>
		public override bool IsMultiLine( object ownerContext )
		{
			// Word wrap is turned on only when more than one line is allowed; a MaxLines of 1 or
			// less keeps the text on a single line.
			if ( ownerContext is UltraExplorerBarItem )
			{
				UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
				return item.SettingsResolved.MaxLines > 1;
			}
			else if ( ownerContext is UltraExplorerBarGroup )
			{
				UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
				return group.SettingsResolved.MaxLines > 1;
			}
			
			return false;
		}
		
		/// <summary>
		/// Returns true if <paramref name="ownerContext"/> should be readonly.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns>True if the value of the editor returned by <see cref="GetEditor"/> is read only.</returns>
		public override bool IsReadOnly( object ownerContext )
		{
			// A group header element used as the context is display only; groups and items
			// themselves stay editable.
			if ( ownerContext is UltraExplorerBarGroupHeaderUIElement )
				return true;

			return false;
		}

		/// <summary>
		/// Indicates the border style of the editor.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <param name="borderStyle">Returns the border style of the editor.</param>
		/// <returns>True if an explicit border style is being specified (borderStyle will contain the specified border).</returns>
		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			// None is the out value whenever false is returned, so callers never read an unset
			// border.
			borderStyle = UIElementBorderStyle.None;

			if ( ownerContext is UltraExplorerBarItem )
			{
				UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
				// Items show a solid border only while being edited; otherwise they keep None but
				// still report it as explicit.
				if ( item.IsInEditMode )
					borderStyle = UIElementBorderStyle.Solid;
			}
			else if ( ownerContext is UltraExplorerBarGroup || ownerContext is UltraExplorerBarGroupHeaderUIElement )
			{
				// Groups and header elements always report an explicit None so the editor never
				// draws its own border around the header text.
				borderStyle = UIElementBorderStyle.None;
			}
			else
				return false;

			return true;
		}

		/// <summary>
		/// Indicates how the editor should be displayed when it is not in edit mode.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns>How the editor should be displayed when it is not in edit mode.</returns>
		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			// The display style is fixed for every context and does not depend on the bar's own
			// style settings.
			return EmbeddableElementDisplayStyle.Office2003;
		}

		/// <summary>
		/// Returns an ImageList to use in place of the ImageList maintained by the owner.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns>Null if there will be no alternate ImageList.</returns>
		public override System.Windows.Forms.ImageList GetImageList( object ownerContext )
		{
			// Support images has been added by resolving the appearance 
			// in ResolveAppearances.
			//
			return null;
		}

		/// <summary>
		/// Returns the ContextMenu that should be shown for this editor.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns>ContextMenu to be show for this editor.</returns>
		public override System.Windows.Forms.ContextMenu GetContextMenu( object ownerContext )
		{
			// Always return null -- contextmenu is explicitly handled by
			// the control from the embeddable editor element since calls
			// to show contextmenu must be inside WM_CONTEXTMENU handler.
			// By overriding to return null, we are explicitly disabling it.
			return null;
		}
		
		/// <summary>
		/// Returns the transparent color used by the ImageList specified by <see cref="GetImageList"/>.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns>Transparent color to be used with the Image retrieved from the ImageList.</returns>
		public override System.Drawing.Color GetImageTransparentColor( object ownerContext )
		{
			// All contexts share the bar's transparent color, since images come through the
			// resolved appearance rather than a per context list.
			return this.explorerBar.ImageTransparentColor;
		}

		/// <summary>
		/// Returns true if the default MouseCursor for the editor should be used.
		/// </summary>
		/// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
		/// <returns></returns>
		public override bool UseDefaultEditorCursor( object ownerContext )
		{
			// We will always be managing the behavior of the cursor from the
            // UltraExplorerBar itself.
			return false;
		}

        /// <summary>
        /// Returns a boolean indicating whether the element should enter edit mode in response to a click.
        /// </summary>
        /// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
        /// <returns>True to enter edit mode on click.</returns>
        /// <remarks>
        /// <para class="body">
        /// This method always returns false.
        /// </para>
        /// </remarks>
        public override bool EnterEditModeOnClick( object ownerContext )
		{
            // Returning false here causes our in-place editor element to be used instead, which fully supports
            // displaying a selection
            //
            return false;
		}

		/// <summary>
		/// Called when the editor loses focus; whichever of the active group or active item is
		/// editing is taken out of edit mode.
		/// </summary>
		public override void OnLeaveEditor( EmbeddableEditorBase editor )
		{
            // The bar sets this flag to suppress the exit below while it is itself changing edit
            // state, so a nested exit does not run twice.
            if ( this.explorerBar.dontProcessOnLeaveEditor )
            {
                return;
            }

            // if ActiveGroup or ActiveItem is in edit mode exit edit mode
            //
            if ( this.explorerBar.ActiveGroup != null &&
                 this.explorerBar.ActiveGroup.IsInEditMode )
            {
                // The group is checked first; if both were editing, only the group would be taken
                // out of edit mode on this call.
                this.explorerBar.ActiveGroup.SettingsResolved.Editor.ExitEditMode( false, true );
            }
            else if ( this.explorerBar.ActiveItem != null &&
                      this.explorerBar.ActiveItem.IsInEditMode )
            {
                this.explorerBar.ActiveItem.SettingsResolved.Editor.ExitEditMode( false, true );
            }
        }

        /// <summary>
        /// Called from <see cref="EmbeddableUIElementBase.OnMouseDown"/>.
        /// </summary>
        public override void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e )
        {
            // Header element contexts and null elements are ignored; only group and item contexts
            // react to mouse down.
            if (embeddableElem == null)
                return;

            if (embeddableElem.OwnerContext is UltraExplorerBarGroupHeaderUIElement)
                return;

            UltraExplorerBarGroup group = embeddableElem.OwnerContext as UltraExplorerBarGroup;
            UltraExplorerBarItem item = embeddableElem.OwnerContext as UltraExplorerBarItem;
            // A group or item whose ExplorerBar is null is no longer attached to a bar, so nothing
            // is done for it.
            if ((group != null && group.ExplorerBar == null) || (item != null && item.ExplorerBar == null))
                return;

            // store the mouse button down.  We will use this on mouse up to determine if we should
            // exit edit mode.  Since exiting edit mode results in the destruction of the 
            // ExplorerBarGroupHeaderEmbeddableUIElement we need to lookup the group as well in
            // mouse up.
            //
            if (group != null)
                group.lastMouseButtonDownOnHeader = e.MouseArgs.Button;

            // Tested as a flag so a press that includes the left button among others is still
            // handled as a left click.
            if ((e.MouseArgs.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
            {
                if (item != null)
                {
                    // Only a press on the editor's button starts a rename, and only where the
                    // item's resolved settings allow editing; the mouse down is forwarded either
                    // way.
                    if (e.IsButton && item.SettingsResolved.AllowEdit)
                        item.Rename();

                    item.DoMouseDown(e.MouseArgs);
                }
                else if (group != null)
                {
                    // make the group active
                    //
                    if (group.IsActivateable && group.ExplorerBar != null)
                        this.explorerBar.ActiveGroup = group;

                    if (group.UltraExplorerBarGroupHeaderUIElement != null)
                    {
                        // Copying the header state into the button state and dirtying the children
                        // makes the header repaint in its pressed look right away.
                        group.UltraExplorerBarGroupHeaderUIElement.ButtonState = group.UltraExplorerBarGroupHeaderUIElement.HeaderState;
                        group.UltraExplorerBarGroupHeaderUIElement.DirtyChildElements(true);
                    }
                }
            }
        }

        /// <summary>
        /// Called from <see cref="EmbeddableUIElementBase.OnMouseUp"/>.
        /// </summary>
        public override void OnEditorMouseUp( EmbeddableUIElementBase embeddableElem, EmbeddableMouseEventArgs e )
        {
            if (embeddableElem == null)
                return;

            // the group header element adds itself as a child, but really doesn't need
            // to be a child
            //
            if (embeddableElem.OwnerContext is UltraExplorerBarGroupHeaderUIElement)
                return;

            // Only items react on mouse up, and only for a pure left button press; the group
            // lookup is unused here.
            UltraExplorerBarGroup group = embeddableElem.OwnerContext as UltraExplorerBarGroup;
            UltraExplorerBarItem item = embeddableElem.OwnerContext as UltraExplorerBarItem;
            if (item != null && e.MouseArgs.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Dirtying the item's element children rebuilds them after the click, since the
                // editing state may have changed.
                ItemUIElementBase itemElement = item.UIElement;
                if (itemElement != null)
                    itemElement.DirtyChildElements(true);
            }
        }

        /// <summary>
        /// Determines whether the hotkey prefix (&amp;) should show in the active display area
        /// of the ExplorerBar.
        /// </summary>
        /// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
        /// <returns></returns>
        public override bool ShowHotkeyPrefix( object ownerContext )
        {
            // Without a group or item context the hotkey prefix is never shown.
            UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
            UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
            
            if ( group != null )
                return group.SettingsResolved.UseMnemonics;
            else if ( item != null )
                return item.SettingsResolved.UseMnemonics;
            else
                return false;
        }

        /// <summary>
        /// Returns the <see cref="ScrollBarLook"/> used by the control if the editor element needs to contain a scrollbar
        /// </summary>
        /// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
        /// <returns></returns>
        public override ScrollBarLook GetScrollBarLook( object ownerContext )
        {
            // Null is returned when there is no bar, which the null check guards even though the
            // constructor rejects a null bar.
            return this.explorerBar != null ? this.explorerBar.ScrollBarLook : null;
        }
		#endregion	// Base class overrides

        #region Overrides

        #region DesignMode

        /// <summary>
        /// Gets a value indicating whether the underlying owner is in DesignMode.
        /// </summary>
        public override bool DesignMode
        {
            get
            {
                // Design mode is read straight from the bar, so the owner always agrees with the
                // control it serves.
                return this.explorerBar.IsDesignMode;
            }
        }
        #endregion // DesignMode

        #endregion // Overrides

        #region Internal Methods

        #region GetEditor
        //
        /// <summary>
        /// Returns the IEmbeddableEditor instance used by the given owner context.
        /// </summary>
        /// <param name="ownerContext">Owner context for which IEmbeddableEditorOwner is being used.</param>
        /// <returns></returns>
        public override EmbeddableEditorBase GetEditor( object ownerContext )
        {
            // The editor comes from the context's resolved settings; other contexts have no editor
            // and get null.
            if ( ownerContext is UltraExplorerBarItem )
            {
                UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;

                return item.SettingsResolved.Editor;
            }
            else if ( ownerContext is UltraExplorerBarGroup )
            {
                UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;

                return group.SettingsResolved.Editor;
            }
            
            return null;
        }
        #endregion // GetEditor
       
        #region GetEditorElement
        /// <summary>
        /// Returns the embeddable element for the given IEmbeddableEditorOwner context.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns></returns>
        public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
        {
            // The embeddable element is the first descendant of that type under the item's element
            // or the group's header element; null when the element or descendant is missing.
            UIElement elem = null;
            if ( ownerContext is UltraExplorerBarItem )
                elem = ((UltraExplorerBarItem)ownerContext).UIElement;
            else if ( ownerContext is UltraExplorerBarGroup )
                elem = ((UltraExplorerBarGroup)ownerContext).UltraExplorerBarGroupHeaderUIElement;

            if ( elem == null )
                return null;
            else
                return elem.GetDescendant( typeof( EmbeddableUIElementBase) ) as EmbeddableUIElementBase;
        }
        #endregion // GetEditorElement

        #region GetShowInkButton

        /// <summary>
        /// Returns a value indicating whether the item should own an ink button.
        /// </summary>
        public override ShowInkButton GetShowInkButton(object ownerContext)
        {
            // A context that is neither item nor group never shows an ink button; for items and
            // groups a Default setting defers to the base class.
            ShowInkButton returnValue = ShowInkButton.Default;
            if (ownerContext is UltraExplorerBarItem)
            {
                UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
                returnValue = item.SettingsResolved.ShowInkButton;
            }
            else if (ownerContext is UltraExplorerBarGroup)
            {
                UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
                returnValue = group.SettingsResolved.ShowInkButton;
            }
            else
            {
                return ShowInkButton.Never;
            }

            // Only an explicit setting overrides the base class decision.
            if (ShowInkButton.Default != returnValue) 
                return returnValue;

            return base.GetShowInkButton(ownerContext);
        }

        #endregion //GetShowInkButton
        
        #endregion // Internal Methods
    }

    #endregion UltraExplorerBarEmbeddableEditorOwner Class
}
