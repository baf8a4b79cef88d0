using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Shared;
using System.Configuration;
using System.Runtime.Serialization.Formatters;




namespace Infragistics.Win.UltraWinDock
{	
	/// <summary>
	/// Provides a docking manager.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// The UltraDockManager provides ability to easily implement docking functionality into UI of the container form. 
	/// Through its interface, you can easily add panes (<see cref="DockableControlPane"/> or <see cref="DockableWindow"/>) 
	/// to the UI and manage them. You can use pane and dock area properties to control different aspects of the user interface.
	/// </p>
	/// <seealso cref="DockableControlPane"/>
	/// <seealso cref="DockableWindow"/>
	/// <seealso cref="DockAreasCollection"/>
	/// <seealso cref="DockableControlPanesCollection"/>
	/// <seealso cref="DockablePanesCollection"/>
	/// <seealso cref="DockableWindowsCollection"/>
	/// <seealso cref="GroupPane"/>
	/// <seealso cref="GroupPanesCollection"/>
	/// <seealso cref="SplitterPane"/>
	/// <seealso cref="SplitterPanesCollection"/>
	/// <seealso cref="UnpinnedTabArea"/>
	/// </remarks>
	public partial class UltraDockManager : UltraComponentControlManagerBase,
		Infragistics.Shared.IUltraLicensedComponent,
		ISupportInitialize,
		ISerializable,
		IDeserializationCallback,
		IImageListProvider,
		IPersistComponentSettings
	{
		#region Events

		/// <summary>
		/// Events that are disabled or whose ids are not defined values of DockManagerEventIds are
		/// dropped without notice. While a handler runs, the in-progress count for that id is
		/// raised. The finally block lowers it again even when the handler throws.
		/// </summary>
		internal void FireEvent(DockManagerEventIds id, EventArgs e)
		{			
			if (!this.EventManager.CanFireEvent(id))
				return;

			if (!System.Enum.IsDefined(typeof(DockManagerEventIds), id))
				return;

			this.EventManager.IncrementInProgress(id);

			try
			{
				// Dock, splitter, toggle and flyout events change the layout, so the overlay
				// redraw is queued before the handlers run.
				switch (id) {
					case DockManagerEventIds.AfterDockChange:
					case DockManagerEventIds.AfterPaneButtonClick:
					case DockManagerEventIds.AfterSplitterDrag:
					case DockManagerEventIds.AfterToggleDockState:
					case Infragistics.Win.UltraWinDock.DockManagerEventIds.BeforeShowFlyout:
					case Infragistics.Win.UltraWinDock.DockManagerEventIds.AfterHideFlyout:
						this.DelayInvalidateOverlayControl( );
						break;
				}

				// A mismatched args type reaches the raiser as null, through the as cast, and the
				// raiser then throws ArgumentException.
				switch (id)
				{
					case DockManagerEventIds.AfterDockChange:	
						this.OnAfterDockChange(e as PaneEventArgs);
						break;
					case DockManagerEventIds.AfterPaneButtonClick:	
						this.OnAfterPaneButtonClick(e as PaneButtonEventArgs);
						break;
					case DockManagerEventIds.AfterSplitterDrag:	
						this.OnAfterSplitterDrag(e as PanesEventArgs);
						break;
					case DockManagerEventIds.BeforeDockChange:	
						this.OnBeforeDockChange(e as BeforeDockChangeEventArgs);
						break;
					case DockManagerEventIds.BeforeDockChangeStart:	
						this.OnBeforeDockChangeStart(e as CancelablePaneEventArgs);
						break;
					case DockManagerEventIds.BeforePaneButtonClick:	
						this.OnBeforePaneButtonClick(e as CancelablePaneButtonEventArgs);
						break;
					case DockManagerEventIds.BeforeSplitterDrag:	
						this.OnBeforeSplitterDrag(e as CancelablePanesEventArgs);
						break;
					case DockManagerEventIds.DoubleClickSplitterBar:	
						this.OnDoubleClickSplitterBar(e as PanesEventArgs);
						break;
					case DockManagerEventIds.InitializePane:	
						this.OnInitializePane(e as InitializePaneEventArgs);
						break;
					case DockManagerEventIds.PaneActivate:	
						this.OnPaneActivate(e as ControlPaneEventArgs);
						break;
					case DockManagerEventIds.PaneDeactivate:	
						this.OnPaneDeactivate(e as ControlPaneEventArgs);
						break;
					case DockManagerEventIds.BeforeToggleDockState:	
						this.OnBeforeToggleDockState(e as CancelablePaneEventArgs);
						break;
					case DockManagerEventIds.AfterToggleDockState:	
						this.OnAfterToggleDockState(e as PaneEventArgs);
						break;
					case DockManagerEventIds.BeforeShowFlyout:	
						this.OnBeforeShowFlyout(e as CancelableControlPaneEventArgs);
						break;
					case DockManagerEventIds.AfterHideFlyout:	
						this.OnAfterHideFlyout(e as ControlPaneEventArgs);
						break;
					case DockManagerEventIds.BeforeNavigatorDisplayed:
						this.OnBeforeNavigatorDisplayed(e as BeforeNavigatorDisplayedEventArgs);
						break;
					case DockManagerEventIds.AfterNavigatorClosed:
						this.OnAfterNavigatorClosed(e as AfterNavigatorClosedEventArgs);
						break;
					case DockManagerEventIds.InitializeNavigatorItem:
						this.OnInitializeNavigatorItem(e as InitializeNavigatorItemEventArgs);
						break;
					case DockManagerEventIds.InitializeNavigatorItemDescription:
						this.OnInitializeNavigatorItemDescription(e as InitializeNavigatorItemDescriptionEventArgs);
						break;
					case DockManagerEventIds.PaneDisplayed:					 
						this.OnPaneDisplayed(e as PaneDisplayedEventArgs);
						break;
					case DockManagerEventIds.PaneHidden:
						this.OnPaneHidden(e as PaneHiddenEventArgs);
						break;
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				this.EventManager.DecrementInProgress(id);
			}
		}

		#region MouseEnterElement/MouseLeaveElement
		
		/// <summary>
		/// Called when a UIElement that supports hot tracking erceives a MouseEnter event. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>OnMouseEnterElement</b> method is called when the mouse pointer enters a UIElement that supports hot tracking.
		/// </p>
		/// <p class="note"><b>Note:</b> Elements capable of having a "hot" state will not receive MouseEnter/MouseMove/MouseLeave events while the user drags another element over them.</p>
		/// <p class="note"><b>Note:</b> An element that supports hot tracking will save its "hot" state in the <see cref="UIElement.IsMouseOverElement"/> property</p>
		/// <param name="e">An UIElementEventArgs object that provides the event data.</param>
		/// <seealso cref="OnMouseLeaveElement"/>
		/// <seealso cref="UIElementEventArgs"/>
		/// <seealso cref="UIElement.IsMouseOverElement"/>
		/// </remarks>
		protected override void OnMouseEnterElement(UIElementEventArgs e)
		{
			// The internal tracking always runs, even when the MouseEnterElement event is
			// disabled. Only the base call is gated.
			this.InternalMouseEnterElement(e);

			if (!this.EventManager.CanFireEvent(DockManagerEventIds.MouseEnterElement))
				return;

			if(e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			this.EventManager.IncrementInProgress(DockManagerEventIds.MouseEnterElement);

			try 
			{
				base.OnMouseEnterElement( e );
			}
			catch 
			{
				throw;
			} 
			finally
			{
				this.EventManager.DecrementInProgress(DockManagerEventIds.MouseEnterElement);
			}
		}

		/// <summary>
		/// Called when a UIElement that supports hot tracking erceives a MouseLeave event. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>OnMouseLeaveElement</b> method is called when the mouse pointer leaves a UIElement that supports hot tracking.
		/// </p>
		/// <p class="note"><b>Note:</b> Elements capable of having a "hot" state will not receive MouseEnter/MouseMove/MouseLeave events while the user drags another element over them.</p>
		/// <p class="note"><b>Note:</b> An element that supports hot tracking will save its "hot" state in the <see cref="UIElement.IsMouseOverElement"/> property</p>
		/// <param name="e">An UIElementEventArgs object that provides the event data.</param>
		/// <seealso cref="OnMouseEnterElement"/>
		/// <seealso cref="UIElementEventArgs"/>
		/// <seealso cref="UIElement.IsMouseOverElement"/>
		/// </remarks>
		protected override void OnMouseLeaveElement(UIElementEventArgs e)
		{
			// The internal tracking always runs, even when the MouseLeaveElement event is
			// disabled. Only the base call is gated.
			this.InternalMouseLeaveElement(e);

			if (!this.EventManager.CanFireEvent(DockManagerEventIds.MouseLeaveElement))
				return;

			if(e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			this.EventManager.IncrementInProgress(DockManagerEventIds.MouseLeaveElement);

			try 
			{
				base.OnMouseLeaveElement( e );
			}
			catch 
			{
				throw;
			} 
			finally
			{
				this.EventManager.DecrementInProgress(DockManagerEventIds.MouseLeaveElement);
			}
		}

		#endregion // MouseEnterElement/MouseLeaveElement

		#region DoubleClickSplitterBar

		/// <summary>
		/// Occurs after user double clicked on the splitter.
		/// </summary>
		[LocalizedDescription("LD_MenuItemInfo_E_DoubleClickSplitterBar")]
		[LocalizedCategory("LC_Action")]
		public event PanesEventHandler DoubleClickSplitterBar
		{
			add
			{
				this.Events.AddHandler( EventDoubleClickSplitterBar, value );
			}
			remove
			{
				this.Events.RemoveHandler( EventDoubleClickSplitterBar, value );
			}
		}

		#endregion // DoubleClickSplitterBar

		#region InitializePane

		/// <summary>
		/// Occurs when the control pane needs client to fill it in.
		/// </summary>
		[LocalizedDescription("LD_MenuItemInfo_E_InitializePane")]
		[LocalizedCategory("LC_Behavior")]
		public event InitializePaneEventHandler InitializePane
		{
			add
			{
				this.Events.AddHandler( EventInitializePane, value );
			}
			remove
			{
				this.Events.RemoveHandler( EventInitializePane, value );
			}
		}
		#endregion // InitializePane

		#region PaneActivate

		/// <summary>
		/// Occurs when the docking environment becomes the active environment. 
		/// </summary>
		/// <remarks>
		/// This event occurs when the docking manager becomes the active environment. A docking manager becomes the active  
		/// environment when the docking manager receives input such as keyboard or mouse events or when a pane in the docking 
		/// manager receives focus. A docking manager pane can receive focus by calls to methods such as Focus.
		/// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_PaneActivate")]
		[LocalizedCategory("LC_Focus")]
		public event ControlPaneEventHandler PaneActivate
		{
			add
			{
				this.Events.AddHandler( EventPaneActivate, value );
			}
			remove
			{
				this.Events.RemoveHandler( EventPaneActivate, value );
			}
		}

		#endregion // PaneActivate

		#region PaneDeactivate

		/// <summary>
		/// Occurs when the docking environment ceases to become the active environment. 
		/// </summary>
		/// <remarks>
		/// This event occurs when the docking manager is no longer the active environment. A docking manager becomes the active  
		/// environment when the docking manager receives input such as keyboard or mouse events or when a pane in the docking 
		/// manager receives focus. A docking manager pane can receive focus by calls to methods such as Focus.
		/// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_PaneDeactivate")]
		[LocalizedCategory("LC_Focus")]
		public event ControlPaneEventHandler PaneDeactivate
		{
			add
			{
				this.Events.AddHandler( EventPaneDeactivate, value );
			}
			remove
			{
				this.Events.RemoveHandler( EventPaneDeactivate, value );
			}
		}

		#endregion // PaneDeactivate

		#region BeforeShowFlyout

		/// <summary>
		/// Occurs before an docked unpinned area is about to show a flyout representing this pane.
		/// </summary>
		/// <remarks>
		/// <p class="body">Occurs before the flyout representing an autohide pane is displayed. When the user clicks on an unpinned autohide pane tab or uses keyboard to navigate to an unpinned autohide pane tab and activates it, the pane is disaplyed as a flyout over the form. This is refered to as flyout behavior. The flyout pane is transient (transparent) in the sense that it slides out of the form whenever the user switches focus to another pane/window.</p>
		/// <p class="body">Notice that whether these events get fired when the flyout is displayed or not depends on the UnpinnedTabArea.AnimationEffect setting.</p>
		/// </remarks>
		/// <seealso cref="AfterHideFlyout"/>
		/// <seealso cref="DockableControlPane.Flyout"/>
		/// <seealso cref="DockableControlPane.DockState"/>
		/// <seealso cref="DockableControlPane.DockAreaAtLastDockSave"/>
		/// <seealso cref="DockableControlPane.DockStateOnLastDockSave"/>
		[LocalizedDescription("LD_UltraDockManager_E_BeforeShowFlyout")]
		[LocalizedCategory("LC_Action")]
		public event CancelableControlPaneEventHandler BeforeShowFlyout
		{
			add
			{
				this.Events.AddHandler( EventBeforeShowFlyout, value );
			}
			remove
			{
				this.Events.RemoveHandler( EventBeforeShowFlyout, value );
			}
		}

		#endregion // BeforeShowFlyout

		#region AfterHideFlyout

		/// <summary>
		/// Occurs after a flyout representing this pane has lost input focus.
		/// </summary>
		/// <remarks>
		/// <p class="body">AfterHideFlyout does not get fired if the pane is closed while it is has inpu tfocus. When the user clicks on an unpinned autohide pane tab or uses keyboard to navigate to an unpinned autohide pane tab and activates it, the pane is disaplyed as a flyout over the form. This is refered to as flyout behavior. The flyout pane is transient (transparent) in the sense that it slides out of the form whenever the user switches focus to another pane/window.</p>
		/// <p class="body">Notice that whether these events get fired or not depends on the UnpinnedTabArea.AnimationEffect setting.</p>
		/// </remarks>
		/// <seealso cref="BeforeShowFlyout"/>
		/// <seealso cref="DockableControlPane.Flyout"/>
		/// <seealso cref="DockableControlPane.DockState"/>
		/// <seealso cref="DockableControlPane.DockAreaAtLastDockSave"/>
		/// <seealso cref="DockableControlPane.DockStateOnLastDockSave"/>
		[LocalizedDescription("LD_UltraDockManager_E_AfterHideFlyout")]
		[LocalizedCategory("LC_Action")]
		public event ControlPaneEventHandler AfterHideFlyout
		{
			add
			{
				this.Events.AddHandler( EventAfterHideFlyout, value );
			}
			remove
			{
				this.Events.RemoveHandler( EventAfterHideFlyout, value );
			}
		}
		#endregion // AfterHideFlyout
	
		#region BeforeNavigatorDisplayed
		/// <summary>
		/// Occurs before the navigator is about to 
		/// be displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Occurs before the navigator is about to be displayed.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_E_BeforeNavigatorDisplayed")]
		[LocalizedCategory("LC_Action")]
		public event BeforeNavigatorDisplayedHandler BeforeNavigatorDisplayed
		{
			add
			{
				this.Events.AddHandler(EventBeforeNavigatorDisplayed, value);
			}
			remove
			{
				this.Events.RemoveHandler(EventBeforeNavigatorDisplayed, value);
			}
		}
		#endregion //BeforeNavigatorDisplayed

		#region InitializeNavigatorItem
		/// <summary>
		/// InitializeNavigatorItem event for the <see cref="UltraDockManager"/>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_E_InitializeNavigatorItem")]
		[LocalizedCategory("LC_Action")]
		public event InitializeNavigatorItemHandler InitializeNavigatorItem
		{
			add
			{
				this.Events.AddHandler(EventInitializeNavigatorItem, value);
			}
			remove
			{
				this.Events.RemoveHandler(EventInitializeNavigatorItem, value);
			}
		} 
		#endregion //InitializeNavigatorItem

		#region InitializeNavigatorItemDescription
		/// <summary>
		/// InitializeNavigatorItemDescription event for the <see cref="UltraDockManager"/>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_E_InitializeNavigatorItemDescription")]
		[LocalizedCategory("LC_Action")]
		public event InitializeNavigatorItemDescriptionHandler InitializeNavigatorItemDescription
		{
			add
			{
				this.Events.AddHandler(EventInitializeNavigatorItemDescription, value);
			}
			remove
			{
				this.Events.RemoveHandler(EventInitializeNavigatorItemDescription, value);
			}
		}
		#endregion //InitializeNavigatorItemDescription

		#region AfterNavigatorClosed
		/// <summary>
		/// AfterNavigatorClosed event for the <see cref="UltraDockManager"/>
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Occurs after the navigator was displayed and has closed.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_E_AfterNavigatorClosed")]
		[LocalizedCategory("LC_Action")]
		public event AfterNavigatorClosedHandler AfterNavigatorClosed
		{
			add
			{
				this.Events.AddHandler(EventAfterNavigatorClosed, value);
			}
			remove
			{
				this.Events.RemoveHandler(EventAfterNavigatorClosed, value);
			}
		} 
		#endregion //AfterNavigatorClosed

		#region PaneDisplayed
		/// <summary>
		/// Occurs when a Pane is displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Occurs when a pane is displayed.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_E_PaneDisplayed")]
		[LocalizedCategory("LC_Action")]
		public event PaneDisplayedEventHandler PaneDisplayed
		{
			add
			{
				this.Events.AddHandler(EventPaneDisplayed, value);
			}
			remove
			{
				this.Events.RemoveHandler(EventPaneDisplayed, value);
			}
		}
		#endregion //PaneDisplayed

		#region PaneHidden
		/// <summary>
		/// Occurs when a Pane is hidden.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Occurs when a pane is hidden.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_E_PaneHidden")]
		[LocalizedCategory("LC_Action")]
		public event PaneHiddenEventHandler PaneHidden
		{
			add
			{
				this.Events.AddHandler(EventPaneHidden, value);
			}
			remove
			{
				this.Events.RemoveHandler(EventPaneHidden, value);
			}
		}
		#endregion //PaneHidden

		#endregion // Events

		#region Event Raisers

		/// <summary>
		/// Raises the AfterDockChange event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnAfterDockChange(PaneEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			PaneEventHandler handler = (PaneEventHandler)this.Events[EventAfterDockChange];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the AfterPaneButtonClick event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnAfterPaneButtonClick(PaneButtonEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			PaneButtonEventHandler handler = (PaneButtonEventHandler)this.Events[EventAfterPaneButtonClick];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the AfterSplitterDrag event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnAfterSplitterDrag(PanesEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			PanesEventHandler handler = (PanesEventHandler)this.Events[EventAfterSplitterDrag];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the AfterToggleDockState event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnAfterToggleDockState(PaneEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			PaneEventHandler handler = (PaneEventHandler)this.Events[EventAfterToggleDockState];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="AfterNavigatorClosed"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnAfterNavigatorClosed(AfterNavigatorClosedEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			AfterNavigatorClosedHandler handler = (AfterNavigatorClosedHandler)this.Events[EventAfterNavigatorClosed];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the BeforeDockChangeStart event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnBeforeDockChangeStart(CancelablePaneEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			CancelablePaneEventHandler handler = (CancelablePaneEventHandler)this.Events[EventBeforeDockChangeStart];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the BeforeDockChange event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnBeforeDockChange(BeforeDockChangeEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			BeforeDockChangeEventHandler handler = (BeforeDockChangeEventHandler)this.Events[EventBeforeDockChange];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the BeforePaneButtonClick event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnBeforePaneButtonClick(CancelablePaneButtonEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			CancelablePaneButtonEventHandler handler = (CancelablePaneButtonEventHandler)this.Events[EventBeforePaneButtonClick];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the BeforeSplitterDrag event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnBeforeSplitterDrag(CancelablePanesEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			CancelablePanesEventHandler handler = (CancelablePanesEventHandler)this.Events[EventBeforeSplitterDrag];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the BeforeToggleDockState event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnBeforeToggleDockState(CancelablePaneEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			CancelablePaneEventHandler handler = (CancelablePaneEventHandler)this.Events[EventBeforeToggleDockState];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="BeforeNavigatorDisplayed"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnBeforeNavigatorDisplayed(BeforeNavigatorDisplayedEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			BeforeNavigatorDisplayedHandler handler = (BeforeNavigatorDisplayedHandler)this.Events[EventBeforeNavigatorDisplayed];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="DoubleClickSplitterBar"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnDoubleClickSplitterBar(PanesEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			PanesEventHandler handler = (PanesEventHandler)this.Events[EventDoubleClickSplitterBar];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="PaneActivate"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnPaneActivate(ControlPaneEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			ControlPaneEventHandler handler = (ControlPaneEventHandler)this.Events[EventPaneActivate];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="PaneDeactivate"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnPaneDeactivate(ControlPaneEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			ControlPaneEventHandler handler = (ControlPaneEventHandler)this.Events[EventPaneDeactivate];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="InitializePane"/> event and then marks the pane as initialized.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnInitializePane(InitializePaneEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			InitializePaneEventHandler handler = (InitializePaneEventHandler)this.Events[EventInitializePane];
			if (handler != null)
				handler(this, e);

			// The pane is marked initialized after the handlers run, even when no handler is
			// attached. An exception in a handler skips the marking.
			e.Pane.Initialized();
		}

		/// <summary>
		/// Raises the <see cref="BeforeShowFlyout"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnBeforeShowFlyout(CancelableControlPaneEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			CancelableControlPaneEventHandler handler = (CancelableControlPaneEventHandler)this.Events[EventBeforeShowFlyout];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="AfterHideFlyout"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnAfterHideFlyout(ControlPaneEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			ControlPaneEventHandler handler = (ControlPaneEventHandler)this.Events[EventAfterHideFlyout];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="InitializeNavigatorItem"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnInitializeNavigatorItem(InitializeNavigatorItemEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			InitializeNavigatorItemHandler handler = (InitializeNavigatorItemHandler)this.Events[EventInitializeNavigatorItem];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="InitializeNavigatorItemDescription"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnInitializeNavigatorItemDescription(InitializeNavigatorItemDescriptionEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			InitializeNavigatorItemDescriptionHandler handler = (InitializeNavigatorItemDescriptionHandler)this.Events[EventInitializeNavigatorItemDescription];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="PaneDisplayed"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnPaneDisplayed(PaneDisplayedEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			PaneDisplayedEventHandler handler = (PaneDisplayedEventHandler)this.Events[EventPaneDisplayed];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="PaneHidden"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnPaneHidden(PaneHiddenEventArgs e)
		{
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

			PaneHiddenEventHandler handler = (PaneHiddenEventHandler)this.Events[EventPaneHidden];
			if (handler != null)
				handler(this, e);
		}

		#endregion // Event Raisers
	
		#region UltraDockManager method
		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
#pragma warning disable 169
		[DesignOnly( true ), LocalizedDescription("LD_MenuItemInfo_P_About")]
		[LocalizedCategory( "LC_Design" )]
		[EditorBrowsable( EditorBrowsableState.Never )]
        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), ParenthesizePropertyName(true)]
		[ MergableProperty(false) ]
		public object About 
		{
			get { return null; }
		}
#pragma warning restore 169
		
		#endregion	//UltraDockManager method
		
		#region ISupportInitialize Methods
		
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get	{ return this.license; }
		}

		ImageList IImageListProvider.ImageList
		{
			get { return this.imageList; }
		}

		// Indicates whether the collections are being reinitialized at design-time.
		//
		internal bool IsInitializingCollections
		{
			get { return this.initializingCollections; }
		}

		// Returns true if the specified pane was loaded from the settings of an inherited component.
		//
		internal bool IsInheritedPane( DockablePaneBase pane )
		{
			// The list is null until EndInit has run outside design mode, so before that no pane
			// counts as inherited.
			if ( null == this.inheritedPaneIds )
				return false;

			if ( ! IsInheritedDesignComponent( this ) )
				return false;

			return this.inheritedPaneIds.Contains( pane.InternalIdString );
		}

		#region BeginInit
		/// <summary>
		/// At design time a later BeginInit clears the dock areas, control panes and tab groups.
		/// For an inherited component it then reloads the layout saved in EndInit, so an inheriting
		/// form shows the base form's panes.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			if ( this.DesignMode )
			{
				IDesignerHost host = this.DesignerHost;

				// We need to restore what we saved off in the EndInit when the component is
				// loaded.
				//
				bool compInherited = IsInheritedDesignComponent( this );

				// Only reinitialize when the designer is not loading and enough time has passed
				// since the previous BeginInit call.
				//
				TimeSpan delta = DateTime.Now - this.timeOfPrevBeginInit;
				// The timestamp is updated on every call, so two calls within two seconds of each
				// other skip the second reinitialization. The first call compares against the
				// field's initial value.
				this.timeOfPrevBeginInit = DateTime.Now;
				// Repeated BeginInit calls close together must not clear the collections again.
				// Clearing again would throw away panes added since the last reset.
				bool longEnough = delta.TotalSeconds > 2;

				// The reset is skipped while the designer host is loading, because the serializer
				// is still filling the collections then.
				if ( null != host && ! host.Loading && longEnough )
				{
					// Reinitialize the collections
					//
					this.initializingCollections = true;
					this.DockAreas.Clear();
					this.ControlPanes.Clear();
					if ( null != this.tabAreas )
					{
						foreach ( UnpinnedTabArea tabArea in this.tabAreas )
						{
							if ( null != tabArea )
								tabArea.TabGroups.Clear();
						}
					}
					this.initializingCollections = false;

					// Restore the settings loaded from inherited components
					// 
					if ( compInherited )
					{
						// The flag is reset in the finally block, so an exception from
						// LoadFromBinary cannot leave it set.
						this.loadingBaseClassSettings = true;

						try
						{
							this.LoadManagerSettings( );
						}
						finally
						{
							this.loadingBaseClassSettings = false;
						}
					}
				}
			}

			// Both flags are set whether or not design mode applies. The matching
			// OnBeginInit/OnEndInit pair runs in both modes too.
			this.initializing = true;

			this.initializingComponent = true;

			this.OnBeginInit( );
		}

		// We need to save off the UltraDockManager settings (pane collection primarily) at design
		// time so that when the UltraDockManager is inherited from and loaded in a child form
		// in design-time, everything shows up properly and placed properly.
		//
		private void SaveManagerSettings( )
		{
			// Any earlier snapshot is closed first, so only the latest layout is held.
			this.DeleteSavedManagerSettings( );

			this.msDockManager = new System.IO.MemoryStream( );
			try
			{
				// The binary serializer needs the SerializationFormatter permission. It is
				// asserted only where Utilities.CanAssert allows it.
				SecurityPermission perms = new SecurityPermission(SecurityPermissionFlag.SerializationFormatter);
				if ( Infragistics.Win.Utilities.CanAssert  )
					perms.Assert( );

				SaveAsBinary( this.msDockManager );
			}
			catch ( System.Security.SecurityException )
			{
			}
		}

		/// <summary>
		/// This does nothing when no snapshot exists, for example when EndInit never saved one.
		/// </summary>
		private void LoadManagerSettings( )
		{
			if ( null == this.msDockManager )
				return;

			// The stream is rewound because SaveAsBinary leaves it positioned at its end.
			this.msDockManager.Position = 0;

			this.LoadFromBinary( this.msDockManager );
		}

		private void DeleteSavedManagerSettings( )
		{
			if ( null == this.msDockManager )
				return;

			this.msDockManager.Close( );
			this.msDockManager = null;
		}
		
		private void CheckDragDropAllowed( )
		{
			// Only one BeginInvoke check is queued at a time. A new request is dropped while an
			// earlier one is still pending.
			if ( null != this.checkDragDropInvoke && ! this.checkDragDropInvoke.IsCompleted )
				return;
			
			if ( null == this.HostControl )
				return;

			// BeginInvoke needs a window handle. Until the host has one, the check is deferred to
			// HandleCreated.
			if ( ! this.HostControl.IsHandleCreated )
			{
				this.HostControl.HandleCreated += new EventHandler(this.HostControlHandleCreated);
				return;
			}
	
			this.checkDragDropInvoke = this.HostControl.BeginInvoke( new MethodInvoker( this.CheckDragDropCallBack ) );
		}

		private void HostControlHandleCreated( object sender, EventArgs e )
		{
			Control control = sender as Control;
			// The handler unhooks itself, so the check is queued once per handle creation, not on
			// every later recreation.
			if ( null != control )
				control.HandleCreated -= new EventHandler(this.HostControlHandleCreated);

			this.checkDragDropInvoke = this.HostControl.BeginInvoke( new MethodInvoker( this.CheckDragDropCallBack ) );
		}

		private void CheckDragDropCallBack( )
		{
			// The error box is shown only at run time when AllowDrop is requested but cannot be
			// set. In every other non-design, non-disposing case, AllowDrop is applied directly.
			if ( this.DesignMode || this.IsDisposing || ! this.AllowDrop || this.CanSetAllowDrop )
			{
				if ( ! this.DesignMode && ! this.IsDisposing )
					this.InitializeAllowDrop( AllowDrop );
				return;
			}
			
			string title = SR.GetString( "AllowDropErrorMessageTitle" );
			string message = SR.GetString( "AllowDropErrorMessage" );

			Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this.HostControl, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

		#endregion // BeginInit

		#region EndInit
		/// <summary>
		/// Outside design mode this runs InitializeComponent, saves the layout when licensing
		/// reports design time, records pane ids and checks AllowDrop. OnEndInit is always called
		/// last, in both modes.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			if ( ! this.DesignMode )
			{
				// Cache graphics while loading the layout.
				//
				Win.DrawUtility.BeginGraphicsCaching( );

				try
				{
					// call InitializeComponent to make sure the required settings are set
					this.InitializeComponent();	
				}
				finally
				{
					Win.DrawUtility.EndGraphicsCaching( );
				}				

				// If we are at design-time, we need to save off the state of ourselves.
				//
				try
				{
					// The snapshot is taken only when licensing reports design-time use. Any
					// failure while saving is swallowed so that EndInit still completes.
					if ( System.ComponentModel.LicenseManager.CurrentContext.UsageMode 
						== System.ComponentModel.LicenseUsageMode.Designtime )
					{
						this.SaveManagerSettings( );
					}
				}
				catch{}

				// Update the collection that we use to keep track of all of the panes
				// 
				this.UpdatePanesCollection( );

				// Populate inherited pane ids.
				//
				if ( null == this.inheritedPaneIds )
					this.inheritedPaneIds = new System.Collections.ArrayList( this.panesCollection.Count );
				else
					this.inheritedPaneIds.Clear( );

				foreach ( DockablePaneBase pane in this.panesCollection.Values )
				{
					this.inheritedPaneIds.Add( pane.InternalIdString );
				}

				this.CheckDragDropAllowed( );
				
				// When hosted on a form, hook into the message filtering.
				//
				Form containingForm = this.HostControl as Form ;
				// The message filter is added only when the host is a Form. Other host controls
				// get no filter.
				if (containingForm != null )
				{
					this.AddMessageFilter();
				}


			}			
			this.OnEndInit( );
		}

		#endregion EndInit
				
		#endregion ISupportInitialize Methods
	}    
} 
