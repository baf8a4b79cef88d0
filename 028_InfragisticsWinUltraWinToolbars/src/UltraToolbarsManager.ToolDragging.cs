using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Configuration;

// INTERNAL NAMESPACES:
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Printing;
using System.Drawing.Text;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent,
		System.ComponentModel.ISupportInitialize, IToolsCollectionOwner, System.ComponentModel.IExtenderProvider,
		IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, IValidatorClient,IPersistComponentSettings, IHandleUserPreferenceChanged, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region IsCustomizeOptionEnabled

		internal bool IsCustomizeOptionEnabled(RuntimeCustomizationOptions option)
		{
			// always allow customizing during design
			if (this.IsDesignMode)
				return true;

			if (this.EnforceOffice2007Resolution)
				return false;

			return (this.runtimeCustomizationOptions & option) == option;
		}

		#endregion // IsCustomizeOptionEnabled

		#region IsFormActive

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		internal bool IsFormActiveInternal
		{
			get
			{
				// The last value is cached so that a change in the activation
				// state of the form can be reported.
				//
				bool newValue = this.IsFormActive;

				if ( newValue != this.lastIsFormActive )
				{
					// Cache the value of the last IsFormActive call
					this.lastIsFormActive = newValue;

					// The activation-changed event fires only when the value differs from the
					// cached one. It is raised from inside this getter, so it fires on the first
					// read after the state changes.
					EventHandler handler = (EventHandler)this.Events[UltraToolbarsManager.EVENT_FORMACTIVATIONCHANGED];
					if (handler != null)
						handler(this, EventArgs.Empty);
				}
				return newValue;
		  }
		}

		protected virtual bool IsFormActive
		{
			get
			{
				Form form = this.FindForm();

				if (form != null)
					return Utilities.IsFormOrOwnedFormActive(form, this.floatingWindows);

				// With no hosting Form, activity is judged by the WPF window that holds the dock
				// container.
				return WPFInteropUtilities.IsControlOnActiveWpfWindow(this.dockWithinContainer, true);
			}
		}

		/// <summary>
		/// Any exception, including a denied permission, is treated as not active.
		/// </summary>
		private static bool IsFormActiveHelper( Form form )
		{
			try
			{
				// We need additional permissions to attach to top level windows because of 
				// minimal permissions in hosted environments.
				// 
				// --------------------------------------------------------------------------------
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					permission.Assert( );
				// --------------------------------------------------------------------------------
				
				Form activeForm = ToolbarsManagerUtilities.ActiveForm;
			
				if ( null == activeForm )
					return false;

				if ( null == form )
					return false;

				if ( form == activeForm )
					return true;

				// We need to check if the specified base form's topLevelControl
				// is the active form. If it is not then the base form not only cannot
				// be the active form but cannot have been owned by it either.
				//
				if ( form.TopLevelControl != activeForm  )
					return false;

				// form isn't the activeParent, but if it's an MDI container
				// we need to determine if it's active form is the child that's
				// containing the base widget
				Form activeMDIChild = activeForm.IsMdiContainer ? activeForm.ActiveMdiChild : null;

				Control ctrl = form;

				// Walks up the parent chain. Reaching the active MDI child or the active form
				// counts as active. Reaching any other MDI child does not.
				while ( ctrl != null )
				{
					// found the child that should be active so...
					if ( ctrl == activeMDIChild )
						return true;
					else if ( ctrl is Form && ((Form)ctrl).IsMdiChild && ctrl != activeMDIChild )
						// mdi child isn't correct so return false
						return false;

					Control parent = ctrl.Parent;
                
					// found the activeForm so return true
					if ( parent == activeForm )
						return true;

					ctrl = parent;
				}
				return false;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		// Determines whether our NotifyIconOwnerForm form is the active form or one of
		// its owned forms is the active form.
		// 
		internal static bool IsNotifyIconOwnerFormActive
		{
			get
			{
				try
				{
					// We need additional permissions to attach to top level windows because of 
					// minimal permissions in hosted environments.
					// 
					// --------------------------------------------------------------------------------
					UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
					if ( Utilities.CanAssert )
						permission.Assert( );
					// --------------------------------------------------------------------------------

					for ( Form form = Form.ActiveForm; null != form; form = form.Owner )
					{
						if ( form is UltraToolbarsManager.NotifyIconOwnerForm )
							return true;
					}
				}
				catch ( Exception )
				{
				}
				
				return false;
			}
		}

		#endregion // IsFormActive

		#region IsSharedToolEditor

		internal bool IsSharedToolEditor( EmbeddableEditorBase editor )
		{
			return editor == this.textEditor || editor == this.editorWithCombo || editor == this.fontEditor;
		}

		#endregion // IsSharedToolEditor

		#region IsTaskPaneToolbarActive

		internal bool IsTaskPaneToolbarActive( UltraTaskPaneToolbar toolbar )
		{
			if ( toolbar == null || !toolbar.VisibleResolved )
				return false;

			if ( ! toolbar.WasEnterInvokedForContentControl )
				return false;

			if ( this.IsInEditMode )
				return false;

			if ( toolbar != this.LastActiveTaskPane )
				return false;

			return this.IsToolbarFormActiveHelper( toolbar );
		}

		#endregion // IsTaskPaneToolbarActive

		#region IsToolbarBeingDragged

		internal bool IsToolbarBeingDragged( UltraToolbarBase toolbar )
		{
			if ( null == this.toolbarBeingDragged )
				return false;
			
			return this.toolbarBeingDragged == toolbar;
		}

		internal bool IsToolbarBeingDragged()
		{
			return null != this.toolbarBeingDragged;
		}

		private bool IsToolbarFormActiveHelper( UltraToolbar toolbar )
		{
			Control control;

			if ( toolbar.DockedPosition == DockedPosition.Floating )
				control = this.GetFloatingWindow( toolbar );				
			else
				control = this.dockWithinContainer;

			return this.IsControlOnActiveForm( control );				
		}

		#endregion
		
		#region IsToolExitingEditMode

		internal bool IsToolExitingEditMode
		{
			get { return this.isToolExitingEditMode; }
			set { this.isToolExitingEditMode = value; }
		}

		#endregion // IsToolExitingEditMode

		#region IsTearawayBeingDragged

		internal bool IsTearawayBeingDragged( TearawayToolBase tearaway )
		{
			if ( tearawayBeingDragged == null )
				return false;

			return tearawayBeingDragged == tearaway;
		}

		internal bool IsTearawayBeingDragged()
		{
			return this.tearawayBeingDragged != null;
		}

		#endregion // IsTearawayBeingDragged

		#region IsToolBeingDragged

		internal bool IsToolBeingDragged()
		{
			return null != this.toolBeingDragged;
		}

		internal bool IsToolBeingDragged( ToolBase tool )
		{
			return null != this.toolBeingDragged && this.toolBeingDragged == tool;
		}

		#endregion // IsToolBeingDragged

		#region LightenColor

		internal static Color LightenColor(Color color)
		{
			return UltraToolbarsManager.LightenColor(color, 5);
		}

		internal static Color LightenColor(Color color, int amount)
		{
			// Each channel is clamped at 255 and alpha is kept. For example, R=253 with amount 5
			// gives 255.
			return Color.FromArgb(
				color.A,
				Math.Min(color.R + amount, 255),
				Math.Min(color.G + amount, 255),
				Math.Min(color.B + amount, 255)
				);
		}

		#endregion // LightenColor

		#region MeasureString

		internal Size MeasureString(ref AppearanceData appearance, Font font, string stringToMeasure)
		{
			return this.MeasureString(ref appearance, font, stringToMeasure, false, HotkeyPrefix.Show);
		}

		internal Size MeasureString(ref AppearanceData appearance, Font font, string stringToMeasure, bool isVertical, HotkeyPrefix hotkeyPrefix)
		{
			return this.MeasureString(ref appearance, font, stringToMeasure, isVertical, hotkeyPrefix, null);
		}

		internal Size MeasureString(ref AppearanceData appearance, Font font, string stringToMeasure, bool isVertical, HotkeyPrefix hotkeyPrefix, ToolBase tool, StringFormat format = null)
		{
			Graphics graphics = Infragistics.Win.DrawUtility.GetCachedGraphics(this.DockWithinContainer);

			Font fnt = null;
			bool disposeFnt = false;
			Size retValue;

			Font containerFont = font;
			if (containerFont == null)
			{
				if (this.DockWithinContainer == null)
				{
					containerFont = Control.DefaultFont;
				}
				else
				{
					containerFont = this.MenuFont;
				}
			}

			// CreateFont returning null means the appearance adds no font overrides, so the
			// container font is used and must not be disposed.
			fnt = appearance.CreateFont(containerFont);
			if (null == fnt)
				fnt = containerFont;
			else
				disposeFnt = true;

			if ( null == format )
			{
				// we needed to instantiate our own StringFormat since passing null will cause measure
				// string to utilize a generic stringFormat which causes strange limit the width of the display.  e.g,
				// Layout Form button displays "Layout Fo..."
				//
				format = new StringFormat();
				
			}

			format.HotkeyPrefix = hotkeyPrefix;

			// Large ribbon tools measure their text through the large ribbon button text info.
			// 
			bool isLargeRibbonTool = null != tool && tool.IsLargeRibbonTool;
			if ( ! isLargeRibbonTool )
			{
				// 10000 is used as the width to measure completely.
				//
				GdiDrawStringFlags drawFlags = this.GdiDrawStringFlags;

				if ( isVertical )
					drawFlags |= GdiDrawStringFlags.DirectionVertical;

				// A width of 10000 is used so that the measurement effectively does not wrap or
				// trim.
				retValue = Size.Ceiling( Infragistics.Win.DrawUtility.MeasureString(graphics, stringToMeasure, fnt, 
					10000, 
					format,
					drawFlags ) );
			}
			else
			{
				PopupToolBase popupTool = tool as PopupToolBase;
				Size dropdownArrowSize = null != popupTool ? this.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Down, popupTool.ArrowSize ).Size : Size.Empty;
				// Caches the large ribbon text layout on the tool as a side effect of measuring
				// it.
				tool.LargeRibbonButtonTextInfo = new ToolBase.LargeRibbonButtonTextInfoCache( tool, graphics, fnt, dropdownArrowSize, this.GdiDrawStringFlags );
				retValue = tool.LargeRibbonButtonTextInfo.TotalTextSize;
			}

			// add some padding
			retValue.Width += 3;

			if (fnt.Bold)
				retValue.Width += 7;

			// Release the cached graphics object
			Infragistics.Win.DrawUtility.ReleaseCachedGraphics(graphics);

			// The format is disposed even when the caller supplied it, so a passed-in StringFormat
			// cannot be reused afterwards.
			format.Dispose();

			if (disposeFnt)
				fnt.Dispose();

			return retValue;
		}

		#endregion // MeasureString

		#region NotifyAccessibilityClients

		internal void NotifyAccessibilityFocusChange() 
		{
			if ( !this.HasFocusedAccessibleObject() )
				return;

			this.NotifyAccessibilityClients( System.Windows.Forms.AccessibleEvents.Focus );
		}
		
		// Helper function to send our clients accessibility notifications.
		//
		internal void NotifyAccessibilityClients( AccessibleEvents eventID )
		{

			if ( null != this.dockAreas )
			{
				// notify our toolbarsMenuDockarea (if present)
				foreach (UltraToolbarsDockArea dockArea in this.dockAreas)
				{
					// Only the top dock area is notified.
					if (dockArea != null && dockArea.DockedPosition == DockedPosition.Top)
						dockArea.AccessibilityNotifyClientsInternal(eventID, dockArea.ToolbarCount);
				}
			}

		}

		#endregion // NotifyAccessibilityClients

		#region OnCustomizeDialogMouseDown

		internal void OnCustomizeDialogMouseDown( MouseEventArgs e )
		{

		}

		#endregion // OnCustomizeDialogMouseDown

		#region OnCustomizeDialogMouseMove

		internal void OnCustomizeDialogMouseMove( MouseEventArgs e )
		{
			if ( null != this.toolBeingDragged )
				this.OnDragToolMove();
			else if ( null != this.toolBeingResized )
				this.OnResizeToolMove( );
			else if ( null != this.toolbarBeingDragged )
				this.OnDragToolbarMove();
		}

		#endregion // OnCustomizeDialogMouseMove

		#region OnCustomizeDialogMouseUp

		internal void OnCustomizeDialogMouseUp( MouseEventArgs e )
		{
			if ( null != this.toolBeingDragged )
				this.OnDragToolEnd();
			else if ( null != this.toolBeingResized )
				this.OnResizeToolEnd( );
			else if ( null != this.toolbarBeingDragged )
				this.OnDragToolbarEnd();
		}

		#endregion // OnCustomizeDialogMouseUp

		#region OnDragTearawayBegin

		internal void OnDragTearawayBegin( TearawayToolBase tearaway, Point tearawayDragOffset, Rectangle tearawayDragThreshholdRect )
		{
			this.holdToolbarWithCapture = this.ToolbarWithCapture;

			this.toolOwnerWithCapture = null;
			
			// Also set the fromOnLostActive parameter to true when deactivating the tool. Otherwise
			// we are loosing focus preemptively when dragging a tear away tool from combo or edit box.
			//
			this.InternalSetActiveTool( null, true, true );
			
			this.tearawayDragOffset = tearawayDragOffset;

			this.tearawayBeingDragged = tearaway;

			this.tearawayCapturePoint = Control.MousePosition;

			this.tearawayDragThreshholdRect = tearawayDragThreshholdRect;

			this.tearawayDragIsPending = true;
			
			// Suspend the auto close. This should be done here rather than waiting
			// until after the drag tool since the drag tool could last a while and stop
			// the auto close.
			//
			Infragistics.Win.DropDownManager.SuspendAutoCloseUp( );

			// notify that the drag has started
			// 
			this.FireEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( tearaway.TearawayToolbar, ToolbarChangeType.StartDrag ) );
			
			if ( this.Customizing && this.CustomizeDialog != null )
				this.CustomizeDialog.DragItemStart( DragItemType.TearawayToolbar );
			
			// hide the tooltip
			this.HideToolTip( false );

		}

		#endregion // OnDragTearawayBegin

		#region OnDragTearawayMove

		internal void OnDragTearawayMove()
		{
			Point dragPoint = Point.Empty;

			if ( null == this.tearawayBeingDragged )
				return;

			Point currCursorPos = Control.MousePosition;
			
			// If the mouse has not been moved, there is nothing left to do
			//
			if ( currCursorPos == this.tearawayCapturePoint )
				return;

			if ( this.tearawayDragIsPending )
			{
				// If the mouse has not been moved out of the resize threshhold rect,
				// then there is nothing left to do.
				//
				if ( !this.tearawayDragThreshholdRect.Contains( currCursorPos ) )
				{
					this.tearawayDragIsPending = false;

					// hide the tooltip
					this.HideToolTip( );

					UltraToolbar toolbar = tearawayBeingDragged.TearawayToolbar;

					if ( !toolbar.VisibleResolved ||
						 toolbar.DockedPosition != DockedPosition.Floating )					
						toolbar.SetDockedPosition( DockedPosition.Floating );

					dragPoint = currCursorPos;

					dragPoint.Offset( -tearawayDragOffset.X, -tearawayDragOffset.Y );
					
					this.GetFloatingWindow( toolbar ).Location = dragPoint;

					if ( !toolbar.VisibleResolved )
						toolbar.Visible = true;

					tearawayBeingDragged.MenuAgent.HideDropDown();

					UltraToolbarsDockArea dockArea = this.GetToolbarDockArea(toolbar);
				
					if (dockArea != null)
						dockArea.ReparentContainedControls( toolbar, true);
				}

				return;
			}

			// Moving back into the threshold rectangle over a menu, application menu or toolbar
			// owner hides the floating toolbar, re-shows the dropdown, and makes the drag pending
			// again.
			if ( ( this.tearawayBeingDragged.OwnerIsMenuInternal || this.tearawayBeingDragged.OwnerIsApplicationMenuArea || this.tearawayBeingDragged.OwnerIsToolbarInternal )
				&& ( this.tearawayDragThreshholdRect.Contains( currCursorPos ) ) )
			{			
				UltraToolbar toolbar = this.tearawayBeingDragged.TearawayToolbar;

				try
				{
					// set the flag
					this.isUnhidingTearawayDropdown = true;
					
					// activate the form
					this.ActivateFormInternal();

					// always hide the tearaway
					toolbar.Visible = false;

					this.tearawayBeingDragged.MenuAgent.UnHideDropDown();
				}
				finally
				{
					// The flag is cleared in finally so that an exception during the unhide cannot
					// leave it set.
					this.isUnhidingTearawayDropdown = false;
				}	

								
				this.tearawayDragIsPending = true;

				return;
			}
			
			dragPoint = currCursorPos;
			dragPoint.Offset( -tearawayDragOffset.X, -tearawayDragOffset.Y );
			this.GetFloatingWindow( this.tearawayBeingDragged.TearawayToolbar ).Location = dragPoint;
		}

		#endregion // OnDragTearawayMove

		#region OnDragTearawayEnd

		internal void OnDragTearawayEnd()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			Infragistics.Win.DropDownManager.ResumeAutoCloseUp();

			// notify that the drag has ended
			// 
			this.FireEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( tearawayBeingDragged.TearawayToolbar, ToolbarChangeType.EndDrag ) );

			// If the dropdown stayed hidden the tear-off completed, so all popups close. Otherwise
			// capture returns to the toolbar saved at drag start.
			if (this.tearawayBeingDragged.MenuAgent.IsDropDownHidden )
			{
				// Close all popups when we are not going to reshow the
				// dropdown.
				this.PopupManager.CloseAllPopups( true );

				this.toolOwnerWithCapture = null;
			}
			else
			{
				this.toolOwnerWithCapture = this.holdToolbarWithCapture;
				if (null != this.tearawayBeingDragged.MenuAgent.PopupControl)
				{
					if (this.tearawayBeingDragged.MenuAgent.PopupControl.IsHandleCreated)
						this.tearawayBeingDragged.MenuAgent.PopupControl.Invalidate();
				}
			}

			if ( this.tearawayBeingDragged.OwnerIsToolbarInternal )
				this.tearawayBeingDragged.OwningToolbarInternal.SaveDockedPosition();

			// This is cleared only after the event and popup handling above, because those steps
			// read the torn-off tool.
			this.tearawayBeingDragged = null;
			
			if ( this.Customizing && this.CustomizeDialog != null )
				this.CustomizeDialog.DragItemEnd( DragItemType.TearawayToolbar );
		}

		#endregion // OnDragTearawayEnd

		#region OnDragToolBegin

		internal void OnDragToolBegin( ToolBase tool )
		{
			// We should be deferring drag/drag until the customize dialog
			// is shown.
			//
			if ( this.customizeDialog == null )
			    return;

			// Protect against recursive calls in BeginDragTool. 
			//
			if ( this.inOnDragToolBegin )
				return;

			try
			{
				this.inOnDragToolBegin = true;

				this.SetCustomizeDialogCapture( true );

				// nothing to drag!
				if ( null == tool )
					return;

				// If are in the middle of bumped tools toolbar custimization then don't do 
				// tool drag.
				// 
				if ( tool.OwnerIsToolbarInternal 
					&& tool.OwningToolbarInternal.IsBumpedToolsToolbar )
					return;

				// Repeating a begin for the same tool that is still pending does nothing. A
				// different tool ends the current drag first.
				if ( this.toolDragIsPending && tool == this.toolBeingDragged )
					return;

				// Check for an already dragged tool and reset us if appropriate
				//
				if ( null != this.toolBeingDragged )
					this.OnDragToolEnd();

				this.toolBeingDragged = tool;

				this.toolCapturePoint = Control.MousePosition;

				this.toolDragIsPending = true;				

				this.UpdateToolDragPointInfo( Control.MousePosition );
			}
			finally
			{
				// The recursion guard is reset in finally, including on every early return.
				this.inOnDragToolBegin = false;
			}
		}

		#endregion // OnDragToolBegin

		#region OnDragToolMove

		internal void OnDragToolMove()
		{
			if ( this.toolBeingDragged == null )
				return;

			Point currCursorPos = Control.MousePosition;
			
			// If the mouse has not been moved, there is nothing left to do
			//
			if ( currCursorPos == this.toolCapturePoint )
				return;

			this.UpdateToolDragPointInfo( currCursorPos );

			if ( this.toolDragIsPending )
			{
				// The drag starts only once the cursor leaves a box that reaches 2 pixels back
				// from the capture point. Note that Contains excludes the right and bottom edges.
				int checkPixels = 2;

				// If the mouse has not been moved out of the resize threshhold rect,
				// then there is nothing left to do.
				//
				System.Drawing.Rectangle threshholdRect = 
					new System.Drawing.Rectangle( this.toolCapturePoint.X - checkPixels, 
					this.toolCapturePoint.Y - checkPixels,
					2 * checkPixels, 2 * checkPixels );

				if ( !threshholdRect.Contains( currCursorPos ) )
				{
					this.toolDragIsPending = false;					
					this.SetToolDragCursor( currCursorPos );

					PopupToolBase popupTool = null != this.toolBeingDragged ? this.toolBeingDragged.PopupTool : null;
					if ( null != popupTool && popupTool.IsOpen )
						popupTool.CloseDropDown( false );

					// trigger beginDrag event
					try
					{
						if ( this.Customizing && this.CustomizeDialog != null )
							this.CustomizeDialog.DragItemStart( DragItemType.Tool );

						// trigger beforecustomize toolbar event
						CancelableToolEventArgs eventArgs = new CancelableToolEventArgs( this.toolBeingDragged );

						this.FireEvent( ToolbarEventIds.BeforeToolDragBegin, eventArgs );

						// if it was cancelled then return
						if ( eventArgs.Cancel )
						{
							// A cancelled BeforeToolDragBegin, or an exception in its handlers,
							// ends the drag with DragCancelled set, so OnDragToolEnd makes no
							// collection changes.
							this.ToolDragPointInfo.DragCancelled = true;

							this.OnDragToolEnd( );
							return;
						}
					
						// hide the tooltip
						this.HideToolTip( false );
					}
					catch 
					{
						// we need to cancel the regular drag process in this event, or it will lead
						// into a mess.
						//
						this.ToolDragPointInfo.DragCancelled = true;
						this.OnDragToolEnd();
						return;
					}
				}
				return;
			}
			else
			{
				// if we have a menu tool, open the menu so that we can drop the
				// tool on a child tool
				//
				if ( null != this.toolBeingDragged && this.toolBeingDragged.IsVisibleOnMenus )
				{
					PopupMenuTool menuTool = null == this.ToolDragPointInfo.VToolUnderDragPoint ? null : 
						this.ToolDragPointInfo.VToolUnderDragPoint.Tool as PopupMenuTool;

					UltraTaskPaneToolbar taskPaneToolbar = null;
					if ( null != this.ToolDragPointInfo.VToolUnderDragPoint && 
						this.ToolDragPointInfo.VToolUnderDragPoint.OwnerIsToolbar )
						taskPaneToolbar = this.ToolDragPointInfo.VToolUnderDragPoint.OwningToolbar.OwningTaskPaneToolbar;

					if ( null != menuTool && this.toolBeingDragged.IsVisibleOnMenu( menuTool ) && ! menuTool.IsOpen )
					{
						// make sure that there are no other menus open
						this.CloseAllSubmenus( menuTool.OwnerInternal );

						// see if menutool's UI element is an IPopupElement.
						IPopupElement popupElem = menuTool.UIElement as IPopupElement;

						if ( menuTool.OwnerIsToolbarInternal 
							&& null != menuTool.OwningToolbarInternal 
							&& menuTool.OwningToolbarInternal.AllowCustomizeResolved )
						{
							if ( popupElem != null && menuTool.OwnerIsToolbarInternal )
							{
								Rectangle toolRect = menuTool.UIElement.Control.RectangleToScreen( menuTool.UIElement.Rect );
								// The hit rectangle shrinks along the tool's long axis by up to 5
								// pixels, or a third of its size, so a menu opens only when the
								// cursor is well inside it. Task pane tools open anywhere.
								if ( menuTool.IsArrangedVertically )
									toolRect.Inflate( 0, -Math.Min( 5, toolRect.Height / 3 ) );
								else
									toolRect.Inflate( -Math.Min( 5, toolRect.Width / 3 ), 0 );

								if ( toolRect.Contains( currCursorPos ) || null != taskPaneToolbar )
									popupElem.ShowDropdown( false );
							}
						}
						else if ( menuTool.OwnerIsMenuInternal && null != popupElem )
						{
							popupElem.ShowDropdown( false );
						}
						else if ( menuTool.OwnerIsApplicationMenuArea && this.CanCustomizerAffectRibbon && null != popupElem )
						{
							popupElem.ShowDropdown( false );
						}
						else if ( menuTool.OwnerIsRibbonGroup && this.CanCustomizerAffectRibbon && null != popupElem )
						{
							Rectangle toolRect = menuTool.UIElement.Control.RectangleToScreen( menuTool.UIElement.Rect );
							// Shrink it horizontally.
							toolRect.Inflate( -Math.Min( 5, toolRect.Width / 3 ), 0 );

							if ( toolRect.Contains( currCursorPos ) )
								popupElem.ShowDropdown( false );
						}
					}

					if ( null == menuTool && null != this.ToolDragPointInfo.VToolUnderDragPoint )
						this.CloseAllSubmenus( this.ToolDragPointInfo.VToolUnderDragPoint.Owner );
				}
			}

			this.SetToolDragCursor( currCursorPos );
		}

		#endregion // OnDragToolMove

		#region OnDragToolEnd

		internal void OnDragToolEnd()
		{
			// Always set the cursor to the default to make sure that we clear
			// any drag cursor that may be active.
			//
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			// After the drag, we need to fire the AfterToolDragEnd.
			//
			bool fireAfterToolDragEndEvent = false;
			ToolDragAction fireAfterToolDragEndEvent_Action = ToolDragAction.Copy;
			ToolBase fireAfterToolDragEndEvent_Tool = null;

			if (!this.ToolDragPointInfo.IsOverToolBeingDragged && !this.ToolDragPointInfo.DragCancelled)
			{
				// the tool is moved unless the control key is pressed
				//
				bool isMove = !((Control.ModifierKeys & Keys.Control) == Keys.Control);

                ToolsCollectionBase parentCollection = toolBeingDragged.IsRootTool ?
                    null : toolBeingDragged.ParentCollection;

				// if, when starting the drag, the first-in-group state was set,
				// remove it explicitly from the dragged tool and set it for the next
				// tool
				// 
				if ( null != parentCollection )
				{
					if ( ( (base.DesignMode && toolBeingDragged.InstanceProps != null && toolBeingDragged.InstanceProps.IsFirstInGroup) &&
						isMove )  ||
						( (!base.DesignMode && toolBeingDragged.IsFirstInGroupResolved) &&
						isMove )					
						)
					{
						if (base.DesignMode)
							toolBeingDragged.InstanceProps.IsFirstInGroup = false;
						else
							toolBeingDragged.CustomizedIsFirstInGroup = DefaultableBoolean.False;					

						// The tool that follows the dragged one inherits its first-in-group flag,
						// so the group separator stays where it was. Nothing is passed on when the
						// dragged tool is last in its collection.
						int fromIndex = parentCollection.IndexOf(toolBeingDragged);
						
						if (fromIndex + 1 < parentCollection.Count)
						{
							if (base.DesignMode)
								parentCollection[fromIndex + 1].InstanceProps.IsFirstInGroup = true;
							else
								parentCollection[fromIndex + 1].CustomizedIsFirstInGroup = DefaultableBoolean.True;
						}
					}
				}

				// if we an insert position valid
				if (this.ToolDragPointInfo.VToolContainingInsertionPoint != null &&
					!this.ToolDragPointInfo.IsOverNoDropZone)
				{
					bool drawInsertionPointAtFarEnd = 
						this.ToolDragPointInfo.DrawInsertionPointAtFarEnd;
					
					ToolsCollectionBase newCollection = 
						this.ToolDragPointInfo.VToolContainingInsertionPoint.ParentCollection;

					// Inserting next to a real tool uses that tool's index. Inserting next to the
					// new-tool placeholder, or a non-tool item, appends at the end. A far-end
					// insertion point adds one to the index.
					int newIndex =
						this.ToolDragPointInfo.VToolContainingInsertionPoint.IsTool &&
						!(this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool is UltraWinToolbars.Design.NewToolPlaceHolderTool) ?
						newCollection.IndexOf(
							this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool) : newCollection.Count;

					if (drawInsertionPointAtFarEnd)
						newIndex ++;

					// A popup menu tool is never dropped into its own child collection.
					if ( ( !(ToolBeingDragged is PopupMenuTool) ||
						((PopupMenuTool)ToolBeingDragged).Tools != newCollection ) &&
						newCollection != null )
					{
						//shuffling inside the existing ToolCollection
						if (parentCollection == newCollection)
						{
							int fromIndex = parentCollection.IndexOf(toolBeingDragged);
							
							int to_index = (fromIndex < newIndex ? newIndex - 1: newIndex);

							// A tool that disallows multiple instances is always repositioned,
							// never copied, even when Control is held.
							if (!toolBeingDragged.AllowMultipleInstancesResolved) 
								isMove = true; //forcing in the re-assignment of the old position instead of the copy
							
							// If we are moving the tool to an existing next
							// make sure the button group is correct.
							ToolBase toolContainingInsertionPoint = 
								this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool;

							// if we are dragging it over to another button group.
							if ( null != toolContainingInsertionPoint )
							{
								string toolBeingInsertedInBtnGroup = toolContainingInsertionPoint.InstanceProps.ButtonGroup;
								string toolBeingDraggedBtnGroup = toolBeingDragged.InstanceProps.ButtonGroup;

								if( string.Compare( 
										toolBeingInsertedInBtnGroup, 
										toolBeingDraggedBtnGroup, 
										true ) != 0 )
								{
									toolBeingDragged.InstanceProps.ButtonGroup = toolBeingInsertedInBtnGroup;
								}
							}

							if (isMove)
								parentCollection.ChangeIndexOf(toolBeingDragged, to_index);
							else
								newCollection.InternalInsertAt( toolBeingDragged, newIndex, false );

							fireAfterToolDragEndEvent = true;
							fireAfterToolDragEndEvent_Action = isMove ? ToolDragAction.Move : ToolDragAction.Copy;
							fireAfterToolDragEndEvent_Tool = isMove ? toolBeingDragged : newCollection[ newIndex ];

							// the dropped tool takes over the first-in-group state of the
							// tool it was inserted before
							//
							if ( this.ToolDragPointInfo.VToolContainingInsertionPoint.IsTool &&
								!this.ToolDragPointInfo.DrawInsertionPointAtFarEnd &&
								this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.IsFirstInGroupResolved )
							{
								if (base.DesignMode)
								{
									newCollection[ to_index ].InstanceProps.IsFirstInGroup = true;
									this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.InstanceProps.IsFirstInGroup = false;
								}
								else
								{
									newCollection[ to_index ].CustomizedIsFirstInGroup = DefaultableBoolean.True;
									this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
								}
							}

							UltraToolbarsManager.RefreshToolCollectionDropDownContents(parentCollection);

							this.ToolBeingCustomized = newCollection[isMove ? to_index : newIndex];
						}
						else
						{
							//inserting the tool in the new tools collection
							bool success = true;

							try
							{
								// The internal insert returns the resolved insert index 
								//
								newIndex = newCollection.InternalInsertAt(toolBeingDragged, newIndex, false );
							}
							catch ( Exception e )
							{
								// Should not indicate that the drop succeeded if an error occurred during the
								// insert. This can occur if the tool can only be added through a particular category.
								success = false;

								UltraMessageBoxManager.Show(e.Message, Infragistics.Shared.SR.GetString("DragToolErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}

							if ( success )
							{
								fireAfterToolDragEndEvent = true;
								fireAfterToolDragEndEvent_Action = isMove ? ToolDragAction.Move : ToolDragAction.Copy;
								fireAfterToolDragEndEvent_Tool = newCollection[ newIndex ];

								// the dropped tool takes over the first-in-group state of the
								// tool it was inserted before
								//
								if ( this.ToolDragPointInfo.VToolContainingInsertionPoint.IsTool &&
									!this.ToolDragPointInfo.DrawInsertionPointAtFarEnd &&
									this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.IsFirstInGroupResolved )
								{
									if (base.DesignMode)
									{
										newCollection[ newIndex ].InstanceProps.IsFirstInGroup = true;
										this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.InstanceProps.IsFirstInGroup = false;
									}
									else
									{
										newCollection[ newIndex ].CustomizedIsFirstInGroup = DefaultableBoolean.True;
										this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
									}
								}

								UltraToolbarsManager.RefreshToolCollectionDropDownContents(newCollection);

								this.ToolBeingCustomized = newCollection[newIndex];

								// if the new tool was placed at the 
								// start of a button group preserve the group name
								//			
								ToolBase toolContainingInsertionPoint = this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool;

								if ( null != toolContainingInsertionPoint )
								{
									string toolBeingInsertedInBtnGroup = toolContainingInsertionPoint.InstanceProps.ButtonGroup;
									string toolBeingDraggedBtnGroup = this.ToolBeingCustomized.InstanceProps.ButtonGroup;

									// if we are dragging it over to another button group
									if( string.Compare( 
										toolBeingInsertedInBtnGroup, 
										toolBeingDraggedBtnGroup, 
										true ) != 0 )
									{
										this.ToolBeingCustomized.InstanceProps.ButtonGroup = toolBeingInsertedInBtnGroup;
									}
								}

								// if this is a move then remove it from the old collection
                                if (isMove && null != parentCollection && toolBeingDragged.AllowMultipleInstancesResolved)
								{
									parentCollection.RemoveHelper( toolBeingDragged, false, true );
									UltraToolbarsManager.RefreshToolCollectionDropDownContents(parentCollection);
								}
							}
						}	
					}
				}
				else // no tool contains the insert point position
				{
					// delete the tool from the original collection
					//
					if ( !toolDragIsPending && isMove && null != parentCollection )
					{
						fireAfterToolDragEndEvent = true;
						fireAfterToolDragEndEvent_Tool = toolBeingDragged;
						fireAfterToolDragEndEvent_Action = ToolDragAction.Remove;

						parentCollection.RemoveHelper( toolBeingDragged, false, true );

						UltraToolbarsManager.RefreshToolCollectionDropDownContents(parentCollection);
					}
				}
			}

			if ( null == this.toolBeingDragged.ParentCollection && 
				this.Customizing && 
				this.CustomizeDialog != null )
				this.CustomizeDialog.OnNewCustomizeToolSelected( null, Control.MousePosition );

			// reset our tool dragging variables
			this.toolBeingDragged = null;
			this.toolDragPointInfo = null;					

			// This must be read before the pending flag is reset. A drag that never left the
			// threshold counts as a click.
			bool dragStarted = !this.toolDragIsPending;
			this.toolDragIsPending = false;

			// release the capture
			this.SetCustomizeDialogCapture( false );

            if (dragStarted)
            {
                if (Customizing && this.CustomizeDialog != null)
                    this.CustomizeDialog.DragItemEnd(DragItemType.Tool);
            }
            else if (Customizing && ( this.CustomizeDialog is UltraWinToolbars.Design.QuickToolCustomizer ) )
            {
                // This was just a click without a drag, so exit customize mode.
                //
                this.ExitCustomizeMode(this.CustomizeDialog);
            }

			// AfterToolDragEnd is fired last, after drag state and capture are cleared, so
			// handlers see the drag as finished.
			if ( fireAfterToolDragEndEvent )
			{
				AfterToolDragEventArgs eventArgs = new AfterToolDragEventArgs(
					fireAfterToolDragEndEvent_Tool, fireAfterToolDragEndEvent_Action );

				this.FireEvent( ToolbarEventIds.AfterToolDragEnd, eventArgs );
			}

			this.DirtyChildElements( );
		}

		#endregion // OnDragToolEnd

		#region OnDragToolbarBegin

		internal void OnDragToolbarBegin( UltraToolbar toolbar, Point toolbarDragOffset )
		{
			// Runtime drags are ignored while the manager is disabled. In design mode they are
			// always allowed.
			if (! this.Enabled && !this.DesignMode)
				return;

			if ( toolbar != null && !toolbar.CanBeDragged )
				return;

			// clear the floatings rect snapshots in all
			// dock areas
			if (this.dockAreas != null)
			{
				for (int i=0; i < this.dockAreas.Length; i++)
				{
					if (this.dockAreas[i] != null)
						this.dockAreas[i].ClearLocationSnaphot();
				}
			}

            // This dereferences toolbar, so a null toolbar is not supported even though the check
            // above allows one.
            toolbar.ClearRelativeHiddenToolbars();

			// make sure the toolbarsmanager is activated
			if ( !this.IsFormActiveInternal ) 
				this.ActivateFormInternal( );

			// clear out the active tool
			this.InternalSetActiveTool( null, true, true, true );
			
			// If activating a tool left it in edit mode, the drag is abandoned before any drag
			// state is set.
			if (this.IsInEditMode)
				return; 

			this.toolbarDragOffset				= toolbarDragOffset;
			this.toolbarBeingDragged			= toolbar;
			this.toolbarCapturePoint			= Control.MousePosition;

			this.toolbarLastDragPoint			= this.toolbarCapturePoint;
			this.originalCapturePoint			= this.toolbarCapturePoint;
			this.toolbarDragTypeFourWay			= true;

			// A docked toolbar starts with its drag type undecided. A floating one already knows
			// it, so the start event fires right away.
			if (toolbar.DockedPosition != DockedPosition.Floating)
			{
				this.toolbarDragTypePending		= true;
			}
			else 
			{
				this.toolbarDragTypePending		= false;
			}

			this.toolbarDragStartDragEventFired = false;
			this.floatingWindowBeingDragged		= this.GetFloatingWindow( toolbar );
			
			if ( this.Customizing && this.customizeDialog != null )
				this.SetCustomizeDialogCapture( true );

			// close the window now so that we don't have to worry about fading
			if (this.floatingWindowBeingDragged != null)
                this.floatingWindowBeingDragged.OnFloatingToolbarFadeTimer();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeAll;

			UltraToolbarsDockArea da = this.GetToolbarDockArea(toolbar);
			
			if (da != null)
				da.ReparentContainedControls( toolbar, true ); 

			// save the position in the dockarea if the toolbar was docked
			if (toolbar.DockedPosition != DockedPosition.Floating)
				this.holdToolbarTargetPositionInDockRow = toolbar.TargetPositionInDockedRow;
			else
				this.holdToolbarTargetPositionInDockRow = -1;

			// Even if the drag is still pending, we should be firing the drag start event because user
			// can still cancel the drag start still then.
			//
			if ( ! this.toolbarDragTypePending )
				this.NotifyToolbarDragStart( );
		}

		#endregion // OnDragToolbarBegin
	}

}
