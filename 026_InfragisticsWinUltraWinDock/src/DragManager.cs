using System;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinDock.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Class used to manage dragging an ultradockmanager pane into a new location.
	/// </summary>
	internal partial class DragManager
	{
		/// <summary>
		/// Tracks the drag lifecycle: None until a press qualifies, Pending while waiting for the
		/// mouse to leave the drag rectangle or for Ctrl, then Dragging once InitiateDrag succeeds.
		/// </summary>
		private DragState dragState;
		private Color dragColor = SystemColors.Highlight;
		private DockablePaneBase sourcePane;
		private DockablePaneBase dragPane;
		private DockControlBase dragPaneControl;
		private DragWindowStyle dragStyle;
		private Form dragForm;
        /// <summary>
        /// Screen rectangle last drawn as the outline. With the reversible frame it is also what
        /// must be redrawn to erase that outline, so it has to match what is on screen.
        /// </summary>
        private Rectangle lastRect = Rectangle.Empty;
		private bool controlKeyDown;
		private bool lastRectWasTab;
		private Location lastRectTabLocation;
		private double dragOpacity = 0.5;
		private Point initialMousePosition = Point.Empty;
		/// <summary>
		/// Fraction of the pane's width at which the mouse was pressed. For example, a press 50 px
		/// into a 200 px wide pane stores 0.25, so the pane keeps the same grip point when its size
		/// changes.
		/// </summary>
		private decimal offsetX;
		private decimal offsetY;
		private DropLocation dropLocation;
		private DockableControlPane previousActivePane;
		private DockingIndicatorManager dockingIndicatorManager;
		/// <summary>
		/// Set around native show, focus and capture calls that can move focus away, so LostFocus
		/// does not cancel a drag that this class caused.
		/// </summary>
		private bool ignoreLostFocus;
		/// <summary>
		/// Null until first read; evaluated once and then cached. InitiateDrag forces it to true
		/// when layered windows are not permitted.
		/// </summary>
		private bool? canUseReversibleFrame;

		internal DragManager()
		{
		}

		internal bool IsDragging
		{
			get { return dragState == DragState.Dragging; }
		}

		internal bool IsDragPending
		{
			get { return dragState == DragState.Pending; }
		}

		/// <summary>
		/// True only for a floating drag pane whose form has been restored to opaque, meaning it is
		/// shown in place rather than as a translucent preview.
		/// </summary>
		private bool IsFloatingDragFormVisible
		{
			get
			{
				DockAreaPane area = this.dragPane as DockAreaPane;

				if (area != null && area.DockedState == DockedState.Floating &&
					!this.GetFloatingDockAreaForm(area).AllowTransparency)
					return true;

				return false;
			}
		}

		/// <summary>
		/// Layered windows need unmanaged code permission. Under partial trust the verify call
		/// throws, and any failure counts as "cannot".
		/// </summary>
		private bool CanDragLayeredWindow
		{
			get
			{
				try
				{
					SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					Utilities.VerifyPermission(permission);
					return true;
				}
				catch
				{
					return false;
				}
			}
		}

		internal DockablePaneBase SourcePane
		{
			get { return this.sourcePane; }
		}

		internal DockablePaneBase DragPane
		{
			get { return this.dragPane; }
		}

		/// <summary>
		/// Recreated on demand because Reset disposes it after each drag. The handle is forced so
		/// the form can be shown and given a region before it is ever made visible normally.
		/// </summary>
		private Form DragForm
		{
			get
			{
				if (this.dragForm == null ||
					this.dragForm.Disposing)
				{
					// it is far easier to subclass Form than it is to add in code. Since the
					// StartPosition code is implemented with an override, there is no way to 
					// reference that code unless you use a subclass.
					this.dragForm = new OutlineForm();

					this.dragForm.StartPosition = FormStartPosition.Manual;
					this.dragForm.FormBorderStyle = FormBorderStyle.None;
					this.dragForm.ShowInTaskbar = false;
					this.InitializeDragForm();

					((OutlineForm)this.dragForm).ForceHandleCreation();
				}

				return this.dragForm;
			}
		}

		protected bool IsControlKeyDown
		{
			get { return this.controlKeyDown; }
		}

		internal DockControlBase DragPaneControl
		{
			get { return this.dragPaneControl; }
		}

		private UltraDockManager Manager
		{
			get
			{
				return this.SourcePane != null ? 
					this.SourcePane.Manager : null;
			}
		}

		internal DockableControlPane PreviousActivePane
		{
			get { return this.previousActivePane; }
		}

		internal DockingIndicatorManager DockingIndicatorManager
		{
			get
			{
				if (this.dockingIndicatorManager == null)
					this.dockingIndicatorManager = new DockingIndicatorManager(this.Manager, this);

				return this.dockingIndicatorManager;
			}
		}

		internal bool UseLayeredWindows
		{
			get
			{
				return
					this.dragStyle == DragWindowStyle.LayeredWindow ||
					this.dragStyle == DragWindowStyle.LayeredWindowWithIndicators;
			}
		}

		private bool DragRepositionsFloatingForm
		{
			get { return this.dragStyle == DragWindowStyle.LayeredWindowWithIndicators; }
		}

		internal bool CanHideFloatingFormDuringDrag
		{
			get { return this.DragRepositionsFloatingForm; }
		}

		/// <summary>
		/// The inverted-XOR frame is skipped on Windows 10 or later, where the outline form is used
		/// instead.
		/// </summary>
		internal bool UseReversibleFrame
		{
			get
			{
				if (this.UseLayeredWindows)
					return false;

				if (this.canUseReversibleFrame == null)
					this.canUseReversibleFrame = !Infragistics.Win.Utilities.IsWin10OrLater;

				return (bool)this.canUseReversibleFrame;
			}
		}


		/// <summary>
		/// Toggles a floating drag pane between its normal opaque form and a translucent preview.
		/// Mouse capture is taken back afterwards because changing AllowTransparency can recreate
		/// the window handle.
		/// </summary>
		private void ChangeFloatingDragPaneVisible(bool visible)
		{
			DockAreaPane area = this.dragPane as DockAreaPane;

			if (area != null && area.DockedState == DockedState.Floating)
			{
				bool lastIgnore = this.ignoreLostFocus;
				this.ignoreLostFocus = true;
				try
				{
					Form form = this.GetFloatingDockAreaForm(area);

					if (visible)
					{
						// Opacity is reset before transparency is turned off, so the form is never
						// left partly transparent once it is opaque.
						form.Opacity = 1;
						form.AllowTransparency = false;
					}
					else
					{
						form.AllowTransparency = true;
						form.Opacity = this.Manager.DragWindowOpacity;
					}



					this.DragPaneControl.ControlElement.CaptureMouseForElement(this.DragPaneControl.ControlElement);
				}
				finally
				{
					this.ignoreLostFocus = lastIgnore;
				}
			}
		}

		internal Form GetFloatingDockAreaForm(DockAreaPane dockArea)
		{
			if (dockArea != null && dockArea.DockedState == DockedState.Floating)
				return Utilities.FindForm(dockArea.Container);

			return null;
		}

		/// <summary>
		/// Outline mode makes the whole back colour transparent so that only the drawn border
		/// shows. Layered mode shows a solid, optionally translucent block in the drag colour.
		/// </summary>
		private void InitializeDragForm()
		{
			if (this.dragForm == null)
				return;

			try
			{
				if (!this.UseLayeredWindows)
				{
					this.dragForm.Opacity = 1;
					this.dragForm.TransparencyKey = this.dragForm.BackColor;
				}
				else
				{
					this.dragForm.TransparencyKey = Color.Empty;

					if (this.dragOpacity < 1.0)
						this.dragForm.Opacity = this.dragOpacity;

					this.dragForm.BackColor = this.dragColor;
				}
			}
			catch
			{ }
		}

		private void DisposeDragForm()
		{
			if (this.dragForm == null)
				return;

			this.dragForm.Dispose();
			this.dragForm = null;
		}

		private DockablePaneBase PaneFromElement(UIElement element)
		{
			if (element == null)
				return null;

			return element.GetContext(
				typeof(DockablePaneBase), true) as DockablePaneBase;
		}

		private void ShowForm(Rectangle rect)
		{ this.ShowForm(rect, true); }

		/// <summary>
		/// Skips the work when the form is already showing at these bounds, which avoids flicker
		/// and repeated indicator redraws on every mouse move.
		/// </summary>
		private void ShowForm(Rectangle rect, bool topmost)
		{
			if (this.dragForm == null || (this.dragForm.Visible && this.dragForm.Bounds == rect))
				return;

			this.ShowForm(rect, topmost, this.dragForm);

			if (this.Manager != null && this.Manager.ShowDockingIndicators)
				this.DockingIndicatorManager.ReshowDockingIndicators();
		}

		internal void ShowForm(Point pt, bool topmost, Form form)
		{
			this.ShowForm(new Rectangle(pt, form.Size), topmost, form);
		}

		internal void ShowForm(Rectangle rect, bool topmost, Form form)
		{
			bool lastIgnore = this.ignoreLostFocus;
			this.ignoreLostFocus = true;
			try
			{
				// Shown without activation so the drag control keeps focus. Focus and capture are
				// then restored in case the native call disturbed them.
				NativeWindowMethods.ShowNoActivate(form, rect, topmost);

				if ( this.dragPaneControl != null && ! this.dragPaneControl.Focused )
					Utilities.FocusControl( this.dragPaneControl );
				
				if ( this.dragPaneControl != null && ! this.dragPaneControl.Capture )
					this.dragPaneControl.StartDrag( );
			}
			finally
			{
				this.ignoreLostFocus = lastIgnore;
			}
		}

		/// <summary>
		/// Draws, moves or clears (clear == true) the drop preview. Every path finishes by
		/// recording the rect, tab flag and tab location that now apply; later calls depend on
		/// these to decide what to repaint or XOR away.
		/// </summary>
		private void ShowDragOutline(Rectangle rect, bool tab, Location tabLocation, bool clear)
		{
			if (!this.UseReversibleFrame)
			{
				Form form = this.DragForm;

				if (!clear)
				{
					this.ShowForm(rect);
				}
				else
					form.Hide();

				if (!clear)
				{
					if (this.UseLayeredWindows)
					{
						if (tab)
						{
							// The tab-shaped region is rebuilt only when the shape actually
							// changes, because each rebuild allocates a GDI region.
							if (rect != this.lastRect ||
								!this.lastRectWasTab ||
								tabLocation != this.lastRectTabLocation)
							{
								Region tabRegion =
									GetTabRegion(rect, tabLocation);

								// prior to setting the region on the form we must grab the current form 
								// region and dispose it to eliminate the GDI Handle that exist in it!
								//
								Region oldFormRegion = form.Region;
								try
								{
									form.Region = tabRegion;
								}
								catch (System.Security.SecurityException)
								{
									// This happens when the host application doesn't grant the requried permissions to alter the window region.
								}

								if (oldFormRegion != null)
									oldFormRegion.Dispose();
							}
						}
						else if (form.Region != null)
						{
							try
							{
								form.Region = null;
							}
							catch (System.Security.SecurityException)
							{
								// This happens when the host application doesn't grant the requried permissions to alter the window region.
							}
						}
					}
					else
					{
						using (Graphics gfx = form.CreateGraphics())
						{
							// The form is cleared only when the geometry changed. Otherwise the
							// same hatch is painted again over itself.
							if (rect.Size != this.lastRect.Size ||
								tab != this.lastRectWasTab ||
								tabLocation != this.lastRectTabLocation)
								gfx.Clear(form.BackColor);


							int width = SystemInformation.FrameBorderSize.Width;

							using (Brush b = new HatchBrush(HatchStyle.Percent50, Color.White, Color.Black))
							{
								Rectangle[] rects = tab ?
										GetTabRects(form.ClientRectangle, width, tabLocation) :
										NativeWindowMethods.GetRects(form.ClientRectangle, width);

								gfx.FillRectangles(b, rects);
							}
						}
					}
				}
			}
			else
			{
				// The reversible frame is drawn with XOR, so drawing the same frame twice would
				// erase it. Unchanged input must therefore be a no-op.
				if (!clear && rect == this.lastRect && tab == this.lastRectWasTab && tabLocation == this.lastRectTabLocation)
					return;

				if (clear)
				{
					// Erasing redraws the previous frame in its previous shape. Nothing is drawn
					// when no frame is currently shown.
					if (!this.lastRect.IsEmpty)
					{
						if (this.lastRectWasTab)
							DrawTabRectFrame(this.lastRect, this.lastRectTabLocation);
						else
							NativeWindowMethods.DrawReversibleFrame(this.lastRect);
					}
				}
				else
				{
					if (this.lastRectWasTab)
						DrawTabRectFrame(this.lastRect, this.lastRectTabLocation);
					else if (!this.lastRectWasTab & tab && !this.lastRect.IsEmpty)
						NativeWindowMethods.DrawReversibleFrame(this.lastRect);

					if (tab)
						DrawTabRectFrame(rect, tabLocation);
					else if ((clear || this.lastRectWasTab || this.lastRect.IsEmpty))
						NativeWindowMethods.DrawReversibleFrame(rect);
					else
						NativeWindowMethods.DrawReversibleFrame(rect, this.lastRect);
				}
			}

			if (clear)
			{
				this.lastRect = Rectangle.Empty;
				this.lastRectWasTab = false;
				this.lastRectTabLocation = Location.Default;
			}
			else
			{
				this.lastRect = rect;
				this.lastRectWasTab = tab;
				this.lastRectTabLocation = tabLocation;
			}
		}

		/// <summary>
		/// Fires the cancelable BeforeDockChangeStart first. The state is checked again afterwards
		/// because a handler may have ended the drag. Returns false, leaving no drag running, on
		/// cancel or on a capture failure.
		/// </summary>
		private bool InitiateDrag()
		{
			UltraDockManager manager = this.Manager;

			if (manager == null)
				return false;

			// fire the event so that the user has the chance to cancel
			//
			CancelablePaneEventArgs beforeChangeArgs =
				new CancelablePaneEventArgs(this.dragPane);
			manager.FireEvent(DockManagerEventIds.BeforeDockChangeStart, beforeChangeArgs);

			if (beforeChangeArgs.Cancel)
				return false;

			if (this.dragState == DragState.None)
				return false;

			if (this.DragPaneControl.StartDrag() == true)
			{
				this.dragState = DragState.Dragging;
			}
			else
			{
				this.CancelDrag();
				return false;
			}

			this.dragStyle = manager.DragWindowStyleResolved;
			this.dragColor = manager.DragWindowColor;
			this.dragOpacity = manager.DragWindowOpacity;

			if (!this.UseReversibleFrame)
			{
				// If the app is running under partial trust then use outline
				// with indicator style.
				if (!CanDragLayeredWindow)
				{
					if (manager.ShowDockingIndicators)
						this.dragStyle = DragWindowStyle.OutlineWithIndicators;
					else
						this.dragStyle = DragWindowStyle.Outline;

					this.canUseReversibleFrame = true;
				}
				else
				{
					this.InitializeDragForm();
				}
			}

			// The drop location must exist before UpdateDropPoint runs, because UpdateDropPoint
			// returns early when it is null.
			this.dropLocation = new DropLocation(
				this.DragPane, this.offsetX, this.offsetY);

			this.DragPaneControl.Update();

			// Update the drop location.
			//
			this.UpdateDropPoint();

			return true;
		}

		/// <summary>
		/// Floats a docked drag pane in the middle of a drag so the real window follows the mouse.
		/// Drag ownership passes to the new floating container: the old control's capture is ended
		/// and the new one starts dragging.
		/// </summary>
		internal DockAreaPane TransferDragToFloatingPane(Rectangle initialBounds)
		{
			DockableControlPane controlPane = this.dragPane as DockableControlPane;

			// if the drag pane is not a control pane then get the first pane beneath
			//  the group
			//
			if (controlPane == null)
				controlPane = this.FindFirstVisibleControlPane( this.dragPane as DockableGroupPane );

			bool lastIgnore = this.ignoreLostFocus;
			this.ignoreLostFocus = true;

			// BeginUpdate and EndUpdate are paired only when this call is the one that started the
			// update, so an outer update is never ended early.
			bool lastIsUpdating = this.Manager.IsUpdating;
			DockControlBase lastDragPaneControl = controlPane.DockAreaPane.Container;
			try
			{
				this.dragPaneControl.EndDrag();

				if ( ! lastIsUpdating )
					this.Manager.BeginUpdate( );

				this.Manager.SuspendLayout( );

				this.Manager.FloatPane( this.dragPane, false, initialBounds);
				DockAreaPane newFloatingDockArea = controlPane.DockAreaPane;

				this.dragPane = newFloatingDockArea;
				this.sourcePane = newFloatingDockArea;
				this.dragPaneControl = newFloatingDockArea.Container;

				this.dragPaneControl.PotentialStartDrag(this);
				this.dragPaneControl.StartDrag();

				this.dropLocation.ResetDragPane(this.dragPane);

				// update the 'container' property on the associated designer
				//
				if ( this.Manager.IsDesignMode )
				{
					IDesignerHost sourceHost =
						this.Manager.Site == null ? null :
						this.Manager.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;

					IDockableControlDesignerBase designer = sourceHost == null ? null :
						sourceHost.GetDesigner(this.dragPaneControl) as IDockableControlDesignerBase;
					
					if (designer != null)
						designer.StartDrag();
				}

				return newFloatingDockArea;
			}
			finally
			{
				this.Manager.ResumeLayout( );

				if ( ! lastIsUpdating )
					this.Manager.EndUpdate( );

				this.ignoreLostFocus = lastIgnore;
			}
		}

		/// <summary>
		/// Depth-first search. It descends into the first visible subgroup only and returns its
		/// result even when that result is null, without trying any later siblings.
		/// </summary>
		private DockableControlPane FindFirstVisibleControlPane(DockableGroupPane group)
		{
			foreach (DockablePaneBase pane in group.Panes)
			{
				if ( pane is DockableControlPane && 
					pane.IsVisible )
						return pane as DockableControlPane;

				if ( pane is DockableGroupPane &&
					pane.IsVisible )
					return FindFirstVisibleControlPane( pane as DockableGroupPane );
			}

			return null;
		}

		internal void UpdateDragOutline()
		{
			if (this.UseReversibleFrame)
				this.ShowDragOutline(this.lastRect, this.lastRectWasTab, this.lastRectTabLocation, true);
		}

		/// <summary>
		/// The hit test runs before the IsDragging check so the drop location is refreshed even for
		/// a pending drag.
		/// </summary>
		private void UpdateDropPoint()
		{
            DropLocation dropLoc = this.dropLocation;

            if (dropLoc == null)
                return;

			// perform hit test on the drop location
			//
			if ( ! dropLoc.HitTest() )
				return;

			if ( ! this.IsDragging )
				return;

			// determine the drop action and show appropriate outline
			//
			if (dropLoc.IsValidDropLocation)
			{
				Rectangle rect = dropLoc.DisplayRect;
				Location tabLocation = dropLoc.TabLocation;
				Boolean tab = tabLocation != Location.Default;

				if (this.DragRepositionsFloatingForm)
				{
					DockAreaPane floatingDockArea = this.dragPane as DockAreaPane;

					// For a floating reposition, the real window is moved instead of drawing an
					// outline. A NewGroup change or no change keeps the preview outline.
					if (dropLoc.DropDockLocation == DockedLocation.Floating &&
						dropLoc.ChangeType != DockChangeType.NewGroup &&
						dropLoc.ChangeType != DockChangeType.None)
					{
						// need to do this before trying to bring up the outline form
						this.ShowDragOutline(Rectangle.Empty, false, Location.Default, true);

						if (floatingDockArea == null ||
							floatingDockArea.DockedState != DockedState.Floating)
						{
							floatingDockArea = this.TransferDragToFloatingPane( rect );
						}
						else
						{
							if (dropLoc.ChangeType == DockChangeType.FloatingWindowReposition)
							{
								Form form = this.GetFloatingDockAreaForm( floatingDockArea );
								form.Location = rect.Location;
							}
						}

						this.Manager.UpdateHostAndOwnedForms();

						if (this.CanHideFloatingFormDuringDrag)
							this.ChangeFloatingDragPaneVisible(true);
					}
					else
					{
						if (this.CanHideFloatingFormDuringDrag &&
							floatingDockArea != null &&
							floatingDockArea.DockedState == DockedState.Floating &&
							this.IsFloatingDragFormVisible)
						{
							if (this.UseReversibleFrame)
								this.ShowDragOutline(Rectangle.Empty, false, Location.Default, true);

							this.ChangeFloatingDragPaneVisible(false);

							this.Manager.UpdateHostAndOwnedForms();
						}

						this.ShowDragOutline(rect, tab, tabLocation, false);
					}
				}
				else
				{
					this.ShowDragOutline(rect, tab, tabLocation, false);
				}

				// the drop location is valid so set the cursor to default
				//
				if (Cursor.Current != Cursors.Default)
				{
					Cursor.Current = Cursors.Default;
					UltraDockManager.ResetCursorPosition();
				}
			}
			else
			{
				// clear the outline
				//
				this.ShowDragOutline(Rectangle.Empty, false, Location.Default, true);

				// show any floating window
				//
				if (this.DragRepositionsFloatingForm && this.CanHideFloatingFormDuringDrag)
					this.ChangeFloatingDragPaneVisible(true);

				// reset the mouse cursor
				//
				if (Cursor.Current != Cursors.No)
				{
					Cursor.Current = Cursors.No;
					UltraDockManager.ResetCursorPosition();
				}
			}
		}

		private void InitializeControlKeyState()
		{
			this.controlKeyDown = (Control.ModifierKeys & Keys.Control) != 0;
		}

		/// <summary>
		/// Returns true only when a Ctrl-press starts the drag at once. Otherwise a valid press
		/// leaves the state Pending and returns false.
		/// </summary>
		internal bool ProcessMouseDown(UIElement element, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
				return false;

			// Any drag left over is dropped without reactivating panes. Double-clicks are then
			// refused so they are not taken as drags.
			if (this.IsDragPending || this.IsDragging)
				this.CancelDrag(false);

			// determine if the corresponding pane is draggable
			//
			if (e.Clicks > 1)
				return false;

			DockablePaneBase pane = this.PaneFromElement(element);

			if (pane == null)
				return false;

			if (pane.IsUnpinned)
				return false;

			if (pane.SettingsResolved.AllowDragging != DefaultableBoolean.True)
				return false;

			DockControlBase sourceControl = null;

			if (pane.Manager.IsDesignMode)
			{
				sourceControl = element.Control as DockControlBase;
			}
			else
			{
				sourceControl = pane.ContainingControl;
			}

			// Set to Pending before the checks so PotentialStartDrag sees a pending drag. It is
			// cleared to None right after, and Pending is set again only when the press qualifies.
			this.dragState = DragState.Pending;
			this.previousActivePane = pane.Manager.ActivePane;

			if ( sourceControl == null || sourceControl.IsDisposed)
				return false;

			// Make sure the pane is dragable
			//
			// Pass in true for the hittest param
			//
			if ((!sourceControl.PotentialStartDrag( this, true )))
				return false;

			this.dragState = DragState.None;

			// initialize control key state flag
			//
			this.InitializeControlKeyState();

			this.dragPane = this.GetDragPane( pane, element );
			this.initialMousePosition = pane.Manager.IsDesignMode ? Control.MousePosition :
				element.Control.PointToScreen(new Point(e.X, e.Y));
			this.dragPaneControl = sourceControl;
			this.sourcePane = pane;

			// initialize the offset data
			//
			UIElement paneElement = element.GetAncestor(typeof(PaneUIElement));
			// Bounds in screen coordinates, to match initialMousePosition. Math.Max guards against
			// dividing by zero for a collapsed pane.
			Rectangle bounds = paneElement.Control.RectangleToScreen(paneElement.Rect);

			this.offsetX = (decimal)( this.initialMousePosition.X - bounds.Left ) / 
				(decimal)Math.Max( bounds.Width, 1 );
			this.offsetY = (decimal)( this.initialMousePosition.Y - bounds.Top ) / 
				(decimal)Math.Max( bounds.Height, 1 );

			// set the state to pending and return if the control key is not down
			//
			if (!this.IsControlKeyDown)
			{
				this.dragState = DragState.Pending;
				return false;
			}

			// initiate the drag 
			//
			this.dragState = DragState.Pending;
			return  this.InitiateDrag();
		}

		private Size GetFloatingPaneSize(DockablePaneBase pane)
		{
			DockablePaneBase floatingParent = pane.ParentFloating;

			return floatingParent.DisplaySize;
		}

		/// <summary>
		/// Decides what a press drags: a tab or a sliding group item drags the single pane, and a
		/// caption may drag the whole tab group. A floating selection that covers every visible
		/// control pane of its dock area drags the whole dock area, which moves the floating window
		/// itself.
		/// </summary>
		private DockablePaneBase GetDragPane(DockablePaneBase pane, UIElement element)
		{
			DockableGroupPane parent = pane.Parent;
			DockablePaneBase dragPane = null;

			if (parent == null)
				dragPane = pane;
			else
			{
				if (element is TabItemUIElement ||
					element is TabItemButtonUIElement ||
					element.GetContext(typeof(ITabItem), false) == pane)
				{
					dragPane = pane;
				}
				else if (element is PaneCaptionUIElement)
				{
					if (pane.SettingsResolved.ShowCaption == DefaultableBoolean.True)
					{
						if (pane.Parent != null &&
							pane.Parent.ChildPaneStyle == ChildPaneStyle.TabGroup &&
							pane.Parent.SettingsResolved.ShowCaption == DefaultableBoolean.False)
						{
							dragPane = parent;
						}
						else
							dragPane = pane;
					}
					else
					{
						// A split or tab-group pane with its caption hidden. Any other style
						// leaves dragPane null, which fails at the floating check below.
						switch (pane.PaneStyle)
						{
							case ChildPaneStyle.VerticalSplit:
							case ChildPaneStyle.HorizontalSplit:
								dragPane = pane;
								break;
							case ChildPaneStyle.TabGroup:
								dragPane = parent;
								break;
						}
					}
				}
				else if (element is PaneSlidingGroupUIElement)
				{
					// drag the selected pane
					//
					dragPane = pane;
				}
			}

			// determine if this pane and its parent can be combined
			//
			if (dragPane.DockedState == DockedState.Floating && !(dragPane is DockAreaPane))
			{
				int dragPaneCount = dragPane is DockableGroupPane ? 
					((DockableGroupPane)dragPane).GetVisibleControlPaneCount() : 1;

				DockAreaPane dockArea = dragPane.DockAreaPane;

				// only issue a new drag pane if they are child panes of the dock area
				//
				// in other words, if the count of their children equal the count of the
				//  childer of the dock area 
				//
				if (dockArea.GetVisibleControlPaneCount() == dragPaneCount)
					dragPane = dockArea;
			}

			return dragPane;
		}

		internal void ProcessMouseMove()
		{
			// Cancel the drag operation if the left button is not down. Previously,
			// since we used Capture it captured the mouse resulting in confusion.
			//
			if ( this.IsDragging && ( Control.MouseButtons & MouseButtons.Left ) != MouseButtons.Left )
				this.CancelDrag( this.DragPaneControl != null && this.DragPaneControl.Focused );
			
			// Make sure that when we call Control.MousePosition for cases like in the
			// IsOutsideDragRect, the left mouse button is down, otherwise MousePosition
			// will return (0, 0).
			// 
			if ( this.IsDragPending && ! NativeWindowMethods.IsLeftButtonDown( ) )
				this.CancelDrag( this.DragPaneControl != null && this.DragPaneControl.Focused );

			switch (this.dragState)
			{
				case DragState.None:
					return;

				case DragState.Pending:
					// if the control key is not down then make sure the mouse has moved
					//  at least the system drag rectangle before initiating a drag
					//
					if (!this.IsControlKeyDown && this.IsOutsideDragRect())
						return;

					if (!this.InitiateDrag())
						return;

					break;
			}

			// determine where the drop action should occur
			//
			this.UpdateDropPoint();

			UltraDockManager manager = this.Manager;

			if (manager != null && manager.ShowDockingIndicators)
				this.DockingIndicatorManager.ProcessMouseMove();
		}

		private bool IsOutsideDragRect()
		{
			Point point = Control.MousePosition;
			Size dragSize = SystemInformation.DragSize;
			// A rectangle twice the system drag size, centred on the current mouse position. For
			// example, a 4x4 drag size gives an 8x8 box reaching 4 px each way.
			Rectangle dragRect = new Rectangle( point.X - dragSize.Width, point.Y - dragSize.Height, dragSize.Width * 2, dragSize.Height * 2);

			return dragRect.Contains(this.initialMousePosition);
		}

		internal void ProcessMouseUp(MouseEventArgs e)
		{
			bool left = (e.Button & MouseButtons.Left) != 0;

			switch (this.dragState)
			{
				default:
				case DragState.None:
					return;

				case DragState.Pending:
					if (left)
						this.CancelDrag( this.DragPaneControl != null && this.DragPaneControl.Focused );
					return;

				case DragState.Dragging:
					// if the left button is up then stop the drag
					//
					if (left)
						this.EndDrag();
					else
					{
						// A button other than the left one was released mid-drag, so capture is
						// taken again to keep the drag alive.
						this.DragPaneControl.DelayedMouseCapture();
					}
					return;
			}
		}

		internal event CancelEventHandler Dropping;		// cancelable
		internal event EventHandler Dropped;

		internal void OnDropping(CancelEventArgs e)
		{
			if (this.Dropping != null)
				this.Dropping(this, e);
		}

		internal void OnDropped(EventArgs e)
		{
			if (this.Dropped != null)
				this.Dropped(this, e);
		}

		/// <summary>
		/// Everything is cached and Reset before Dropping fires, so handlers and ProcessDrop run
		/// with the visual drag state already torn down. mgr is dereferenced after Dropping without
		/// a null check.
		/// </summary>
		private void EndDrag()
		{
			DockablePaneBase sourcePane = null;
			DropLocation dropLocation = null;

			switch (this.dragState)
			{
				case DragState.None:
					return;

				case DragState.Pending:
					this.CancelDrag( this.DragPaneControl != null && this.DragPaneControl.Focused );
					return;

				default:
					UltraDockManager mgr = this.Manager;

					this.ShowDragOutline(this.lastRect,
						this.lastRectWasTab, this.lastRectTabLocation, true);

					if (this.CanHideFloatingFormDuringDrag && this.DragRepositionsFloatingForm)
						this.ChangeFloatingDragPaneVisible(true);

					// hide any docking indicators
					//
					if (mgr != null && mgr.ShowDockingIndicators &&
						this.DockingIndicatorManager.IsDisplayingIndicators())
						this.DestroyDockingIndicators();

					// prior to resetting ofur variables determine the source pane and 
					//  drop location object
					//
					this.dragState = DragState.None;
					sourcePane = this.sourcePane;
					dropLocation = this.dropLocation;

					if (this.DragPaneControl != null)
						this.DragPaneControl.EndDrag();

					this.Reset();

					CancelEventArgs args = new CancelEventArgs();

					// fire before event so user can cancel out of the operation
					//
					this.OnDropping(args);

					if (!args.Cancel)
					{
						// before executing drag changes perform check if the manager is currently
						//  updating, if not set the flag so the manager doesn't execute double
						//  EndUpdate's.
						//
						bool isUpdating = mgr.IsUpdating;

						if (!isUpdating)
							mgr.BeginUpdate();

						// since we will be initiating a series of pane moves we will be
						//  initiating a series of ClientRectChange events that cause 
						//  layout and whatnot. We set the flag so that the client 
						//  properties on the auto-hide regions are not set.
						try
						{
							mgr.SuspendIsInViewEvents();

							dropLocation.ProcessDrop();

						}
						finally
						{
							// Passing true lets the resumed IsInView events account for the
							// changes that were suppressed during the drop.
							mgr.ResumeIsInViewEvents( true );
						}

						// if we started the update we end the update
						//
						if (!isUpdating)
							mgr.EndUpdate();

						// The pane active before the drag takes priority; otherwise the dragged
						// pane is activated.
						if (this.previousActivePane != null)
							mgr.ActivatePane(this.previousActivePane, true);
						else if (sourcePane != null)
						{
							if (sourcePane is DockableControlPane)
								mgr.ActivatePane(sourcePane as DockableControlPane, true);
							else
								sourcePane.Activate();
						}

						// fire after event so user can react as necessary
						//
						this.OnDropped(EventArgs.Empty);
					}

					if (mgr != null)
					{
						// we need to call this in case we didn't make an active pane
						//	change but the focus is now in or out of the active pane
						// drag pane
						mgr.NotifyPossibleActivePaneChange();
						mgr.AfterDragChange();
					}

					if (this.UseReversibleFrame)
					{
						if (mgr != null)
							mgr.RefreshHostAndOwnedForms();
					}
					return;
			}
		}

		internal void CancelDrag()
		{
			this.CancelDrag(true);
		}

		/// <summary>
		/// Cleanup happens in this order: visuals are removed while the drag state still says
		/// Dragging, then the state is cleared, then capture is released and fields reset, and the
		/// previous pane is reactivated last, only if it still exists and is visible.
		/// </summary>
		internal void CancelDrag(bool activatePreviousPane)
		{
			// clear the lastrect
			//
			if (this.IsDragging)
			{
				// if we are showing the floating window underneath the drag pane then
				//  we need to show it. We do this to ensure we have a nice 
				//  consistent display once the drag has ended.
				//
				if (this.CanHideFloatingFormDuringDrag && this.DragRepositionsFloatingForm)
					this.ChangeFloatingDragPaneVisible(true);

				this.ShowDragOutline(this.lastRect,
					this.lastRectWasTab, this.lastRectTabLocation, true);

				if (this.Manager.ShowDockingIndicators)
					this.DestroyDockingIndicators();
			}

			DragState oldState = this.dragState;
			this.dragState = DragState.None;

			// Get and store off the ultradockmanager so that later when we reset the tooltip
			// we can directly call into it, this lets us avoid a null ref. exception in 
			// the case when the drag pane is disposed at the begining  of the Reset
			// (if the user closed the drag pane while in the middle of the drag, for example)
			//
			UltraDockManager manager = this.Manager;

			DockableControlPane activePane = this.previousActivePane;
			this.previousActivePane = null;

			if (this.DragPaneControl != null)
				this.DragPaneControl.EndDrag();

			this.Reset();

			if (activatePreviousPane && 
				manager != null && 
				activePane != null && !activePane.Disposed && activePane.IsVisible)
				manager.ActivatePane(activePane, true);

			if (this.UseReversibleFrame)
			{
				if (manager != null && oldState == DragState.Dragging)
					manager.RefreshHostAndOwnedForms();
			}

			if (manager != null)
			{
				// we need to call this in case we didn't make an active pane
				//	change but the focus is now in or out of the active pane
				// drag pane
				manager.NotifyPossibleActivePaneChange();

				// Restore the original locations by calling AfterDragChange
				//
				if (this.DragRepositionsFloatingForm)
					manager.AfterDragChange();
			}
		}

		/// <summary>
		/// Returns every field to its starting value and disposes the outline form, so the next
		/// drag starts clean. Reset is also called from EndDrag.
		/// </summary>
		private void Reset()
		{
			this.controlKeyDown = false;

			this.dragColor = Color.Empty;

			this.DisposeDragForm();

			this.dragOpacity = 0.5;
			this.dragPane = null;
			this.dragPaneControl = null;
			this.dragState = DragState.None;
			this.dragStyle = DragWindowStyle.Outline;
			this.lastRect = Rectangle.Empty;
			this.lastRectTabLocation = Location.Bottom;
			this.lastRectWasTab = false;
			this.sourcePane = null;
			this.initialMousePosition = Point.Empty;
			this.offsetX = this.offsetY = 0;
			this.dropLocation = null;

			Cursor.Current = Cursors.Default;
			UltraDockManager.ResetCursorPosition();
		}

		internal bool CanDragPaneBeDockedAsTab
		{
			get
			{
                return null != this.DragPane && DefaultableBoolean.False != this.DragPane.SettingsResolved.AllowDockAsTab;
			}
		}

		internal bool CanDragPaneDisplayAsMdiChild
		{
			get
			{
				return this.Manager != null && !this.Manager.IsDesignMode &&
					this.DragPane != null
					&& this.Manager.CanCreateMdiChildForms
					&&	this.DragPane.SettingsResolved.CanDisplayAsMdiChild == Infragistics.Win.DefaultableBoolean.True;
			}
		}

		internal bool IsDropLocationValid
		{
			get
			{
				return this.dropLocation != null &&
					this.dropLocation.IsValidDropLocation;
			}
		}

		// UIElementHandlers
		//

		// added keyboard handling methods so that the use can press escape
		// to cancel the drag
		internal void KeyDown(KeyEventArgs e)
		{
			Keys key = e.KeyCode;

			switch (key)
			{
				case Keys.ControlKey:
					// if this is the first pass then initiate the drag
					//
					if (!this.IsDragging)
					{
						// Ctrl while pending starts the drag at once, without waiting for the
						// mouse to leave the drag rectangle. If that fails the drag is cancelled.
						if (!this.InitiateDrag())
							this.CancelDrag();
					}

					this.controlKeyDown = true;
					this.ProcessMouseMove();
					break;
				case Keys.Escape:
					this.CancelDrag();
					break;
			}
		}

		internal void KeyUp(KeyEventArgs e)
		{
			Keys key = e.KeyCode;

			switch (key)
			{
				case Keys.ControlKey:
					this.controlKeyDown = false;
					break;
			}
		}

		// Closing an indicator form moves the focus back to the active form under Mono; that loss of
		// focus is the drag's own doing and must not cancel the drag being ended.
		private void DestroyDockingIndicators()
		{
			bool lastIgnore = this.ignoreLostFocus;
			this.ignoreLostFocus = true;
			try
			{
				this.DockingIndicatorManager.DestroyDockingIndicators();
			}
			finally
			{
				this.ignoreLostFocus = lastIgnore;
			}
		}

		internal void LostFocus(EventArgs e)
		{
			// The ignoreLostFocus flag is set in methods like ShowForm where
			// we call into native code to force focus. Otherwise we cancel the
			// drag when we get a lost focus event so that the docking indicators
			// go away.
			if (this.ignoreLostFocus)
				return;

			this.CancelDrag(false);
		}

		internal void MouseDown(MouseEventArgs e)
		{
		}

		internal void MouseMove(MouseEventArgs e)
		{
			this.ProcessMouseMove();
		}

		internal void MouseUp(MouseEventArgs e)
		{
			this.ProcessMouseUp(e);
		}

		// The Click events of the dockable control pane can be sent to the designer
		// so that one can just double-click on the pane at design-time to invoke the
		// code necessary for the control pane. Since we don't want an invalid drag
		// event to * occur * when this happens, we need to handle calling the drag
		// end code from the click event.
		//
		internal void Click( )
		{
			// If empty, then end the drag operation if the drag is in progress.			
			// Drag will be in progress if the click event occurs as a result of a 
			// double click. Only do so if the mouse buttons are up. In design time
			// when we click on the pane, we simulate the mouse button down without
			// the actual button down at all. Hence this check is necessary.
			//
			if ( ( Control.MouseButtons & MouseButtons.Left ) == 0 )
				this.EndDrag( );
		}
	}
}
