using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Configuration;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Notifications;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.IGControls;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public partial class UltraExplorerBar : UltraControlBase,
		Infragistics.Shared.IUltraLicensedComponent,
		IImageListProvider, ISupportInitialize,
		Infragistics.Shared.Serialization.ICodeDomSerializableEX,
		Infragistics.Shared.Serialization.ICodeDomSerializable,
		ISelectionManager,
		IItemContainer,
		IPersistComponentSettings,
		IValidatorClient,
		IGestureConsumer,
		INotificationBadgeSettingsOwner
	{
		#region Private/Internal Methods
		#region ShowGroupContextMenuHelper
		/// <summary>
		/// Shared by the group header and group item area menus. Returns without raising
		/// ContextMenuInitializing when default menus are off. Handlers may cancel, swap or clear
		/// the menu in the event args; a menu with no items, or with every item disabled, is never
		/// shown.
		/// </summary>
		private void ShowGroupContextMenuHelper( IGContextMenu groupContextMenu, UltraExplorerBarGroup group, ClickArea clickArea )
		{
			if ( this.ShouldDisplayDefaultContextMenu == false )
				return;

			// A non-null ContextMenu counts as custom only when it is not the dummy menu; the flag
			// is passed to handlers through the event args.
			bool showingCustomContextMenu = this.ContextMenu != null && this.dummyContextMenuIsSet == false;

			// Fire the ContextMenuInitializing event
			//
			CancelableContextMenuInitializingEventArgs e = new CancelableContextMenuInitializingEventArgs( 
				this, 
				groupContextMenu, 
				clickArea,
				showingCustomContextMenu,
				group,
				null );

			this.FireEvent( UltraExplorerBarEventIds.ContextMenuInitializing, e );
			
			// The cached group is set only when the event is not cancelled, and the cached item is
			// cleared at the same time. Menu command handlers can then tell a group menu from an
			// item menu by which of the two is non-null.
			if ( e.Cancel == false )
			{
				// Set the cached reference to the context menu group
				//
				this.LastContextMenuGroup = group;
				this.LastContextMenuItem  = null;

				if ( e.ContextMenu != null )
				{
					// The default entries are prepared only when the handler kept the supplied
					// menu. A replacement menu is shown exactly as the handler built it.
					if (e.ContextMenu == groupContextMenu)
						this.PrepareGroupContextMenuEntries(e.ContextMenu);

					// We should show the context menu only if it has any menu items
					// that are enabled. Otherwise just do nothing.
					//
					bool anyEnabled = false;
					// Preparing the entries can disable them, so this check has to come after the
					// preparation step. An empty MenuItems collection leaves anyEnabled false and
					// nothing is shown.
					foreach ( MenuItem menuItem in e.ContextMenu.MenuItems )
					{
						if( menuItem.Enabled )
						{
							anyEnabled = true;
							break;
						}
					}

					if ( anyEnabled )
					{
						// Show the context menu at the mouse position
						//
						this.VerifyDefaultContextMenusStyle( );
						// MousePosition is in screen coordinates, so it is converted to client
						// coordinates before Show.
						e.ContextMenu.Show( this, this.PointToClient( MousePosition ) );
					}
				}
			}
		}
		#endregion ShowGroupContextMenuHelper

		/// <summary>
		/// The navigation pane style routes both header kinds to the single navigation menu and
		/// tells them apart by click area. Every other style uses the group header menu.
		/// </summary>
		internal void ShowGroupHeaderContextMenu( UltraExplorerBarGroup group, bool isNavigationPaneHeader )
		{
			if (this.IsOutlookNavigationPaneStyle)
			{
				NavigationPaneClickArea clickArea = isNavigationPaneHeader
					? NavigationPaneClickArea.NavigationPaneHeader
					: NavigationPaneClickArea.GroupHeader;

				this.ShowNavigationContextMenu(group, clickArea);
			}
			else
				this.ShowGroupContextMenuHelper(this.GroupHeaderContextMenu, group, ClickArea.GroupHeader);
		}

		internal void ShowGroupItemAreaContextMenu( UltraExplorerBarGroup group )
		{
			if (this.IsOutlookNavigationPaneStyle)
				this.ShowNavigationContextMenu(group, NavigationPaneClickArea.GroupItemArea);
			else
				this.ShowGroupContextMenuHelper(this.GroupItemAreaContextMenu, group, ClickArea.GroupItemArea);
		}

		/// <summary>
		/// Unlike the group helper, this sets the cached item before the event fires, even when the
		/// event is later cancelled, and it never calls PrepareGroupContextMenuEntries.
		/// </summary>
		internal void ShowItemContextMenu ( UltraExplorerBarItem item )
		{
			if (false == this.ShouldDisplayDefaultContextMenu)
				return;
			
			bool showingCustomContextMenu = this.ContextMenu != null && this.dummyContextMenuIsSet == false;

			// Set the cached reference to the context menu group
			//
			this.LastContextMenuGroup = null;
			this.LastContextMenuItem  = item;

			// Fire the ContextMenuInitializing event
			//
			CancelableContextMenuInitializingEventArgs e = new CancelableContextMenuInitializingEventArgs( 
				this, 
				this.ItemContextMenu, 
				ClickArea.Item,
				showingCustomContextMenu,
				null,
				item );

			this.FireEvent( UltraExplorerBarEventIds.ContextMenuInitializing, e );
			
			if ( e.Cancel == false && e.ContextMenu != null )
			{
				// We should show the context menu only if it has any menu items
				// that are enabled. Otherwise just do nothing.
				//
				bool anyEnabled = false;
				foreach ( MenuItem menuItem in e.ContextMenu.MenuItems )
				{
					if( menuItem.Enabled )
					{
						anyEnabled = true;
						break;
					}
				}

				if ( anyEnabled )
				{
					// Show the context menu at the mouse position
					//
					this.VerifyDefaultContextMenusStyle( );
					e.ContextMenu.Show( this, this.PointToClient( MousePosition ) );
				}
			}
		}

		/// <summary>
		/// The navigation menu is shown even when it has no enabled items; there is no anyEnabled
		/// check here.
		/// </summary>
		internal void ShowNavigationContextMenu(UltraExplorerBarGroup group, NavigationPaneClickArea clickArea)
		{
			if (false == this.ShouldDisplayDefaultContextMenu)
				return;

			bool showingCustomContextMenu = this.ContextMenu != null && this.dummyContextMenuIsSet == false;

			// Fire the ContextMenuInitializing event
			//
			CancelableNavigationContextMenuInitializingEventArgs e = new CancelableNavigationContextMenuInitializingEventArgs(
				this,
				this.NavigationContextMenu,
				showingCustomContextMenu,
				group);

			// The click area is passed through a setter rather than the constructor. It must be
			// set before FireEvent so handlers can read it.
			e.SetClickArea(clickArea);

			this.FireEvent(UltraExplorerBarEventIds.NavigationContextMenuInitializing, e);

			if (e.Cancel == false && e.NavigationContextMenu != null)
			{
				// set the last context menu group before we fill the menu so the 
				// Opening could check the LastContextMenuGroup.
				//
				this.lastNavigationContextMenuGroup = group;

				this.VerifyDefaultContextMenusStyle();
				e.NavigationContextMenu.Show(this, this.PointToClient(MousePosition));
			}
		}

		/// <summary>
		/// Used for clicks that hit neither a group nor an item; the event args carry a null group
		/// and a null item.
		/// </summary>
		internal void ShowOtherContextMenu( )
		{
			if (false == this.ShouldDisplayDefaultContextMenu)
				return;
			
			bool showingCustomContextMenu = this.ContextMenu != null && this.dummyContextMenuIsSet == false;

			// Fire the ContextMenuInitializing event
			//
			CancelableContextMenuInitializingEventArgs e = new CancelableContextMenuInitializingEventArgs( 
				this, 
				this.OtherContextMenu, 
				ClickArea.Other,
				showingCustomContextMenu,
				null,
				null );

			this.FireEvent( UltraExplorerBarEventIds.ContextMenuInitializing, e );
			
			if ( e.Cancel == false && e.ContextMenu != null )
			{
				// We should show the context menu only if it has any menu items
				// that are enabled. Otherwise just do nothing.
				//
				bool anyEnabled = false;
				foreach ( MenuItem menuItem in e.ContextMenu.MenuItems )
				{
					if( menuItem.Enabled )
					{
						anyEnabled = true;
						break;
					}
				}

				if ( anyEnabled )
				{
					// Show the context menu at the mouse position
					//
					this.VerifyDefaultContextMenusStyle( );
					e.ContextMenu.Show( this, this.PointToClient( MousePosition ) );
				}
			}
		}
		#endregion Private/Internal Methods

		#region ScrollHandler

		/// <summary>
		/// Gets the event handler used for scroll notifications.
		/// </summary>
		protected ScrollEventHandler ScrollHandler
		{
			// Created lazily and cached, so every caller gets the same delegate instance. That
			// lets a handler subscribed with this property be unsubscribed with it later.
			get
			{
				if (this.scrollHandler == null)
					this.scrollHandler = new ScrollEventHandler(this.OnScroll);

				return this.scrollHandler;
			}
		}
		#endregion //ScrollHandler

		#region ScrollValueChangedHandler

		/// <summary>
		/// Gets the event handler used for scroll value change notifications.
		/// </summary>
		protected EventHandler ScrollValueChangedHandler
		{
			get
			{
				if (this.scrollValueChangedHandler == null)
					this.scrollValueChangedHandler = new EventHandler(this.OnScrollValueChanged);

				return this.scrollValueChangedHandler;
			}
		}
		#endregion //ScrollValueChangedHandler

		#region OnScrollValueChanged
		/// <summary>
		/// Intentionally empty. Scroll position updates are made only in OnScroll.
		/// </summary>
		private void OnScrollValueChanged ( object sender, EventArgs args )
		{
			// do nothing - we handle this in scroll
		}
		#endregion OnScrollValueChanged

		#region OnScroll
		private void OnScroll ( object sender, ScrollEventArgs args )
		{
			// Only NewValue is applied; the scroll type is ignored.
			this.ScrollPosition = args.NewValue;
		}
		
		#endregion OnScroll

		#region IImageListProvider Members

		System.Windows.Forms.ImageList IImageListProvider.ImageList
		{
			get
			{
				// if neither list has any images then return the
				// large list.
				if (null != this.imageListSmall && 
					0 < this.imageListSmall.Images.Count)
					return this.imageListSmall;
				return this.imageListLarge;

			}
		}

		#endregion

		#region ISupportInitialize Members

		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
			// This flag stays set until EndInit. EndInit clears it first, before doing the
			// container and style work below.
			this.isInitializing = true;
			

			// Set a flag so we we know when a BeginInit was
			// issued by the designer vs. the generated initialize code
			// or async data binding
			//
			if (this.DesignMode)
			{
				// This records that the designer itself called BeginInit, not generated
				// initialization code.
				this.DesignModeBeginInitCalled = true;
			}

			this.OnBeginInit();

		}

		void System.ComponentModel.ISupportInitialize.EndInit()
		{
			this.isInitializing = false;

			// Container controls are hooked up only after all properties are loaded, because group
			// visibility depends on the resolved settings.
			foreach ( UltraExplorerBarGroup group in this.Groups )
			{
				group.InitializeContainerControl();
				group.SetContainerControlVisibleStatus(group.ShouldContainerControlBeVisible);
			}

			if (this.DesignMode)
				this.ContextMenuManager.SetVerbsEnabledStatus();

			this.VerifySelectableControlStyleSetting();

			// Force the serialization of the margins only when the control
			// is inherited.
			//
			if ( this.DesignMode )
			{
				InheritanceAttribute inheritance = Utilities.GetInheritanceAttribute( this );
				// Margins are forced into serialization only for inherited controls in the
				// designer, so derived forms keep their values.
				this.Margins.ForceSerialization = inheritance != null && inheritance.InheritanceLevel == InheritanceLevel.Inherited;
			}

			// If we're in design mode we need to verify the nav pane settings since we didn't 
			// do it before.
			//
			if (this.IsOutlookNavigationPaneStyle)
			{
				// The expanded state is checked only if one of the related properties was
				// explicitly set. Verification was deferred while initializing because the
				// property order is not known.
				if (this.ShouldSerializeNavigationPaneExpandedState() || 
					this.ShouldSerializeNavigationPaneExpansionMode())
				{
					this.VerifyNavigationPaneExpandedState();
				}
			}

			this.OnEndInit();
		}

		#endregion

		#region ICodeDomSerializable Members

		void Infragistics.Shared.Serialization.ICodeDomSerializable.AfterDeserialize(IDesignerSerializationManager manager)
		{

		}

		void Infragistics.Shared.Serialization.ICodeDomSerializable.BeforeSerialize(Infragistics.Shared.Serialization.CodeDomSerializationInfo serializationInfo)
		{

		}

		void Infragistics.Shared.Serialization.ICodeDomSerializable.AfterSerialize( Infragistics.Shared.Serialization.CodeDomSerializationInfo serializationInfo )
		{

		}
		#endregion

		#region ICodeDomSerializableEX Members...

		void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterDeserializationCompleted(IDesignerSerializationManager manager)
		{
			// When the undo manager deserializes the control, make sure that all the
			// required objects are hooked up again.
			if ( manager.GetType().FullName == "Microsoft.VisualStudio.Designer.Serialization.UndoManager" )
			{
				this.HookupDeserializedObjects();
			}
		}

		void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterSerializationCompleted( IDesignerSerializationManager manager )
		{
		}
		#endregion

		#region DVUltraControl members

		[DesignOnly( true ), LocalizedDescription( "LD_UltraExplorerBar_P_About" ), LocalizedCategory( "LC_Design" )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName( true )]
		[Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public object About
		{
			get
			{
				// Always null. The property exists only so the designer can open the about dialog
				// through its editor.
				return null;
			}
		}
		#endregion // DVUltraControl members

		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion

		#region ISelectionStrategyProvider Members

		bool ISelectionManager.DoesDragNeedScrollHorizontal( System.Drawing.Point mouseLocation, ref int timerInterval )
		{
			// always return false since we don't support horizontal scrolling yet
			return false;
		}

		void ISelectionManager.DoDragScrollHorizontal( int timerInterval )
		{
			// do nothing since we don't support horizontal scrolling yet
		} 

		/// <summary>
		/// A click fires only if the mouse went down and up on the same item, or on the same group
		/// header. Releasing over a different target cancels the click, and the pending reference
		/// is cleared in either case.
		/// </summary>
		void ISelectionManager.OnMouseUp( ref MouseMessageInfo msginfo )
		{
			Point pt = new Point( msginfo.X, msginfo.Y );

			UltraExplorerBarGroup group = this.ItemContainer.GroupFromPoint( pt );
			UltraExplorerBarItem item = this.ItemContainer.ItemFromPoint( pt );

			if ( null != this.lastGroupOrItemToReceiveMouseDown )
			{
				if ( null != item )
				{
					UltraExplorerBarItem lastItem = this.lastGroupOrItemToReceiveMouseDown as UltraExplorerBarItem;

					// IsPointInClickArea limits item clicks to the item's clickable region, not
					// its whole bounds.
					if ( item == lastItem && item.IsPointInClickArea( pt ) )
					{
						item.DoClick( );

						ItemUIElementBase itemUIElement = item.UIElement;

						if ( null != itemUIElement )
							itemUIElement.DirtyChildElements( true );
					}
				}
				else
				{
					UIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement( group );

					// This branch runs when no item is under the point. The group may be null
					// here, so both the group and its element are checked.
					if ( null != group && null != groupUIElement )
					{
						UltraExplorerBarGroup lastGroup = this.lastGroupOrItemToReceiveMouseDown as UltraExplorerBarGroup;
									
						if ( lastGroup == group )
						{
							UltraExplorerBarGroupHeaderUIElement headerUIElement =
									groupUIElement.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement ) )
									as UltraExplorerBarGroupHeaderUIElement;
							
							if ( null != headerUIElement )
							{
								if ( headerUIElement.Rect.Contains( pt ) )
								{
									// Resets the pressed look to the header's current state before
									// the click handler runs.
									headerUIElement.ButtonState = headerUIElement.HeaderState;
									headerUIElement.DirtyChildElements( true );

									// With animation on, painting is forced now so the released
									// look appears before the expand or collapse animation starts.
									if ( this.AnimationEnabledResolved )
										this.Update( );

									// We should not expand/collapse a group header if the mouse up
									// is on the expansion indicator in the vs2005 group area style 
									// (e.g. the toolbox bar).
									//
									bool ensureGroupHeaderClickShouldOccur = true;

									if (IsVisualStudio2005ToolboxStyle &&
										((msginfo.Buttons & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left) &&
										this.UIElement != null &&
										this.UIElement.ElementFromPoint(pt) is GroupExpansionIndicatorUIElement)
									{
										ensureGroupHeaderClickShouldOccur = false;
									}

									if (ensureGroupHeaderClickShouldOccur)
										group.DoHeaderClick();
								}
							}
						}
					} 
				}

				this.lastGroupOrItemToReceiveMouseDown = null;
			}
			else if ( group != null )
			{
				// No pending mouse-down target: only the header's pressed look is restored and no
				// click fires.
				UltraExplorerBarGroupHeaderUIElement headerUIElement = group.UltraExplorerBarGroupHeaderUIElement;

				if ( headerUIElement != null )
				{
					if ( headerUIElement.Rect.Contains( pt ) )
					{
						headerUIElement.ButtonState = headerUIElement.HeaderState;
					}
				}
			}
			        
		}
        
		Control ISelectionManager.GetControl()
		{
			// If the pane is in the collapsed state we need to make sure the 
			// click goes to the flyout since we are going to force focus to
			// the flyout when the mouse goes down.
			//
			if (this.IsNavigationPaneCollapsed)
				return this.NavigationPaneExpansionManager.FlyoutContainerControl;
			else
				return this;
		}
        
        
		bool ISelectionManager.UnselectItem(ISelectableItem item, bool forceToggle)
		{
			return true;
		}

		ISelectableItem ISelectionManager.ItemNearestPoint( Point point, ISelectableItem item)
		{
			return null;
		}
		
		bool ISelectionManager.IsItemSelectableWithCurrentSelection( ISelectableItem item)
		{
			return true;
		}

		bool ISelectionManager.SelectItem(ISelectableItem item, bool forceToggle)
		{
			return true;
		}

		void ISelectionManager.ClearInitialSelection()
		{
		}

		void ISelectionManager.TranslateItem(ref ISelectableItem item)
		{
		}

		ISelectableItem ISelectionManager.GetPivotItem( ISelectableItem item)
		{
			return null;
		}
		void ISelectionManager.EnterSnakingMode(ISelectableItem item)
		{
		}

		bool ISelectionManager.SelectRange( ISelectableItem item, bool forceToggle)
		{
			return true;
		}

		bool ISelectionManager.ActivateItem( ISelectableItem item )
		{		
			return false;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
		{
			// Selection is always single-item, whatever the item.
			return this.SelectionStrategySingle;
		}

		bool ISelectionManager.UnselectRange(ISelectableItem item, bool forceToggle)
		{
			// to allow single selection only selection will always select the new item
			//
			return true;
		}

		void ISelectionManager.SetInitialSelection(ISelectableItem item)
		{
		}

		void ISelectionManager.SetPivotItem(ISelectableItem item, bool isRangeSelect)
		{
		}

		void ISelectionManager.DoDragScrollVertical( int timerInterval )
		{
		}
		#endregion
		
		#region ISelectionManager Members

		/// <summary>
		/// Always returns true. If a handler cancels the drag or the capture is lost, the drag is
		/// ended here instead of by the return value.
		/// </summary>
		bool ISelectionManager.OnDragStart( ISelectableItem dragObject, Point mousePosition )
		{
			// set a flag so we know we are in a drag operation			
			this.isInDragOperation = true;

			// save a reference to the drag object
			//
			this.objectBeingDragged = dragObject;

			UltraExplorerBarItem item = this.objectBeingDragged as UltraExplorerBarItem; 
			UltraExplorerBarGroup group = this.objectBeingDragged as UltraExplorerBarGroup;

			if ( null != item )
			{
				// fire write an event to find out if the drag operation should be allowed 
                CancelableItemEventArgs cancelArgs = new CancelableItemEventArgs( item, false );
				this.FireEvent( UltraExplorerBarEventIds.ItemDragging, cancelArgs );
				// An item drag from a visible flyout must check the flyout's capture, because the
				// flyout, not this control, owns the mouse.
				if ( cancelArgs.Cancel || false == ( this.IsNavigationPaneFlyoutVisible ? this.NavigationPaneExpansionManager.FlyoutContainerControl.Capture : this.Capture ) )
				{
					this.TerminateDragDropOperation( );
					return true;
				}
			}
			else if ( null != group )
			{
                CancelableGroupEventArgs cancelArgs = new CancelableGroupEventArgs( group, false );
				this.FireEvent( UltraExplorerBarEventIds.GroupDragging, cancelArgs );
                if ( cancelArgs.Cancel || false == this.Capture )
				{
					this.TerminateDragDropOperation( );
					return true;
				}
			}


			// The drag may already have ended at this point, so cursor and drag-info setup is
			// skipped.
			if ( this.IsDragging == false )
				return true;

			// show the appropriate cursor
			if ( null != item )
			{
                // reset the group drag info 
                this.GroupDragDropInfo.Reset();

				ItemDragOperation options = item.DragOperationType;
				if (  options == ItemDragOperation.Copy )
					Cursor.Current = DragPlusCursor;
				else if ( options == ItemDragOperation.Move )
					Cursor.Current = DragCursor;

				// store the drag object reference in drag drop info
                //
                this.ItemDragDropInfo.DragItem = item;


				// set the drop info for this drop operation (for NextOrNextPrevious, this needs to
				// be set long before we ever receive an onMouseMove event.
                //
                this.ItemDragDropInfo.DragAction = options == ItemDragOperation.Move ? ItemDragAction.Move : ItemDragAction.Copy; 
			}
			else if ( null != group )
			{
                // reset the item drag info 
                this.ItemDragDropInfo.Reset();

				Cursor.Current = DragCursor;

				// set the drop group reference
				this.GroupDragDropInfo.DragGroup = group;
			}
			
			// create and initialize the drag scroll timer
			//
			this.KillDragScrollTimer();
			// Any earlier timer is killed first, so only one scroll timer runs.
			this.StartDragScrollTimer();

			return true;
		}

		void ISelectionManager.OnDragMove( ref MouseMessageInfo msginfo )
		{
			// make sure we are in a drag operation
			//
			if ( this.isInDragOperation == false )
			{
				return;
			}

			// reset the drag hover time by killing the timer (previous) and restarting it (now)
			this.KillDragHoverTimer();
			// Restarting the hover timer on every move means hover actions fire only after the
			// pointer rests.
			this.StartDragHoverTimer();

			// reset the pending item by clearing the item reference
			this.lastGroupOrItemToReceiveMouseDown = null;
						
			// get the mouse coords from the message info struct
			Point mousePos = new Point( msginfo.X, msginfo.Y );
					
			// initialize the default drag cursor
			//
			Cursor      dragCursor = Cursors.No;

			UltraExplorerBarItem item = this.objectBeingDragged as UltraExplorerBarItem; 
			UltraExplorerBarGroup group = this.objectBeingDragged as UltraExplorerBarGroup;

			// scroll if needed and refresh the drop target information
			this.DoDragScroll();

			// When no drop target is resolved, the default No cursor is shown and the event is not
			// raised.
			if ( false == this.RefreshDragDropInfo( mousePos, ref dragCursor ) )
			{
				Cursor.Current = dragCursor;
				return;
			}
							
			// if we are dropping an item object
			if ( null != item ) 
			{
				if ( null != this.ItemDragDropInfo.DropItem || null != this.ItemDragDropInfo.DropGroup )
				{
					// get the group that we're dropping on
					UltraExplorerBarGroup grp = null != this.ItemDragDropInfo.DropItem ? this.ItemDragDropInfo.DropItem.Group : this.ItemDragDropInfo.DropGroup;

					// initialize the AllowDrop flag
                    bool allowDrop = (this.ItemDragDropInfo.DragItem.SettingsResolved.Style == grp.DefaultItemStyle);

					// an explicitly set item style always allows the drop
					int tempItemPos = (int)this.ItemDragDropInfo.DragItem.Settings.Style;
					// Style 0 means no explicit style; any other value allows the drop even across
					// groups whose default style differs.
					if ( tempItemPos != 0 ) 
                        allowDrop = true;

					// get the drag action from the drag info struct
					ItemDragAction dragAction = item.DragOperationType == ItemDragOperation.Move ? ItemDragAction.Move : ItemDragAction.Copy; 

					// clear the cursor reference
					Cursor cursor = null;

					// convert the mouse point to screen coord.
					Point screenPos = this.PointToScreen( mousePos );

					// fire write an event to find out if the drag operation should be allowed 
					ItemDragOverEventArgs e  = new ItemDragOverEventArgs( item, allowDrop, dragAction, cursor, screenPos, grp );
					this.FireEvent( UltraExplorerBarEventIds.ItemDragOver, e );


					// update drag drop info
                    //
                    this.ItemDragDropInfo.AllowDrop = e.AllowDrop;
					if ( e.DragCursor != null )
						dragCursor = e.DragCursor;

					// A refused drop clears both targets, so OnDragEnd performs no drop. A cursor
					// supplied by the handler is still kept.
					if ( false == e.AllowDrop )
					{
						// reset the drop group reference
						this.ItemDragDropInfo.DropItem = null;
						this.ItemDragDropInfo.DropGroup = null;

						// reset the cursor
						if ( e.DragCursor == null )
							dragCursor = Cursors.No;
					}

					// set the drag action
                    this.ItemDragDropInfo.DragAction = e.DragAction;

					// finally display the cursor for the lower part
					if ( e.DragCursor == null )
					{
						// first check to see if we're dropping on an item or
						// group. if not, we don't have to go any further
						if (null == this.ItemDragDropInfo.DropItem && null == this.ItemDragDropInfo.DropGroup)
						{
							dragCursor = Cursors.No;  // valid Cursor
						}
						else
						{
							if (e.DragAction == ItemDragAction.Copy)
								dragCursor = DragPlusCursor;
							else if (e.DragAction == ItemDragAction.Move)
								dragCursor = DragCursor;
						}
					}
				}
				
				Cursor.Current = dragCursor; // valid Cursor

				if ( this.IsNavigationPaneFlyoutVisible )
					this.NavigationPaneExpansionManager.FlyoutContainerControlElement.DirtyChildElements( true );
				else
					this.UIElement.DirtyChildElements( true );
			}
			else if ( null != group )
			{
				if ( null != this.GroupDragDropInfo.DropGroup )
				{
					// set the cursor
					dragCursor = DragCursor;

					// initialize the AllowDrop flag
					bool allowDrop = true;

					// clear the cursor reference
					Cursor cursor = null;

					// convert the mouse point to screen coord.
					Point screenPos = this.PointToScreen( mousePos );

					// fire write an event to find out if the drag operation should be allowed 					
					GroupDropPosition dropPos = ( this.GroupDragDropInfo.DropPosition == ItemPosition.Next ||
                        this.GroupDragDropInfo.DropPosition == ItemPosition.Last ) ? GroupDropPosition.After : GroupDropPosition.Before;
					GroupDragOverEventArgs e  = null;
					e = new GroupDragOverEventArgs( group, allowDrop, cursor, this.GroupDragDropInfo.DropGroup, dropPos, screenPos );

					this.FireEvent(UltraExplorerBarEventIds.GroupDragOver, e );


					// update drag drop info
                    //
                    this.GroupDragDropInfo.AllowDrop = e.AllowDrop;
					if ( e.DragCursor != null )
						dragCursor = e.DragCursor;

					if ( false == e.AllowDrop )
					{
						// reset the drop group reference
						this.GroupDragDropInfo.DropGroup = null;

						if ( e.DragCursor == null )
							dragCursor = Cursors.No;
					}
				}

                Cursor.Current = dragCursor; // valid cursor

				// invalidate the explorer bar ui element
				//
				this.UIElement.DirtyChildElements( true );
			}
		}


		void ISelectionManager.OnDragEnd( bool cancelled  )
		{
			// if we are not in a drag operation return
            if ( this.isInDragOperation == false )
            {
				// Guards against OnDragEnd being called when no drag was started, or being called
				// twice.
				return;
            }

			// kill the drag hover timer 
			this.KillDragHoverTimer();
                                   
			// kill the drag scroll timer
			this.KillDragScrollTimer();

			// if the drag operation was not cancelled...
			if ( false == cancelled ) 
			{
				// If we are dragging a group or item within the ExplorerBar, we need to prevent the
				// the removal and re-adding of the UIElements as they should not be removed unless
				// the explorer bar itself is disposed.
				//
				bool origDesignerChangeNotificationsDisabled = this.DesignerChangeNotificationsDisabled;
				// Suppressing designer notifications keeps the UI elements from being torn down
				// while items and groups are removed and re-added.
				this.DesignerChangeNotificationsDisabled = true;

				try
				{
					// IsBeingRepositioned is set only on the object being dragged; the item info
					// is checked first.
					if ( null != this.ItemDragDropInfo && null != this.ItemDragDropInfo.DragItem )
						this.ItemDragDropInfo.DragItem.IsBeingRepositioned = true;
					else if ( null != this.GroupDragDropInfo && null != this.GroupDragDropInfo.DragGroup )
						this.GroupDragDropInfo.DragGroup.IsBeingRepositioned = true;
				
					// if we are updating an item ....
					if ( this.objectBeingDragged is UltraExplorerBarItem && this.ItemDragDropInfo.AllowDrop == true && ( null != this.ItemDragDropInfo.DropItem || null != this.ItemDragDropInfo.DropGroup ) )
					{
						// reposition the item
						UltraExplorerBarItem newItem = null;
						UltraExplorerBarGroup fromGroup = this.ItemDragDropInfo.DragItem.Group;

						if ( null != this.ItemDragDropInfo.DropItem )
						{
							if ( this.ItemDragDropInfo.DragAction == ItemDragAction.Move )
							{
								// We don't need to re-insert the item. That will be handled by the
								// Reposition method
								//
								this.ItemDragDropInfo.DragItem.Reposition( this.ItemDragDropInfo.DropItem, this.ItemDragDropInfo.DropPosition );

								this.ItemDragDropInfo.DropItem.EnsureItemInView( false );
							}
							else if ( this.ItemDragDropInfo.DragAction == ItemDragAction.Copy )
							{
								// This returns inside the try block, so the finally still runs,
								// but TerminateDragDropOperation at the end of the method is
								// skipped.
								if ( null == this.ItemDragDropInfo.DropItem.Group ) 
									return; 

								newItem = this.ItemDragDropInfo.DragItem.Clone( );

								switch ( this.ItemDragDropInfo.DropPosition )
								{
									case ItemPosition.First:
										this.ItemDragDropInfo.DropItem.Group.Items.Insert(0, newItem);
										break;
									case ItemPosition.Last:
										this.ItemDragDropInfo.DropItem.Group.Items.Add(newItem);
										break;
									case ItemPosition.Next:
                                        // When dropping after the last item, or into an empty
                                        // group, the new item is appended, because index + 1 would
                                        // equal Count.
                                        if (this.ItemDragDropInfo.DropItem.Index == this.ItemDragDropInfo.DropItem.Group.Items.Count - 1 ||
											this.ItemDragDropInfo.DropItem.Group.Items.Count == 0)
											this.ItemDragDropInfo.DropItem.Group.Items.Add(newItem);
										else
                                            this.ItemDragDropInfo.DropItem.Group.Items.Insert(this.ItemDragDropInfo.DropItem.Index + 1, newItem);
										break;
									case ItemPosition.Previous:
                                        this.ItemDragDropInfo.DropItem.Group.Items.Insert(this.ItemDragDropInfo.DropItem.Index, newItem);
										break;
								}

								// scroll to make the item visible
								newItem.EnsureItemInView( false );
							}
						}
						else if ( this.ItemDragDropInfo.DropGroup != null )
						{
							// The item is removed from its source group before being added, so a
							// move leaves it in one group only.
							if ( this.ItemDragDropInfo.DragAction == ItemDragAction.Move )
								fromGroup.Items.Remove( this.ItemDragDropInfo.DragItem );

							UltraExplorerBarItem itemToAdd = this.ItemDragDropInfo.DragAction == ItemDragAction.Move
								? this.ItemDragDropInfo.DragItem : this.ItemDragDropInfo.DragItem.Clone( );

							if ( this.ItemDragDropInfo.DragAction == ItemDragAction.Copy )
								newItem = itemToAdd;

							this.ItemDragDropInfo.DropGroup.Items.Add( itemToAdd );
						}
						
						// fire the item dropped event
						ItemDragAction dragAction = this.ItemDragDropInfo.DragItem.DragOperationType == ItemDragOperation.Move ? ItemDragAction.Move : ItemDragAction.Copy; 

						// The event reports the clone for a copy and the original item for a move.
						UltraExplorerBarItem foundItemOrNewItemUI = null != newItem ? newItem : this.ItemDragDropInfo.DragItem;

                        ItemDroppedEventArgs e = new ItemDroppedEventArgs(foundItemOrNewItemUI, dragAction, fromGroup);
						this.FireEvent( UltraExplorerBarEventIds.ItemDropped, e );

						this.VisibleGroupsManager.GroupPositionsDirty = true;
						this.VisibleGroupsManager.VerifyVisibleGroups( );
						this.UIElement.DirtyChildElements( true );
					}
					else if ( this.objectBeingDragged is UltraExplorerBarGroup && this.GroupDragDropInfo.AllowDrop == true && null != this.GroupDragDropInfo.DropGroup )
					{
						// remove the group from the items list
						int dragOrigIndex = this.GroupDragDropInfo.DragGroup.Index;
						this.Groups.Remove(this.GroupDragDropInfo.DragGroup);

						switch (this.GroupDragDropInfo.DropPosition)
						{
							case ItemPosition.First:
								this.Groups.Insert(0, this.GroupDragDropInfo.DragGroup);
								break;
							case ItemPosition.Last:
								this.Groups.Add( this.GroupDragDropInfo.DragGroup );
								break;
							case ItemPosition.Next:
								int dropIndex = this.GroupDragDropInfo.DropGroup.Index;
								// Example: with 4 groups, removing one leaves Count 3. A drop
								// group at index 2 is now last, so the dragged group is appended
								// instead of inserted at 3.
								if ( dropIndex == this.Groups.Count - 1 )
									this.Groups.Add( this.GroupDragDropInfo.DragGroup );
								else
									this.Groups.Insert( dropIndex + 1, this.GroupDragDropInfo.DragGroup );
								break;
							case ItemPosition.Previous:
								this.Groups.Insert( this.GroupDragDropInfo.DropGroup.Index, this.GroupDragDropInfo.DragGroup );
								break;
						}
                        this.GroupDragDropInfo.DragGroup.EnsureGroupInView();

						GroupDroppedEventArgs e = new GroupDroppedEventArgs(this.GroupDragDropInfo.DragGroup, dragOrigIndex );
						this.FireEvent(UltraExplorerBarEventIds.GroupDropped, e );
					}
				}
				finally
				{
					if ( null != this.ItemDragDropInfo && null != this.ItemDragDropInfo.DragItem )
						this.ItemDragDropInfo.DragItem.IsBeingRepositioned = false;
					else if ( null != this.GroupDragDropInfo && null != this.GroupDragDropInfo.DragGroup )
						this.GroupDragDropInfo.DragGroup.IsBeingRepositioned = false;
                
					// The previous value is restored rather than set to false, so outer code that
					// disabled notifications stays in control.
					this.DesignerChangeNotificationsDisabled = origDesignerChangeNotificationsDisabled;
				}
			}

			// discard the reference to the saved object
			this.TerminateDragDropOperation();


		}

		

		

		#endregion

		#region ISelectionManager Members


		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			return false;
		}
                
		bool ISelectionManager.DoesDragNeedScrollVertical(Point mouseLocation, ref int timerInterval)
		{
			return false;
		}
		#endregion

		#region Cross Band

		internal UltraExplorerBarGroup GetLastNavigationGroupWithHeader()
		{
			// If this is not in the navigation pane style, return null;
			if ( this.Style != UltraExplorerBarStyle.OutlookNavigationPane )
				return null;

			// If there are no group headers, return null
			if ( this.Metrics.NavigationPane.NavigationGroupHeaderCount == 0 )
				return null;

			// Start with the group with the index of the group header count minus one, since the group header count is
			// a count and not an index
			int maxNavigationGroupIndex = this.Metrics.NavigationPane.NavigationGroupHeaderCount - 1;
			// Header groups come first in VisibleGroups. Example: 3 headers start the search at
			// index 2, then step back past groups whose headers are hidden.
			UltraExplorerBarGroup visbleGroup = this.VisibleGroups[maxNavigationGroupIndex];

			// If the group does not have a header, check the group before it until we find one that has a header
			while ( visbleGroup != null && visbleGroup.SettingsResolved.HeaderVisible == false )
			{
				if ( visbleGroup.VisibleIndex > 0 )
					visbleGroup = this.VisibleGroups[visbleGroup.VisibleIndex - 1];
				else
					visbleGroup = null;
			}

			return visbleGroup;
		}

		internal AccessibleObject GetAccessibleObjectAboveOverflowArea()
		{
			UltraExplorerBarGroup group = this.GetLastNavigationGroupWithHeader();

			if ( group != null )
				return group.AccessibilityObject;

			// With no header group, the splitter bar sits directly above the overflow area.
			return this.SplitterBarAccessibleObject;
		}

		internal UltraExplorerBarGroup GetFirstOverflowGroup()
		{
			if (this.Style != UltraExplorerBarStyle.OutlookNavigationPane || this.VisibleGroups.Count == 0)
				return null;

			UltraExplorerBarGroup overflowGroup = null;
			UltraExplorerBarGroup groupWithHeader = this.GetLastNavigationGroupWithHeader();
			// With no header group, every visible group overflows. When the last header group is
			// also the last visible group, nothing overflows and null is returned.
			if (groupWithHeader == null)
				overflowGroup = this.VisibleGroups[0];
			else if (groupWithHeader.VisibleIndex != this.VisibleGroups.Count - 1)
				overflowGroup = this.VisibleGroups[groupWithHeader.VisibleIndex + 1];

			return overflowGroup;
		}

		/// <summary>
		/// The group is assumed to be visible. Its VisibleIndex must be a valid index into
		/// VisibleGroups.
		/// </summary>
		internal UltraExplorerBarGroup GetNextVisibleGroup(UltraExplorerBarGroup group)
		{
			if (this.IsLastVisibleGroup(group))
				return null;

			return this.VisibleGroups[group.VisibleIndex + 1];
		}

		internal UltraExplorerBarGroup GetPreviousVisibleGroup(UltraExplorerBarGroup group)
		{
			if (this.IsFirstVisibleGroup(group))
				return null;

			return this.VisibleGroups[group.VisibleIndex - 1];
		}

		internal bool IsLastVisibleGroup(UltraExplorerBarGroup group)
		{
			return group.VisibleIndex == this.VisibleGroups.Count - 1;
		}

		internal bool IsFirstVisibleGroup(UltraExplorerBarGroup group)
		{
			return group.VisibleIndex == 0;
		}

		private int GetAccessibleIndex(UltraExplorerBarGroup group)
		{
			// A child matches either the group's own object or its overflow button's object, since
			// a group is shown in only one of those forms. Returns -1 when neither is found.
			for (int i = 0; i < this.AccessibilityObject.GetChildCount(); i++)
			{
				if (this.AccessibilityObject.GetChild(i) == group.AccessibilityObject)
				{
					return i;
				}
				else if (this.AccessibilityObject.GetChild(i) == group.OverflowButtonAccesibleObject)
				{
					return i;
				}
			}
			return -1;
		}

		#endregion // Cross Band
	}
}
