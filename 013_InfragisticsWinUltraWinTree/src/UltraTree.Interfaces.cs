/*
 * Adapts the tree to the selection-manager, scrollable-control and gesture-consumer interfaces,
 * with nodes as the unit of both selection and scrolling. Selection requests become calls to
 * SetNodeSelected and ApplySelection, so they raise BeforeSelect and AfterSelect. The pivotItem
 * field is shared: SetInitialSelection and SetPivotItem write it, and SelectRange reads it as the
 * fixed end of a range. Vertical scrolling counts in indexes into VisibleNodesManager, and a page
 * is the client height divided by ItemHeightResolved. Most horizontal members do nothing or return
 * false or zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree
	{
		#region ISelectionManager

		bool ISelectionManager.ActivateItem( ISelectableItem item )
		{
			UltraTreeNode node = item as UltraTreeNode;
			if ( null == node )
				return false;

			this.ActiveNode = node;
			// The ActiveNode setter returns early when BeforeActivate is canceled, so comparing
			// again reports whether the activation actually happened.
			return this.ActiveNode == node;
		}

		void ISelectionManager.ClearInitialSelection()
		{
			// With no pivot, SelectRange finds no start index and falls back to selecting the
			// single item.
			this.pivotItem = null;
		}

		void ISelectionManager.DoDragScrollHorizontal( int timerInterval )
		{
		}

		void ISelectionManager.DoDragScrollVertical( int timerInterval )
		{
			Point point = this.PointToClient( Control.MousePosition );
			UltraTreeNode top = this.TopNode;
			if ( null == top )
				return;

			// Scrolls one node per timer tick: up when the mouse is above the client area,
			// otherwise down. For example, with the top node at index 5 the new top is 4 or 6. An
			// index outside the list leaves the top node unchanged.
			int index = this.VisibleNodesManager.IndexOf( top ) + ( point.Y < this.ClientRectangle.Top ? -1 : 1 );
			if ( index >= 0 && index < this.VisibleNodesManager.Count )
				this.TopNode = this.VisibleNodesManager[index];
		}

		bool ISelectionManager.DoesDragNeedScrollHorizontal( Point mouseLocation, ref int timerInterval )
		{
			return false;
		}

		bool ISelectionManager.DoesDragNeedScrollVertical( Point mouseLocation, ref int timerInterval )
		{
			Point point = this.PointToClient( mouseLocation );
			// The mouse location is converted from screen to client coordinates. Scrolling is
			// needed only while auto drag scrolling is allowed and the pointer is above or below
			// the client area.
			return this.allowAutoDragScrolling && ( point.Y < this.ClientRectangle.Top || point.Y > this.ClientRectangle.Bottom );
		}

		void ISelectionManager.EnterSnakingMode( ISelectableItem item )
		{
		}

		Control ISelectionManager.GetControl()
		{
			return this;
		}

		ISelectableItem ISelectionManager.GetPivotItem( ISelectableItem item )
		{
			return this.pivotItem;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy( ISelectableItem item )
		{
			// A strategy from the filter takes precedence; a null result falls through to the
			// built-in strategy for the node's resolved SelectType.
			if ( null != this.selectionStrategyFilter )
			{
				ISelectionStrategy filtered = this.selectionStrategyFilter.GetSelectionStrategy( item );
				if ( null != filtered )
					return filtered;
			}

			SelectType type = this.SelectTypeResolved( item as UltraTreeNode );
			if ( null == this.selectionStrategies )
				this.selectionStrategies = new Dictionary<SelectType, ISelectionStrategy>();

			ISelectionStrategy strategy;
			// Strategies are created on first use and cached, one per SelectType, and are reused
			// for every later node with that type. SelectTypeResolved returns Single when no
			// override sets a type, and the default branch covers that case.
			if ( !this.selectionStrategies.TryGetValue( type, out strategy ) )
			{
				switch ( type )
				{
					case SelectType.None: strategy = new SelectionStrategyNone( this ); break;
					case SelectType.SingleAutoDrag: strategy = new SelectionStrategySingleAutoDrag( this ); break;
					case SelectType.Extended: strategy = new SelectionStrategyExtended( this ); break;
					case SelectType.ExtendedAutoDrag: strategy = new SelectionStrategyExtendedAutoDrag( this ); break;
					default: strategy = new SelectionStrategySingle( this ); break;
				}

				this.selectionStrategies[type] = strategy;
			}

			return strategy;
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection( ISelectableItem item )
		{
			UltraTreeNode node = item as UltraTreeNode;
			// A node can be selected only if it belongs to this tree and is enabled.
			return null != node && node.Control == this && node.Enabled;
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded( ISelectableItem item )
		{
			return false;
		}

		ISelectableItem ISelectionManager.ItemNearestPoint( Point point, ISelectableItem item )
		{
			// When no node lies under the point, the caller's item is returned unchanged.
			return this.GetNodeFromPoint( this.PointToClient( point ) ) ?? item;
		}

		void ISelectionManager.OnDragEnd( bool cancelled )
		{
		}

		void ISelectionManager.OnDragMove( ref MouseMessageInfo msgInfo )
		{
		}

		bool ISelectionManager.OnDragStart( ISelectableItem item, Point mousePosition )
		{
			// Raises the drag-start notification and always lets the drag go ahead.
			this.OnSelectionDragStart( EventArgs.Empty );
			return true;
		}

		void ISelectionManager.OnMouseUp( ref MouseMessageInfo msginfo )
		{
		}

		bool ISelectionManager.SelectItem( ISelectableItem item, bool forceToggle )
		{
			UltraTreeNode node = item as UltraTreeNode;
			if ( null == node )
				return false;

			// A forced toggle on a node that is already selected unselects it.
			if ( forceToggle && node.Selected )
				return this.SetNodeSelected( node, false );

			this.InternalSelectItem( node, !forceToggle, false );
			// The result is read back from the node, so a selection canceled in BeforeSelect
			// returns false.
			return node.Selected;
		}

		/// <summary>Selects the nodes in view from the pivot node to the given one.</summary>
		bool ISelectionManager.SelectRange( ISelectableItem item, bool forceToggle )
		{
			UltraTreeNode node = item as UltraTreeNode;
			if ( null == node )
				return false;

			VisibleNodesManager visible = this.VisibleNodesManager;
			// If the pivot or the target is not among the nodes in view, a plain single selection
			// is made instead. Example: pivot at index 7 and target at 3 select indexes 3 to 7,
			// skipping disabled nodes.
			int from = null != this.pivotItem ? visible.IndexOf( this.pivotItem ) : -1;
			int to = visible.IndexOf( node );
			if ( from < 0 || to < 0 )
				return ((ISelectionManager)this).SelectItem( item, forceToggle );

			SelectedNodesCollection range = new SelectedNodesCollection( true );
			for ( int i = Math.Min( from, to ); i <= Math.Max( from, to ); i++ )
			{
				if ( visible[i].Enabled )
					range.AddNode( visible[i] );
			}

			// The range replaces the whole selection, so forceToggle has no effect here.
			return this.ApplySelection( range );
		}

		void ISelectionManager.SetInitialSelection( ISelectableItem item )
		{
			this.pivotItem = item as UltraTreeNode;
		}

		void ISelectionManager.SetPivotItem( ISelectableItem item, bool isRangeSelect )
		{
			// During a range select an existing pivot is kept, so successive ranges all start from
			// the same node.
			if ( !isRangeSelect || null == this.pivotItem )
				this.pivotItem = item as UltraTreeNode;
		}

		void ISelectionManager.TranslateItem( ref ISelectableItem item )
		{
		}

		bool ISelectionManager.UnselectItem( ISelectableItem item, bool forceToggle )
		{
			UltraTreeNode node = item as UltraTreeNode;
			return null != node && this.SetNodeSelected( node, false );
		}

		bool ISelectionManager.UnselectRange( ISelectableItem item, bool forceToggle )
		{
			// Only the given item is unselected, not a range.
			return ((ISelectionManager)this).UnselectItem( item, forceToggle );
		}

		#endregion //ISelectionManager

		#region IScrollableControl

		void IScrollableControl.DirtyControl()
		{
			this.DirtyNodes();
		}

		Rectangle IScrollableControl.RectInsideBorders
		{
			get { return this.UIElement.RectInsideBorders; }
		}

		/// <summary>Vertically the tree scrolls by nodes: the range is the count of nodes in view.</summary>
		int IScrollableControl.MaxSize( ScrollBarType type )
		{
			return type == ScrollBarType.vertical ? Math.Max( 0, this.VisibleNodesManager.Count - 1 ) : 0;
		}

		int IScrollableControl.MinSize( ScrollBarType type )
		{
			return 1;
		}

		int IScrollableControl.LargeChange( ScrollBarType type )
		{
			// A page is the number of whole rows that fit, at least 1. Example: 200 pixels of
			// height with 18-pixel rows gives 11.
			return type == ScrollBarType.vertical ? Math.Max( 1, this.ClientSize.Height / this.ItemHeightResolved ) : 1;
		}

		void IScrollableControl.OnScroll( ScrollBarType type, ScrollEventArgs e, ref int position )
		{
			if ( type != ScrollBarType.vertical )
				return;

			// The new value is clamped to a valid index, for example 40 with 30 nodes becomes 29.
			// With no nodes the position is 0 and the bounds check skips the assignment. The field
			// is set directly, bypassing the TopNode setter's check and DirtyNodes.
			position = Math.Max( 0, Math.Min( e.NewValue, this.VisibleNodesManager.Count - 1 ) );
			if ( position < this.VisibleNodesManager.Count )
				this.topNode = this.VisibleNodesManager[position];
		}

		#endregion //IScrollableControl

		#region IGestureConsumer

		int IGestureConsumer.ConvertItemsToScrollUnits( UIElement containerElement, Orientation orientation, int items )
		{
			// Each node is one unit of scrolling.
			return items;
		}

		int IGestureConsumer.ConvertPixelsToScrollUnits( UIElement containerElement, Orientation orientation, int pixels )
		{
			// Pixels become whole rows, for example 45 pixels with 18-pixel rows gives 2. Max
			// guards against a zero item height.
			return orientation == Orientation.Vertical ? pixels / Math.Max( 1, this.ItemHeightResolved ) : pixels;
		}

		bool IGestureConsumer.GesturesEnabled
		{
			get { return this.Enabled && UltraControlBase.GesturesEnabled; }
		}

		GestureInfo IGestureConsumer.GetGestureInfo( Point clientPos )
		{
			UIElement element = this.UIElement.ElementFromPoint( clientPos );
			// Touches on a scroll bar, or on any element inside one, get no gestures so the scroll
			// bar handles its own input.
			GestureModes modes = element is ScrollBarUIElement || ( null != element && null != element.GetAncestor( typeof( ScrollBarUIElement ) ) ) ? GestureModes.None : GestureModes.All;
			// Only vertical scroll information is passed; the horizontal slot stays null.
			ScrollBarInfo vScroll = this.ScrollbarControl.VScrollVisible ? this.ScrollbarControl.VerticalScroll : null;
			return new GestureInfo( null, vScroll, modes, this.UIElement );
		}

		SupportedPanningActions IGestureConsumer.GetSupportedPanningActions( UIElement containerElement, Point clientPos )
		{
			return this.ScrollbarControl.VScrollVisible ? SupportedPanningActions.VerticalScrolling : SupportedPanningActions.None;
		}

		bool IGestureConsumer.PerformDefaultAction( GestureEventArgs eventArgs )
		{
			return false;
		}

		void IGestureConsumer.RaiseEvent( GestureEventIds eventId, EventArgs eventArgs )
		{
			UltraControlBase.RaiseGestureEvent( this, eventId, eventArgs );
		}

		bool IGestureConsumer.StartDragSelection( UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType )
		{
			initialSelection = null;
			selectableItemType = null;
			// Touch drag selection is not started; the out values are cleared so the caller sees
			// nothing to select.
			return false;
		}

		void IGestureConsumer.StartGesture( Gesture gesture )
		{
		}

		bool IGestureConsumer.SupportsPressAndHold( Point clientPos )
		{
			return false;
		}

		#endregion //IGestureConsumer
	}
}
