using System;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Drawing.Imaging;
using Infragistics.Shared;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Drawing;

using System.Security;
using System.Security.Permissions;

using System.Windows.Automation;
using System.Drawing.Design;
using Infragistics.Win.UltraWinExplorerBar;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// The UltraExplorerBar component provides functionality similar to the Microsoft Outlook bar, a window that allows users to access various components in your app quickly and easily. <br />
    /// The UltraExplorerBar provides a user interface that allows your customers to easily manage window space and switch between different tasks in your app. In addition, its interface can be modified using Microsoft Office style view styles, or resized so that its items are arranged using Explorer bar view style. <br />
    /// </summary>
	public partial class UltraExplorerBar
		:
		UltraControlBase,
		IUltraLicensedComponent,
		
		IImageListProvider,
        ISupportInitialize,
		ICodeDomSerializableEX,
		ICodeDomSerializable,
        ISelectionManager,
        IItemContainer,
        System.Configuration.IPersistComponentSettings,
        IValidatorClient,
        Infragistics.Win.Touch.IGestureConsumer,
        Infragistics.Win.Notifications.INotificationBadgeSettingsOwner		
	{
        /// <summary>
		/// Occurs before the NavigationPane is collapsed.
		/// </summary>		
		[LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneCollapsing")]
		public event NavigationPaneCollapsingEventHandler NavigationPaneCollapsing
		{
			add { this.EventsOptimized.AddHandler(EVENT_NAVIGATIONPANECOLLAPSING, value); }
			remove { this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONPANECOLLAPSING, value); }
		}

		/// <summary>
		/// Occurs after the NavigationPane has expanded.
		/// </summary>		
		[LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneExpanded")]
		public event EventHandler NavigationPaneExpanded
		{
			add { this.EventsOptimized.AddHandler(EVENT_NAVIGATIONPANEEXPANDED, value); }
			remove { this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONPANEEXPANDED, value); }
		}

		/// <summary>
		/// Occurs before the NavigationPane is expanded.
		/// </summary>		
		[LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneExpanding")]
		public event NavigationPaneExpandingEventHandler NavigationPaneExpanding
		{
			add { this.EventsOptimized.AddHandler(EVENT_NAVIGATIONPANEEXPANDING, value); }
			remove { this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONPANEEXPANDING, value); }
		}

		/// <summary>
		/// Occurs after the NavigationPane flyout is closed.
		/// </summary>		
		[LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneFlyoutClosed")]
		public event NavigationPaneFlyoutClosedEventHandler NavigationPaneFlyoutClosed
		{
			add { this.EventsOptimized.AddHandler(EVENT_NAVIGATIONPANEFLYOUTCLOSED, value); }
			remove { this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONPANEFLYOUTCLOSED, value); }
		}

		/// <summary>
		/// Occurs after the NavigationPane flyout has been displayed.
		/// </summary>		
		[LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneFlyoutDisplayed")]
		public event EventHandler NavigationPaneFlyoutDisplayed
		{
			add { this.EventsOptimized.AddHandler(EVENT_NAVIGATIONPANEFLYOUTDISPLAYED, value); }
			remove { this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONPANEFLYOUTDISPLAYED, value); }
		}

		/// <summary>
		/// Occurs before the NavigationPane flyout has been displayed.
		/// </summary>		
		[LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneFlyoutDisplaying")]
		public event NavigationPaneFlyoutDisplayingEventHandler NavigationPaneFlyoutDisplaying
		{
			add { this.EventsOptimized.AddHandler(EVENT_NAVIGATIONPANEFLYOUTDISPLAYING, value); }
			remove { this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONPANEFLYOUTDISPLAYING, value); }
		}

        #region ControlUIElement
        /// <summary>
		/// Gets the UltraExplorerBarUIElement object associated with this control. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The UltraExplorerBarUIElement is the main element of the 
		/// UltraExplorerBar's UIElement hierarchy. The UltraExplorerBarUIElement has
		/// a UltraExplorerBarGroupsCollectionUIElement as a child element and the
		/// UltraExplorerBarGroupsCollectionUIElement has a UltraExplorerBarGroupUIElement for
		/// every group that is visible in the UltraExplorerBar at the given time </p>
		/// <p class="note"><b>Note:</b> The collection of visible groups can change at any time as 
		/// a result of user action (such as scrolling and resizing) and as a result of programmatically 
		/// changing properties. For example, if a group's Visible property is set to false, the 
		/// UltraExplorerBarGroupUIElement
		/// representing that group will be removed from the UltraExplorerBarGroupsCollectionUIElement</p>
		/// </remarks>
		/// <value>The UIElement object associated with this control.</value>        
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlUIElement )
				{
					this.controlUIElement = new UltraExplorerBarUIElement( this );
				}

				return this.controlUIElement;
			}
		}
		#endregion

		#region DefaultSize

		/// <summary>
		/// DefaultSize (overridden)
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new Size(175, 230);
			}
		}

		internal System.Drawing.Size DefaultSizeInternal
		{
			get { return this.DefaultSize; }
		}
		#endregion // DefaultSize

        #region Dispose

		/// <summary>
		/// Invoked when it is time to release resources.
		/// </summary>
		/// <param name="disposing">If true, 'normal' dispose operations should be performed; if false, object is being disposed from within finalizer</param>
		protected override void Dispose(bool disposing)
		{			
			if ( disposing )
			{
				// Settings are saved first, while the element tree, editor and images they might
				// read still exist.
				if ( this.saveSettings )
					this.SaveComponentSettings( );

				// remove cached element hierarchy
				if ( null != this.controlUIElement )
				{
					this.controlUIElement.Dispose();
					this.controlUIElement = null;
				}

				// dispose/null default embeddable editor
				if ( this.defaultEmbeddableEditor != null )
				{
					// An editor still in edit mode is taken out of it before being disposed; an
					// already disposed editor is only dropped.
					if ( !this.defaultEmbeddableEditor.Disposed )
					{
						if ( this.defaultEmbeddableEditor.IsInEditMode )
							this.defaultEmbeddableEditor.ExitEditMode( true, false );

						this.defaultEmbeddableEditor.Dispose( );
					}
					this.defaultEmbeddableEditor = null;
				}

				// release license if necessary
				if ( this.license != null )
				{
					this.license.Dispose( );
					this.license = null;
				}

				if ( this.expansionButtonImage != null )
				{
					this.expansionButtonImage.Dispose( );
					this.expansionButtonImage = null;
				}

				if ( this.expansionButtonImageRotated != null )
				{
					this.expansionButtonImageRotated.Dispose( );
					this.expansionButtonImageRotated = null;
				}

				if ( this.expansionIndicatorCollapsedImage != null )
				{
					this.expansionIndicatorCollapsedImage.Dispose( );
					this.expansionIndicatorCollapsedImage = null;
				}

				if ( this.expansionIndicatorExpandedImage != null )
				{
					this.expansionIndicatorExpandedImage.Dispose( );
					this.expansionIndicatorExpandedImage = null;
				}

				if ( this.defaultItemImageSmall != null )
				{
					this.defaultItemImageSmall.Dispose( );
					this.defaultItemImageSmall = null;
				}

				if ( this.defaultItemImageLarge != null )
				{
					this.defaultItemImageLarge.Dispose( );
					this.defaultItemImageLarge = null;
				}

				if ( this.defaultItemImageStreamSmall != null )
				{
					this.defaultItemImageStreamSmall.Close( );
					this.defaultItemImageStreamSmall = null;
				}

				if ( this.defaultItemImageStreamLarge != null )
				{
					this.defaultItemImageStreamLarge.Close( );
					this.defaultItemImageStreamLarge = null;
				}

				if ( this.dragCursor != null )
				{
					this.dragCursor.Dispose( );
					this.dragCursor = null;
				}

				if ( this.dragPlusCursor != null )
				{
					this.dragPlusCursor.Dispose( );
					this.dragPlusCursor = null;
				}

				if ( this.dragHoverTimer != null )
				{
					// The Tick handler is removed before disposing so the timer no longer holds a
					// reference back to this control.
					this.dragHoverTimer.Tick -= new EventHandler( this.OnDragHover );
					this.dragHoverTimer.Dispose( );
					this.dragHoverTimer = null;
				}

				if ( this.dragScrollTimer != null )
				{
					this.dragScrollTimer.Tick -= new EventHandler( this.OnDragScroll );
					this.dragScrollTimer.Dispose( );
					this.dragScrollTimer = null;
				}

				if ( this.navigationPaneExpansionButtonImages != null )
				{
					// Each expansion button image is disposed together with the stream it came
					// from; the stream is assumed present whenever its image is.
					if ( this.navigationPaneExpansionButtonImages[0] != null )
					{
						this.navigationPaneExpansionButtonImages[0].Dispose( );
						this.navigationPaneExpansionButtonImageStreams[0].Close( );
						this.navigationPaneExpansionButtonImages[0] = null;
						this.navigationPaneExpansionButtonImageStreams[0] = null;
					}
					
					if ( this.navigationPaneExpansionButtonImages[1] != null )
					{
						this.navigationPaneExpansionButtonImages[1].Dispose( );
						this.navigationPaneExpansionButtonImageStreams[1].Close( );
						this.navigationPaneExpansionButtonImages[1] = null;
						this.navigationPaneExpansionButtonImageStreams[1] = null;
					}
				}

				if ( this.navigationPaneExpansionManager != null )
				{
					this.navigationPaneExpansionManager.Dispose( );
					this.navigationPaneExpansionManager = null;
				}

				#region AnimationEnabled
				// Cleanup of animation state, the graphics cache and the animation type only runs
				// when animation is enabled.
				if (this.AnimationEnabled)
				{
					this.AnimationCleanup();
					
					// Ensure that nested BeginCacheGraphics/EndCacheGraphics
					// calls are matched according to the following rules:
					//
					//     1) BeginCacheGraphics always increments the graphics caching counter 
					//        by one and initiates caching if the counter equals one.  
					//
					//     2) EndCacheGraphics always decrements the graphics caching counter by
					//        one and terminates caching only if the counter equals zero.
					// 
					// This ensures that if Dispose is called multiple times, the counter 
					// will only reach zero once, and caching only ultimately terminates once.
					//
					BeginEndCacheGraphics(false, ref this.graphicsCacheCounter, 0);			
	
					// Reset animation type flag so that animation can be performed
					//
					this.animationType = UltraExplorerBar.AnimationTypes.None;
				}
				#endregion AnimationEnabled
			}

			//Inform the base class that we are shutting down.
			base.Dispose( disposing );
		}
        #endregion

		#region IsInputKey (protected override)

		/// <summary>
		/// Determines whether the specified key is an input key or a special key 
		/// that requires preprocessing.
		/// </summary>
		/// <param name="keyData">The key to be processed.</param>
		/// <returns>
		/// <b>true</b> if this control recognizes the key as an input key, otherwise, <b>false</b>.
		/// </returns>
		protected override bool IsInputKey( System.Windows.Forms.Keys keyData )
		{
			return this.IsInputKeyHelper( this, keyData );
		}

		internal bool IsInputKeyHelper( System.Windows.Forms.Control control, System.Windows.Forms.Keys keyData )
		{
			// don't allow processing if control doesn't have focus
			// 
			if ( control.ContainsFocus )
			{
				// Only keys mapped for the current state are claimed as input keys; unmapped keys
				// fall back to the base decision, and nothing is claimed while focus is elsewhere.
				if ( KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState) )
				{
					return true;
				}

				return base.IsInputKey( keyData );
			}

			return false;
		}

		#endregion //IsInputKey (protected override)

		#region IsPointDesignTimeActive (protected override)
		/// <summary>
		/// Used to determine whether a point is within specific parts of the control that are active even at run-time.
		/// Overrides <see cref="Infragistics.Win.UltraControlBase.IsPointDesignTimeActive"/>
		/// </summary>
		/// <param name="pt">The point to be tested.</param>
		/// <returns>True if point is an active design time element.</returns>
		/// <remarks>
		/// <para class="body">Here we return true if the point is within a group or an item.</para>
		/// </remarks>
		protected internal override bool IsPointDesignTimeActive(System.Drawing.Point pt)
		{
			// Groups, items, scroll buttons, the navigation splitter and the overflow button area
			// respond to the mouse at design time; everything else defers to the base class.
			UIElement element = this.ControlUIElement.ElementFromPoint(pt);
			if (element != null)
				if (element.GetAncestor(typeof(GroupUIElement)) != null || element.GetAncestor(typeof(ItemUIElement)) != null ||
					element is ScrollButtonUIElement || element is NavigationSplitterBarUIElement || element.GetAncestor(typeof(NavigationOverflowButtonUIElement)) != null)
					return true;
			return base.IsPointDesignTimeActive(pt);
		}
		#endregion //IsPointDesignTimeActive (protected override)

        #region OnCreateControl

        /// <summary>
		/// Performs additional custom processing when the control is being created.
		/// </summary>
		protected override void OnCreateControl( )
		{
			base.OnCreateControl( );
        }
		#endregion

        #region OnGotFocus

		/// <summary>
		/// This method is called whenever the control gets focus.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnGotFocus( System.EventArgs e )
		{
			base.OnGotFocus( e );
			// mark elements dirty so that active appearance is applied
			this.DirtyChildElements();
		}
		#endregion //OnGotFocus

		#region OnLostFocus

		/// <summary>
		/// This method is called whenever the control loses focus.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLostFocus( System.EventArgs e )
		{
			base.OnLostFocus( e );
			// mark elements dirty so that active appearance is removed
			this.DirtyChildElements();
		}
		#endregion //OnLostFocus

        #region OnKeyDown

		/// <summary>
		/// Called when a key is pressed.
		/// </summary>
		/// <param name="e">contains keyboard event information.</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// Escape cancels an active drag; the true argument marks the drag end as cancelled.
			if( e.KeyData == Keys.Escape &&
				this.isInDragOperation )
			{
				((ISelectionManager)this).OnDragEnd( true );
			}

			// Pressing Control during a drag refreshes drop information so the cursor can switch
			// between move and copy at once, without waiting for the mouse to move.
			if ( e.KeyData == Keys.Control &&
				this.isInDragOperation )
			{
				Cursor currentCursor = Cursor.Current;
				Point mousePosition = this.PointToClient( Cursor.Position );
				this.RefreshDragDropInfo( mousePosition, ref currentCursor );
				if ( currentCursor != Cursor.Current )
					Cursor.Current = currentCursor;
			}

			base.OnKeyDown(e);
		}
		#endregion //OnKeyDown

        #region OnMouseEnterElement

		/// <summary>
		/// Occurs when the mouse pointer enters a element managed by this component's UIElement.
		/// </summary>
		/// <param name="e">A UIElementEventArgs that contains the event data. </param>
		protected override void OnMouseEnterElement( UIElementEventArgs e )
		{
			if (!EventManager.CanFireEvent(UltraExplorerBarEventIds.MouseEnterElement))
				return;

			// The in-progress count is decremented on both normal and exceptional exit so
			// CanFireEvent does not stay blocked after a handler throws.
			EventManager.IncrementInProgress(UltraExplorerBarEventIds.MouseEnterElement);

			// call base class implementation
			try
			{
				base.OnMouseEnterElement(e);
			}
			catch (Exception)
			{
				//in case the control has been disposed
				if (this == null)
					throw;

				EventManager.DecrementInProgress(UltraExplorerBarEventIds.MouseEnterElement);

				throw;
			}
			EventManager.DecrementInProgress(UltraExplorerBarEventIds.MouseEnterElement);
		}
		#endregion // OnMouseEnterElement

		#region OnMouseLeaveElement
		/// <summary>
		/// Occurs when the mouse pointer leaves a element managed by this component's UIElement.
		/// </summary>
		/// <param name="e">A UIElementEventArgs that contains the event data. </param>
		protected override void OnMouseLeaveElement( UIElementEventArgs e )
		{
			if (!EventManager.CanFireEvent(UltraExplorerBarEventIds.MouseLeaveElement))
				return;

			// As with mouse enter, the in-progress count is balanced on both the normal and
			// exception paths.
			EventManager.IncrementInProgress(UltraExplorerBarEventIds.MouseLeaveElement);

			// call base class implementation
			try
			{
				base.OnMouseLeaveElement(e);
			}
			catch (Exception)
			{
				//in case the control has been disposed
				if (this == null)
					throw;

				EventManager.DecrementInProgress(UltraExplorerBarEventIds.MouseLeaveElement);

				throw;
			}
			
			EventManager.DecrementInProgress(UltraExplorerBarEventIds.MouseLeaveElement);
		}
		#endregion // OnMouseLeaveElement

        #region OnMouseWheel

		/// <summary>
		/// Called when the mouse wheel has moved.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseWheel( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseWheel( e );

			// Wheel input is claimed whenever groups are visible, before knowing whether a scroll
			// happens, so it does not reach another control; with no groups it is left unhandled.
			bool hasGroups = this.VisibleGroups.Count > 0;

			System.Windows.Forms.HandledMouseEventArgs handledArgs = e as System.Windows.Forms.HandledMouseEventArgs;

			if ( handledArgs != null )
			{
				// if the Handled property is already set to true, then the mouse wheel was
				// already handled - no need to handle it
				// 
				if ( handledArgs.Handled )
					return;

				// set the handled flag to true if there are any visible groups. The groups may actually need to
				// scroll up/down, but we want to prevent the mouse wheel from being sent to the next (or previous)
				// control until we can resolve whether we need to scroll.
				handledArgs.Handled = hasGroups;
			}

			// if we didn't have any visible groups, we don't need to do anything
			// 
			if ( false == hasGroups )
				return;

			// Styles without scrollable groups scroll the selected group's item list one small
			// step per notch instead of the whole bar.
			if ( this.CurrentStyleSupportsScrollableGroups == false &&
				null != this.SelectedGroup )
			{
				// determine whether we are scrolling up or down
				// 
				if ( e.Delta < 0 )
					this.SelectedGroup.DoVerticalScroll_Listbar( ScrollEventType.SmallIncrement );
				else
					this.SelectedGroup.DoVerticalScroll_Listbar( ScrollEventType.SmallDecrement );

				if ( null != this.controlUIElement )
				{
					// Call a method to validate the items to reset their appearance appropriately.
					// We need the following to happen to prevent picking the wrong UIElement:
					// 1) Dirty elements (not done here, but eventually in the Paint event)
					// 2) Delegate OnMouseWheel
					// 3) Validate the last in-use element (ensures MouseEnterElement/MouseLeaveElement is raised on the appropriate elements)
					// 4) Paint (not done here, but eventually)
					// 
					this.ControlUIElement.ValidateLastElementEntered();
				}


				return;
			}

			// determine whether we are scrolling up or down
			// 
			int direction = e.Delta > 0 ? -1 : 1;

			// see if the bar overrode the small change to be some other value
			int smallChange = ( null != this.ScrollBar ) ? this.ScrollBar.SmallChange : 15;
			// The scroll amount is one small change per wheel line; for example, with a small
			// change of 15 and 3 lines per notch, one notch down moves 45 and one notch up moves
			// -45.
			int scrollAmount = (direction * smallChange) * SystemInformation.MouseWheelScrollLines;

			// reset the scrollbar metrics in case they were incorrect
			this.ResetScrollbarMetrics( );

			this.ScrollPosition += scrollAmount;


			// Call a method to validate the items to reset their appearance appropriately.
			// We need the following to happen to prevent picking the wrong UIElement:
			// 1) Dirty elements (not done here, but eventually in the Paint event)
			// 2) Delegate OnMouseWheel
			// 3) Validate the last in-use element (ensures MouseEnterElement/MouseLeaveElement is raised on the appropriate elements)
			// 4) Paint (not done here, but eventually)
			// 
			if ( null != this.controlUIElement )
				this.ControlUIElement.ValidateLastElementEntered();
		}
        #endregion

        #region OnMouseDown

		/// <summary>
		/// Called when the mouse button is pressed.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			this.OnMouseDownHelper( this, e );

			base.OnMouseDown( e );
		}

		internal void OnMouseDownHelper( IItemContainer itemContainer, System.Windows.Forms.MouseEventArgs e )
		{
			// get the point
			Point point = new Point( e.X, e.Y );

			// determine the last item to receive the mouse down and the last 
			// group that received the mouse down.
			UltraExplorerBarItem itemReceivingMouseDown = itemContainer.ItemFromPoint( point );
			UltraExplorerBarGroup groupReceivingMouseDown = itemContainer.GroupFromPoint( point );

			if ( MouseButtons.Left == e.Button )
			{
				// if we're in the middle of moving the mouse when it is pressed and the mouse
				// is actually clicked when its not over either, make sure none end up being selected
				// by wiping out the lastitem and lastgroup
				// 
				this.secondTolastItemToReceiveMouseDown = this.lastItemToReceiveMouseDown;
				// The previous last-down item is kept in secondTolastItemToReceiveMouseDown, which
				// the double-click handler compares with the current one to confirm both clicks
				// hit the same item.
				this.lastItemToReceiveMouseDown = new WeakReference( itemReceivingMouseDown );
				// Cleared first so a press over neither an item nor a group header leaves nothing
				// to select on release.
				this.lastGroupOrItemToReceiveMouseDown = null;

				if ( null != itemReceivingMouseDown )
				{
					this.lastGroupOrItemToReceiveMouseDown = itemReceivingMouseDown;
				}
				else if ( null != groupReceivingMouseDown )
				{
					UIElement grpElemReceivingMouseDown = UltraExplorerBarUtility.GetGroupUIElement( groupReceivingMouseDown );

					if ( null != grpElemReceivingMouseDown )
					{
						UltraExplorerBarGroupHeaderUIElement groupHeaderElementToReceiveMouseDown =
							grpElemReceivingMouseDown.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement ) )
										as UltraExplorerBarGroupHeaderUIElement;

						if ( null != groupHeaderElementToReceiveMouseDown )
						{
							// A group counts as pressed only when the point is inside its header,
							// not its item area.
							if ( groupHeaderElementToReceiveMouseDown.Rect.Contains( point ) )
							{
								this.lastGroupOrItemToReceiveMouseDown = groupReceivingMouseDown;
							}
						}
					}
				}
			}

			// at design time, make the item or group under the mouse the active one
			if ( this.IsDesignMode )
			{
				if ( itemReceivingMouseDown != null && itemReceivingMouseDown.IsActivateable )
					this.ActiveItem = itemReceivingMouseDown;
				else if ( groupReceivingMouseDown != null && groupReceivingMouseDown.IsActivateable )
					this.ActiveGroup = groupReceivingMouseDown;
			}

			// If the user clicks outside the element being edited, exit edit mode.
			//
			if ( this.IsInEditMode )
			{
				bool exitEdit = true;

				// If the editor is open and the user clicked 
				// in the edit area then bypass the default behavior...
				//
				if ( null != this.ElementBeingEdited && this.ElementBeingEdited.Rect.Contains(point) )
					exitEdit = false;
				
				if ( exitEdit )
					this.ExitEditMode();
			}
			
			// When the developer specifies a default context menu
			// we need to show it on right-click. This being a custom control we need to
			// hook into things and display the menu ourselves
			//
			if ( this.ShouldDisplayDefaultContextMenu )
			{
				// Pass the down so we could remove it on up.. by setting it to null
				this.dummyContextMenuIsSet = true;
				// A placeholder ContextMenu lets the default context menu appear on right-click;
				// OnMouseUp removes it again.
				this.ContextMenu = new ContextMenu();
			}


		}
		#endregion // OnMouseDown

        #region OnMouseUp

		/// <summary>
		/// Called when the mouse button is released.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			try
			{
				base.OnMouseUp( e );
            }
			finally
			{
				// The finally block removes the placeholder menu and clears the flag even when the
				// base handler throws.
				if ( this.dummyContextMenuIsSet )
					this.ContextMenu = null;
				this.dummyContextMenuIsSet = false;
			}
		}
		#endregion OnMouseUp

        #region OnDoubleClick

		/// <summary>
		/// Called when the control is double-clicked.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnDoubleClick( System.EventArgs e )
		{
			base.OnDoubleClick( e );

            Point point = this.PointToClient( Cursor.Position );

			UltraExplorerBarItem lastItemToReceiveMouseDown = this.lastGroupOrItemToReceiveMouseDown as UltraExplorerBarItem;

			// make sure that a state button item received the up and down events
			if ( null != lastItemToReceiveMouseDown &&
				lastItemToReceiveMouseDown.SettingsResolved.Enabled &&
				lastItemToReceiveMouseDown.SettingsResolved.Style == ItemStyle.StateButton )
			{
				UltraExplorerBarItem lastItemToReceiveMouseUp = UltraExplorerBarUtility.GetWeakReferenceTarget( this.secondTolastItemToReceiveMouseDown ) as UltraExplorerBarItem;

				// The double-click event is raised only when both clicks landed on the same
				// enabled state-button item.
				if ( lastItemToReceiveMouseDown == lastItemToReceiveMouseUp )
				{
					// fire item double click event
					this.FireEvent( UltraExplorerBarEventIds.ItemDoubleClick, new ItemEventArgs( lastItemToReceiveMouseDown ) );
					return;
				}
			}
		}
		#endregion

        #region OnPaint

		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		/// <param name="pe">A PaintEventArgs that contains the event data.</param>
		/// <remarks>
		/// <p class="body">If an animation is active, this method performs its next step.
		/// Otherwise, this method just paints the UI element.</p>
		/// </remarks>
		protected override void OnPaint( System.Windows.Forms.PaintEventArgs pe )
		{
            // The previous flag is restored instead of cleared so a nested paint does not end the
            // outer paint's state early; pending visibility changes are processed only after
            // painting, even if painting throws.
            bool lastIsPainting = this.isPainting;

            this.isPainting = true;

            try
            {
                this.OnPaintHelper( pe );
            }
            finally
            {
                this.isPainting = lastIsPainting;

                this.ProcessPendingControlVisibleChanges();
            }
            
        }

        private void OnPaintHelper(System.Windows.Forms.PaintEventArgs pe)
        {
            // If the paint event is the result of an snapshot then do not do any action.
            //
            if (this.animationPending)
                return;

            #region AnimationEnabled
            // Paint using animation if we are doing animated state 
            // transitioning
            //
            if (this.IsAnimationActive)
            {
                // Set flag to indicate that we are painting because of a 
                // tick from the animation timer control
                //
                bool isTickPaint = this.isAnimationTickPaint;
                // The tick flag is consumed here so only the paint caused by a timer tick advances
                // the step counter; paints from other invalidations redraw the current step
                // without advancing.
                this.isAnimationTickPaint = false;

                // Perform the next step in animation
                //
                this.PerformNextAnimationStep(pe);
                
                // Increment animation step count if we were painting
                // because of a tick
                //
                if (isTickPaint)
                    this.animationStepCurrent++;

                // If current step is beyond number of steps to perform then stop the animation
                //
                if (this.animationStepCurrent > this.animationStepsTotal)
                {
                    this.AnimationTimer.Enabled = false;
                    this.AnimationCleanup();

                    // End graphics caching
                    BeginEndCacheGraphics(false, ref this.graphicsCacheCounter, null);

                    // Reset in progress flag
                    this.EndAnimation(false);

                    // If the animation had been performed in transitional states then rebuild
                    // the UI element tree to match the final state and then do a normal 
                    // paint to ensure that the UI element rects are updated correctly
                    //
                    this.DirtyChildElements(false);
                    // The element tree was built for transitional states, so it is dirtied and the
                    // control repainted normally to bring element rects in line with the final
                    // state.
                    this.Invalidate(true);

                    base.OnPaint(pe);
                    
                    // Handle programmatic expand/collapse requests that were queued while animating
                    if (this.animationQueuedExpandCollapseRequests.Count > 0)
                    {
                        // Only one queued request is handled per finished animation; if it starts
                        // a new animation the next request waits until that one completes.
                        bool doAnimation = this.AnimationEnabledResolved && Visible;
                        object obj = animationQueuedExpandCollapseRequests.Pop();
                        if (obj is UltraExplorerBarGroup)
                        {
                            AnimateGroupExpansion((UltraExplorerBarGroup)obj,doAnimation);
                        }
                        else if (obj is string)
                        {
                            string key = (string)obj;
                            // A request queued by key is ignored when no group with that key
                            // exists any more.
                            if (this.Groups.Exists(key))
                            {
                                AnimateGroupExpansion(this.Groups[key], doAnimation);
                            }
                        }
                    }
                }
                else
                {
                    // Because drawing the 'on' state of buttons is slightly slower than the off
                    // state it is possible that it will not paint correctly at a fast speed.  To
                    // account for this increase the speed if we were painting because of a timer tick
                    // and the current step is past the first step.
                    //
                    if (isTickPaint && this.animationStepCurrent > animationStepsInitial && this.animationTimer.Interval == this.animationIntervalInitial)
                    {
                        this.animationTimer.Interval = this.animationIntervalFinal;
                    }
                }

                return;
            }
            #endregion AnimationEnabled
            else
            {
                // hasPainted is set during verification and reset afterwards, so this verify pass
                // runs on every normal paint; it is set for good only after the base paint.
                if (this.hasPainted == false)
                {
                    try
                    {
                        this.hasPainted = true;

                        // Because we are in user initiated PaintEvent. We need to call
                        // So we can caculate all the group positions
                        this.VisibleGroupsManager.VerifyVisibleGroups();
                        this.ControlUIElement.DirtyChildElements(false);
                        this.ControlUIElement.VerifyChildElements(true);
                    }
                    finally
                    {
                        this.hasPainted = false;
                    }
                }
            }

			// Do normal paint.
			base.OnPaint (pe);
			this.hasPainted = true;
		}
		#endregion // OnPaint

        #region OnResize

		/// <summary>
		/// Raises the Resize event.
		/// </summary>
		/// <param name="eventArgs">An EventArgs that contains the event data.</param>
		protected override void OnResize(EventArgs eventArgs)
		{
			base.OnResize(eventArgs);

			// Token the groups positions dirty.
			// If the ExplorerBar is in any of the toolbar style or image view style. The groups can shift.
			this.VisibleGroupsManager.GroupPositionsDirty = true;

			// Dirty the visible groups as well since when the bar is resized, 
			// the new visible groups need to be calculated.
			//
			if ( null != this.UIElement )
			{
				this.VisibleGroupsManager.VisibleGroupsDirty = true;
				this.VisibleGroupsManager.VerifyVisibleGroups();

				// Make sure to call DirtyChildElement in the UIElement( where all the group will be positioned).
				//
				this.UIElement.DirtyChildElements( false );
			}

			// When size of the bar changes, need to make sure the scrollbar
			// is valid for this size.
			this.ResetScrollbarMetrics( );
            
			// Recalculate the visible groups now that the scrollbar metrics are up to date
			if ( null != this.UIElement )
			{
				this.VisibleGroupsManager.VisibleGroupsDirty = true;
				this.VisibleGroupsManager.VerifyVisibleGroups();
			}

			// In toolbox style the selected group scrolls to keep its checked item, or its first
			// item, in view after the size changes.
			if ( this.IsToolboxStyle && null != this.SelectedGroup )
				this.SelectedGroup.EnsureCheckedItemOrFirstItemVisible( );

			if ( null != this.UIElement )
				this.UIElement.DirtyChildElements( true );
		}
		#endregion

		#region OnThemeChanged
		/// <summary>
		/// Overrides <see cref="Infragistics.Win.UltraControlBase.OnThemeChanged"/>.
		/// </summary>
		protected override void OnThemeChanged()
		{
			base.OnThemeChanged();

			// If the metrics exist then reset any cached values so
			// that they can be recalculated.
			//
			if ( null != this.metrics )
				this.metrics.ResetCachedMetrics();
		}
		#endregion // OnThemeChanged
        
        #region OnVisibleChanged

		/// <summary>
		/// Overridden. Raises the VisibleChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged( e );

            #region AnimationEnabled
			// Stop any running animation when the control is hidden.
			//
			if ( ! this.Visible ) 
				this.StopAnimation( );
            #endregion AnimationEnabled

			// If a hidden component is made visible, then make sure it reflects the scrolled position
			// of other components. And also update the scroll bars.
			//
			if ( this.Visible && null != this.controlUIElement )
			{
				this.VisibleGroupsManager.VisibleGroupsDirty = true;
				this.UIElement.DirtyChildElements(false);
			}
		}
		#endregion // OnVisibleChanged

        #region ProcessMnemonic

		/// <summary>
		/// Called inside the implementation of IsMnemonic to process the mnemonic.
		/// </summary>
		/// <param name="charCode">The mnemonic character to process.</param>
        /// <returns>Returns a value indicating whether the character was processed.</returns>
		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		[UIPermission(SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic(char charCode)
		{
			DefaultableBoolean result = DefaultableBoolean.False;
			result = this.ProcessMnemonicHelper( charCode );

            // Default means the mnemonic was not handled here and lets the base class try it; any
            // other result ends processing.
            switch (result)
            {
                case DefaultableBoolean.True: return true;
                case DefaultableBoolean.Default: return base.ProcessMnemonic(charCode);
            }

            //for the rest of the cases just return false
            return false;
        }

		internal DefaultableBoolean ProcessMnemonicHelper( char charCode )
		{
			// Design mode and a missing element hierarchy defer to the base class, whereas an
			// unselectable control or an empty group list reports the mnemonic as not processed.
			if ( this.DesignMode )
				return DefaultableBoolean.Default;
			if ( ! this.CanSelect )
			{
				return DefaultableBoolean.False;
			}
			if ( this.UIElement == null )
				return DefaultableBoolean.Default;

			if ( this.Groups.Count == 0 )
				return DefaultableBoolean.False;

			// initialize the start index so that it starts processing at the 
			// activeitem/group
			int startIndex = 0;

			if ( this.ActiveGroup != null )
			{
				// Starting one past the active entry means pressing the same mnemonic again moves
				// to the next match rather than reselecting the current one; an active group takes
				// precedence over an active item.
				startIndex = this.ActiveGroup.ActivateableIndex + 1;
			}
			else if ( this.ActiveItem != null )
			{
				startIndex = this.ActiveItem.ActivateableIndex + 1;
			}

			// keep track of how many items we've processed so that we stop when all items 
			// have been processed.
			int processedItemCount = 0;

			// Wraps around at most once: the counter stops the scan after every activateable group
			// and item has been tried, so with no match it gives up instead of looping forever,
			// and the search starts just after the active group or item so repeated presses of one
			// mnemonic cycle through all matches.
			while ( processedItemCount < this.ActivateableGroupsAndItems.Count )
			{
				// starting with the beginning item, iterate the collection 
				// of groups and items and see if the char matches
				for ( int itemIndex = startIndex; itemIndex < this.ActivateableGroupsAndItems.Count; itemIndex ++ )
				{
					// The inner loop may begin mid-collection; this check ends the pass once the
					// total visited reaches the count, even if the wrap-around pass has not
					// reached the end.
					if ( processedItemCount >= this.ActivateableGroupsAndItems.Count )
					{
						break;
					}

					processedItemCount ++;

					UltraExplorerBarGroup group = this.ActivateableGroupsAndItems[ itemIndex ] as UltraExplorerBarGroup;

					if ( group != null )
					{
						if ( System.Windows.Forms.Control.IsMnemonic( charCode, group.Text ) && group.SettingsResolved.UseMnemonics )
						{
							if ( ! this.Focused && this.AcceptsFocusResolved )
							{
								// set focus on the control
								//
								try
								{
									// Use this.GetType() because UltraExplorerBar can be derived
									// and the derived class would have a different key.
									// 
									if ( DisposableObject.HasSamePublicKey( this.GetType() ) )
									{
										UltraExplorerBarUtility.FocusControl( this );
									}
									else
									{
										this.Focus( );
									}
								}
								catch ( System.Security.SecurityException )
								{
								}
							}

							// Setting ActiveGroup can be refused by the control, so the value is
							// read back and the entry skipped when the change did not take.
							if ( group != this.ActiveGroup )
							{
								this.ActiveGroup = group;

								// If somehow the active group can't be changed to this group then continue on.
								if ( group != this.ActiveGroup )
									continue;
							}

							// Explorer-bar style toggles expansion on a mnemonic, while other
							// styles select the group instead.
							if ( this.IsExplorerBarStyle )
								group.Expanded = ! group.Expanded;
							else
								group.Selected = true;

							return DefaultableBoolean.True;
						}
					}
					else
					{
						UltraExplorerBarItem item = this.ActivateableGroupsAndItems[ itemIndex ] as UltraExplorerBarItem;

						if ( item != null &&
							System.Windows.Forms.Control.IsMnemonic( charCode, item.Text ) && item.SettingsResolved.UseMnemonics )
						{
							if ( item != this.ActiveItem )
							{
								// if the item is in a collapsed group and we are in explorer
								// bar style, it cannot receive activation
								//
								if ( this.IsExplorerBarStyle )
								{
									// Items in a collapsed group cannot be activated in
									// explorer-bar style, so they are passed over and the search
									// continues.
									if ( item.Group != null && false == item.Group.Expanded )
										continue;
								}

								this.ActiveItem = item;

								// If somehow the active item can't be changed to this item then continue on.
								if ( item != this.ActiveItem )
									continue;
							}

							// An item can be button or state button. In case of button we
							// fire the click event here.
							switch ( item.SettingsResolved.Style )
							{
								case ItemStyle.Button:
									this.FireEvent( UltraExplorerBarEventIds.ItemClick, new ItemEventArgs( item ) );
									break;

								case ItemStyle.StateButton:
									// A state button is only ever checked here, never unchecked,
									// so repeating the mnemonic leaves it checked.
									if ( ! item.Checked )
										item.Checked = true;
									break;
							}

							return DefaultableBoolean.True;
						}
					}
				}

				// start over at the beginning of the collection
				startIndex = 0;
			}

			// if we got here, we didn't handle the mnemonic
			return DefaultableBoolean.Default;
		}
		#endregion // ProcessMnemonic

        #region OnEnabledChanged
		/// <summary>
		/// Overriden. Raises the EnabledChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			// Elements are dirtied before the base raises EnabledChanged so handlers see the new
			// enabled appearance.
			if (this.UIElement != null)
				this.UIElement.DirtyChildElements(true);

			base.OnEnabledChanged(e);
		}
        #endregion OnEnabledChanged

        #region OnOffice2007ColorSchemeChanged
		/// <summary>
		/// This method gets called when the color scheme used for Office2007-style UltraExplorerbar is changed.
		/// </summary>
		protected override void OnOffice2007ColorSchemeChanged()
		{
			// A repaint is needed only when the Office 2007 view style is in effect.
			if (this.ViewStyleResolved == UltraExplorerBarViewStyle.Office2007)
				this.Invalidate(true);
		}
		#endregion // OnOffice2007ColorSchemeChanged

		#region OnPropertyChanged

		/// <summary>
		/// This method will be called whenever a 'notifiable' property is changed.
		/// All of our implementations since ours are derived from
		/// <see cref="Infragistics.Win.UltraControlBase"/>
		/// </summary>
		/// <param name="e">The PropertyChangedEventArgs that contains event information.</param>
		protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
		{
            // at design time, changes of the active or selected group are not passed on to the base
            bool suppressNotification = true;

            // At design time, ActiveGroup and SelectedGroup changes are not passed on to the base;
            // all other changes are.
            if (this.DesignMode)
            {
                if (e.ChangeInfo.FindPropId(PropertyIds.ActiveGroup) != null || e.ChangeInfo.FindPropId(PropertyIds.SelectedGroup) != null)
                    suppressNotification = false;
            }

            if (suppressNotification)
                base.OnPropertyChanged(e);

            // The local handling below only runs on a live control; the base notification above
            // has already been sent.
            if (this.Disposing || this.IsDisposed)
                return;

            switch ((PropertyIds)e.ChangeInfo.PropId)
            {
                case PropertyIds.Appearance:
                case PropertyIds.NotificationBadgeSettings:
                    if (this.UIElement != null)
                        this.UIElement.DirtyChildElements(true);
                    break;

                case PropertyIds.ActiveGroup:
                case PropertyIds.ActiveItem:
                case PropertyIds.SelectedGroup:
                case PropertyIds.Groups:

                case PropertyIds.Style:
                case PropertyIds.Items:
                    {
                        if ((PropertyIds)e.ChangeInfo.PropId == PropertyIds.Style)
                            // Reset the scroll positions of the groups' items; the developer
                            // can set them explicitly if they don't want the positions reset.
                            this.ResetAllGroupItemScrollPositions();

                        // We only need to re-set properties on the group ui elements only if the ActiveGroup property has changed.
                        //
                        if ((PropertyIds)e.ChangeInfo.PropId == PropertyIds.ActiveGroup)
                        {
                            // When large header images for the checked group are considered, the
                            // group layout is not rebuilt on an ActiveGroup change.
                            bool isUseLargeImagesForCheckedGroupConsidered = this.IsExplorerBarStyle && this.IsViewStyleExplorerBar && this.UseLargeGroupHeaderImagesResolved;

                            if (!isUseLargeImagesForCheckedGroupConsidered && this.UIElement != null)
                            {
                                this.VisibleGroupsManager.GroupPositionsDirty = true;
                                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                                this.VisibleGroupsManager.VerifyVisibleGroups();

                                this.UIElement.DirtyChildElements(true);
                            }
                        }

                        try
                        {
                            if (this.DesignMode)
                            {
                                this.ContextMenuManager.SetVerbsEnabledStatus();
                            }
                        }
                        catch (Exception)
                        {
                            //in case the control has been disposed
                            if (this == null)
                                throw;

                        }
                    }
                    break;

                case PropertyIds.NavigationOverflowButtonAreaAppearance:
                    // Overflow and splitter appearance only matter in Outlook navigation pane
                    // style.
                    if (!this.IsOutlookNavigationPaneStyle || this.NavigationAreaUIElement == null)
                        break;
                    this.NavigationAreaUIElement.DirtyChildElements(true);
                    break;
                case PropertyIds.NavigationSplitterAppearance:
                    if (!this.IsOutlookNavigationPaneStyle || this.UIElement == null)
                        break;
                    this.UIElement.DirtyChildElements(true);
                    break;
                case PropertyIds.ScrollBarLook:
                    if (this.UIElement == null)
                        break;
                    this.UIElement.DirtyChildElements(true);
                    break;

                #region AnimationProperties
                // nothing to do for these two properties
                case PropertyIds.AnimationSpeed:
                case PropertyIds.AnimationEnabled:
                    break;
                #endregion AnimationProperties

                case PropertyIds.NavigationPaneExpansionMode:
                case PropertyIds.NavigationPaneExpandedState:
                    if (this.UIElement != null)
                        this.UIElement.DirtyChildElements(true);
                    break;
            }

            // The same PropId is also checked against the base control's property ids to catch a
            // change to the control's enabled state.
            switch ((UltraControlPropIds)e.ChangeInfo.PropId) // Utilizing the ChangeInfo object
            {
                case (UltraControlPropIds)UltraControlBasePropIds.ControlEnabled:
                    this.AllContainerControlsNeedRefresh = true;
                    if (this.UIElement != null)
                        this.UIElement.DirtyChildElements(true);
                    break;
            }
        }
		#endregion	//OnPropertyChanged
    }
}
