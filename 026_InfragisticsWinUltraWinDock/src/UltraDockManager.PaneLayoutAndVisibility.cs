using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinDock
{
	public partial class UltraDockManager : Infragistics.Win.UltraComponentControlManagerBase,Infragistics.Shared.IUltraLicensedComponent,System.ComponentModel.ISupportInitialize 
		,ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{
		/// <summary>
		/// Resolves caption button colors that are still unset and were asked for, then clears each
		/// handled flag from requestedProps so later resolution steps leave that property alone.
		/// Properties a style does not handle stay requested.
		/// </summary>
		internal void ResolveCaptionButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, DockablePaneBase pane, UIElementButtonState state )
		{
			CaptionStyle style = this.CaptionStyleResolved;

			bool isVC6 = style == CaptionStyle.VC6;
			bool isWindows = style == CaptionStyle.Windows;
			bool isVisStudio = style == CaptionStyle.VisualStudio2008;
			
			bool isActive = pane.IsActive;

			// if back-color hasn't been resolved, apply the backcolor
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 0 != ( requestedProps & AppearancePropFlags.BackColor) )
			{
				// VC6 and Windows caption styles always use the system control color, whatever the
				// button state or whether the pane is active.
				bool useDefaultColor = isVC6 || isWindows;
				
				if ( useDefaultColor )
					appearance.BackColor = SystemColors.Control;
				else if ( isVisStudio )
				{
					switch (state)
					{
						// Pressed with the mouse still over the button takes the pressed color
						// whether or not the pane is active; only hover or a press that has left
						// the button depends on activity.
						case UIElementButtonState.MouseDownAndOver:
							appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonPressed;
							break;
						case UIElementButtonState.MouseDown:
						case UIElementButtonState.MouseOver:
							if (isActive)
								appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonActive;
							else
								appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionButtonActive;
							break;
						// At rest the VisualStudio2008 button shows no background of its own, so
						// the caption behind it shows through.
						default:
							appearance.BackColor = Color.Transparent;
							break;
					}

				}
				else
					appearance.BackColor = Color.Transparent;

				// Cleared for every style, because each branch above assigns a back color.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// Only VC6 and Windows supply a fore color here; for other styles the flag stays set
			// and the color is resolved further down the chain.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 0 != ( requestedProps & AppearancePropFlags.ForeColor) )
			{
				if ( isVC6 || isWindows )
				{
					appearance.ForeColor = SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) && 0 != ( requestedProps & AppearancePropFlags.BorderColor3DBase ) )
			{
				if ( isVC6 || isWindows )
				{
					// Relies on the back color resolved above, so the back color step must keep
					// running before this one. If the caller set BackColor itself, that value is
					// used as the 3D base instead.
					appearance.BorderColor3DBase = appearance.BackColor;
					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}
			}

			// Only VisualStudio2008 draws a button border; its states follow the same split as the
			// back color so that border and fill always match.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) && 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{
				if ( isVisStudio )
				{
					switch (state)
					{
						case UIElementButtonState.MouseDownAndOver:
							appearance.BorderColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonPressedBorder;
							break;
						case UIElementButtonState.MouseDown:
						case UIElementButtonState.MouseOver:
							if (isActive)
								appearance.BorderColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonActiveBorder;
							else
								appearance.BorderColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionButtonActiveBorder;
							break;
						default:
							appearance.BorderColor = Color.Transparent;
							break;
					}

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}
		}

		/// <summary>
		/// Returns true when the caption should show image and text. A null pane shows nothing, and
		/// VC6 shows them only on the caption that stands for a floating window.
		/// </summary>
		internal bool DrawCaptionImageAndText( DockablePaneBase pane )
		{
			if ( pane == null )
				return false;

			// Keep with VC6 where they were showing the image and text at least for 
			// the floating tabs.
			//
			if ( this.CaptionStyleResolved == CaptionStyle.VC6 )
				return this.IsFloatingDockAreaCaption(pane);

			return true;
		}

		/// <summary>
		/// True when this pane draws the caption of a floating window. That is either the floating
		/// dock area itself, or, when the area hides its own caption, the first visible pane that
		/// shows one.
		/// </summary>
		internal bool IsFloatingDockAreaCaption( DockablePaneBase pane )
		{
			// if this is the dockareapane and the dockareapane is floating then we
			// need to draw it
			if ( pane is DockAreaPane && pane.DockAreaPane.DockedState == DockedState.Floating )
				return true;

			// see if the pane is the first visible pane in it's floating pane (taking the docked parent
			// into account)
			DockAreaPane parentPane = pane.DockAreaPane;

			// Panes outside any dock area never supply a floating caption.
			if ( parentPane == null )
				return false;

			// if it's not floating, then it will never be the first visible pane with caption in a floating window
			if ( parentPane.DockedState == DockedState.Docked )
				return false;

			// if the floating dock area shows its own caption then none of its panes provides the floating caption
			if ( parentPane.SettingsResolved.ShowCaption == DefaultableBoolean.True )
				return false;

			// if the parent contains the pane and is floating, then go through the logic below to make sure it is the
			// first pane with caption
			if ( parentPane.FirstVisiblePane == pane )
				return true;

			// otherwise it may be the pane where we should be showing children so we
			// need to drill in recursively until we find a pane with Visible == true and 
			// ShowCaption == True.
			if ( this.IsFirstVisiblePaneWithCaption(parentPane, pane ) )
				return true;

			// A pane that is floating but hidden, not first, or without a caption of its own does
			// not draw the floating caption.
			return false;
		}

		/// <summary>
		/// Depth-first search for the first visible pane with ShowCaption True. It stops at the
		/// first such pane, so a later pane never matches even if it also shows a caption.
		/// </summary>
		private bool IsFirstVisiblePaneWithCaption( DockableGroupPane group, DockablePaneBase pane )
		{
			// In a tab group only the selected tab is on screen, so the other tabs cannot supply
			// the caption.
			bool isTabGroup = group.ChildPaneStyle == ChildPaneStyle.TabGroup;

			foreach( DockablePaneBase paneInGroup in group.Panes )
			{
				if ( paneInGroup.IsVisible )
				{
					// don't check the panes that aren't going to be displayed in a tabgroup
					if ( !isTabGroup || paneInGroup == group.SelectedTabPane )
					{
						// The first captioned pane ends the search either way; the result is true
						// only if it is the pane asked about.
						if ( paneInGroup.SettingsResolved.ShowCaption == DefaultableBoolean.True )
							return paneInGroup == pane;
						else if ( paneInGroup is DockableGroupPane && this.IsFirstVisiblePaneWithCaption((DockableGroupPane)paneInGroup, pane) )
							return true;
					}
				}
			}
	
			return false;
		}

		/// <summary>
		/// Builds a single-entry map from the transparent color to Color.Transparent, for use in
		/// image attributes. Returns null when there is nothing to replace.
		/// </summary>
		internal ColorMap[] GetImageColorMapTable(object appearanceImage)
		{
			// The component's own transparent color applies unless an image list entry is used.
			Color transColor = this.ImageTransparentColor;

			// get the colors from the image list if one was used
			if ( this.ImageList != null && 
				 this.ImageList.TransparentColor != Color.Transparent && 
				 appearanceImage != null && 
				 !(appearanceImage is Image) )
				transColor = this.ImageList.TransparentColor;			

			// Transparent or Empty mean no color is keyed out, so callers must handle a null
			// result.
			if ( transColor == Color.Transparent || transColor == Color.Empty )
				return null;
			
			ColorMap map = new ColorMap();				
			map.NewColor = Color.Transparent;				
			map.OldColor = transColor;
				
			return new ColorMap[] { map };
		}

		/// <summary>
		/// Finds the tab manager that draws this pane's tab. While a pane is unpinned, or while
		/// pinning or unpinning is in progress, that may be a temporary or unpinned tab manager
		/// rather than the parent's own.
		/// </summary>
		internal TabManagerBase GetOwningTabInfo( DockablePaneBase pane )
		{
			// If the autohide tab has a temporary tab then we need to use that 
			// instead of one in the UnpinnedTabCollection.
			//
			if ( pane is DockableControlPane )
			{
				// During the course of the pinning/unpinning we'll have a float
				// container with unpinned panes in fill mode so they would
				// get the original tab so it would be drawn floating.
				//
				if ( pane.IsUnpinned || this.isPinning || this.isUnpinning )
				{
					// ok it's unpinned so it could be a floating window in
					// FillParent layout mode
					DockableControlPane cp = pane as DockableControlPane;

					// verify that it's in the floating form
					DockAreaPane dockArea = cp != null ? cp.DockAreaPane : null;

					// The docked area of an unpinned pane is the one shown in an unpinned tab
					// area. A floating area keeps its own tabs and falls through to the parent's
					// TabInfo.
					if ( dockArea != null && dockArea.DockedState == DockedState.Docked )
					{
						// Parent is used without a null check; an unpinned control pane inside a
						// dock area is expected to have one.
						DockableGroupPane parent = pane.Parent;

						if ( parent.TemporaryUnpinnedTabInfo != null )
							return parent.TemporaryUnpinnedTabInfo;

						// Only a tab manager that actually holds this pane counts; matching the
						// group alone is not enough.
						foreach( UnpinnedTabArea tabArea in this.UnpinnedTabAreas )
						{
							if ( tabArea != null && tabArea.TabGroups != null )
							{
								TabManagerBase tab = tabArea.TabGroups.TabInfoFromPane( parent );

								if ( tab != null && tab.Tabs.Contains( pane ) )
									return tab;
							}
						}							
					}
				}
			}

			// Returns null for a pane with no parent.
			if ( pane.Parent != null )
				return pane.Parent.TabInfo;

			return null;
		}

		/// <summary>
		/// Turns the pane into an MDI child (newState true) or back into a docked pane. Returns the
		/// new state. IsInView events are held back for the whole switch and resynced once at the
		/// end.
		/// </summary>
		internal bool ToggleMdiChildState( DockableControlPane pane, bool newState )
		{
			// Ensure the floating pane isn't dirtied when it shouldn't be.
			//
			bool savedState = this.isTogglingMdiChildState;

			// The previous value is restored in finally, so nested calls and exceptions leave the
			// flag as they found it.
			this.isTogglingMdiChildState = true;

			bool converted;

			try
			{
				// Suspend IsInView events until the mdi child state is toggled
				//
				this.SuspendIsInViewEvents();

				if ( newState )
				{
					// Batches the docking and MDI setup into one update, but only opens a batch
					// when no outer one is already running.
					bool wasUpdating = this.IsUpdating;

					if ( !wasUpdating )
						this.BeginUpdate();

					// ensure the pane is docked
					if (pane.DockedState == DockedState.Floating)
					{
						// A floating pane must be docked first, because the MDI setup takes the
						// pane out of its docked container.
						pane.Dock(true);
					}

					// dock the child pane
					this.SetupMdiChildPane( pane );

					if ( !wasUpdating )
						this.EndUpdate();
				
					converted = true;
				}
				else
				{
					// need to get the MdiChildForm
					Form mdiChildForm = Utilities.GetParent(pane.Container) as MdiChildFormBase;

					// The MDI child form is looked up before reparenting. Once the container has
					// moved, the form can no longer be found from it.
					this.ReparentControl(pane.Container, pane.Parent.ContainingControl);

					// restore properties.
					if ( pane.Container != null )
					{
						// The container was filling the MDI child form. Without this reset it
						// would fill its restored parent.
						pane.Container.Dock = DockStyle.None;
						// restore its visible state to that of the component
						pane.Container.Visible = pane.IsVisible;
					}

					if ( null != mdiChildForm )
					{
						// remove the mdi child form from our list
						this.MdiChildForms.Remove( mdiChildForm );
						// The form is removed from the list before it is disposed, so the list
						// never holds a disposed form.
						mdiChildForm.Dispose();
					}
				
					converted = false;
				}
			}
			finally
			{
				// Runs even if the switch throws, so the flag and the suspended events are always
				// restored.
				this.isTogglingMdiChildState = savedState;

				// synchronize the IsInView state of the pane after the
				// above toggling of the mdi child.
				//
				pane.VerifyIsInViewState();

				// Resume the events suppressed above while we toggled the mdi child state.
				this.ResumeIsInViewEvents( false );
			}

			return converted;
		}

		/// <summary>
		/// Walks down to the control panes. MDI children are set up again as MDI children; other
		/// control panes only mark their element for repainting.
		/// </summary>
		internal void UpdateControlPaneVisibility( DockablePaneBase pane )
		{
			if ( pane is DockableControlPane )
			{
				DockableControlPane controlPane = pane as DockableControlPane;

				if ( controlPane.IsMdiChild )
				{
					this.SetupMdiChildPane( controlPane );
					return;
				}
				else 
					// Simply dirty the control element
					//
					controlPane.DirtyUIElement();
			}
			else if ( pane is DockableGroupPane )
			{
				foreach ( DockablePaneBase childPane in ((DockableGroupPane)pane).Panes )
					this.UpdateControlPaneVisibility( childPane );
			}			
		}
		


		/// <summary>
		/// The fill area and floating areas get no splitter bar; only areas docked against an edge
		/// have one.
		/// </summary>
		internal bool  IsSplitterBarRequired( DockAreaPane dockArea )
		{
			// if we are in fill mode, then the fill pane will not have a splitter bar
			if ( this.IsFillPane( dockArea ) )
				return false;

			return dockArea.DockedLocation != DockedLocation.Floating;
		}

		internal bool IsFillPane( DockAreaPane dockArea )
		{
			return this.FillPane == dockArea;
		}

		/// <summary>
		/// Sets each docked area's container Dock: the fill pane gets Fill and the rest dock
		/// against their edge. A container leaving Fill gets back the size it had before it filled.
		/// </summary>
		internal void VerifyFillPane( bool reset )
		{
			if ( this.IsDisposing )
				return;

			// Flyout layout has no fill pane, so nothing changes unless a reset is asked for.
			if ( !reset && this.LayoutStyle == DockAreaLayoutStyle.Flyout )
				return;

			// look for the fill pane
			DockAreaPane fillPane = this.FillPane;			

			bool changesMade = false;

			// the fill pane fills the remaining area while the other docked
			// areas are docked against their edge
			for( int i = this.DockAreas.Count - 1; i >= 0; i-- )
			{
				DockStyle dockStyle = DockStyle.Fill;

				DockAreaPane area = this.DockAreas[i] ;

				// Floating areas live in their own windows and are never docked in the host.
				if ( area.DockedState != DockedState.Floating )
				{
					if ( area == fillPane )
						dockStyle = DockStyle.Fill;
					else
					{
						dockStyle = DockAreaPane.DockedLocationToDockStyle( area.DockedLocation );
					}

					// Be sure the container is not disposing.
					//
					if (area.Container != null && !(area.Container.IsDisposed || area.Container.Disposing) && area.Container.Dock != dockStyle)
					{
						changesMade = true;

						// Saves the size the container had before filling so it can be restored
						// later. During initialization the size is not yet final, so it is not
						// saved.
						if ( dockStyle == DockStyle.Fill && !this.InitializingComponent )
							area.UnfilledSize = area.Container.Size;
					
						// Dock only changes when it differs from the target, so an unchanged
						// layout causes no resize and no invalidation.
						area.Container.Dock = dockStyle;

						// restore the size
						if ( dockStyle != DockStyle.Fill )
						{
							// A size saved earlier is applied and then reset, so each saved size
							// is used only once.
							area.Container.Size = area.UnfilledSize;
							// reset it after we assign it
							area.ResetUnfilledSize();
						}
					}
				}
			}

			if ( changesMade )
				this.InvalidatePaneControls(true, false, false);
		}

		/// <summary>
		/// The docked area that fills the remaining host space, or null. This is the last visible,
		/// non-floating area in DockAreas, since the last one docked is the one laid out last.
		/// </summary>
		internal DockAreaPane FillPane
		{
			get
			{
				// in the flyout layout style there is no
				// pane that should be fill.
				if ( this.LayoutStyle == DockAreaLayoutStyle.Flyout )
					return null;
  
				// if the host control has a control that is already set to fill, then
				// we shouldn't use any of our docking windows as the fill pane since
				// they'll be resized to occupy the space that is used to fill
				//
				if ( DoesHostControlHaveFilledControl )
					return null;

				// need to look for the docking panes in reverse order that they
				// were added - we need to act just as the dockmanager does internally
				for( int i = this.DockAreas.Count - 1; i >= 0; i-- )
				{
					DockAreaPane area = this.DockAreas[i] ;

					if ( area.DockedState != DockedState.Floating && area.IsVisible )
						return area;
				}

				return null;
			}
		}

		/// <summary>
		/// True when the host already has a fill control outside this component: an MDI container's
		/// client area, or a child control with DockStyle.Fill.
		/// </summary>
		private bool DoesHostControlHaveFilledControl
		{
			get
			{
				if ( this.HostControl == null )
					return false;
			
				if ( this.HostControl is Form && ((Form)this.HostControl).IsMdiContainer )
					return true;

				foreach( Control c in this.HostControl.Controls )
				{
					// skip our container controls
					if ( c is DockControlBase )
						continue;

					// found one that is already set to fill
					if ( c.Dock == DockStyle.Fill )
						return true;
				}

				return false;
			}
		}
   
		// We need to keep the control's UIElement's in sync with the
		// Control's bounds.
		//
		internal void VerifyPaneControlElements( System.Windows.Forms.Control control )
		{
			this.VerifyPaneControlElements( control, false );
		}

		/// <summary>
		/// Keeps the main element's rect, and recursively its child controls' elements, equal to
		/// the control's client area. It skips controls that are disposed or hidden, and controls
		/// whose element is not built yet unless forced.
		/// </summary>
		internal void VerifyPaneControlElements( System.Windows.Forms.Control control, bool forceControlElementCreation )
		{
			if ( control is DockControlBase )
			{
				// No sense doing this if the control is disposed
				if ( control.IsDisposed )
					return;

				// We don't have to do this if the control element hasn't been created yet
				if ( !forceControlElementCreation && !((DockControlBase)control).HasControlUIElement )
					return;

				if ( !control.Visible )
					return;
        
				UIElement elem = ((IUltraControlElement)control).MainUIElement;

				elem.Rect = control.ClientRectangle;

				// we also need to make sure its children are in sync
				elem.VerifyChildElements(true);

				// Ensure all ui elements correspond to their controls rects
				// Iterate the control's children and recursively call
				foreach( Control childControl in control.Controls )
					this.VerifyPaneControlElements( childControl );
			}
		}

		/// <summary>
		/// Resizes the autohide flyout only for the pane currently flown out, and only once
		/// settings are resolved and layout is not suspended or being disposed.
		/// </summary>
		internal void OnFlyoutSizeChanged( DockableControlPane pane )
		{
			if ( pane == null || pane != this.FlyoutPane )
				return;

			// when we're initializing, our resolved values are not yet in sync
			// so wait until everything is initialized
			if ( this.IsInitializing || this.IsLoadingFromStream )
				return;

			if ( this.IsLayoutSuspended || this.IsDisposing )
				return;

			if ( this.autoHideControl == null )
				return;

			// verify the size of the autohide control
			this.autoHideControl.ResynchronizeFlyoutSize();
		}

		/// <summary>
		/// Each call must be paired with a ResumeHostControlLayout call, so the count and the
		/// host's own suspend count stay in step.
		/// </summary>
		internal void SuspendHostControlLayout()
		{
			Control hostControl = this.HostControl;

			if ( null != hostControl )
			{
				this.hostControlLayoutCount++;
				hostControl.SuspendLayout();
			}
		}

		// We need to support the PerformLayout of the host control.
		//
		internal void ResumeHostControlLayout()
		{
			this.ResumeHostControlLayout( DefaultableBoolean.Default );
		}

		internal void ResumeHostControlLayout( bool performLayout )
		{
			this.ResumeHostControlLayout( performLayout ? DefaultableBoolean.True : DefaultableBoolean.False );
		}

		/// <summary>
		/// Default uses ResumeLayout with no argument; True and False pass performLayout on to the
		/// host.
		/// </summary>
		private void ResumeHostControlLayout( DefaultableBoolean performLayout )
		{
			Control hostControl = this.HostControl;

			if ( null != hostControl )
			{
				// A host that changed between the suspend and the resume leaves the count
				// unbalanced; the decrement only happens when a host is present.
				this.hostControlLayoutCount--;

				if ( performLayout == DefaultableBoolean.Default )
					hostControl.ResumeLayout();
				else
					hostControl.ResumeLayout( performLayout == DefaultableBoolean.True );
			}
		}

		internal bool IsHostLayoutSuspended
		{
			get { return this.hostControlLayoutCount > 0; }
		}

		/// <summary>
		/// Only in the designer: calls SyncSelection on the designer's selection service through
		/// reflection, so no compile-time reference to System.Design is needed. Any failure is
		/// ignored.
		/// </summary>
		internal void InvalidateOverlayControl()
		{
			if ( !this.IsDesignMode )
				return;

			// The only way to dirty the design surface's overlay is via
			// reflection on the selection ui service.
			//
			Type selectionUIService = Type.GetType( "System.Windows.Forms.Design.ISelectionUIService, System.Design" );

			if ( selectionUIService == null )
				return;

			object service = this.GetService( selectionUIService );

			if ( service == null )
				return;

			try
			{
				System.Reflection.MethodInfo invalidateMethod = selectionUIService.GetMethod( "SyncSelection" );

				// invalidate the overlay (dirty any cached information)
				if ( invalidateMethod != null )
					invalidateMethod.Invoke( service, new object[0] );
			}
			catch {}
		}

		// This will ask the form's design surface to invalidate its
		// overlay asynchronously.
		internal void DelayInvalidateOverlayControl()
		{
			// Skips posting while an earlier posted invalidation is still pending.
			if ( this.delayedOverlayInvalidation != null && !this.delayedOverlayInvalidation.IsCompleted )
				return;

			// if we're disposing, we don't need to do this
			if ( this.HostControl != null && this.HostControl.IsHandleCreated &&
				this.IsDesignMode && !this.HostControl.Disposing && 
				!this.HostControl.IsDisposed && !this.IsDisposing )
			{
				// BeginInvoke needs a created handle; the checks above ensure that and avoid
				// posting to a dying host.
				this.HostControl.BeginInvoke( new MethodInvoker(this.InvalidateOverlayControl) );
			}
		}

		internal void RefreshHostAndOwnedForms()
		{
			// We should only do this if the host's handle has been created. Otherwise
			// it can cause the window to get prematurely created.
			//
			if ( this.HostControl != null && this.HostControl.IsHandleCreated && !this.HostControl.IsDisposed )
				this.HostControl.Refresh();

			if ( this.hookedHostControlForm != null && this.hookedHostControlForm.IsHandleCreated && !this.hookedHostControlForm.IsDisposed )
			{
				foreach ( Form form in this.hookedHostControlForm.OwnedForms )
				{
					if ( form != null && form.IsHandleCreated && !form.IsDisposed )
						form.Refresh();
				}
			}
		}

		/// <summary>
		/// Same guards as the refresh above: a host whose handle is not yet created must not be
		/// forced to create its window.
		/// </summary>
		internal void UpdateHostAndOwnedForms()
		{
			// We should only do this if the host's handle has been created. Otherwise
			// it can cause the window to get prematurely created.
			//
			if ( this.HostControl != null && this.HostControl.IsHandleCreated && !this.HostControl.IsDisposed )
				this.HostControl.Update();

			if ( this.hookedHostControlForm != null && this.hookedHostControlForm.IsHandleCreated && !this.hookedHostControlForm.IsDisposed )
			{
				foreach ( Form form in this.hookedHostControlForm.OwnedForms )
				{
					if ( form != null && form.IsHandleCreated && !form.IsDisposed )
						form.Update();
				}
			}
		}

		/// <summary>
		/// Each BeginGroupClose must be matched by EndGroupClose, which resumes the events
		/// suspended here even when no group is tracked.
		/// </summary>
		internal void BeginGroupClose( DockableGroupPane group )
		{
			// Suppress IsInView events while the group is being closed; they
			// are resumed in EndGroupClose.
			//
			this.SuspendIsInViewEvents();
            
			// Only the outermost active group is tracked, so nested closes do not replace it.
			if ( this.activeGroupBeingClosed != null || group == null )
				return;

			if ( group.IsActive )
			{
				this.activeGroupBeingClosed = group;
			}
		}

		internal void EndGroupClose( DockableGroupPane group )
		{
			try
			{
				// Only the call for the tracked group clears it and updates the active pane; other
				// calls just resume events.
				if ( this.activeGroupBeingClosed != group || group == null )
					return;

				this.activeGroupBeingClosed = null;
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}

			// Runs after the events are resumed so the activation raises its IsInView changes
			// normally.
			this.ChangeActivePaneIfHidden();
		}

		/// <summary>
		/// While an active group is closing, moving the active pane waits until EndGroupClose.
		/// </summary>
		internal void OnPaneClosed( DockablePaneBase pane )
		{
			if ( this.activeGroupBeingClosed != null )
				return;

			this.ChangeActivePaneIfHidden();
		}

		/// <summary>
		/// When the active pane or one of its ancestors has closed, focus moves to a nearby visible
		/// pane. Failing that it moves to the next control on the host form.
		/// </summary>
		private void ChangeActivePaneIfHidden()
		{
			DockableControlPane activePane = this.ActivePane;

			if ( activePane != null )
			{
				if ( activePane.Closed || activePane.IsAncestorClosed )
				{
					// Look for the pane that is visible in the tree (in the group hierarchy).
					// For example if a hidden pane is closed within a group, we should activate
					// the next/previous pane in the group instead of changing the active control
					// out of the floating window.
					//
					bool deactivateForm = true;

					if ( activePane.IsUnpinned )
					{
						deactivateForm = true;
					}
					else if ( activePane.IsMdiChild )
					{
						// In an MDI child, focus is cleared within that child form instead of
						// being moved elsewhere on the host.
						deactivateForm = false;

						Form parentForm = Utilities.GetParent( activePane.Container ) as MdiChildForm;

						if ( null != parentForm )
							Utilities.SetActiveControl( parentForm, null );
					}
					else
					{
						deactivateForm = true;

						DockableGroupPane group = activePane.Parent;

						DockablePaneBase childPane = activePane;

						// Walks up from the closed pane: the nearest open group with another
						// visible pane, next one first, then previous, gets the activation.
						for( ; group != null; group = group.Parent )
						{
							if ( !group.Closed )
							{
								DockablePaneBase newActivePane = group.GetNextVisiblePane( childPane );

								if ( null == newActivePane )
									newActivePane = group.GetPreviousVisiblePane( childPane );

								if ( null != newActivePane )
								{
									newActivePane.Activate();

									deactivateForm = false;
									break;
								}
							}

							// The group becomes the reference point for its own parent's
							// next/previous search.
							childPane = group;
						}
					}
				
					if ( deactivateForm )
					{
						if ( activePane.Container != null )
						{
							// Tab stops are adjusted for the selection and restored afterwards,
							// even if the selection throws.
							MdiTabStopHelper tabStopHelper = MdiTabStopHelper.PrepareTabStops( this.HostControl as Form );

							try
							{
								this.HostControl.SelectNextControl( activePane.Container, true, true, true, true );
							}
							finally
							{
								if ( tabStopHelper != null )
									tabStopHelper.Restore( );
							}
						}
						else
							Utilities.SetActiveControl( this.HostControl, null );
					}
				}
			}
		}

		// We need to save the mdi cycling flag but temporarily set it to false since it
		// seems to set the visible property to false on children that would otherwise
		// remain visible.
		//
		internal void SetControlVisibility( Control control, bool isVisible )
		{
			// Tab stops are always restored in finally.
			MdiTabStopHelper tabStopHelper = MdiTabStopHelper.PrepareTabStops( this.HostControl as Form );

			try
			{
				// The floating window may not be in sync with the pane which 
				// can result in it being hidden. To address this synchronize 
				// the properties when the pane is being shown.
				//
				if ( isVisible )
				{
					FloatingWindowContainer container = Utilities.GetParent(control) as FloatingWindowContainer;

					if ( container != null )
						container.SynchronizeDockAreaProperties();
				}

				// The floating window is synced before it is shown, so it is never shown out of
				// step with its pane.
				control.Visible = isVisible;
			}
			finally
			{
				if ( tabStopHelper != null )
					tabStopHelper.Restore( );
			}
		}

		internal void OnAppStyleChanged()
		{
			if ( !this.IsInitializing )
			{
				// An app style change can alter metrics, fonts and colors, so every tab manager is
				// fully recalculated.
				Utilities.TabManagerChangeType flags = Utilities.TabManagerChangeType.AllMetrics |  
						Utilities.TabManagerChangeType.Invalidate | Utilities.TabManagerChangeType.Font;

				// need to dirty the cached backcolor (which now relies on the app style)
				StyleUtils.DirtyCachedPropertyVals( this );

				this.DirtyUnpinnedTabManagers( flags );
				this.DirtyTabManagers( flags );

				// Explicitly dirty the unpinned tab area and autohide control and panes
				this.InvalidateUnpinnedTabAreas( true, true );
				this.InvalidateAutoHideControl(true, true);
				this.InvalidatePaneControls( true, false, true );
			}
		}

		/// <summary>
		/// Shows floating windows only while the host form or one of the floating windows is
		/// active. Does nothing outside the runtime or when the option is off.
		/// </summary>
		internal void SyncFloatingPaneVisibilityWithFormActive()
		{
			if ( ! this.HideFloatingPanesWhenDeactivated || this.DesignMode )
				return;

			Form parentForm = null;

			if ( this.HostControl != null ) 
				parentForm = Utilities.FindForm( this.HostControl );

			bool isHostFormActive = Infragistics.Win.Utilities.IsFormOrOwnedFormActive( parentForm, this.floatingWindows );

			this.ResetFloatingWindowVisibility( isHostFormActive );
		}

		/// <summary>
		/// Saves settings at most once; the flag stops repeated triggers from saving again.
		/// </summary>
		internal void TriggerSaveComponentSettings()
		{
			if ( !this.saveSettings || this.DesignMode || this.saveComponentSettingsAlreadyTriggered )
				return;

			this.saveComponentSettingsAlreadyTriggered = true;
			this.SaveComponentSettings();
		}

		/// <summary>
		/// Called when the managed controls are visible state is potentially changed.
		/// </summary>
		protected override void ChangeControlsVisibleState()
		{
			if ( !this.IsInitialized  )
				return;

			// The panes collection is refreshed first so the areas changed below match the current
			// panes.
			this.UpdatePanesCollection();

			bool visible = this.Visible;


			// Set the UnpinnedTabAreas etc. to invisible when
			// containing control is set to invisible.

			bool wasUpdating = this.IsUpdating;
			
			// All visibility changes are batched in one update, unless the caller already opened
			// one.
			if ( ! wasUpdating )
				this.BeginUpdate();

			try
			{
				// set the visibility of unpinned areas...
				for ( int i = 0; i < 4; ++i )
				{
					UnpinnedTabArea area = this.tabAreas[i];
					// update will occur if area has visible panes
					area.UpdateSize();
				}

				// set the visibility of windowdockingareas
				foreach ( WindowDockingArea area in this.WindowDockingAreas )
				{
					// A hidden manager hides every docking area. Otherwise each area follows its
					// dock area pane, and an area with no pane stays hidden.
					if ( ! visible || area.DockAreaPane == null )
						area.Visible = false;
					else
						area.Visible = area.DockAreaPane.IsVisible;
				}

				this.ResetFloatingWindowVisibility( visible );
			}
			finally 
			{
				if ( ! wasUpdating )
					this.EndUpdate();

				// Synchronize our IsInView when the Visible of the
				// manager is changed.
				this.VerifyIsInViewState();
			}
		}

		/// <summary>
		/// Called when the managed controls are enabled State is potentially changed.
		/// </summary>
		protected override void ChangeControlsEnabledState()
		{

			if ( !this.IsInitialized  )
				return;

			this.UpdatePanesCollection();
		
			bool enabled = this.Enabled;

			bool wasUpdating = this.IsUpdating;
			
			if ( ! wasUpdating )
				this.BeginUpdate();

			try
			{
				// set the enabled state of docking areas
				for ( int i = 0; i < 4; ++i )
				{
					// Indexes 0 to 3 assume tabAreas holds one unpinned tab area per edge.
					UnpinnedTabArea area = this.tabAreas[i];
					area.Enabled = enabled;
				}

				foreach ( WindowDockingArea area in this.WindowDockingAreas )
					area.Enabled = enabled;

				foreach ( FloatingWindowContainer floatingWindow in this.FloatingWindows )
					floatingWindow.Enabled = enabled;
			}
			finally 
			{
				if ( ! wasUpdating )
					this.EndUpdate();
			}
		}

		/// <summary>
		/// Called when the child elements are potentially invalid.
		/// </summary>
		protected override void DirtyChildElements()
		{
			this.DirtyChildElementsInternal(false);
		}

		internal void DirtyChildElementsInternal(bool recalculateSize)
		{
			if ( !this.IsInitialized )
				return;

			this.InvalidateAutoHideControl(true, recalculateSize);

			this.InvalidateUnpinnedTabAreas( true, recalculateSize );
            
			this.InvalidatePaneControls( true, false, true);
		}

		/// <summary>
		/// Allows a derived class to initialize a newly created floating window container.
		/// </summary>
		/// <param name="floatingWindowContainer">The floating window container</param>
		protected virtual void InitializeFloatingWindowContainer(FloatingWindowContainer floatingWindowContainer)
		{
		}

		/// <summary>
		/// Called when the child controls are potentially invalid.
		/// </summary>
		protected override void InvalidateControls()
		{
			if ( !this.IsInitialized )
				return;
		
			InvalidateUnpinnedTabAreas( false, false );
            
			InvalidatePaneControls( false, false, true );
		}	

		/// <summary>
		/// Called when one of our subobjects raises a PropChange notification.
		/// </summary>
		/// <param name="propChangeInfo">The PropChangeInfo object containing information about the change</param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if ( !this.IsInitializing )
			{
				// If a ControlPane is Removed/Cleared from the Collection, it most likely 
				// implies that it was Dock()'ed to another Dock Manager, and we need to 
				// clean up any empty Dock Areas that are left over.
				//
				PropertyIds propId = (PropertyIds)propChangeInfo.PropId;

				// Dock areas left empty after a control pane is removed or the collection cleared
				// are removed, but not during initialization.
				if ( propId == PropertyIds.ControlPaneRemoved || propId == PropertyIds.ControlPaneClear )
					this.RemoveUnreferencedDockAreas();
			}

			// The root trigger is the property that started the change chain, even when it came up
			// through nested objects.
			Enum triggerPropId = propChangeInfo.FindTrigger(null).PropId;

			// if the DockablePane pinned state is changed then we need to invalidate the tabarea
			// since the appearances (and hence the size) may be different
			if ( triggerPropId is PropertyIds && (PropertyIds)triggerPropId == PropertyIds.Pinned )
				this.InvalidateUnpinnedTabAreas( true, true );

			// The caption locations are affected by the caption drawing where for floating windows the text 
			// is always shown. We need to dirty all the child elements to ensure that the caption is invalidated accordingly.
			//
			if ( triggerPropId is PropertyIds && !this.IsLayoutSuspended && (PropertyIds)triggerPropId == PropertyIds.ShowCaption )
			{
				this.DirtyChildElements();

				DockAreaPaneEnumerator enumerator = this.DockAreas.GetEnumerator();

				while( enumerator.MoveNext() )
				{
					DockAreaPane dockArea = enumerator.Current;

					// When a pane is moved/docked the Container may have been disposed
					//
					if ( dockArea.Container != null && !dockArea.Container.IsDisposed)
						this.VerifyPaneControlElements(dockArea.Container);
				}
			}

			// Don't process Size prop if designmode since
			// the toplevel UI elements may have their Rects
			// set.
			if ( this.IsDesignMode && triggerPropId is PropertyIds && (PropertyIds)triggerPropId == PropertyIds.Size )
				return;

			// Splitter appearance changes only affect splitters, so pane controls are repainted
			// without dirtying their elements.
			if ( this.HasSplitterBarAppearance && propChangeInfo.Source == this.splitterBarAppearanceHolder.RootAppearance )
			{
				// Dirty the splitter ui element and clear the splitter position cache
				// NOTE: we don't want to invalidate the pane controls
				this.InvalidateAutoHideControl( true, false );
				this.InvalidatePaneControls( false, false, false );

				base.NotifyPropChange( PropertyIds.SplitterBarAppearance, propChangeInfo );
			}
			else if ( this.HasUnpinnedTabAreaAppearance && propChangeInfo.Source == this.unpinnedTabAreaAppearanceHolder.RootAppearance )
			{
				this.InvalidateUnpinnedTabAreas( true, false );

				base.NotifyPropChange( PropertyIds.UnpinnedTabAreaAppearance, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.controlPanes )
			{
				//If we don't have a TriggerInfo, this object originated the op,
				//otherwise it was initiated from another obj,
				//in that case, it will handle the increment at it's level
				if (null == propChangeInfo.Trigger)
					this.IncrementPanesCollectionVersion();

				base.NotifyPropChange(PropertyIds.ControlPanes, propChangeInfo);
			}
			else if ( propChangeInfo.Source == this.appearances )
			{
				base.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.dockAreas )
			{
				this.IncrementPanesCollectionVersion();

				base.NotifyPropChange( PropertyIds.DockAreas, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.defaultGroupSettings )
			{
				// Only the unpinned tab areas and the panes need to be invalidated.
				if ( (PropertyIds)triggerPropId == PropertyIds.CloseButtonLocation )
				{
					this.InvalidateUnpinnedTabAreas( true, true );
				}

				this.InvalidatePaneControls(true, false, true);

				this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.DefaultGroupSettings, propChangeInfo ) );
				
				StyleUtils.DirtyCachedPropertyVals( this );
				
				// Lets each dock area redo the layout that the settings change affects.
				foreach ( DockAreaPane area in this.DockAreas )
					area.ResumeLayout();

				base.NotifyPropChange( PropertyIds.DefaultGroupSettings, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.defaultPaneSettings )
			{
				// The unpinned tabareas and the pane controls' drawing are affected.
				this.InvalidateUnpinnedTabAreas( true, true );
				this.InvalidatePaneControls(true, false, true);

				this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.DefaultPaneSettings, propChangeInfo ) );
				
				StyleUtils.DirtyCachedPropertyVals( this );

				foreach ( DockAreaPane area in this.DockAreas )
					area.ResumeLayout();

				base.NotifyPropChange( PropertyIds.DefaultPaneSettings, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.navigatorSettings )
			{
				base.NotifyPropChange( PropertyIds.NavigatorSettings, propChangeInfo );
			}
		}
	}
}
