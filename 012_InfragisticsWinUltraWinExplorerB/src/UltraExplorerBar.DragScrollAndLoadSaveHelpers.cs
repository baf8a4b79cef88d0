/*
 * Handles dragging, tab order, context menu styling and saving or loading of the explorer bar
 * control. While a drag is under way, the cursor position drives two things: DoDragScroll scrolls
 * the bar or the selected group's item list, and RefreshDragDropInfo fills ItemDragDropInfo or
 * GroupDragDropInfo with the drop group, item and position and chooses a cursor. Saving builds an
 * UltraExplorerBarStreamer from the control and writes it with a binary or SOAP formatter. Loading
 * reads a streamer back, resets the control, copies the streamer's fields in through
 * InitializeFrom, then re-hooks back-pointers in HookupDeserializedObjects and marks cached layout
 * dirty. The isDeserializing flag is true only while a load is running. Other members map view
 * styles to menu styles, look for tab targets across groups and items, defer showing container
 * controls while painting, and trim the designer selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinExplorerBar.Serialization;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;
using Infragistics.Win.Notifications;
using System.Configuration;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The UltraExplorerBar provides a panel like that contains
	/// a series of groups of items similar to the explorer bars
	/// associated with other applications like Microsoft Money.
	/// </summary>
	public partial class UltraExplorerBar : UltraControlBase, IUltraLicensedComponent, IImageListProvider, ISupportInitialize, 
		ICodeDomSerializableEX, ICodeDomSerializable, ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient,
		IGestureConsumer, INotificationBadgeSettingsOwner
	{
		#region DoDragScroll

		/// <summary>
		/// Scrolls one small step toward the edge the cursor is near, but only while
		/// IsPointInDragScrollArea reports the point inside a drag-scroll zone. Styles with
		/// scrollable groups move ScrollPosition by SCROLLBAR_SMALL_CHANGE. Other styles scroll the
		/// selected group's own list, and do nothing when no group is selected.
		/// </summary>
		internal void DoDragScroll( Point curPos )
		{


			// In a style that scrolls whole groups there is nothing to move when the groups
			// already fit, so the method exits before hit-testing.
			if ( this.CurrentStyleSupportsScrollableGroups && !this.IsGroupScrollingRequired )
				return;

			bool scrollUp = false;
			int distanceFromEdge = 0;

			// scrollUp tells which edge was hit and therefore which way to scroll;
			// distanceFromEdge is filled by the call but is not used in this method.
			if ( this.IsPointInDragScrollArea( curPos, out scrollUp, out distanceFromEdge ) )
			{
				if ( this.CurrentStyleSupportsScrollableGroups )
				{
					if ( scrollUp )
						this.ScrollPosition -= UltraExplorerBar.SCROLLBAR_SMALL_CHANGE;
					else
						this.ScrollPosition += UltraExplorerBar.SCROLLBAR_SMALL_CHANGE;
				}
				else
				{
					// The other styles have no bar-level scroll position, so the selected group's
					// item list scrolls instead.
					if ( null != this.SelectedGroup )
					{
						if ( scrollUp )
							this.SelectedGroup.DoVerticalScroll_Listbar( ScrollEventType.SmallDecrement );
						else
							this.SelectedGroup.DoVerticalScroll_Listbar( ScrollEventType.SmallIncrement );
					}
				}
			}
		}

		#endregion // DoDragScroll

		#region GetVerticalDragScrollTimerInterval

		/// <summary>
		/// Returns a timer interval in milliseconds that shrinks exponentially as distanceFromEdge
		/// grows, or 0 when there is no UIElement. The reference distance is 40% of the primary
		/// screen height. Worked example for a 1080-pixel screen: the reference is 432, and the
		/// gradient is ln(500/5) = ln(100) ≈ 4.605. A distance of 0 gives 500 ms, 216 gives
		/// 500/e^2.303 ≈ 50 ms, and 432 gives about 5 ms. Larger distances keep falling until the
		/// clamp at 1.
		/// </summary>
		private int GetVerticalDragScrollTimerInterval( int distanceFromEdge )
		{
			if ( null == this.UIElement )
				return 0;

			int minInterval = 500;
			int maxInterval = 5;
			int baseWindowHeight = Utilities.GetPrimaryScreen( ).Bounds.Height;
			baseWindowHeight = (int)( baseWindowHeight * 0.4f );
			// minInterval / maxInterval is integer division, 500 / 5 = 100, so the gradient is
			// ln(100). Whatever the distance, the interval is 500 at distance 0 and reaches
			// maxInterval at the reference height.
			double intervalChangeGradient = ( Math.Log( minInterval / maxInterval ) );
			double unitsAway = (double)distanceFromEdge / (double)baseWindowHeight;
			// Math.Abs makes the sign of distanceFromEdge irrelevant, so a distance measured above
			// or below the edge gives the same interval.
			unitsAway = Math.Abs( unitsAway * intervalChangeGradient );
			int ret = (int)( minInterval / Math.Pow( Math.E, unitsAway ) );

			// Past the reference height the formula drops below maxInterval and toward 0. This
			// clamp keeps the interval at 1 ms or more.
			if ( ret < 1 )
				ret = 1;

			return ret;
		}

		#endregion // GetVerticalDragScrollTimerInterval

		#region VerifyDefaultContextMenusStyle

		/// <summary>
		/// Sets the context menus associated with the control to specific styles.
		/// </summary>
		internal void VerifyDefaultContextMenusStyle( )
		{
			MenuStyle newStyle;
			// The app-style resolution order decides which takes priority: the application's view
			// style or the control's own ViewStyle.
			ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder( this );
			Infragistics.Win.AppStyling.ViewStyle currentViewStyle = this.ComponentRole.ViewStyle;
			UltraExplorerBarViewStyle ultraWinExplorerBarViewStyle = this.ViewStyleResolved;

			// Office2010 menus are used when the application style is Office2010 and the app style
			// is resolved first. They are also used when the app style is resolved after the
			// control's style but the control's own style resolves to Default.
			if ( ( orderInfo.UseStyleBefore && currentViewStyle == Infragistics.Win.AppStyling.ViewStyle.Office2010 )
				|| ( orderInfo.UseStyleAfter && currentViewStyle == Infragistics.Win.AppStyling.ViewStyle.Office2010 && ultraWinExplorerBarViewStyle == UltraExplorerBarViewStyle.Default ) )
			{
				newStyle = MenuStyle.Office2010;
			}
			else
			{
				// Every other case maps the control's resolved view style to the matching menu
				// style. Any style not listed, XP included, falls back to OfficeXP.
				switch ( this.ViewStyleResolved )
				{
					case UltraExplorerBarViewStyle.Office2000:
						newStyle = MenuStyle.Office2000;
						break;

					case UltraExplorerBarViewStyle.Office2003:
						newStyle = MenuStyle.Office2003;
						break;

					case UltraExplorerBarViewStyle.VisualStudio2005:
						newStyle = MenuStyle.VisualStudio2005;
						break;

					case UltraExplorerBarViewStyle.Office2007:
						newStyle = MenuStyle.Office2007;
						break;

					default:
						newStyle = MenuStyle.OfficeXP;
						break;
				}
			}

			// All six default context menus get the same style so they look consistent.
			this.OtherContextMenu.Style = newStyle;
			this.GroupHeaderContextMenu.Style = newStyle;
			this.GroupItemAreaContextMenu.Style = newStyle;
			this.ItemContextMenu.Style = newStyle;
			this.NavigationContextMenu.Style = newStyle;
			this.NavigationOverflowAreaQuickCustomizeMenu.Style = newStyle;
		}

		#endregion // VerifyDefaultContextMenusStyle

		#region RefreshDragDropInfo

		/// <summary>
		/// Re-evaluates the drop target under curPos for the item or group being dragged. It writes
		/// the drop group, item and position into ItemDragDropInfo or GroupDragDropInfo and sets
		/// displayCursor. It returns true only for a valid drop. Every rejection clears the drop
		/// fields and dirties the child elements, so any drop indicator from the previous position
		/// is repainted away.
		/// </summary>
		private bool RefreshDragDropInfo( Point curPos, ref Cursor displayCursor )
		{
			// Outside a control-managed drag there is no target to compute, and the cursor is left
			// as it is.
			if ( !this.isInDragOperation )
				return false;

			// Holding Ctrl while dragging turns the operation into a copy; otherwise it is a move.
			// The value is re-read on every refresh, so pressing or releasing Ctrl mid-drag
			// switches between the two.
			this.ItemDragDropInfo.DragAction = ( Control.ModifierKeys & Keys.Control )
				== Keys.Control ? ItemDragAction.Copy : ItemDragAction.Move;

			// Exactly one of these casts succeeds, depending on whether an item or a group is
			// being dragged. If neither does, the method falls through and returns false.
			UltraExplorerBarItem item = this.objectBeingDragged as UltraExplorerBarItem;
			UltraExplorerBarGroup group = this.objectBeingDragged as UltraExplorerBarGroup;

			UltraExplorerBarGroup pointGroup = this.GroupFromPoint( curPos );
			UltraExplorerBarItem pointItem = this.ItemFromPoint( curPos );
			
			if ( null != item )
			{
				// Starts as valid. The checks below can only turn it off.
				bool isDropTargetValid = true;

				#region Dealing with restrictions imposed via ItemDragStyle

				// Check for ItemDragStyle restrictions.
				// 
				if ( this.ItemDragDropInfo.DragAction == ItemDragAction.Move
					&& this.ItemDragDropInfo.DragItem.SettingsResolved.AllowDragMove != ItemDragStyle.WithinAndAcrossGroups
					&& pointGroup != this.ItemDragDropInfo.DragItem.Group )
				{
					// A move is refused across groups unless the dragged item's AllowDragMove is
					// WithinAndAcrossGroups.
					isDropTargetValid = false;
				}

				if ( this.ItemDragDropInfo.DragAction == ItemDragAction.Copy
					&& this.ItemDragDropInfo.DragItem.SettingsResolved.AllowDragCopy != ItemDragStyle.WithinAndAcrossGroups
					&& pointGroup != this.ItemDragDropInfo.DragItem.Group )
				{
					// The same cross-group rule applies to copies, but it uses AllowDragCopy.
					isDropTargetValid = false;
				}				

				#endregion // Dealing with restrictions imposed via ItemDragStyle

				// A point outside every group, or over a group that disallows item drops, is never
				// a valid target.
				if ( null == pointGroup || !pointGroup.SettingsResolved.AllowItemDrop )
					isDropTargetValid = false;

				if ( !isDropTargetValid )
				{
					displayCursor = Cursors.No;
					this.ItemDragDropInfo.DropItem = null;
					this.ItemDragDropInfo.DropGroup = null;

					((UIElement)this.UIElement).DirtyChildElements( true );
					return false;
				}

				// A group with no UI element is accepted only when it has a navigation overflow
				// button element; otherwise the drop is rejected.
				GroupUIElement groupElem = UltraExplorerBarUtility.GetGroupUIElement( pointGroup );

				if ( null == groupElem )
				{
					if ( null == pointGroup || null == pointGroup.NavigationOverflowButtonUIElement )
					{
						// This path sets the global Cursor.Current rather than the displayCursor
						// out value, so the caller's cursor variable keeps whatever it held
						// before.
						Cursor.Current = Cursors.No;
						this.ItemDragDropInfo.DropItem = null;
						this.ItemDragDropInfo.DropGroup = null;

						((UIElement)this.UIElement).DirtyChildElements( true );
						return false;
					}
				}

				// The inner item area of the target group is used below to hit-test individual
				// item elements.
				ItemAreaInnerUIElement itemAreaElem = this.GetInnerItemAreaElement( groupElem );

				// Until an item edge is hit, the drop defaults to appending at the end of the
				// pointed-to group.
				this.ItemDragDropInfo.DropGroup = pointGroup;
				this.ItemDragDropInfo.DropPosition = ItemPosition.Last;

				#region Setting default cursors

				if ( this.ItemDragDropInfo.DragItem.DragOperationType == ItemDragOperation.Move )
					displayCursor = this.DragCursor;
				else
					displayCursor = this.DragPlusCursor;

				#endregion // Setting default cursors

				ItemUIElementBase dropItemElem = null;

				if ( null != itemAreaElem )
				{
					// The item under the point, if any, decides whether the drop goes before or
					// after that item.
					dropItemElem = itemAreaElem.GetItemUIElementAtPoint( curPos );
				
					if ( null != dropItemElem )
					{
						// The upper drop area means insert before the item. For the first visible
						// item (VisibleIndex 0) this becomes First rather than Previous.
						if ( dropItemElem.IsPointInDropArea( true, curPos ) )
						{
							if ( 0 == dropItemElem.Item.VisibleIndex )
								this.ItemDragDropInfo.DropPosition = ItemPosition.First;
							else
								this.ItemDragDropInfo.DropPosition = ItemPosition.Previous;
						}
						else if ( dropItemElem.IsPointInDropArea( false, curPos ) )
						{
							// If the item is the last then the drop location should be last
							// and not next since for a non-existant item after the last item,
							// the location would be last.
							// 
							if ( dropItemElem.Item.VisibleIndex == pointGroup.VisibleItems.Count - 1 )
								this.ItemDragDropInfo.DropPosition = ItemPosition.Last;
							else
								this.ItemDragDropInfo.DropPosition = ItemPosition.Next;
						}
					}
				}

				// With an item under the point, the drop is relative to that item. It is rejected
				// if ItemDragDropInfo reports the position invalid, or if a move would drop the
				// item onto itself.
				if ( null != dropItemElem )
				{
					// DropItem must be assigned before IsCurrentDropPositionValid is read, because
					// the check uses the current drop item and position.
					this.ItemDragDropInfo.DropItem = dropItemElem.Item;

					if ( !this.ItemDragDropInfo.IsCurrentDropPositionValid )
					{
						this.ItemDragDropInfo.DropItem = null;
						this.ItemDragDropInfo.DropGroup = null;

						displayCursor = Cursors.No;

						((UIElement)this.UIElement).DirtyChildElements( true );
						return false;
					}

					if ( this.ItemDragDropInfo.DropItem == this.ItemDragDropInfo.DragItem
						&& this.ItemDragDropInfo.DragItem.DragOperationType == ItemDragOperation.Move )
					{
						this.ItemDragDropInfo.DropItem = null;
						this.ItemDragDropInfo.DropGroup = null;

						displayCursor = Cursors.No;

						((UIElement)this.UIElement).DirtyChildElements( true );
						return false;
					}

					// Set the right cursors.
					//
					if ( this.ItemDragDropInfo.DragItem.DragOperationType == ItemDragOperation.Copy )
						displayCursor = this.DragPlusCursor;
					else if ( this.ItemDragDropInfo.DragItem.DragOperationType == ItemDragOperation.Move )
						displayCursor = this.DragCursor;
				}
				else 
				{
					// With no item under the point, the drop appends to the group. That is refused
					// for the dragged item's own group, where appending would not go to a new
					// group.
					if ( this.ItemDragDropInfo.DragItem.Group == pointGroup )
					{
						this.ItemDragDropInfo.DropItem = null;
						this.ItemDragDropInfo.DropGroup = null;

						displayCursor = Cursors.No;

						((UIElement)this.UIElement).DirtyChildElements( true );
						return false;
					}

					this.ItemDragDropInfo.DropItem = null;
				}

				return true;
			}
			else if ( null != group )
			{
				// The group branch needs both the group under the point and its UI element; the
				// element is used to test which half of the header the point is in.
				GroupUIElement pointGroupElem = UltraExplorerBarUtility.GetGroupUIElement( pointGroup );
				if ( null == pointGroup || null == pointGroupElem )
				{
					this.GroupDragDropInfo.DropGroup = null;
					
					displayCursor = Cursors.No;

					((UIElement)this.UIElement).DirtyChildElements( true );
					return false;
				}

				this.GroupDragDropInfo.DropGroup = pointGroup;

				// Dropping a group onto itself is refused.
				if ( this.GroupDragDropInfo.DropGroup == this.GroupDragDropInfo.DragGroup )
				{
					this.GroupDragDropInfo.DropGroup = null;

					displayCursor = Cursors.No;

					((UIElement)this.UIElement).DirtyChildElements( true );
					return false;
				}

				// First group: the upper area gives First, anything else gives Next. Last group:
				// always Last, wherever the point is. A middle group: the upper area gives
				// Previous, otherwise Next.
				if ( 0 == this.GroupDragDropInfo.DropGroup.VisibleIndex )
				{
					if ( pointGroupElem.IsPointInDropArea( true, curPos ) )
						this.GroupDragDropInfo.DropPosition = ItemPosition.First;
					else
						this.GroupDragDropInfo.DropPosition = ItemPosition.Next;
				}
				else if ( this.GroupDragDropInfo.DropGroup.VisibleIndex == this.VisibleGroups.Count - 1 )
				{
					this.GroupDragDropInfo.DropPosition = ItemPosition.Last;
				}
				else if ( pointGroupElem != null && pointGroupElem.IsPointInDropArea( true, curPos ) )
				{
					this.GroupDragDropInfo.DropPosition = ItemPosition.Previous;
				}
				else
				{
					this.GroupDragDropInfo.DropPosition = ItemPosition.Next;
				}

				// GroupDragDropInfo has the final say on the combination of drag group, drop group
				// and position.
				if ( !this.GroupDragDropInfo.IsCurrentDropPositionValid )
				{
					this.GroupDragDropInfo.DropGroup = null;

					displayCursor = Cursors.No;

					((UIElement)this.UIElement).DirtyChildElements( true );
					return false;
				}

				return true;
			}

			return false;
		}					

		#endregion // RefreshDragDropInfo

		#region GetDefaultItemImage

		// Load up the default images for items from embedded resources.
		//
		internal Image GetDefaultItemImage( UltraExplorerBarItem item )
		{
			// Large and small default images are loaded on first request from the manifest
			// resources DefaultLarge.ico and DefaultSmall.ico, then cached in fields for later
			// calls.
			bool bItemIsLarge = item.IsDisplayingLargeImages;
			if ( bItemIsLarge )
			{
				if ( null == this.defaultItemImageLarge )
				{
					Type objType = typeof( UltraExplorerBar );
					// The resource stream is kept in a field next to the image, because an image
					// created by Image.FromStream needs its stream open for as long as the image
					// is used.
					this.defaultItemImageStreamLarge = objType.Module.Assembly.
						GetManifestResourceStream( objType, "DefaultLarge.ico" );
					this.defaultItemImageLarge = Image.FromStream( this.defaultItemImageStreamLarge );
				}

				return this.defaultItemImageLarge;
			}
			else
			{
				if ( null == this.defaultItemImageSmall )
				{
					Type objType = typeof( UltraExplorerBar );
					this.defaultItemImageStreamSmall = objType.Module.Assembly.
						GetManifestResourceStream( objType, "DefaultSmall.ico" );
					this.defaultItemImageSmall = Image.FromStream( this.defaultItemImageStreamSmall );
				}

				return this.defaultItemImageSmall;
			}
		}

		#endregion // GetDefaultItemImage

		#region SetContainerVisibility

		/// <summary>
		/// Shows or hides a group's container control. It always hides at once, and drops the
		/// control from the pending list so that a deferred show cannot bring it back later.
		/// </summary>
		internal void SetContainerVisibility( UltraExplorerBarContainerControl control, bool visible )
		{
			// If the navigation pane flyout is displayed, the container control is never hidden here.
			// 
			if ( this.IsNavigationPaneFlyoutVisible && !visible )
				return;

			// When IsClr1 is true, visibility is applied directly and the deferral logic below is
			// skipped.
			if ( IsClr1 )
			{
				control.Visible = visible;
				return;
			}

			if ( visible )
			{
				// While painting with animation disabled, defer showing the container until
				// the explorer bar is done painting.
				//
				if ( !this.AnimationEnabled && isPainting )
				{
					// The pending list is created lazily with a small capacity. The Contains check
					// keeps a control from being queued twice when it is shown repeatedly during
					// one paint.
					if ( null == this.pendingVisibleControls )
						this.pendingVisibleControls = new ArrayList( 2 );

					if ( !this.pendingVisibleControls.Contains( control ) )
						this.pendingVisibleControls.Add( control );
				}
				else
				{
					control.Visible = true;
				}
			}
			else
			{
				if ( null != this.pendingVisibleControls
					&& this.pendingVisibleControls.Contains( control ) )
					this.pendingVisibleControls.Remove( control );

				control.Visible = false;
			}
		}

		#endregion // SetContainerVisibility

		#region VerifyConditionsForNavigationPaneFlyoutMethods

		/// <summary>
		/// Checks the preconditions that navigation pane flyout operations need, in this order: the
		/// control is created and visible, uses the Outlook navigation pane style, and has a
		/// collapsed navigation pane. The first failure throws a plain Exception with a resource
		/// message.
		/// </summary>
		private void VerifyConditionsForNavigationPaneFlyoutMethods( )
		{
			if ( !this.Created || !this.Visible )
				throw new Exception( SR.GetString( "UltraExplorerBar_Exception_ShowNavigationPaneFlyout_1" ) );

			if ( !this.IsOutlookNavigationPaneStyle )
				throw new Exception( SR.GetString( "UltraExplorerBar_Exception_ShowNavigationPaneFlyout_2" ) );

			if ( !this.IsNavigationPaneCollapsed )
				throw new Exception( SR.GetString( "UltraExplorerBar_Exception_ShowNavigationPaneFlyout_3" ) );
		}

		#endregion // VerifyConditionsForNavigationPaneFlyoutMethods

		/// <summary>
		/// Returns the scrollBarLook field as it is, so the result is null whenever it has not been
		/// set yet.
		/// </summary>
		internal ScrollBarLook GetScrollBarLookIfAllocated( )
    	{
    		return this.scrollBarLook;
    	}

		/// <summary>
		/// Called when the control is starting to be used after initialization. This method is ISupportsInitialize implementation
		/// </summary>
		protected virtual void OnBeginInit( )
		{
		}

		/// <summary>
		/// Called after the control has been loaded. This method is ISupportsInitialize implementation
		/// </summary>
		protected virtual void OnEndInit( )
		{
		}

		/// <summary>
		/// Called when the dragged object enters the client area of this control. Overridden to correctly display the cursor during drag/drop operations.
		/// </summary>
		/// <param name="e">A DragEventArgs that contains the event data.</param>
		protected override void OnDragEnter( DragEventArgs e )
		{
			// If this control already has its own drag in progress when an OLE drag enters, that
			// drag is ended first so the two do not overlap. The base handler runs in both cases.
			if ( this.IsDragging )
			{
				this.TerminateDragDropOperation( ); 
				
				base.OnDragEnter( e ); 
				return;
			}
			base.OnDragEnter( e );
		}

		#region SetBoundsCore

		/// <summary>
		/// When the navigation pane can expand or collapse and the control is already created, a
		/// width change goes to NavigationPaneExpansionManager first. The manager can rewrite the
		/// requested size, and base.SetBoundsCore then receives the adjusted width and height.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected override void SetBoundsCore( int x, int y, int width, int height,
			BoundsSpecified specifiedBounds )
		{
			bool stacked = this.NavigationPaneExpansionMode != NavigationPaneExpansionMode.None;

			if ( this.Created && stacked && width != this.Width )
			{
				// Despite its name, oldSize holds the newly requested size. It is passed by ref so
				// the manager can change it.
				Size oldSize = new Size( width, height );
				bool changed = this.NavigationPaneExpansionManager.OnExplorerBarSizeChanged( ref oldSize );

				if ( changed )
				{
					width = oldSize.Width;
					height = oldSize.Height;
				}
			}

			base.SetBoundsCore( x, y, width, height, specifiedBounds );
		}

		#endregion // SetBoundsCore

		/// <summary>
		/// Maps an application view style to the control's own view style. Any app style without a
		/// direct counterpart returns the control's ViewStyle property unchanged.
		/// </summary>
		private UltraExplorerBarViewStyle ControlViewStyleFromAppViewStyle( Infragistics.Win.AppStyling.ViewStyle appViewStyle )
		{
			switch ( appViewStyle )
			{
				case Infragistics.Win.AppStyling.ViewStyle.Office2003:
					return UltraExplorerBarViewStyle.Office2003;

				case Infragistics.Win.AppStyling.ViewStyle.XP:

					return UltraExplorerBarViewStyle.XP;

				case Infragistics.Win.AppStyling.ViewStyle.VisualStudio2005:
					return UltraExplorerBarViewStyle.VisualStudio2005;

				case Infragistics.Win.AppStyling.ViewStyle.Office2000:
					return UltraExplorerBarViewStyle.Office2000;

				case Infragistics.Win.AppStyling.ViewStyle.Office2007:
					return UltraExplorerBarViewStyle.Office2007;

				default:
					return this.ViewStyle;
			}
		}

		/// <summary>
		/// Finds where a forward Tab should go from the active group or item, walking visible
		/// groups downward from the current one. With a group active, the first activateable item
		/// of that group comes first, then the next activateable group. With only an item active,
		/// its own group's items are skipped, so the walk moves to the next activateable group.
		/// Returns null at the end or when nothing is active.
		/// </summary>
		private object GetTargetForTabNextFromActiveGroupOrItem( )
		{
			if ( null == this.ActiveItem && null == this.ActiveGroup )
				return null;	

			// group is where the walk starts; activeGroup is the one group that must not be
			// returned as a header target.
			UltraExplorerBarGroup group = null;
			if ( null != this.ActiveItem )
				group = this.ActiveItem.Group;
			else
				group = this.ActiveGroup;

			UltraExplorerBarGroup activeGroup = null;
			if ( null != this.ActiveGroup )
				activeGroup = this.ActiveGroup;
			else
				activeGroup = this.ActiveItem.Group;

			while ( null != group )
			{
				if ( group != activeGroup && group.IsActivateable )
					return group;

				// Items of the starting group are offered only when the group itself is active.
				// From an active item, they are offered only for groups after its own.
				if ( null != this.ActiveGroup
					|| ( null != this.ActiveItem && this.ActiveItem.Group != group ) )
				{
					if ( group.ActivateableItems.Count > 0 )
						return group.ActivateableItems[0];						
				}

				// Moves to the next visible group by VisibleIndex, ending the walk after the last
				// one.
				if ( group.VisibleIndex < this.VisibleGroups.Count - 1 )
					group = this.VisibleGroups[group.VisibleIndex + 1];
				else
					group = null;	
			}

			return null;
		}

		/// <summary>
		/// Mirror of the forward search for Shift+Tab, walking visible groups upward. From an
		/// active item, the item's own group header is returned when it is activateable. From an
		/// active group, the walk moves to the previous group and returns that group's last
		/// activateable item, or else the group header.
		/// </summary>
		private object GetTargetForTabPreviousFromActiveGroupOrItem( )
		{
			if ( null == this.ActiveItem && null == this.ActiveGroup )
				return null;	

			UltraExplorerBarGroup group = null;
			if ( null != this.ActiveItem )
				group = this.ActiveItem.Group;
			else
				group = this.ActiveGroup;

			UltraExplorerBarGroup activeGroup = null;
			if ( null != this.ActiveGroup )
				activeGroup = this.ActiveGroup;
			else
				activeGroup = this.ActiveItem.Group;

			while ( null != group )
			{
				// A group's items come before its header when moving backward, except for the
				// group that holds the current focus.
				if ( ( null != this.ActiveGroup && this.ActiveGroup != group )
					|| ( null != this.ActiveItem && this.ActiveItem.Group != group ) )
				{
					if ( group.ActivateableItems.Count > 0 )
						return group.ActivateableItems[group.ActivateableItems.Count - 1];	
				}
				
				// The starting group's header is a valid target only when focus was on one of its
				// items, not on the header itself.
				if ( ( group == activeGroup && null == this.ActiveGroup )
					|| ( group != activeGroup ) )
				{
					if ( group.IsActivateable )
						return group;
				}				

				if ( group.VisibleIndex > 0 )
					group = this.VisibleGroups[group.VisibleIndex - 1];
				else
					group = null;	
			}

			return null;
		}				

		#region HookupDeserializedObjects

		/// <summary>
		/// Called when all the objects that the explorer bar control hierarchy deserialized.
		/// </summary>
		private void HookupDeserializedObjects( )
		{
			// Runs after a load to restore back-pointers that deserialization cannot set: the
			// appearance holder is pointed at the control's Appearances, and the groups and the
			// two settings objects are initialized with this control.
			if ( null != this.appearanceHolder )
				this.appearanceHolder.Collection = this.Appearances;

			// Initialize the collections and the sub objects.
			//
			if ( null != this.groups )
				this.groups.Initialize( this );
            
			if(null != groupSettings)
				this.groupSettings.Initialize(this);
			if (null != itemSettings)
				this.itemSettings.Initialize(this);

			// Container controls not claimed by any group are processed after the groups are
			// re-initialized, since only then is the group hierarchy complete.
			this.ProcessOrphanedContainerControls( );
		}

		#endregion // HookupDeserializedObjects

		#region InitializeFrom

		/// <summary>
		/// Copies every persisted property from the streamer into the control's backing fields,
		/// bypassing property setters. Each sub-object's SubObjectPropChanged handler is removed
		/// from the old instance before the field is replaced and added to the new one. This stops
		/// the outgoing objects from still notifying the control and keeps the handler from being
		/// attached twice.
		/// </summary>
		private void InitializeFrom( UltraExplorerBarStreamer streamer )
		{
			// Get the properties.
			//
			this.acceptsFocus = streamer.acceptsFocus;
			this.animationEnabled = streamer.animationEnabled;
			this.animationSpeed = streamer.animationSpeed;
			
			if ( null != this.appearances )
				this.appearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			this.appearances = streamer.appearances;
			// The loaded appearances must be initialized against this control before use so that
			// their image references resolve.
			if ( null != streamer.appearances )
			{
				// Hook up the collection with the control so that it resolves the image lists
				// and initializes the objects.
				//
				this.appearances.Initialize( this );
				this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			this.appearanceHolder = streamer.appearanceHolder;
			if ( null != streamer.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
			this.autoScrollStyle = streamer.autoScrollStyle;
			this.borderStyle = streamer.borderStyle;
			this.columnCount = streamer.columnCount;
			this.columnSpacing = streamer.columnSpacing;
			
			if ( null != this.groups )
				this.groups.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			this.groups = streamer.groups;
			if ( null != streamer.groups )
				this.groups.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
			if ( null != this.groupSettings )
				this.groupSettings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			this.groupSettings = streamer.groupSettings;
			if ( null != streamer.groupSettings )
				this.groupSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
			this.groupSpacing = streamer.groupSpacing;
			this.imageSizeLarge = streamer.imageSizeLarge;
			this.imageSizeSmall = streamer.imageSizeSmall;
			this.imageTransparentColor = streamer.imageTransparentColor;
			
			if ( null != this.itemSettings )
				this.itemSettings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			this.itemSettings = streamer.itemSettings;
			if ( null != streamer.itemSettings )
				this.itemSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			
			if ( null != this.margins )
				this.margins.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			this.margins = streamer.margins;
			if ( null != streamer.margins )
				this.margins.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			if ( null != this.navigationSplitterAppearanceHolder )
				this.navigationSplitterAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			this.navigationSplitterAppearanceHolder = streamer.navigationSplitterAppearanceHolder;
			if ( null != streamer.navigationSplitterAppearanceHolder )
				this.navigationSplitterAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			if ( null != this.navigationOverflowButtonAreaAppearanceHolder )
				this.navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			this.navigationOverflowButtonAreaAppearanceHolder = streamer.navigationOverflowButtonAreaAppearanceHolder;
			if ( null != streamer.navigationOverflowButtonAreaAppearanceHolder )
				this.navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			this.navigationMaxGroupHeaders = streamer.maxNavigationGroupHeaders;
			this.navigationAllowGroupReorder = streamer.navigationAllowGroupReorder;

			this.navigationCurrentGroupAreaHeaderVisible = streamer.navigationCurrentGroupAreaHeaderVisible;
			this.navigationCurrentGroupAreaMinHeight = streamer.navigationCurrentGroupAreaMinHeight;

			this.scrollbars = streamer.scrollbars;
			this.showDefaultContextMenu = streamer.showDefaultContextMenu;
			this.stateButtonCheckStyle = streamer.stateButtonCheckStyle;
			this.style = streamer.style;
			this.useLargeGroupHeaderImages = streamer.useLargeGroupHeaderImages;
			this.viewStyle = streamer.viewStyle;

			// The Selectable control style depends on the focus setting just loaded, so it is
			// re-applied here.
			this.VerifySelectableControlStyleSetting( );

			// Navigation pane settings are copied in a separate step because a change of expanded
			// state needs extra handling.
			this.InitializeNavigationPaneSettings( streamer );

			// Verify the selected group. The streamer stores both the group's key and the
			// group's index. If the key is availabe use the key otherwise use the index.
			//
			if ( null != streamer.selectedGroup && null != this.groups )
				this.selectedGroup = null != streamer.selectedGroup.key 
					&& streamer.selectedGroup.key.Length > 0 && this.groups.Exists( streamer.selectedGroup.key ) 
					? this.groups[streamer.selectedGroup.key] 
					: ( streamer.selectedGroup.index > 0 && streamer.selectedGroup.index < this.groups.Count ) ? this.groups[streamer.selectedGroup.index] : null;
		}

		#endregion // InitializeFrom
		
		#region InitializeNavigationPaneSettings

		/// <summary>
		/// Copies the navigation pane size and expansion settings. If the loaded expanded state
		/// differs from the current one, the change is flagged as pending on the expansion manager
		/// instead of being applied here. LoadHelper applies it after the load completes.
		/// </summary>
		private void InitializeNavigationPaneSettings( UltraExplorerBarStreamer streamer )
		{	
			this.navigationPaneExpansionMode = streamer.navigationPaneExpansionMode;
			this.navigationPaneExpansionThreshold = streamer.navigationPaneExpansionThreshold;
			
			this.navigationPaneFlyoutMaximumSize = streamer.navigationPaneFlyoutMaximumSize;
			this.navigationPaneFlyoutMinimumSize = streamer.navigationPaneFlyoutMinimumSize;

			// The comparison has to happen before the field is overwritten on the next lines.
			bool resetExpandedState = this.navigationPaneExpandedState != streamer.navigationPaneExpandedState;

			if ( resetExpandedState )
				this.NavigationPaneExpansionManager.ExpandedStateChangePending = true;
			
			this.navigationPaneExpandedState = streamer.navigationPaneExpandedState;
			
			this.navigationOverflowButtonAreaVisible = streamer.navigationOverflowButtonAreaVisible;
			this.navigationPaneFlyoutSize = streamer.navigationPaneFlyoutSize;
		}

		#endregion // InitializeNavigationPaneSettings
		
		#region LoadHelper

		/// <summary>
		/// Deserializes an UltraExplorerBarStreamer with a binary or SOAP formatter and a custom
		/// Binder. Any deserialization error is rethrown as an ApplicationException wrapping the
		/// original. isDeserializing is cleared in the finally block even when a load fails.
		/// </summary>
		private void LoadHelper( Stream stream, bool loadAsBinary )
		{
			UltraExplorerBarStreamer streamer = null;
			IFormatter formatter = null;
			try
			{
				this.isDeserializing = true;
				if ( loadAsBinary )
				{
                    formatter = new BinaryFormatter();
                    ((BinaryFormatter)formatter).AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				}
				else
				{
                    formatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
                    ((System.Runtime.Serialization.Formatters.Soap.SoapFormatter)formatter).AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				}

				formatter.Binder = new Serialization.Binder( );
			
				try
				{
					// The as-cast yields null when the stream holds some other type. In that case
					// the control is not reset, but the hookup and dirtying below still run on the
					// existing state.
					streamer = formatter.Deserialize( stream ) as UltraExplorerBarStreamer;
				}
				catch ( Exception e )
				{
					throw new ApplicationException( SR.GetString( "LE_V2_Exception_42" ), e );
				}
			
				// if the stream is OK, we clear out all current data here, and 
				// then read the new stuff in from the streamer.
				//
				if ( null != streamer )
				{
					// Reset(false) clears current state before the streamer's values are copied
					// in, so nothing from the old configuration is left over.
					this.Reset( false );
					this.InitializeFrom( streamer );
				}

				// Call Initialize to re-hook the collections with back-pointers.
				//
				this.HookupDeserializedObjects( );
				             
				// Some other stuff that we dirty below.
				//
				this.marginsResolvedDirty = true;
				// Visible groups, resolved margins and container controls are all derived from the
				// loaded state, so they are marked for recalculation.
				this.VisibleGroupsManager.VisibleGroupsDirty	= true;
				this.marginsResolvedDirty				= true;
				this.AllContainerControlsNeedRefresh    = true;

				// Applies the expanded-state change deferred by InitializeNavigationPaneSettings,
				// now that all loaded state is in place.
				if ( this.NavigationPaneExpansionManager.ExpandedStateChangePending )
					this.NavigationPaneExpansionManager.VerifyPendingExpandedStateChange( );

				this.DirtyChildElements( true );
			}
			finally
			{
				this.isDeserializing = false;
			}
		}

		#endregion // Load

		#region RemoveContainerControlsFromSelection

		/// <summary>
		/// Design time only. If any selected component is a container control, it is removed from
		/// the designer selection. When nothing else remains, the explorer bar itself is selected
		/// so the selection is never empty.
		/// </summary>
		private void RemoveContainerControlsFromSelection( )
		{
			if ( !DesignMode )
				return;

			ISelectionService selSvc = GetService( typeof( ISelectionService ) ) as ISelectionService;
			if ( null == selSvc )
				return;
			
			ICollection selComps = selSvc.GetSelectedComponents( );

			if ( null == selComps )
				return;

			bool containerSelected = false;
			foreach ( object comp in selComps )
			{
				if ( comp is UltraExplorerBarContainerControl )
				{
					containerSelected = true;
					break;
				}
			}

			if ( !containerSelected )
				return;

			ArrayList newSelComps = new ArrayList( selComps );
			// Iterates backward so that RemoveAt does not shift the indexes still to be visited.
			for ( int i = newSelComps.Count - 1; i >= 0; i-- )
			{
				if ( newSelComps[i] is UltraExplorerBarContainerControl )
					newSelComps.RemoveAt( i );
			}

			if ( 0 == newSelComps.Count )
				newSelComps.Add( this );

			selSvc.SetSelectedComponents( newSelComps, SelectionTypes.Replace );
		}

		#endregion // RemoveContainerControlsFromSelection

		#region SaveHelper

		/// <summary>
		/// Closes the navigation pane flyout and re-parents serializable group containers to this
		/// control before the streamer captures the control's state. The state is then written with
		/// a binary or SOAP formatter in a Persistence streaming context. Serialization failures
		/// are rethrown as ApplicationException wrapping the original.
		/// </summary>
		private void SaveHelper( Stream stream, bool saveAsBinary )
		{
			//Collapse the Navigation Pane Flyout if is dipslayed
			if ( this.IsNavigationPaneFlyoutVisible )
				this.CloseNavigationPaneFlyout( true );

			// Every group container that will be serialized is given this control as its parent
			// before the snapshot is taken.
			this.ParentAllContainerControls( );

			IFormatter formatter;
			UltraExplorerBarStreamer streamer = new UltraExplorerBarStreamer( this );

            if (saveAsBinary)
            {
                formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Persistence));
                ((BinaryFormatter)formatter).AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

                try
                {
                    formatter.Serialize(stream, streamer);
                }
                catch (Exception e)
                {
                    throw new ApplicationException(SR.GetString("LE_V2_Exception_43"), e);
                }
            }
            else
            {
                formatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter(null, new StreamingContext(StreamingContextStates.Persistence));
                ((System.Runtime.Serialization.Formatters.Soap.SoapFormatter)formatter).AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                try
                {
                    formatter.Serialize(stream, streamer);
                }
                catch (Exception e)
                {
                    throw new ApplicationException(SR.GetString("LE_V2_Exception_43"), e);
                }
            }
        }

		#endregion // SerializeHelper
		
		#region VerifySelectableControlStyleSetting

		/// <summary>
		/// The Selectable style follows AcceptsFocusResolved, so the control can take focus only
		/// when that setting allows it.
		/// </summary>
		private void VerifySelectableControlStyleSetting( )
		{
			this.SetStyle( ControlStyles.Selectable, this.AcceptsFocusResolved );
		}

		#endregion // VerifySelectableControlStyleSetting
		
		#region ParentAllContainerControls

		private void ParentAllContainerControls( )
		{
			// Only groups that host a container and would serialize it are touched; other groups
			// keep their container's parent as is.
			UltraExplorerBarGroupsCollection exBarGroups = this.Groups;
			int count = exBarGroups.Count;
			for ( int i = 0; i < count; i++ )
			{
				UltraExplorerBarGroup group = exBarGroups[i];
				if ( group.IsControlContainer && group.ShouldSerializeContainer( ) )
				{
					group.Container.Parent = this;
				}
			}
		}

		#endregion // ParentAllContainerControls		

		#region ActivateAndCheckFirstCurrentlyVisibleGroupOrItem

		/// <summary>
		/// Activates the first currently visible activateable group or item, but only if it is
		/// enabled. A group becomes ActiveGroup, clears ActiveItem and unchecks any checked item.
		/// An item becomes ActiveItem and is checked when its own Settings.Style is StateButton.
		/// </summary>
		private void ActivateAndCheckFirstCurrentlyVisibleGroupOrItem( )
		{
			object groupOrItem = this.FirstCurrentlyVisibleActivateableGroupOrItem;		
			if ( null != groupOrItem )
			{
				if ( groupOrItem is UltraExplorerBarGroup )
				{
					UltraExplorerBarGroup g = groupOrItem as UltraExplorerBarGroup;
					if ( null != g && g.EnabledResolved )
					{
						this.ActiveGroup = g;
						this.ActiveItem = null;
						if ( null != this.CheckedItem )
							this.CheckedItem.Checked = false;
					}
				}
				else
				{
					UltraExplorerBarItem itm = groupOrItem as UltraExplorerBarItem;
					if ( null != itm && itm.SettingsResolved.Enabled )
					{
						this.ActiveItem = itm;										

						if ( ItemStyle.StateButton == this.ActiveItem.Settings.Style
							|| ItemStyle.StateButton == this.ActiveItem.Settings.Style  )
							this.ActiveItem.Checked = true;
					}
				}
			}
		}

		#endregion // ActivateAndCheckFirstCurrentlyVisibleGroupOrItem
	}		
}
