/*
 * Animates group changes in the explorer bar over timer ticks. Listbar-style selection slides
 * between two bitmaps of the whole control, one taken before and one after the selection changes.
 * Explorer-bar-style expand and collapse grows or shrinks one group's item area, moving the groups
 * below it by the change each frame. AnimateGroupSelection and AnimateGroupExpansion take the
 * bitmaps, apply the state change through the Perform...PreAnimationTasks methods, size the frame
 * count with InitializeAnimationVariables and start the timer. Each tick forces a repaint, and
 * PerformNextAnimationStep draws the frame from the shared fields: animationType, animationGroup,
 * animationRect, the step counters, the images and the two AnimationStage objects.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    #region Using directives

    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using System.Security.Permissions;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Drawing2D;
    using System.Text.RegularExpressions;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;

    #endregion

    #region UltraExplorerBar

    public partial class UltraExplorerBar : Infragistics.Win.UltraControlBase, 
    Infragistics.Shared.IUltraLicensedComponent, IImageListProvider, System.ComponentModel.ISupportInitialize, ICodeDomSerializableEX, ICodeDomSerializable, ISelectionManager, IItemContainer, System.Configuration.IPersistComponentSettings, IValidatorClient, Infragistics.Win.Touch.IGestureConsumer, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
    {
        #region Methods

        #region Private Methods

        #region ActivateAndCheckLastCurrentlyVisibleGroupOrItem
        
                /// <summary>
                /// Reads LastCurrentlyVisibleActivateableGroupOrItem and makes it active if it is
                /// enabled. A group becomes ActiveGroup, with the active item cleared and any
                /// checked item unchecked. An item becomes ActiveItem, and it is also checked when
                /// its style is Button or StateButton. A null value does nothing, and so does a
                /// disabled one or one that is neither a group nor an item.
                /// </summary>
                private void ActivateAndCheckLastCurrentlyVisibleGroupOrItem( )
        {     
        
            // The property is read once into a local so the type tests and casts below all act on
            // the same object.
            Object lastCurrentlyVisibleActivateableGroupOrItem = this.LastCurrentlyVisibleActivateableGroupOrItem;
            if ( lastCurrentlyVisibleActivateableGroupOrItem != null )
            {
                if ( lastCurrentlyVisibleActivateableGroupOrItem is UltraExplorerBarGroup )
                {
                    UltraExplorerBarGroup group = lastCurrentlyVisibleActivateableGroupOrItem as UltraExplorerBarGroup;
                    if (group != null && group.EnabledResolved )
                    {
						// The group is activated first and the item state cleared after it, so no
						// item stays active or checked alongside the newly active group.
						this.ActiveGroup = group;
						this.ActiveItem = null;
						if ( this.CheckedItem != null )
						{
							this.CheckedItem.Checked = false;
						}
                    }
                }
                else
                {
                    // Anything that is not a group reaches this branch; the "as" cast gives null
                    // for a non-item, and the null test skips it.
                    UltraExplorerBarItem item = lastCurrentlyVisibleActivateableGroupOrItem as UltraExplorerBarItem;
                    if (item != null && item.SettingsResolved.Enabled )
                    {
                        this.ActiveItem = lastCurrentlyVisibleActivateableGroupOrItem as UltraExplorerBarItem;
                        if ( this.ActiveItem!=null )
                        {
                            // Only Button and StateButton styles carry a checked state here; items
                            // of other styles are just made active.
                            if ( this.ActiveItem.Settings.Style == ItemStyle.Button || this.ActiveItem.Settings.Style == ItemStyle.StateButton)
                            {
                                this.ActiveItem.Checked = true;
                            }
                        }
                    }
                }
            }
            
        }
        #endregion ActivateAndCheckLastCurrentlyVisibleGroupOrItem
        
        #region ProcessPendingControlVisibleChanges
        
        /// <summary>
        /// Shows the controls whose Visible change was deferred into pendingVisibleControls.
        /// Nothing happens while isPainting is set, and the list is kept for a later call.
        /// </summary>
        private void ProcessPendingControlVisibleChanges()
        {       
            if ( this.pendingVisibleControls != null && !this.isPainting )
            {
                // The list is copied to an array and the field cleared before any control is
                // shown. The loop therefore walks a fixed snapshot, and the field no longer points
                // at the list being enumerated if showing a control adds to it.
                System.Windows.Forms.Control[] pendingControls = (System.Windows.Forms.Control[]) this.pendingVisibleControls.ToArray( typeof( System.Windows.Forms.Control ) );
                this.pendingVisibleControls = null;

                foreach ( System.Windows.Forms.Control control in pendingControls )
                {
                    control.Visible = true;
                }
            }
        }
        #endregion ProcessPendingControlVisibleChanges

        #region GetInnerItemAreaElement

        /// <summary>
        /// Finds the ItemAreaInnerUIElement to use for a group. While the navigation pane flyout is
        /// open, it is searched under the flyout container element and groupElement is not used.
        /// Otherwise it is searched under groupElement, which must then be non-null. It returns
        /// null when the flyout element is missing or no such descendant exists.
        /// </summary>
        private ItemAreaInnerUIElement GetInnerItemAreaElement( GroupUIElement groupElement )
        {
            ItemAreaInnerUIElement innerItemAreaElement = null;

            if (this.IsNavigationPaneFlyoutVisible) 
            {
                UIElement flyoutContainerControlElement = this.NavigationPaneExpansionManager.FlyoutContainerControlElement;
                innerItemAreaElement = flyoutContainerControlElement != null ? 
                    flyoutContainerControlElement.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement : null;
            }
            else
            {
                innerItemAreaElement = groupElement.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;
            }

            return innerItemAreaElement;
        } 
        #endregion GetInnerItemAreaElement 

        #endregion Private Methods

        #region Internal Methods

        #region AnimatedExplorerBarStyleGroupHeight

        /// <summary>
        /// Height of the animating explorer-bar group for the current step. For example, with
        /// animationRect.Height 100, 16 total steps and step 5, the step size is Max(100/16, 1) = 6
        /// and the height is 30. An expand returns 30 and a collapse returns 100 - 30 = 70.
        /// </summary>
        internal int AnimatedExplorerBarStyleGroupHeight
        {
            get
            {
                int groupHeightWhileAnimating = 0;

                // On the final step the exact height is used, because the integer step size can
                // fall short. With height 100 and 16 steps, step 15 gives 90, and the last step
                // jumps to 100.
                if ( this.animationStepCurrent == this.animationStepsTotal )
                {
                    groupHeightWhileAnimating = this.animationRect.Height;
                }
                else
                {
                    // Max keeps the step size at least 1 when the area is shorter than the step
                    // count, so a 10-pixel area over 16 steps still grows. Min then caps the
                    // result at the full height.
                    int groupHeightWhileAnimatingStep = Math.Max(this.animationRect.Height / this.animationStepsTotal, 1);    
                    groupHeightWhileAnimating = Math.Min(this.animationStepCurrent * groupHeightWhileAnimatingStep, this.animationRect.Height);
                }

                // A collapse uses the same growing value but counts down from the full height to 0
                // on the last step.
                if ( this.AnimationType == AnimationTypes.ExplorerBarCollapse )
                {
                    return this.animationRect.Height - groupHeightWhileAnimating;
                }

                return groupHeightWhileAnimating;
            }
        }
        #endregion AnimatedExplorerBarStyleGroupHeight

        #region AnimateGroupSelection

        /// <summary>
        /// Changes the selected group in non-explorer-bar styles, optionally as a slide. Without
        /// animation, the selection is applied and SelectedGroupChanged is fired at once. With
        /// animation, the control is snapshotted before and after the change, the rectangle and
        /// frame counts are set and the timer is started.
        /// </summary>
        internal void AnimateGroupSelection( UltraExplorerBarGroup newSelectedGroup, bool animationEnabled )
        {
            // Selection sliding only applies to the listbar-type styles; explorer-bar style
            // returns with no selection change at all.
            if (this.IsExplorerBarStyle)
                return;
            
            // Without a UIElement the method returns before applying the selection either.
            if ( this.UIElement == null )
                return;

            if (!animationEnabled)
            {
                this.PerformListbarPreAnimationTasks(newSelectedGroup);
                // The navigation pane style also invalidates its control element when the change
                // is applied without animation.
                if (this.IsOutlookNavigationPaneStyle)
                    this.ControlUIElement.Invalidate(true);
                this.PerformListbarPostAnimationTasks();
            }
            else
            {
                // Without a control element there is nothing to draw into the bitmaps, so the
                // selection is applied and the event fired with no animation.
                if ( this.ControlUIElement == null )
                {
                    this.PerformListbarPreAnimationTasks( newSelectedGroup );
                    this.PerformListbarPostAnimationTasks();
                    return;
                }
            
                // Starts graphics caching around the snapshots. The matching end call in the
                // finally block only runs when the control has no parent.
                BeginEndCacheGraphics( true, ref this.graphicsCacheCounter );

                try
                {
                    // IsAnimationPending reports true while the snapshots are being taken, and the
                    // finally block clears it even if a step throws.
                    this.animationPending = true;

                    // The slide direction comes from visible indexes. Moving from visible index 1
                    // to 3 slides up; moving to a lower or equal index slides down.
                    if ( newSelectedGroup.VisibleIndex > this.SelectedGroup.VisibleIndex )
                    {
                        this.animationType = AnimationTypes.ListbarSlideUp;
                    }
                    else
                    {
                        this.animationType = AnimationTypes.ListbarSlideDown;  
                    }

                    this.animationGroup = newSelectedGroup;

                    // The "before" bitmap is the size of the whole control and is drawn while the
                    // old group is still selected.
                    this.animationImageBefore = new Bitmap( this.Size.Width, this.Size.Height );
                    Graphics g = Graphics.FromImage( this.animationImageBefore );
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    this.GetControlAsBitmap( g );
                    g.Dispose();

                    // SetAnimationRect reads SelectedGroup as the old selection, so it must run
                    // before PerformListbarPreAnimationTasks replaces selectedGroup with the new
                    // group.
                    this.SetAnimationRect( newSelectedGroup );
                    this.PerformListbarPreAnimationTasks( newSelectedGroup );

                    // Drawn after the selection switch, so this bitmap shows the newly selected
                    // group.
                    this.animationImageAfter = new Bitmap( this.Size.Width, this.Size.Height );
                    g = Graphics.FromImage( this.animationImageAfter );
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    this.GetControlAsBitmap( g );
                    g.Dispose();
                    
                    // The new group's container control is kept hidden while the frames are drawn
                    // from bitmaps.
                    newSelectedGroup.SetContainerControlVisibleStatus(false);
                    
                    this.InitializeAnimationVariables();

                    // For a slide down the images are swapped between the stages: the moving
                    // "after" stage holds the old picture and the "before" stage holds the new
                    // one. For a slide up they are used as named.
                    if ( this.animationType == AnimationTypes.ListbarSlideDown )
                    {
                        this.animationStageBefore = new AnimationStage( this.animationImageAfter );
                        this.animationStageAfter = new AnimationStage( this.animationImageBefore );
                    }
                    else if ( this.animationType == AnimationTypes.ListbarSlideUp )
                    {
                        this.animationStageBefore = new AnimationStage( this.animationImageBefore );
                        this.animationStageAfter = new AnimationStage( this.animationImageAfter );
                    }
                }
                finally
                {
                    this.animationPending = false;

                    System.Windows.Forms.Control parent = Utilities.GetParent( this );
                    if ( parent == null )
                    {
                        BeginEndCacheGraphics( false, ref this.graphicsCacheCounter );
                    }
                }
                
                // The timer starts at the initial interval chosen by InitializeAnimationVariables;
                // from here on, each tick drives a repaint.
                this.AnimationTimer.Interval = this.animationIntervalInitial;
                this.AnimationTimer.Enabled = true;
            }
        } 
        #endregion AnimateGroupSelection

        #region AnimateGroupExpansion

        /// <summary>
        /// Expands or collapses a group in explorer-bar style, optionally animated. It falls back
        /// to an immediate toggle when animation is off, when the group has no items and no
        /// container, when the group is expanded with no visible items, or when more than one
        /// column is shown. A request that arrives while an animation runs is queued instead of
        /// applied. Otherwise the bitmap and rectangle are captured, the toggle is applied, later
        /// groups are moved back to their starting positions and the timer is started.
        /// </summary>
        internal void AnimateGroupExpansion( UltraExplorerBarGroup group, bool animationEnabled )
        {
            if ( !this.IsExplorerBarStyle )
            {
                return;
            }
                
            if ( this.UIElement == null )
            {
                return;
            }

            // A group that belongs to no explorer bar is ignored.
            if ( group.ExplorerBar == null )
            {
                return;
            }

            if ( !animationEnabled || 
                  ( ( group.Items.Count == 0 && !group.IsControlContainer ) || 
                    ( group.Expanded && 0 == group.VisibleItems.Count && !group.IsControlContainer ) || 
                    this.ColumnCountResolved > 1 
                  )
                )
            {
                // The immediate path toggles Expanded and then runs the post tasks, which fire
                // GroupExpanded or GroupCollapsed for the new state.
                this.PerformExplorerBarPreAnimationTasks( group );
                this.PerformExplorerBarPostAnimationTasks( group );
                
                if ( null != this.controlUIElement )
                {
                    // Rebuilds the child elements so the layout shows the new expanded state at
                    // once.
                    this.controlUIElement.VerifyChildElements();
                }

                return;
            }

            // Without a control element there is nothing to draw frames with, so the toggle is
            // applied directly.
            if ( this.ControlUIElement == null )
            {
                this.PerformExplorerBarPreAnimationTasks( group );
                this.PerformExplorerBarPostAnimationTasks( group );
                return;
            }

            if ( this.IsAnimationActive )
            {
                // A queued request is stored by Key when the key is non-empty, and by the group
                // object otherwise. The group's Expanded state is not changed here.
                if (null != group.Key && group.Key.Length > 0)
                    this.animationQueuedExpandCollapseRequests.Push(group.Key);
                else
                    this.animationQueuedExpandCollapseRequests.Push(group);
            }
            else
            {
                BeginEndCacheGraphics( true, ref this.graphicsCacheCounter );

                try
                {
                    this.animationPending = true;

                    // The animation type is chosen from the state before the toggle: an expanded
                    // group collapses and a collapsed group expands.
                    if ( group.Expanded )
                    {
                        this.animationType = AnimationTypes.ExplorerBarCollapse;
                    }
                    else
                    {
                        this.animationType = AnimationTypes.ExplorerBarExpand;
                    }
                    
                    this.animationGroup = group;

                    // Scrollbar need is read before the toggle. The scrollbar setting is then
                    // fixed to that value for the whole animation, and the original is kept with a
                    // flag so it can be put back.
                    bool needScrollBar = this.NeedScrollBar;

                    // For a collapse, the rectangle and image are taken now, while the item area
                    // is still laid out.
                    if ( this.animationType == AnimationTypes.ExplorerBarCollapse )
                    {
                        this.SetAnimationRect( group );
                        this.SetAnimationImage( group );
                    }

                    // Applies the toggle of Expanded and records whether a scrollbar was needed;
                    // the property-change notice and event come later, in the post tasks.
                    this.PerformExplorerBarPreAnimationTasks( group );

                    this.animationScrollbarsValueChanged = true;
                    this.animationScrollbarsValueOriginal = this.scrollbars;
                    this.scrollbars = needScrollBar ? ScrollbarStyle.ScrollBarNeeded : ScrollbarStyle.DoNotShowScrollBar;

                    // The group positions must be dirtied whenever the visible groups are dirtied.
                    //
                    this.VisibleGroupsManager.GroupPositionsDirty = true;

                    // Lays out the elements with the new expanded state.
                    this.ControlUIElement.VerifyChildElements();

                    // For an expand, the item area only exists after the layout above, so its
                    // rectangle and image are taken here.
                    if ( this.animationType == AnimationTypes.ExplorerBarExpand )
                    {
                        this.SetAnimationRect( group );
                        this.SetAnimationImage( group );
                    }

                    if ( group.IsControlContainer )
                    {
                        // While the container is resized frame by frame, the group is flagged to
                        // ignore the container's resize.
                        group.IgnoreContainerControlResize = true;
                    }

                    this.InitializeAnimationVariables();

                    // After the layout, the groups below a collapsing group have already moved up.
                    // They are pushed back down by the full item-area height so they start where
                    // they were. For example, with a height of 80 they are offset by +80, and each
                    // frame then moves them up by the drop in height since the last frame.
                    if ( this.animationType == AnimationTypes.ExplorerBarCollapse )
                    {
                        for ( int i = group.Index + 1; i < this.Groups.Count; i++ )
                        {
                            // Use the Offset method so that the VisibleGroupsDirty and
                            // UIElementPositionsDirty flags get set.
                            // 
                            if ( this.Groups[i].UIElement != null )
                            {
                                this.Groups[i].UIElement.Offset( 0, this.animationRect.Height, true );
                            }
                        }
                        this.animationLastGroupHeight = this.animationRect.Height;
                    }
                    else if ( this.animationType == AnimationTypes.ExplorerBarExpand )
                    {
                        // For an expand, the groups below already sit under the full item area.
                        // They are pulled up by its height, and animationLastGroupHeight starts at
                        // 0 so each frame moves them down by the growth.
                        for ( int i = group.Index + 1; i < this.Groups.Count; i++ )
                        {
                            // Use the Offset method so that the VisibleGroupsDirty and
                            // UIElementPositionsDirty flags get set.
                            //
                            if ( this.Groups[i].UIElement != null )
                            {
                                this.Groups[i].UIElement.Offset( 0, -this.animationRect.Height, true );
                            }
                        }
                        this.animationLastGroupHeight = 0;
                    }
                }
                finally
                {
                    this.animationPending = false;
                }

                this.AnimationTimer.Interval = this.animationIntervalInitial;
                this.AnimationTimer.Enabled = true;

                // A container group's control starts at zero height; each timer tick then sets its
                // height from AnimatedExplorerBarStyleGroupHeight.
                if (this.animationGroup != null && this.animationGroup.SettingsResolved.Style == GroupStyle.ControlContainer)
                    this.animationGroup.Container.Size = new System.Drawing.Size(this.animationGroup.Container.Size.Width, 0);
            }
        } 
        #endregion AnimateGroupExpansion

        #region AnimationCleanup

        /// <summary>
        /// Stops and disposes the timer, unhooking its Tick handler first. It also disposes the
        /// three animation bitmaps and drops both stages. Each field is null-checked and then set
        /// to null, so a repeated call does nothing more.
        /// </summary>
        private void AnimationCleanup( )
        {
            if ( this.animationTimer != null )
            {
                // Clearing the timer field also makes IsAnimationActive false, whatever
                // animationType holds.
                this.animationTimer.Enabled = false;
                this.animationTimer.Tick -= new EventHandler( this.AnimationTimerTick );
                this.animationTimer.Dispose();
                this.animationTimer = null;
            }
            
            if ( this.animationImageBefore != null )
            {
                this.animationImageBefore.Dispose();
                this.animationImageBefore = null;
            }
            
            if ( this.animationImageAfter != null )
            {
                this.animationImageAfter.Dispose();
                this.animationImageAfter = null;
            }
            
            if ( this.animationImage != null )
            {
                this.animationImage.Dispose();
                this.animationImage = null;
            }
            
            this.animationStageBefore = null;
            this.animationStageAfter = null;
        } 
        #endregion AnimationCleanup

        #region AnimationGroup

        /// <summary>
        /// The group being animated; it stays set after the animation until another animation
        /// replaces it.
        /// </summary>
        internal UltraExplorerBarGroup AnimationGroup
        {
            get
            {
                return this.animationGroup;
            }
        } 
        #endregion AnimationGroup

        #region AnimationTimer

        /// <summary>
        /// Creates the timer on first use, disabled, with AnimationTimerTick hooked. After
        /// AnimationCleanup sets the field to null, the next access builds a new timer.
        /// </summary>
        private System.Windows.Forms.Timer AnimationTimer
        {
            get
            {
                if ( this.animationTimer == null )
                {
                    this.animationTimer = Utilities.CreateTimer();
                    this.animationTimer.Enabled = false;
                    this.animationTimer.Tick += new EventHandler( this.AnimationTimerTick );
                }

                return this.animationTimer;
            }
        } 
        #endregion AnimationTimer

        #region AnimationTimerTick

        /// <summary>
        /// Each tick forces a synchronous repaint of the control; the frame itself is drawn during
        /// painting. Ticks arriving after the timer has been disabled are ignored.
        /// </summary>
        private void AnimationTimerTick(	object	source, 
											EventArgs	e )
        {
            if ( !this.AnimationTimer.Enabled )
            {
                return;
            }

            // Marks the coming paint as one caused by an animation tick.
            this.isAnimationTickPaint = true;

            // A control-container group has a real child control that must be moved and sized each
            // frame, because the bitmap frames do not move it.
            if ( this.animationGroup != null && 
                 this.animationGroup.IsControlContainer && 
                 this.animationGroup.Container != null )
            {
                if (this.animationGroup.Container.Location != this.animationRect.Location)
                {
                    this.Invalidate();
                    // The container is placed at the animation rectangle's top-left, inset by the
                    // outer and inner item-area margins on the left and top.
                    this.animationGroup.Container.Location = new Point(this.animationRect.Location.X + this.animationGroup.SettingsResolved.ItemAreaOuterMargins.Left + this.animationGroup.SettingsResolved.ItemAreaInnerMargins.Left,
                                                                      this.animationRect.Location.Y + this.animationGroup.SettingsResolved.ItemAreaOuterMargins.Top + this.animationGroup.SettingsResolved.ItemAreaInnerMargins.Top);
                }
                this.Invalidate();
                // The container height is the animated group height minus all four vertical
                // margins. For example, height 60 with outer top 2, inner top 3, outer bottom 2
                // and inner bottom 3 gives 50.
                this.animationGroup.Container.Size = new Size
                                                           (
                                                                this.animationGroup.Container.Size.Width,
                                                                this.AnimatedExplorerBarStyleGroupHeight -
                                                                    (this.animationGroup.SettingsResolved.ItemAreaOuterMargins.Top + this.animationGroup.SettingsResolved.ItemAreaInnerMargins.Top + this.animationGroup.SettingsResolved.ItemAreaOuterMargins.Bottom + this.animationGroup.SettingsResolved.ItemAreaInnerMargins.Bottom)
                                                           );
                // Update paints the invalidated area now rather than waiting for the message
                // queue.
                this.Update();
            }
            else
            {
                this.Invalidate();
                this.Update();
            }
        }
        #endregion AnimationTimerTick

        #region AnimationType

        /// <summary>
        /// Current animation kind; None means nothing is animating.
        /// </summary>
        internal UltraExplorerBar.AnimationTypes AnimationType
        {
            get
            {
                return this.animationType;
            }
        } 
        #endregion AnimationType

        #region GetControlAsBitmap

        /// <summary>
        /// Draws the whole control at its current size; Size.Empty selects that in the overload
        /// below.
        /// </summary>
        internal void GetControlAsBitmap( Graphics g )
        {
            this.GetControlAsBitmap( g, Size.Empty );
        }

        /// <summary>
        /// Renders the control into g for the animation snapshots. The control element is drawn at
        /// the origin with the given size, or the control's size when Size.Empty is passed. Each
        /// direct child that is an UltraControlBase is then drawn into its own bitmap and copied at
        /// its location; it must implement IUltraControlElement for the cast to succeed. Children
        /// of other types are not included in the picture.
        /// </summary>
        internal void GetControlAsBitmap( Graphics g, Size controlElementSize )
        {
            if ( controlElementSize == Size.Empty )
                this.ControlUIElement.Draw( g, new Rectangle( new Point( 0, 0 ), this.Size ), false, this.AlphaBlendMode );
            else
                this.ControlUIElement.Draw( g, new Rectangle( new Point( 0, 0 ), controlElementSize ), false, this.AlphaBlendMode );
			
			foreach( System.Windows.Forms.Control control in this.Controls )
            {
                if ( control is UltraControlBase )
                {
                    // Each child gets its own bitmap and Graphics, both disposed after the copy.
                    Bitmap bitmap = new Bitmap( control.Size.Width, control.Size.Height );
                    Graphics g2 = Graphics.FromImage( bitmap );
                    ( (IUltraControlElement) control ).MainUIElement.Draw( g2, new Rectangle( 0, 0, control.Size.Width, control.Size.Height ), false, 0 );
                    g.DrawImageUnscaled( bitmap, control.Location.X, control.Location.Y, control.Size.Width, control.Size.Height );
                    bitmap.Dispose();
                    g2.Dispose();
                }
            }
        } 
        #endregion GetControlAsBitmap

        #region InitializeAnimationVariables

        /// <summary>
        /// Sets the frame count and timer intervals for the animation about to start and resets the
        /// current step to 1. Explorer-bar style uses intervals 15 then 5, with step counts
        /// depending on speed and group size; other styles use intervals 40 then 10, with step
        /// counts by speed alone. An AnimationSpeed value not listed leaves the previous intervals
        /// and counts in place. In explorer-bar style, animationGroup must be set before this call.
        /// </summary>
        private void InitializeAnimationVariables( )
        {
            this.animationStepCurrent = 1;

            if ( this.IsExplorerBarStyle )
            {
                switch ( this.AnimationSpeed )
                {
                    case AnimationSpeed.Slow:

                        animationIntervalInitial = 15;
                        animationIntervalFinal   = 5;

                        // && binds tighter than ||, so the test reads as (container and height <
                        // 15) or (not a container and a single item row). Small groups match first
                        // and get the fewest steps.
                        if ( this.animationGroup.IsControlContainer &&
                            this.animationGroup.SettingsResolved.ContainerHeight < 15 ||

                             !this.animationGroup.IsControlContainer && 
                              this.animationGroup.VisibleItemsManager.RowHeights.Count == 1 )
                        {                            
                            animationStepsInitial = 5;
                            animationStepsTotal = 6;
                            return;
                        }

                        if ( this.animationGroup.IsControlContainer &&
                            this.animationGroup.SettingsResolved.ContainerHeight < 30 ||    

                             !this.animationGroup.IsControlContainer && 
                              this.animationGroup.VisibleItemsManager.RowHeights.Count == 2 )
                        {
                            
                            animationStepsInitial = 7;
                            animationStepsTotal   = 11;
                            return;
                        }
                                          
                        if ( this.animationGroup.IsControlContainer )
                        {
                            animationStepsInitial = 5;
                            animationStepsTotal   = 10;
                            return;
                        }
                            
                        // A non-container group with three or more rows gets the most steps: 9
                        // initial and 16 total at Slow.
                        animationStepsInitial = 9;
                        animationStepsTotal   = 16;
                        break;

                    case AnimationSpeed.Medium:
                        
                        animationIntervalInitial = 15;
                        animationIntervalFinal   = 5;

                        if ( this.animationGroup.IsControlContainer &&
                            this.animationGroup.SettingsResolved.ContainerHeight < 15 ||

                             !this.animationGroup.IsControlContainer && 
                              this.animationGroup.VisibleItemsManager.RowHeights.Count == 1 )
                        {
                            
                            animationStepsInitial = 3;
                            animationStepsTotal   = 5;
                            return;
                        }

                        if ( this.animationGroup.IsControlContainer &&
                            this.animationGroup.SettingsResolved.ContainerHeight < 15 ||

                             !this.animationGroup.IsControlContainer && 
                              this.animationGroup.VisibleItemsManager.RowHeights.Count == 2 )
                        {
                            
                            animationStepsInitial = 4;
                            animationStepsTotal   = 8;
                            return;
                        }
                            
                        if ( this.animationGroup.IsControlContainer )
                        {
                            animationStepsInitial = 4;
                            animationStepsTotal   = 8;
                            return;
                        }
                            
                        // For example, at Medium speed a non-container group with three rows
                        // reaches this line and gets 5 initial and 12 total steps.
                        animationStepsInitial = 5;
                        animationStepsTotal   = 12;
                        break;

                    case AnimationSpeed.Fast:
                        
                        animationIntervalInitial = 15;
                        animationIntervalFinal   = 5;

                        if ( this.animationGroup.IsControlContainer &&
                            this.animationGroup.SettingsResolved.ContainerHeight < 15 ||

                             !this.animationGroup.IsControlContainer && 
                              this.animationGroup.VisibleItemsManager.RowHeights.Count == 1 )
                        {
                            
                            animationStepsInitial = 1;
                            animationStepsTotal   = 2;
                            return;
                        }

                        if ( this.animationGroup.IsControlContainer &&
                            this.animationGroup.SettingsResolved.ContainerHeight < 15 ||
                            
                             !this.animationGroup.IsControlContainer && 
                              this.animationGroup.VisibleItemsManager.RowHeights.Count == 2 )
                        {
                            
                            animationStepsInitial = 2;
                            animationStepsTotal   = 4;
                            return;
                        }
                            
                        if ( this.animationGroup.IsControlContainer )
                        {
                            animationStepsInitial = 1;
                            animationStepsTotal   = 4;
                            return;
                        }
                            
                        animationStepsInitial = 3;
                        animationStepsTotal   = 8;
                        break;

                }
            }
            else
            {
                // Listbar slides cover the whole group area, so each speed uses a fixed step count
                // regardless of group contents.
                switch ( this.AnimationSpeed )
                {
                    case AnimationSpeed.Slow:
                        
                        animationIntervalInitial = 40;
                        animationIntervalFinal   = 10;
                        animationStepsInitial    = 10;
                        animationStepsTotal      = 25;
                        break;

                    case AnimationSpeed.Medium:
                    
                        animationIntervalInitial = 40;
                        animationIntervalFinal   = 10;
                        animationStepsInitial    = 6;
                        animationStepsTotal      = 16;
                        break;

                    case AnimationSpeed.Fast:
                        
                        animationIntervalInitial = 40;
                        animationIntervalFinal   = 10;
                        animationStepsInitial    = 4;
                        animationStepsTotal      = 10;
                        break;
                }
            }
        } 
        #endregion InitializeAnimationVariables

        #region IsAnimationActive

        /// <summary>
        /// True only while a type is set and the timer exists and is enabled. It reads the field
        /// rather than the property, so asking does not create a timer.
        /// </summary>
        internal bool IsAnimationActive
        {
            get
            {
                return this.animationType != AnimationTypes.None &&  this.animationTimer != null && this.animationTimer.Enabled;
            }
        } 
        #endregion IsAnimationActive

        #region IsAnimationPending

        /// <summary>
        /// True only between the start of an AnimateGroup... setup and its finally block.
        /// </summary>
        internal bool IsAnimationPending
        {
            get
            {
                return this.animationPending;
            }
        } 
        #endregion IsAnimationPending

        #region PerformExplorerBarPostAnimationTasks

        /// <summary>
        /// Finishes an expand or collapse. It raises the Expanded property change, recomputes the
        /// visible groups and fires GroupExpanded or GroupCollapsed to match the state after the
        /// toggle. If the scrollbar need differs from what the pre tasks recorded, the visible
        /// groups are verified again later through BeginInvoke. Finally the child elements are
        /// marked dirty.
        /// </summary>
        private void PerformExplorerBarPostAnimationTasks( UltraExplorerBarGroup group )
        {
            group.InternalNotifyPropChange( PropertyIds.Expanded );
            this.VisibleGroupsManager.VisibleGroupsDirty = true;
            this.VisibleGroupsManager.VerifyVisibleGroups();

            if ( group.Expanded )
            {
                FireEvent( UltraExplorerBarEventIds.GroupExpanded,
                                new GroupEventArgs( group ) );
            }
            else
            {
                FireEvent( UltraExplorerBarEventIds.GroupCollapsed,
                                new GroupEventArgs( group ) );
            }

            // Compares the current scrollbar need with hadScrollbarBeforeAnimation from
            // PerformExplorerBarPreAnimationTasks; this only works if the pre tasks ran first for
            // this toggle.
            if ( (this.NeedScrollBar && this.hadScrollbarBeforeAnimation == DefaultableBoolean.False) ||
                  (!this.NeedScrollBar && this.hadScrollbarBeforeAnimation == DefaultableBoolean.True))
            {
                if ( null != this.UIElement )
                {
                    this.VisibleGroupsManager.VisibleGroupsDirty = true;

                    // Do it asynchronously because otherwise the scrollbar flickers in and out.
                    if ( this.IsHandleCreated ) 
                    {
                        // BeginInvoke needs a window handle, so without one the deferred
                        // verification is skipped.
                        this.BeginInvoke( new MethodInvoker( this.VisibleGroupsManager.VerifyVisibleGroups ) );
                    }
                }
            }

            if ( null != this.UIElement )
            {
                this.UIElement.DirtyChildElements( false );
            }
        }
        #endregion PerformExplorerBarPostAnimationTasks
            
        #region PerformExplorerBarPreAnimationTasks

        /// <summary>
        /// Applies an expand or collapse without notifying. It records whether a scrollbar was
        /// needed, flips Expanded, marks the group's items and the scrollbar metrics for
        /// recalculation, and dirties the elements. The matching notice and event come from
        /// PerformExplorerBarPostAnimationTasks.
        /// </summary>
        private void PerformExplorerBarPreAnimationTasks( UltraExplorerBarGroup group )
        {
            this.hadScrollbarBeforeAnimation = this.NeedScrollBar ?
                DefaultableBoolean.True : DefaultableBoolean.False;

            group.InternalSetExpanded( !group.Expanded );

            group.VisibleItemsManager.VisibleItemsDirty = true;

            this.ResetScrollbarMetrics();
            this.DirtyChildElements();
        }
        #endregion PerformExplorerBarPreAnimationTasks

        #region PerformListbarPostAnimationTasks

        /// <summary>
        /// Runs after the selection has switched, so SelectedGroup is already the new group when
        /// the property change is raised and SelectedGroupChanged is fired.
        /// </summary>
        private void PerformListbarPostAnimationTasks( )
        {
            this.SelectedGroup.InternalNotifyPropChange( PropertyIds.SelectedGroup );
            this.FireEvent( UltraExplorerBarEventIds.SelectedGroupChanged,
                            new GroupEventArgs( this.SelectedGroup ) );
        }
        #endregion PerformListbarPostAnimationTasks

        #region PerformListbarPreAnimationTasks

        /// <summary>
        /// Switches the selection by setting the field directly, with no notification. It marks the
        /// new group's items and the visible groups for recalculation and dirties the elements,
        /// leaving the notice and event to PerformListbarPostAnimationTasks. newSelectedGroup must
        /// be non-null.
        /// </summary>
        private void PerformListbarPreAnimationTasks( UltraExplorerBarGroup newSelectedGroup )
        {
            this.selectedGroup = newSelectedGroup;
            newSelectedGroup.VisibleItemsManager.VisibleItemsDirty = true;

            if ( this.selectedGroup != null )
            {
                this.selectedGroup.VisibleItemsManager.VisibleItemsDirty = true;
            }

            this.VisibleGroupsManager.VisibleGroupsDirty = true;
            this.DirtyChildElements();
        }
        #endregion PerformListbarPreAnimationTasks
        
        #region PerformNextAnimationStep

        /// <summary>
        /// Draws one animation frame into the paint graphics. It sets the regions and opacity on
        /// the stage objects for the current step and then draws the control element clipped to the
        /// paint rectangle. The flag passed to Draw is true when the control is not double
        /// buffered. It returns without drawing when there is no animating group, the group is
        /// detached or the type is None.
        /// </summary>
        private void PerformNextAnimationStep( PaintEventArgs pe)
        {
            UltraExplorerBarGroup group = this.AnimationGroup;
            if ( group == null || group.ExplorerBar == null )
            {
                return;
            }            

            switch ( this.animationType )
            {
                case AnimationTypes.None:
                    return;
                    
                case AnimationTypes.ListbarSlideDown:
                {
                    // Without the second snapshot there is nothing to slide, so the frame is
                    // treated like None and nothing is drawn.
                    if ( this.animationImageAfter == null )
                        goto case AnimationTypes.None;
                        
                    int animationRectHeightCurrent = 0;
                    Rectangle animationRectBefore;
                    Rectangle animationRectAfter;

                    // Slide-down distance grows by Height / total per step and is exact on the
                    // last step. For example, with height 200 and 10 steps, step 3 gives 60.
                    if ( this.animationStepCurrent == this.animationStepsTotal )
                        animationRectHeightCurrent = this.animationRect.Height;
                    else
                    {
                        int animationRectHeightStep = ( this.animationRect.Height / this.animationStepsTotal );    
                        animationRectHeightCurrent = this.animationStepCurrent * animationRectHeightStep;
                    }

                    animationRectBefore = new Rectangle( this.animationRect.Location, new Size( this.animationRect.Width, animationRectHeightCurrent ) );
                    animationRectAfter  = new Rectangle( this.animationRect.Location, new Size( this.animationRect.Width, animationRectHeightCurrent ) );
                    this.AnimationStageBefore.Initialize( 0xFF, this.DisplayRectangle, this.DisplayRectangle );
                    // With Y = 100, H = 200 and a distance of 60, the first rectangle is (Y 100, H
                    // 140) and the second is (Y 160, H 140): the same strip shifted down by the
                    // distance.
                    animationRectBefore = new Rectangle( this.animationRect.Location, new Size( this.animationRect.Width, this.animationRect.Height - animationRectHeightCurrent ) );
                    animationRectAfter = new Rectangle( new Point( this.animationRect.Left, ( this.animationRect.Top + animationRectHeightCurrent ) ), new Size( this.animationRect.Width, this.animationRect.Height - animationRectHeightCurrent ) );
                    this.AnimationStageAfter.Initialize( 0xFF, animationRectBefore, animationRectAfter );
                    this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.AlphaBlendMode );

                    break;
                }

                case AnimationTypes.ListbarSlideUp:
                {
                    if ( this.animationImageAfter == null )
                        goto case AnimationTypes.None;
                        
                    int animationRectHeightCurrent = 0;
                    Rectangle animationRectBefore;
                    Rectangle animationRectAfter;
                    
                    if ( this.animationStepCurrent == this.animationStepsTotal )
                        animationRectHeightCurrent = this.animationRect.Height;
                    else
                    {
                        // Slide-up distance starts at animationSlideUpOffset and spreads the rest
                        // over the steps. For example, with H 200, offset 60 and 10 steps, step 3
                        // gives 60 + 3 * (140 / 10) = 102.
                        animationRectHeightCurrent += this.animationSlideUpOffset;
                        int animationRectHeightStep = ( ( this.animationRect.Height - this.animationSlideUpOffset ) / this.animationStepsTotal );    
                        animationRectHeightCurrent += ( this.animationStepCurrent * animationRectHeightStep );
                    }

                    this.AnimationStageBefore.Initialize( 0xFF, this.DisplayRectangle, this.DisplayRectangle );
                    animationRectBefore = new Rectangle( this.animationRect.Location, new Size( this.animationRect.Width, animationRectHeightCurrent ) );
                    // The second rectangle has the same height but is anchored to the bottom of
                    // the area, so the strip grows upward from the bottom edge.
                    animationRectAfter  = new Rectangle( this.animationRect.Left, this.animationRect.Bottom - animationRectHeightCurrent, this.animationRect.Width, animationRectHeightCurrent );
                    this.AnimationStageAfter.Initialize( 0xFF, animationRectBefore, animationRectAfter );
                    this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.AlphaBlendMode );

                    break;
                }

                case AnimationTypes.ExplorerBarCollapse:
                {
                    // One paint after this flag is set is skipped, and the flag is cleared so the
                    // next paint draws normally.
                    if ( this.animationIgnoreNextPaint )
                    {
                        this.animationIgnoreNextPaint = false;
                        return;
                    } 

                    if ( this.animationImage == null )
                    {
                        goto case AnimationTypes.None;
                    }

                    // The slice shown is the bottom groupHeight pixels of the item-area image,
                    // drawn at the top of the area, so the content appears to slide up as it
                    // shrinks.
                    int groupHeight = this.AnimatedExplorerBarStyleGroupHeight;
                    Rectangle groupRect = new Rectangle( new Point( 0, this.animationRect.Height - groupHeight ), new Size( this.animationRect.Width, groupHeight ) );
                    Rectangle groupRectAfter = new Rectangle( this.animationRect.Location, new Size( this.animationRect.Width, groupHeight ) );
                    // Groups below move up by how much the height dropped since the last frame.
                    // For example, going from 80 to 75 moves them 5 pixels up, and
                    // animationLastGroupHeight becomes 75.
                    int groupOffset = this.animationLastGroupHeight - groupHeight;
                    this.animationLastGroupHeight = groupHeight;

                    for ( int i = this.AnimationGroup.Index + 1; i < this.Groups.Count; i++ )
                    {
                        // Use the Offset method so that the VisibleGroupsDirty and
                        // UIElementPositionsDirty flags get set.
                        //
                        if ( this.Groups[ i ].UIElement != null )
                        {
                            this.Groups[i].UIElement.Offset( 0, -groupOffset, true );

                            // Offset moves only UI elements, so an expanded container group below
                            // also has its child control moved by the same amount.
                            if ( this.Groups[i].IsControlContainer && this.Groups[i].Container != null && this.Groups[i].Expanded )
                            {
                                Point p = this.Groups[i].Container.Location;
                                this.Groups[i].Container.Location = new Point( p.X, p.Y - groupOffset );
                            }
                        }
                    }

                    // Collapse fades the image out. With 16 steps, 255 / 16 = 15, so step 1 gives
                    // opacity 255 and step 5 gives 195.
                    short afterImageOpacity = (short)( 255 - ( ( 255 / this.animationStepsTotal ) * ( this.animationStepCurrent - 1 ) ));
                    this.AnimationStageAfter.Initialize( afterImageOpacity, groupRect, groupRectAfter );
                    this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.AlphaBlendMode );

                    break;
                }

                case AnimationTypes.ExplorerBarExpand:
                {
                    if ( this.animationIgnoreNextPaint )
                    {
                        this.animationIgnoreNextPaint = false;
                        return;
                    } 

                    if ( this.animationImage == null )
                    {
                        goto case AnimationTypes.None;
                    }

                    int groupHeight = this.AnimatedExplorerBarStyleGroupHeight;
                    Rectangle groupRect = new Rectangle( new Point( 0, this.animationRect.Height - groupHeight ), new Size( this.animationRect.Width, groupHeight ) );
                    Rectangle groupRectAfter = new Rectangle( this.animationRect.Location, new Size( this.animationRect.Width, groupHeight ) );
                    // Expand moves the groups below down by the growth since the last frame;
                    // animationLastGroupHeight started at 0.
                    int groupOffset = groupHeight - this.animationLastGroupHeight;
                    this.animationLastGroupHeight = groupHeight;

                    for ( int i = this.AnimationGroup.Index + 1; i < this.Groups.Count; i++ )
                    {
                        // Use the Offset method so that the VisibleGroupsDirty and
                        // UIElementPositionsDirty flags get set.
                        //
                        if ( this.Groups[ i ].UIElement != null )
                        {
                            this.Groups[i].UIElement.Offset( 0, groupOffset, true );
                            if ( this.Groups[i].IsControlContainer && this.Groups[i].Container != null && this.Groups[i].Expanded )
                            {
                                Point p = this.Groups[i].Container.Location;
                                this.Groups[i].Container.Location = new Point( p.X, p.Y + groupOffset );
                            }
                        }
                    }

                    // Expand fades the image in: with 16 steps, step 5 gives 75 and step 16 gives
                    // 240.
                    short afterImageOpacity = (short)( ( 255 / this.animationStepsTotal ) * this.animationStepCurrent );
                    this.AnimationStageAfter.Initialize( afterImageOpacity, groupRect, groupRectAfter );
                    this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.AlphaBlendMode );

                    break;
                }
            }
        }
        #endregion PerformNextAnimationStep

        #region SetAnimationImage

        /// <summary>
        /// Renders the group's outer item-area element into animationImage and wraps it as the
        /// "after" stage. Nothing is replaced when the group element or item area is missing or has
        /// zero width or height. In that case animationImage keeps its earlier value, and
        /// PerformNextAnimationStep draws no frame while it is null.
        /// </summary>
        private void SetAnimationImage( UltraExplorerBarGroup group )
        {
            GroupUIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( group );
            ItemAreaOuterUIElement innerItemAreaElement = ( groupElement != null ) ? groupElement.GetDescendant( typeof( ItemAreaOuterUIElement ) ) as ItemAreaOuterUIElement : null;

            if ( innerItemAreaElement != null )
            {
                if ( innerItemAreaElement.Rect.Width > 0 )
                {
                    if ( innerItemAreaElement.Rect.Height > 0 )
                    {
                        
                        this.animationImage = innerItemAreaElement.DrawToBitmap( false, this.AlphaBlendMode );
                        this.animationStageAfter = new AnimationStage( this.animationImage );
                    }
                }
            }
        }
        #endregion SetAnimationImage

        #region SetAnimationRect

        /// <summary>
        /// Sets animationRect for the animation type and group. Explorer-bar types use the outer
        /// item area's drawing rectangle. Listbar types span the control's width, vertically from a
        /// header bottom to a group bottom. It must run while SelectedGroup is still the old
        /// selection. An early return leaves the rectangle empty, apart from X and Width in the
        /// listbar cases.
        /// </summary>
        private void SetAnimationRect( UltraExplorerBarGroup group )
        {
            this.animationRect = new Rectangle( 0, 0, 0, 0 );

            switch ( this.animationType )
            {
                case AnimationTypes.ExplorerBarExpand:
                case AnimationTypes.ExplorerBarCollapse:
                {
                    GroupUIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( group );
                    if ( groupElement == null )
                        return;

                    ItemAreaOuterUIElement innerItemAreaElement = groupElement.GetDescendant( typeof( ItemAreaOuterUIElement ) ) as ItemAreaOuterUIElement;
    
                    if ( innerItemAreaElement != null )
                        this.animationRect = innerItemAreaElement.DrawingRect;
                    break;
                }

                case AnimationTypes.ListbarSlideDown:
                {
                    this.animationRect.X = this.ControlUIElement.Rect.Left;
                    this.animationRect.Width = this.ControlUIElement.Rect.Width;

                    GroupUIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( group );
                    GroupUIElement selectedElement = UltraExplorerBarUtility.GetGroupUIElement( this.SelectedGroup );

                    if ( groupElement == null || selectedElement == null )
                        return;

                    // Slide down starts under the new group's header and ends at the old
                    // selection's bottom. For example, a header top of 40 and header height 25
                    // give Y 65; a selected bottom of 300 then gives height 235.
                    this.animationRect.Y = groupElement.Rect.Top + this.Metrics.Header.GetHeight(groupElement.Group, groupElement.Rect.Width);
                    this.animationRect.Height = selectedElement.Rect.Bottom - this.animationRect.Y;
                    break;
                }

                case AnimationTypes.ListbarSlideUp:
                {
                    this.animationRect.X = this.ControlUIElement.Rect.Left;
                    this.animationRect.Width = this.ControlUIElement.Rect.Width ;

                    GroupUIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( group );
                    GroupUIElement selectedElement = UltraExplorerBarUtility.GetGroupUIElement( this.SelectedGroup );

                    if ( groupElement == null || selectedElement == null )
                        return;

                    // Slide up starts under the old selection's header and ends at the new group's
                    // bottom.
                    this.animationRect.Y = selectedElement.Rect.Top + this.Metrics.Header.GetHeight(selectedElement.Group, selectedElement.Rect.Width);
                    this.animationRect.Height = groupElement.Rect.Bottom - this.animationRect.Y;

                    this.animationSlideUpOffset = 0;

                    // The offset adds the header heights of the visible groups from the new
                    // group's index down to one above the old one. For example, going from visible
                    // index 1 to 3 adds the headers at indexes 3 and 2, all measured at the new
                    // group element's width.
                    for ( int i = groupElement.Group.VisibleIndex; i > selectedElement.Group.VisibleIndex; i-- )
                        this.animationSlideUpOffset += this.Metrics.Header.GetHeight(this.VisibleGroups[i], groupElement.Rect.Width);

                    break;
                }
            }
        }
        #endregion SetAnimationRect 

        #endregion Internal Methods

        #endregion Methods 

        #region Properties 

        #region Internal Properties

        /// <summary>
        /// Requires at least one visible group and NavigationMaxGroupHeaders not equal to -1.
        /// </summary>
        internal bool CanShowMoreNavigationButtons
        {
            get
            {
                return this.VisibleGroups.Count > 0 &&
                    this.NavigationMaxGroupHeaders != -1;
            }
        }

        /// <summary>
        /// Requires at least one visible group and at least one navigation group header currently
        /// counted in the metrics.
        /// </summary>
        internal bool CanShowFewerNavigationButtons
        {
            get
            {
                return this.VisibleGroups.Count > 0 &&
                    this.Metrics.NavigationPane.NavigationGroupHeaderCount > 0;
            }
        }
        #endregion Internal Properties

        #endregion Properties         
    }
    #endregion UltraExplorerBar
}
