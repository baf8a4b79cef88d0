/*
 * Supplies default appearance values for designer buttons and dock areas, switches the hosting
 * form between the standard border and the rounded or Office2013 display styles, moves hosted
 * controls between parents, repositions docked toolbars, resolves menu merge types and restores a
 * cached native menu. The appearance resolvers follow one pattern: a value is written only when it
 * is still requested and not yet set, and its flag is then cleared so later stages leave it alone.
 * Form styling shares the current style, a weak reference to the last styled form and the
 * subclasser between SynchronizeFormBorderStyle and SetCurrentFormDisplayStyle. Reparenting uses
 * the activatingFormInReparent flag and tab-stop helpers, which are restored on every exit.
 */
using System;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region Methods

		#region ResolveDesignerButtonAppearance

		/// <summary>
		/// Fills font, alpha, alignment and cursor defaults only for properties still requested and
		/// unset, clearing each flag as it goes. Example: requestedProps = FontName|Cursor with
		/// FontName already set leaves the font alone, sets the Hand cursor and returns
		/// requestedProps = FontName.
		/// </summary>
		internal static void ResolveDesignerButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.FontName ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
			{
				appearance.FontData.Name = "Tahoma";
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.FontSize ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
			{
				appearance.FontData.SizeInPoints = 10f;
				requestedProps &= ~AppearancePropFlags.FontSize;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.FontBold ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
			{
				appearance.ThemedElementAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageHAlign ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageVAlign ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.Cursor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
			{
				appearance.Cursor = System.Windows.Forms.Cursors.Hand;
				requestedProps &= ~AppearancePropFlags.Cursor;
			}
		}

		#endregion ResolveDesignerButtonAppearance

		#region SetCurrentFormDisplayStyle

        /// <summary>
        /// Does nothing when the value is unchanged, so ribbon notifications, the cache reset and
        /// the change event fire only on a real style change. The cached resolved style is reset
        /// after the new value is stored.
        /// </summary>
        private void SetCurrentFormDisplayStyle(FormDisplayStyle newValue)
        {
            if (newValue != this.currentFormDisplayStyle)
            {
                this.currentFormDisplayStyle = newValue;

                if (this.ribbon != null)
                {
                    this.ribbon.OnRibbonContainerResized();
                    this.ribbon.OnFormCaptionChanged();
                }

                this.ResetCachedResolvedStyle();

                // notify the listeners that the form display style has changed
                EventHandler handler = (EventHandler)this.Events[UltraToolbarsManager.EVENT_FORMDISPLAYSTYLECHANGED];
                // The handler is null when nobody subscribed to the change event.
                if (null != handler)
                    handler(this, EventArgs.Empty);
            }
        }

		#endregion SetCurrentFormDisplayStyle

		#region ShouldActivateToolControlAndForm

		/// <summary>
		/// Returns false for task pane tools, for tools whose dock container sits in a WPF window,
		/// and for popup container tools whose control can't be selected and has no children. A
		/// null tool passes every check and returns true.
		/// </summary>
		internal static bool ShouldActivateToolControlAndForm( ToolBase tool )
		{
			if ( tool is TaskPaneTool )
				return false;

			// a form hosted in a wpf window must not be activated
			if ( null != tool && null != WPFInteropUtilities.GetWpfWindow( tool.ToolbarsManagerInControl.DockWithinContainer ) )
				return false;

			PopupControlContainerTool containerTool = tool as PopupControlContainerTool;
			if ( null == containerTool )
				return true;

			if ( null != containerTool.Control && !containerTool.Control.CanSelect && !containerTool.Control.HasChildren )
				return false;

			return true;
		}

		#endregion ShouldActivateToolControlAndForm

		#region SynchronizeFormBorderStyle

		/// <summary>
		/// Exits early when the container is not a Form, when a rounded form can't be initialized,
		/// or when the resolved style already matches the current one. The new style is committed
		/// only after its branch completes.
		/// </summary>
		internal void SynchronizeFormBorderStyle( bool initializing )
		{
			if ( !( this.dockWithinContainer is Form ) )
				return;

			if ( !this.CanInitializeRoundedForm )
				return;

			FormDisplayStyle style = this.FormDisplayStyleResolved;
			if ( style == this.currentFormDisplayStyle )
				return;

			// when going back to the standard style use the form that was styled last
			Form form;
			// A rounded style styles the dock container. Going back to Standard uses the weakly
			// referenced form styled last, which may be gone.
			if ( style != FormDisplayStyle.Standard )
				form = this.dockWithinContainer as Form;
			else
				form = null != this.formDisplayStyleForm ? this.formDisplayStyleForm.Target as Form : null;

			// The style form is only set from the rounded branch, so when no rounded style was
			// ever applied there is no styled form to take back to the standard style.
			if ( null == form || !form.IsHandleCreated )
				return;

			bool isRuntime = !this.IsDesignMode;
			Size clientSize = form.ClientSize;

			// Layout stays suspended while the style changes and is resumed at the end on every
			// path past this point.
			form.SuspendLayout( );

			switch ( style )
			{
				case FormDisplayStyle.RoundedSizable:
				case FormDisplayStyle.RoundedFixed:
				case FormDisplayStyle.Office2013:
				{
					// The rounded branch needs unmanaged-code and safe-top-level-window
					// permissions. A failed check throws into the empty catch, so the style stays
					// unchanged.
					PermissionSet permissions = new PermissionSet( null );
					permissions.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
					permissions.AddPermission( new UIPermission( UIPermissionWindow.SafeTopLevelWindows ) );

					try
					{
						ToolbarsManagerUtilities.VerifyPermission( permissions );

						// The subclasser is requested according to whether a custom glass area is
						// needed. The style is committed only when a subclasser exists afterwards.
						this.CheckIfFormSubclasserNeeded( ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea( style ) );

						if ( null != this.formSubClasser )
						{
							form.Padding = System.Windows.Forms.Padding.Empty;
							// Held weakly so the manager does not keep the form alive. The
							// Standard branch reads it back to find the form to restore.
							this.formDisplayStyleForm = new WeakReference( form );
							// Committing here also notifies the ribbon and raises the change event
							// before the region and glass are updated.
							this.SetCurrentFormDisplayStyle( style );
							this.UpdateFormRegion( );

							// A visible ribbon takes precedence over a visible navigation toolbar;
							// only one of them gets its transparent region and glass updated.
							if ( this.HasRibbon && this.Ribbon.VisibleResolved )
							{
								ISupportGlass glassContainer = this.Ribbon.RibbonContainer;
								if ( null != glassContainer )
									glassContainer.UpdateTransparentRegion( );

								if ( ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea( style ) )
									this.ExtendGlassIntoRibbon( form.Handle );
								else
									this.RemoveGlass( form.Handle );
							}
							else if ( this.HasNavigationToolbar && this.NavigationToolbar.VisibleResolved )
							{
								ISupportGlass glassContainer = this.NavigationToolbar.NavigationToolbarContainer;
								if ( null != glassContainer )
									glassContainer.UpdateTransparentRegion( );

								// Glass is extended into the navigation toolbar only for a
								// non-fixed style when glass is supported; otherwise it is
								// removed.
								if ( style != FormDisplayStyle.RoundedFixed && this.IsGlassSupportedResolved )
									this.ExtendGlassIntoNavigationToolbar( form.Handle );
								else
									this.RemoveGlass( form.Handle );
							}

							this.DirtyAllElements( );
							this.RefreshStatusBar( );
							this.RefreshPreferredViewStyleOnSiblingComponents( );
							// Called again without an argument once every element and sibling has
							// been refreshed for the new style.
							this.CheckIfFormSubclasserNeeded( );
						}
					}
					catch
					{
					}
					break;
				}
				case FormDisplayStyle.Standard:
				{
					// Reverting to Standard is skipped while initializing, so the style stays
					// unchanged and layout resumes without a layout pass.
					if ( !initializing )
					{
						PermissionSet permissions = new PermissionSet( null );
						permissions.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
						permissions.AddPermission( new UIPermission( UIPermissionWindow.SafeTopLevelWindows ) );

						try
						{
							// The permission set is asserted and then demanded; a failure lands in
							// the empty catch and leaves the style unchanged.
							permissions.Assert( );
							permissions.Demand( );

							this.CheckIfFormSubclasserNeeded( );
							// Dropping the weak reference means a later return to Standard finds
							// no styled form and exits early.
							this.formDisplayStyleForm = null;
							this.SetCurrentFormDisplayStyle( style );
							this.UpdateFormRegion( );
							this.DirtyAllElements( );
							this.RefreshStatusBar( );
							this.RemoveGlass( form.Handle );
						}
						catch
						{
						}
					}
					break;
				}
			}

			// The form is laid out again only when the style actually changed; if permission
			// verification threw or no subclasser was created, the style stays unchanged and the
			// suspended layout is just resumed.
			if ( this.currentFormDisplayStyle == style )
			{
				// at design time keep the size of the form's content
				if ( !isRuntime )
				{
					// At design time the content size is kept: Standard restores the old client
					// size, and a rounded style sets the outer Size to it. Example: a 300x200
					// client area becomes a 300x200 rounded form.
					if ( style == FormDisplayStyle.Standard )
						form.ClientSize = clientSize;
					else
						form.Size = clientSize;
				}

				// A layout pass runs only when the style really changed.
				form.ResumeLayout( true );
			}
			else
				form.ResumeLayout( false );

			// These run whether or not the style change succeeded.
			this.SynchronizeToolbarFormBorderStyle( );
			this.HookGlowManager( );
			this.InvalidateOverlayControl( );
		}

		#endregion SynchronizeFormBorderStyle

		#region ReparentControl

		/// <summary>
		/// Ignores null or disposed controls and keeps the control's current location.
		/// </summary>
		internal void ReparentControl( Control control, Control newParent, ToolBase rootTool )
		{
			if ( null == control || control.IsDisposed )
				return;

			this.ReparentControl( control, newParent, rootTool, control.Location );
		}

		/// <summary>
		/// Never acts at design time. A null newParent hides the control by moving it into the
		/// holding parent for hidden controls.
		/// </summary>
		internal void ReparentControl( Control control, Control newParent, ToolBase rootTool, Point location )
		{
			if ( this.DesignMode )
				return;

			// After disposal, work continues only if there is still a dock container or a target
			// parent.
			if ( this.IsDisposed || this.isDisposing )
			{
				if ( null == this.dockWithinContainer && null == newParent )
					return;
			}

			if ( null != control && control.IsDisposed )
				return;

			bool isShowing = null != newParent;
			UltraToolbarsManager.MdiTabStopHelper tabStopHelper = null;

			try
			{
				Control oldParent = ToolbarsManagerUtilities.GetParent( control );
				// Nothing is done when the control already has the requested parent.
				if ( oldParent == newParent )
					return;

				if ( !isShowing )
				{
					// When this manager is MDI-merged, the tab stops of the MDI parent's form are
					// prepared. They are restored in the finally block, even on an early return.
					UltraToolbarsManager manager = null != this.MdiParentManagerInternal && this.IsMdiMerged 
						? this.MdiParentManagerInternal 
						: this;

					tabStopHelper = UltraToolbarsManager.MdiTabStopHelper.PrepareTabStops( manager.DockWithinContainer as Form );
					control.Visible = false;
				}

				if ( null != oldParent )
				{
					// move the focus off the control before it is removed from its parent
					Control grandParent = ToolbarsManagerUtilities.GetParent( oldParent );
					if ( null != grandParent )
					{
						IContainerControl containerControl = ToolbarsManagerUtilities.GetContainerControl( grandParent );
						if ( null != containerControl )
						{
							// Focus is moved to the old parent when the control, or anything
							// inside it, is the active control, so the focus does not go away with
							// it. Security exceptions from setting it are ignored.
							if ( containerControl.ActiveControl == control || control.Contains( containerControl.ActiveControl ) )
							{
								try
								{
									containerControl.ActiveControl = oldParent;
								}
								catch ( SecurityException )
								{
								}
							}
						}
					}

					ToolbarsManagerUtilities.SetParent( control, null );
				}

				// Checked again after the control is detached; returning here still restores the
				// tab stops.
				if ( null != control && control.IsDisposed )
					return;

				if ( !isShowing )
				{
					control.Visible = false;

					// The holding parent comes from the root tool's underlying manager when there
					// is one, otherwise from this manager.
					if ( null == rootTool )
						newParent = this.GetParentForHiddenContainedControls( );
					else
						newParent = rootTool.UnderlyingTool.ToolbarsManager.GetParentForHiddenContainedControls( );
				}

				if ( null != newParent )
				{
					// The new parent and its form suspend layout only when showing, and resume it
					// below.
					if ( isShowing )
						newParent.SuspendLayout( );

					Form form = UltraToolbarsManager.FindFormHelper( newParent );
					if ( isShowing && null != form )
						form.SuspendLayout( );

					control.Dock = DockStyle.None;

					// Reading Handle forces the handle to be created before the control is given
					// its new parent.
					if ( !control.IsHandleCreated )
					{
						IntPtr handle = control.Handle;
						control.CreateControl( );
					}

					control.Location = location;
					ToolbarsManagerUtilities.SetParent( control, newParent );

					// A shown control becomes visible only if it has no root tool or the root tool
					// resolves as visible.
					if ( isShowing )
						control.Visible = null == rootTool || rootTool.VisibleResolved;

					if ( control is TreeView )
						NativeWindowMethods.ResetTreeTooltips( control as TreeView );

					if ( control is TreeView )
						NativeWindowMethods.ResetTreeTooltips( control as TreeView );

					if ( isShowing )
					{
						// Only a pager content control gets a layout pass when its layout resumes.
						bool performLayout = newParent is Infragistics.Win.Pager.UltraPagerContentControl;

						newParent.ResumeLayout( performLayout );

						if ( null != form )
						{
							form.ResumeLayout( false );

							// The form is not activated while a toolbar is being dragged, during
							// MDI child activation, while dock areas are reinitialized after the
							// form became an inactive MDI child, or when
							// ShouldActivateToolControlAndForm refuses the tool.
							if ( null == this.toolbarBeingDragged 
								&& !this.isInMdiChildActivate 
								&& !this.isInitializingDockAreasAfterBecommingInactiveMdiChild 
								&& UltraToolbarsManager.ShouldActivateToolControlAndForm( rootTool ) )
							{
								// The flag is saved and restored in finally, so nested calls see
								// it set and an exception cannot leave it set.
								bool wasActivatingForm = this.activatingFormInReparent;
								this.activatingFormInReparent = true;

								try
								{
									// An MDI child activates its MDI parent instead of itself.
									Form formToActivate = form.IsMdiChild ? form.MdiParent : form;
									ToolbarsManagerUtilities.ActivateForm( formToActivate );
								}
								finally
								{
									this.activatingFormInReparent = wasActivatingForm;
								}
							}
						}
					}
				}
				else
				{
					// With no holding parent available, the control is simply detached.
					control.Parent = null;
				}
			}
			finally
			{
				if ( null != tabStopHelper )
					tabStopHelper.Restore( );
			}
		}

		#endregion ReparentControl

		#region RepositionToolbar

		/// <summary>
		/// When resetUserDragPosition is set, the position the user dragged to within the row is
		/// cleared first.
		/// </summary>
		internal void RepositionToolbar( UltraToolbar toolbar, DockedPosition newDockPosition, int newDockRow, int newDockColumn, bool exclusiveOnRow, bool resetUserDragPosition )
		{
			if ( resetUserDragPosition )
				toolbar.TargetPositionInDockedRow = 0;

			// When the dock position changes, the row and column are stored before DockedPosition
			// is assigned, and the dock area is not touched here.
			if ( newDockPosition != toolbar.DockedPosition )
			{
				toolbar.InternalSetDockedRow( newDockRow );
				toolbar.InternalSetDockedColumn( newDockColumn );
				toolbar.DockedPosition = newDockPosition;
				return;
			}

			// Moves within the same dock position are ignored until the dock area toolbars are
			// initialized.
			if ( !this.dockAreaToolbarsInitialized )
				return;

			if ( toolbar.DockedPosition != DockedPosition.Floating )
			{
				// Dock areas are indexed by the DockedPosition value; floating toolbars have no
				// entry here.
				UltraToolbarsDockArea dockArea = this.dockAreas[ (int)toolbar.DockedPosition ];
				if ( null != dockArea )
				{
					dockArea.RepositionToolbar( toolbar, newDockRow, newDockColumn, exclusiveOnRow );
					dockArea.ControlElement.DirtyChildElements( );
				}
			}
		}

		#endregion RepositionToolbar

		#region ResolveMergeType

		/// <summary>
		/// Uses the child tool's merge type, then the parent tool's, then the child's default, each
		/// time only when the value so far is Default. Example: a child set to Default under a
		/// parent with an explicit type gets the parent's type.
		/// </summary>
		internal static MenuMergeType ResolveMergeType( ToolBase parentTool, ToolBase childTool )
		{
			MenuMergeType mergeType = childTool.SharedProps.MergeType;

			if ( MenuMergeType.Default == mergeType )
				mergeType = parentTool.SharedProps.MergeType;

			if ( MenuMergeType.Default == mergeType )
				mergeType = childTool.DefaultMergeType;

			return mergeType;
		}

		#endregion ResolveMergeType

		#region ResolveDockAreaAppearance

		/// <summary>
		/// A floating area that is not an auto-hide ribbon takes its appearance from its first
		/// toolbar. All other areas go through ResolveDockAreaAppearanceHelper.
		/// </summary>
		internal void ResolveDockAreaAppearance( UltraToolbarsDockArea dockArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UIRole role = dockArea.UIRole;

			if ( dockArea.DockedPosition == DockedPosition.Floating && !dockArea.IsAutoHideRibbon )
			{
				ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );
				UltraToolbarBase firstToolbar = null;

				// A control-container host for a popup menu gets only a transparent, gradient-free
				// background and skips all other resolution.
				if ( dockArea.IsControlContainerHostForPopupMenu )
				{
					if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = Color.Transparent;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					return;
				}

				if ( order.UseStyleBefore )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

				// The first toolbar is the first toolbar in the first dock row, if any.
				if ( dockArea.DockRows.Count > 0 && dockArea.DockRows[ 0 ].Toolbars.Count > 0 )
					firstToolbar = dockArea.DockRows[ 0 ].Toolbars[ 0 ];

				// With no toolbar, popup appearance is resolved without a tool. A popup-type
				// UltraToolbar resolves through its tearaway tool owner.
				if ( null == firstToolbar )
					this.ResolvePopupAppearance( (ToolBase)null, role, ref appearance, ref requestedProps );
				else if ( firstToolbar.ToolbarType == ToolbarType.Popup && firstToolbar is UltraToolbar )
					this.ResolvePopupAppearance( ( (UltraToolbar)firstToolbar ).TearawayToolOwner, role, ref appearance, ref requestedProps );
				else
					this.ResolveToolbarAppearance( firstToolbar, ref appearance, ref requestedProps );

				if ( order.UseStyleAfter )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

				return;
			}

			this.ResolveDockAreaAppearanceHelper( role, dockArea.DockedPosition, ref appearance, ref requestedProps );
		}

		#endregion ResolveDockAreaAppearance

		#region ResolveDockAreaAppearanceHelper

		/// <summary>
		/// Resolution order: style before, then control appearances, then style after, then
		/// color-table defaults, then the role's general resolution. Because merged properties
		/// leave requestedProps, earlier stages win.
		/// </summary>
		private void ResolveDockAreaAppearanceHelper( UIRole role, DockedPosition dockedPosition, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

			if ( order.UseStyleBefore )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( order.UseControlInfo )
			{
				// For left and right areas, the vertical appearance is merged before the general
				// dock area appearance, so its values take precedence.
				if ( dockedPosition == DockedPosition.Left || dockedPosition == DockedPosition.Right )
				{
					if ( this.HasDockAreaVerticalAppearance )
						this.DockAreaVerticalAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( this.HasDockAreaAppearance )
					this.DockAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( order.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// Color-table defaults apply only when MSColors is available. An open Office2013
			// backstage gets a flat content-area color with no gradient.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && null != this.MSColors )
			{
				if ( this.HasRibbon && this.Ribbon.IsOffice2013StyleBackStageOpen )
					appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010ContentAreaBackGroundColor;
				else
					appearance.BackColor = this.MSColors.DockAreaGradientDark;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && null != this.MSColors )
			{
				appearance.BackColor2 = this.MSColors.DockAreaGradientLight;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && null != this.MSColors )
			{
				if ( this.HasRibbon && this.Ribbon.IsOffice2013StyleBackStageOpen )
					appearance.BackGradientStyle = GradientStyle.None;
				else
					appearance.BackGradientStyle = GradientStyle.Horizontal;

				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientAlignment ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientAlignment ) && null != this.MSColors )
			{
				appearance.BackGradientAlignment = GradientAlignment.Client;
				requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
			}

			this.ResolveAppearance( role, ref appearance, ref requestedProps );
		}

		#endregion ResolveDockAreaAppearanceHelper

		#region RestoreMenus

		/// <summary>
		/// Reattaches the cached native menu to the container window and records it as the last
		/// restored menu. Failures are swallowed, and the cache is cleared either way.
		/// </summary>
		internal void RestoreMenus( )
		{
			if ( this.cachedParentMenu != IntPtr.Zero )
			{
				try
				{
					this.lastRestoredParentMenu = this.cachedParentMenu;
					NativeWindowMethods.SetMenuApi( this.FindContainer( ).Handle, this.cachedParentMenu );
					this.DirtyChildElements( );
				}
				catch
				{
				}

				this.cachedParentMenu = IntPtr.Zero;
			}

			// The cached MDI child window state returns to Normal on every call.
			this.cachedMdiChildWindowState = System.Windows.Forms.FormWindowState.Normal;

			if ( null != this.systemMenu )
			{
				this.systemMenu = null;

				// Once the system menu is dropped, a system action tool can no longer remain the
				// active tool.
				if ( null != this.ActiveTool && this.ActiveTool.UnderlyingTool is SystemActionTool )
					this.ActiveTool = null;
			}

			if ( null != this.systemMenuImage )
			{
				// The image is disposed and its stream closed, and both fields are nulled so
				// repeated calls skip them.
				this.systemMenuImage.Dispose( );
				this.systemMenuImage = null;
			}

			if ( null != this.systemMenuImageStream )
			{
				this.systemMenuImageStream.Close( );
				this.systemMenuImageStream = null;
			}
		}

		#endregion RestoreMenus

		#endregion Methods
	}
}
