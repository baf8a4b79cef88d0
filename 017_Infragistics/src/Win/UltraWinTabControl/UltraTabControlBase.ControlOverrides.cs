#region Using directives

using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Security;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

#endregion // Using directives

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The base class for UltraTabControl.
	/// </summary>
    public abstract partial class UltraTabControlBase : UltraControlBase,
												 IImageListProvider,
		                                         System.ComponentModel.ISupportInitialize,
		                                         Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region Event Handlers

		/// <summary>
		/// Occurs after a tab has been moved to another position in the collection.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_E_TabMoved")]
		public event TabMovedEventHandler TabMoved
		{
			add
			{
				this.Events.AddHandler( UltraTabControlBase.EVENT_TABMOVED, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraTabControlBase.EVENT_TABMOVED, value );
			}
		}

		/// <summary>
		/// Occurs after a tab page has been resized.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_E_TabPageResized")]
		public event TabPageResizedEventHandler TabPageResized
		{
			add
			{
				this.Events.AddHandler( UltraTabControlBase.EVENT_TABPAGERESIZED, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraTabControlBase.EVENT_TABPAGERESIZED, value );
			}
		}

		/// <summary>
		/// Occurs when the user is scrolling the tabstrip using the custom dragger (slider).
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_E_TabScrolling")]
        public event Infragistics.Win.UltraWinTabs.TabScrollingEventHandler TabScrolling
		{
			add
			{
				this.Events.AddHandler( UltraTabControlBase.EVENT_TABSCROLLING, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraTabControlBase.EVENT_TABSCROLLING, value );
			}
		}

		/// <summary>
		/// Occurs after the tabstrip has been scrolled.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_E_TabScrolled")]
        public event Infragistics.Win.UltraWinTabs.TabScrolledEventHandler TabScrolled
		{
			add
			{
				this.Events.AddHandler( UltraTabControlBase.EVENT_TABSCROLLED, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraTabControlBase.EVENT_TABSCROLLED, value );
			}
		}

		/// <summary>
		/// Occurs before the new tab button is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_E_BeforeNewTabButtonClicked")]
		public event BeforeNewTabButtonClickedEventHandler BeforeNewTabButtonClicked
		{
			add
			{
				this.Events.AddHandler( UltraTabControlBase.EVENT_BEFORENEWTABBUTTONCLICKED, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraTabControlBase.EVENT_BEFORENEWTABBUTTONCLICKED, value );
			}
		}

		/// <summary>
		/// Occurs after the new tab button has been clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_E_AfterNewTabButtonClicked")]
		public event AfterNewTabButtonClickedEventHandler AfterNewTabButtonClicked
		{
			add
			{
				this.Events.AddHandler( UltraTabControlBase.EVENT_AFTERNEWTABBUTTONCLICKED, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraTabControlBase.EVENT_AFTERNEWTABBUTTONCLICKED, value );
			}
		}
		#endregion Event Handlers

        #region BackColor

        /// <summary>
        /// Indicates whether the element should persist its BackColor property (this property is hidden)
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override System.Drawing.Color BackColor { get { return base.BackColor; } set { base.BackColor = value; this.BackColorInternal = value; } }
        #endregion //BackColor

        #region BackgroundImage
        
        /// <summary>
        /// Indicates whether the element should persist its BackgroundImage property (this property is hidden)
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override System.Drawing.Image BackgroundImage {get {return base.BackgroundImage;} set {base.BackgroundImage = value;}}

        #endregion //BackgroundImage
                
        #region ControlUIElement

        /// <summary>
        /// Returns the UIElement that is the parent of all other UIElements that belong to the control
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get { return this.mainElement; }
        }
        #endregion //ControlUIElement

        #region CreateControlsInstance

        /// <summary>
        /// Returns a new instance of a Control collection that this instance contains.
        /// </summary>
        /// <returns><see cref="System.Windows.Forms.Control.ControlCollection"/></returns>
        protected override Control.ControlCollection CreateControlsInstance()
        {
            // Child controls go into the control's own collection type, so adding and removing
            // them can be handled by that collection.
            return new UltraTabControlCollection(this);

        }
        #endregion //CreateControlsInstance

        #region DefaultSize

        /// <summary>
        /// Indicates the default size of an UltraTabControl
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                // Default size is 200 wide by 100 high.
                return new Size(200, 100);
            }
        }
        #endregion //DefaultSize

        #region Dispose

        /// <summary>
        /// Overriden. Releases all of the resources used by this instance of UltraTabControl
        /// </summary>
        /// <param name="disposing">Indicates if we are disposing or finalizing.</param>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
                // Unwire the ComponentChanged event of the design time service.
                //
                this.UnhookComponentChangeService();

				// Don't dispose of the shared controls collection; just release it.
				if (this.sharedControls != null)
				{
					// The shared controls may still be in use elsewhere, so the reference is only
					// dropped.
					this.sharedControls = null;
				}

				if (this.designTimeLiteralFont != null)
				{
					this.designTimeLiteralFont.Dispose();
					this.designTimeLiteralFont = null;
				}

				// Dispose of the main UIElement.
				//
				if (this.mainElement != null)
				{
					this.mainElement.Dispose();
					this.mainElement = null;
				}

 				if ( this.appearanceHolder != null )
				{
					// The handler is unhooked before Reset, so any change notification raised
					// while the holder resets does not come back into this control as it is being
					// disposed.
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Reset();
					this.appearanceHolder = null;
				}

 				if ( this.activeTabAppearanceHolder != null )
				{
					this.activeTabAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.activeTabAppearanceHolder.Reset();
					this.activeTabAppearanceHolder = null;
				}

 				if ( this.clientAreaAppearanceHolder != null )
				{
					this.clientAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.clientAreaAppearanceHolder.Reset();
					this.clientAreaAppearanceHolder = null;
				}
 
  				if ( this.selectedTabAppearanceHolder != null )
				{
					this.selectedTabAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.selectedTabAppearanceHolder.Reset();
					this.selectedTabAppearanceHolder = null;
				}

  				if ( this.hotTrackAppearanceHolder != null )
				{
					this.hotTrackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.hotTrackAppearanceHolder.Reset();
					this.hotTrackAppearanceHolder = null;
				}

 				if ( this.hotTrackSelectedAppearanceHolder != null )
				{
					this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.hotTrackSelectedAppearanceHolder.Reset();
					this.hotTrackSelectedAppearanceHolder = null;
				}
 
  				if ( this.tabHeaderAreaAppearanceHolder != null )
				{
					this.tabHeaderAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.tabHeaderAreaAppearanceHolder.Reset();
					this.tabHeaderAreaAppearanceHolder = null;
				}

				// Dispose of the cached images
				//
				for ( int i = 0; i < 4; i++ )
				{
					if ( this.cachedImages[i] != null )
					{
						this.cachedImages[i].Dispose();
						// Each image is disposed before its stream is closed. A GDI+ image created
						// from a stream needs that stream open for as long as the image lives.
						this.cachedImages[i] = null;
					}
					if ( this.cachedImageStreams[i] != null )
					{
						this.cachedImageStreams[i].Close();
						this.cachedImageStreams[i] = null;
					}
				}

				if (null != this.notificationBadgeSettings)
				{
					this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.notificationBadgeSettings.Dispose();
					this.notificationBadgeSettings = null;
				}

				if ( this.tabManager != null )
				{
					// Removing a freshly created delegate works because delegate equality compares
					// the target and the method.
					this.tabManager.SelectedTabItemChanged -= new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventHandler(this.OnManagerSelectedTabItemChanged);					
					this.tabManager.SelectedTabItemChanging -= new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventHandler(this.OnManagerSelectedTabItemChanging);
					this.tabManager.TabItemMoved -= new Infragistics.Win.UltraWinTabs.TabManager.TabItemMovedEventHandler(this.OnManagerTabItemMoved);
					this.tabManager.TabItemMoving -= new Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventHandler(this.OnManagerTabItemMoving);					
					this.tabManager.TabScrolled -= new Infragistics.Win.UltraWinTabs.TabScrolledEventHandler(this.OnManagerTabScrolled);
					this.tabManager.TabScrolling -= new Infragistics.Win.UltraWinTabs.TabScrollingEventHandler(this.OnManagerTabScrolling);

					// The manager's events are unhooked before it is disposed, so nothing it
					// raises during disposal reaches this control.
					this.tabManager.Dispose();
					this.tabManager = null;

					// This tab control may be the owner of the provider, so release it too.
					//
					this.tabProvider = null;
				}
			}

			// The base is always called, including on the finalizer path where disposing is false.
			base.Dispose(disposing);
		}
		#endregion //Dispose	
    
		#region EndUpdate

		/// <summary>
		/// Resumes painting the control and optionally invalidates the entire surface. This method is called automatically when all suspended BeginUpdate calls are balanced by EndUpdate calls.
		/// </summary>
		/// <param name="invalidate">Force redraw of entire control.</param>
		public override void EndUpdate(bool invalidate)
		{
			base.EndUpdate( invalidate );

			// We have to call this because re-syncronization work may
			// have been done when updating was turned off. The positioning
			// of tab page controls is to do with painting so if we eat the
			// paint then we have to do some work here to sort it out.
			//
			this.PositionTabPages( true );
		}
		#endregion //EndUpdate

		#region ForeColor

		/// <summary>
		/// Indicates whether the element should persist its ForeColor property (this property is hidden)
		/// </summary>
		[System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override System.Drawing.Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; } }
		#endregion //ForeColor

	
		#region IsInputKey

		/// <summary>
		/// Determines whether the specified key is a regular input key or a key that the control must have access to.
		/// </summary>
		/// <param name="keyData">Some key</param>
		/// <returns>Returns whether the key is an input key or one to which the control must have access.</returns>
		protected override bool IsInputKey( System.Windows.Forms.Keys keyData )
		{
			Keys keyCode = keyData & Keys.KeyCode;

			// Left and Right count as input keys whenever tabs run horizontally. Up and Down count
			// whenever tabs run vertically. A multi-row layout takes all four arrows.
			if ( this.IsMultiRow ||
				 !this.IsVerticalTabOrientation )
			{
				if ( keyCode == Keys.Left )
					return true;
				
				if ( keyCode == Keys.Right )
					return true;
			}

			if ( this.IsMultiRow ||
				 this.IsVerticalTabOrientation )
			{
				if ( keyCode == Keys.Down )
					return true;
				
				if ( keyCode == Keys.Up )
					return true;
			}

			// Special character handling always needed
			//
			if ( base.IsInputKey( keyData ) )
				return true;

			// Any key not caught above is an input key only if the key action mappings map it for
			// the current state flags.
			return KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState );
		}
		#endregion //IsInputKey

		#region IsPointDesignTimeActive
		/// <summary>
		/// Determines if the point identified a portion of the control that is active even when the control is used froma  designer.
		/// </summary>
		/// <param name="point">Point relative to the top-left of the control - same as for mouse events.</param>
		/// <returns>Boolean value indicating if the point identified a portion of the control that is active even when the control is used froma  designer.</returns>
		
		
		
		protected internal override bool IsPointDesignTimeActive( Point point )
		{
			// See if we are bound.
			//
			if ( this.IsBound )
				return false;

			// Get the element at the given point
			//
			UIElement uiElement = mainElement.ElementFromPoint( point );

			// A point with no element under it is never active at design time.
			if ( null == uiElement )
				return false;

			// Tab close buttons are not active at design time.
			//
			if ( null != uiElement.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabCloseButtonUIElement ) ) )
				return false;

			// Scroll buttons, note page ear marks and wizard navigation buttons
			// are active at design time when they are enabled.
			//
			if ( uiElement is ScrollButtonUIElement ||
				uiElement is NotePageEarMarkUIElement 
				|| uiElement is WizardNavigationButtonUIElement
				|| uiElement.Parent is WizardNavigationButtonUIElement)
			{
				// These elements are active at design time only while they are enabled.
				return uiElement.Enabled;
			}

			Infragistics.Win.UltraWinTabs.ITabItem tab = uiElement.GetContext( typeof( Infragistics.Win.UltraWinTabs.ITabItem ), true ) as Infragistics.Win.UltraWinTabs.ITabItem;

			// Any point inside a tab is active at design time, so tabs can be clicked in the
			// designer.
			if ( null != tab )
				return true;
  
			// Tab scrolling buttons.
			//
			Infragistics.Win.UltraWinTabs.TabScrollButtonUIElement scrollButtonUI = uiElement.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabScrollButtonUIElement ) ) as Infragistics.Win.UltraWinTabs.TabScrollButtonUIElement;
			return null != scrollButtonUI && uiElement.Enabled;
		}
		#endregion // IsPointDesignTimeActive

		#region OnCreateControl

		/// <summary>
		/// Called when the control is about to be displayed for the first time
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Under Mono a control can be created after it was disposed; there is no element left.
			if ( this.mainElement == null )
				return;

			// Make sure that the header size is checked when the control is first created.
			//
			this.mainElement.Rect = this.ClientRectangle;

			// During ISupportInitialize initialization, both the delayed initialization and the
			// positioning are skipped here.
			if ( !this.Initializing )
			{
				this.PerformDelayedInitialize();

				// We need to do this because we may have set the autopositioning flag to 
				// false and we need to situate tab page controls when turning on the
				// flag.
				//
				this.PositionTabPages();
			}
		}
		#endregion //OnCreateControl
    
		#region OnEnter
		/// <summary>
		/// Inherit from <see cref="Control.OnEnter"/> control.
		/// </summary>
		protected override void OnEnter( EventArgs e )
		{
			// The appearance of the active tab depends on the focus state,
			// so it needs to be invalidated.
			//
			this.InvalidateActiveTab();

			base.OnEnter( e );
		}
		#endregion //OnEnter

		#region OnFontChanged

		/// <summary>
		/// Inherit from <see cref="Control.OnFontChanged"/> control.
		/// </summary>
		/// <param name="e">The event arguments.</param>
        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);

            this.InternalFontChanged();

        }
		#endregion //OnFontChanged

		#region OnGotFocus

		/// <summary>
		/// Inherit from <see cref="Control.OnGotFocus"/> control.
		/// </summary>
		protected override void OnGotFocus( EventArgs e )
		{
			// The appearance of the active tab depends on the focus state,
			// so it needs to be invalidated.
			//
			this.InvalidateActiveTab();
			
			base.OnGotFocus( e );
		}
		#endregion //OnGotFocus
		
		#region OnLeave

		/// <summary>
		/// Inherit from <see cref="Control.OnLeave"/> control.
		/// </summary>
		protected override void OnLeave( EventArgs e )
		{
			// The appearance of the active tab depends on the focus state,
			// so it needs to be invalidated.
			//
			this.InvalidateActiveTab();

			base.OnLeave( e );
		}
		#endregion //OnLeave

		#region OnLostFocus

		/// <summary>
		/// Inherit from <see cref="Control.OnLostFocus"/> control.
		/// </summary>
		protected override void OnLostFocus( EventArgs e )
		{
			// The appearance of the active tab depends on the focus state,
			// so it needs to be invalidated.
			//
			this.InvalidateActiveTab();

			base.OnLostFocus( e );
		}
		#endregion //OnLostFocus	
		
		#region OnMouseEnterElement

		/// <summary>
		/// OnMouseEnterElement
		/// </summary>
		protected override void OnMouseEnterElement(UIElementEventArgs e)	
		{
			// This guard stops the element enter notification from running again while one is
			// already in progress.
			if (!this.EventManager.CanFireEvent( UltraTabControlEventId.MouseEnterElement ) )
			{
				return;
			}

			this.EventManager.IncrementInProgress(UltraTabControlEventId.MouseEnterElement);

			try
			{
				base.OnMouseEnterElement(e);
			}
			catch ( Exception )
			{
				// The counter is decremented on both the exception path and the normal path, so an
				// exception cannot leave it stuck and block later notifications.
				this.EventManager.DecrementInProgress(UltraTabControlEventId.MouseEnterElement);
				throw;
			}

			this.EventManager.DecrementInProgress(UltraTabControlEventId.MouseEnterElement);
		}
		#endregion //OnMouseEnterElement

		#region OnMouseLeaveElement

		/// <summary>
		/// OnMouseLeaveElement
		/// </summary>
		protected override void OnMouseLeaveElement(UIElementEventArgs e)	
		{
			// This guard stops the element leave notification from running again while one is
			// already in progress.
			if (!this.EventManager.CanFireEvent( UltraTabControlEventId.MouseLeaveElement ) )
			{
				return;
			}
			
			this.EventManager.IncrementInProgress(UltraTabControlEventId.MouseLeaveElement);

			try
			{
				base.OnMouseLeaveElement(e);
			}
			catch ( Exception )
			{
				// The counter is decremented on both the exception path and the normal path, so an
				// exception cannot leave it stuck and block later notifications.
				this.EventManager.DecrementInProgress(UltraTabControlEventId.MouseLeaveElement);
				throw;
			}

			this.EventManager.DecrementInProgress(UltraTabControlEventId.MouseLeaveElement);
		}
		#endregion //OnMouseLeaveElement

		#region OnPaint

		/// <summary>
		/// Overridden. Raises the Paint event and draws the control. Inherited classes should override this method to paint their own content. In order to paint after the base control's paint use base.OnPaint. However, in order to paint before the base control's OnPaint, do your painting first or set the Handled property to true.
		/// </summary>
		/// <param name="e">PaintEventArgs object that contains data about the event.</param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{	
			// The first paint performs the delayed initialization and positions
			// the tab pages.
			//
			if (this.firstDraw && !this.IsUpdating)
			{			
				// The flag is cleared before the work starts, so a paint raised during that work
				// does not repeat it. While updates are suspended, the first-paint work waits for
				// a later paint.
				this.firstDraw = false;

				this.PerformDelayedInitialize();

				if ( this.IsBound )
					((UltraTabStripControl)(object)this).VerifyBindingManagerInitialized();

				this.PositionTabPages();

				// Get the active control after doing the initial positioning.
				//
				Control activeControl = this.GetActiveControl();

				// Reparent the shared controls if they haven't been done yet.
				//
				this.ReparentSharedControls();
				
				if (activeControl != null)
					this.ReactivateControlIfVisible(activeControl);	
			}

			base.OnPaint (e);
		}
		#endregion // OnPaint
		
		#region OnPropertyChanged

		/// <summary>
		/// Overridden. Called after a public property on the UltraControl has been changed.
		/// </summary>
		/// <param name="e">The event args.</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
            base.OnPropertyChanged(e);

            // Cached style values are dirtied on every property change, even before the control is
            // created.
            StyleUtils.DirtyCachedPropertyVals(this);

			// we only care if our control has already been created
			if ( this.Created )
			{
				bool bRePositionControls = false;

				// there are few more properties that we need to handle
				if ( null != this.tabManager && e.ChangeInfo.PropId is UltraTabControlPropertyId )
				{
					switch ( (UltraTabControlPropertyId)e.ChangeInfo.PropId )
					{
						case UltraTabControlPropertyId.Appearance:

							this.SyncBackColor();
							break;

						case UltraTabControlPropertyId.DataMember:
						case UltraTabControlPropertyId.DataSource:
						case UltraTabControlPropertyId.HotTrack:
						case UltraTabControlPropertyId.MultiRowSelectionStyle:
						case UltraTabControlPropertyId.TabKeyMember:
						case UltraTabControlPropertyId.TabTextMember:
						case UltraTabControlPropertyId.MaxTabWidth:
						case UltraTabControlPropertyId.TabsPerRow:
						case UltraTabControlPropertyId.InterTabSpacing:
						case UltraTabControlPropertyId.ScaleImages:
						case UltraTabControlPropertyId.ShowButtonSeparators:
						case UltraTabControlPropertyId.MinTabWidth:
						case UltraTabControlPropertyId.ShowPartialTabs:
						case UltraTabControlPropertyId.ShowTabListButton:
						case UltraTabControlPropertyId.SpaceAfterTabs:
						case UltraTabControlPropertyId.SpaceBeforeTabs:
							// These properties affect the tab layout only. They do not require the
							// tab page controls to be moved.
							this.tabManager.Dirty( false, false, true );
							break;

						case UltraTabControlPropertyId.ImageList:
						case UltraTabControlPropertyId.ImageSize:
						case UltraTabControlPropertyId.MaxVisibleTabRows:
						case UltraTabControlPropertyId.ScrollTrackExtent:
						case UltraTabControlPropertyId.ScrollButtonTypes:
						case UltraTabControlPropertyId.Style:
						case UltraTabControlPropertyId.TabLayoutStyle:
						case UltraTabControlPropertyId.TabOrientation:
						case UltraTabControlPropertyId.TabPadding:
						case UltraTabControlPropertyId.TabPageMargins:
						case UltraTabControlPropertyId.TabPageSize:
						case UltraTabControlPropertyId.TabSize:
						case UltraTabControlPropertyId.TextOrientation:
						case UltraTabControlPropertyId.FixedWidth:
						case UltraTabControlPropertyId.ScrollButtons:
						case UltraTabControlPropertyId.InterRowSpacing:
						case UltraTabControlPropertyId.AllowTabClosing:
						case UltraTabControlPropertyId.CloseButtonLocation:
						case UltraTabControlPropertyId.AllowClosing:
						case UltraTabControlPropertyId.CloseButtonVisibility:
						case UltraTabControlPropertyId.TabCloseButtonVisibility:
						case UltraTabControlPropertyId.NewTabButtonLocation:
						case UltraTabControlPropertyId.ShowNewTabButtonWithoutTabs:

							// We need to reposition the tab page controls when these properties change
							//
							bRePositionControls = true;

							// These properties change the size or placement of the tab area, and
							// the pages are repositioned below.
							this.tabManager.Dirty( false, false, true );
							break;

						case UltraTabControlPropertyId.SortDirection:
						case UltraTabControlPropertyId.SortMember:
							// Sorting changes the order of the tab items rather than the layout,
							// so a different flag of Dirty is set.
							this.tabManager.Dirty( false, true, false );
							break;

						case UltraTabControlPropertyId.TabCloseButtonAlignment:
						case UltraTabControlPropertyId.CloseButtonAlignment:
						case UltraTabControlPropertyId.CloseButtonAppearance:
						case UltraTabControlPropertyId.HotTrackCloseButtonAppearance:
						case UltraTabControlPropertyId.PressedCloseButtonAppearance:

							// Dirty the provider.
							//
							this.tabManager.Dirty( true, false, false );
							break;
					}
				} 

				((UIElement)this.mainElement).DirtyChildElements( true );

				// If we need to reposition the tab page controls, force the reposition
				// once the control is initialized.
				//
				if ( bRePositionControls )
					this.PositionTabPages( false, this.Initialized );
				else
					this.PositionTabPages();

				// Until the first paint the pages have not been positioned, so there is nothing to
				// invalidate. After it, the selected tab's page is repainted, or the shared
				// controls page when there is no such page.
				if ( !this.firstDraw )
				{
					UltraTab selectedTab = this.SelectedTab;

					if ( null != selectedTab && null != selectedTab.TabPage )
						selectedTab.TabPage.Invalidate( );
					else if ( null != this.sharedControlsPage )
						this.sharedControlsPage.Invalidate( );
				}
			}

			return;
		}
		#endregion //OnPropertyChanged

		#region OnResize

		/// <summary>
		/// Inherit from Control.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize (e);

			// since the control size has changed its client area got changed, too,
			// so the tab pages need to be repositioned
			if ( this.Created && !this.isScaling )
			{
				this.PositionTabPages();

                this.SetTabPageRegion();
			}
		}
		#endregion //OnResize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a prop change notification is received from a sub object of this one.
		/// </summary>
		/// <param name="propChangeInfo">Object identifying the source of the change as well as old and new values of the property that was changed.</param>
		/// <seealso cref="PropChangeInfo"/>
		/// <seealso cref="PropChangeInfo.Trigger"/>
		/// <seealso cref="SubObjectPropChangeEventHandler"/>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// we only care if our control has already been created
			if ( this.Created )
			{
				// determine which object changed
				if ( propChangeInfo.Source == this.tabs )
				{
					// Make sure the collection references the right tab control
					//
					if ( null != this.activeTab &&
						this.activeTab.TabControl != this)
						this.activeTab = this.SelectedTab;

					this.NotifyPropChange( UltraTabControlPropertyId.Tabs, propChangeInfo  );
				}
				else if ( propChangeInfo.Source == this.sharedControls )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.SharedControls, propChangeInfo );
				}
				else if ( propChangeInfo.Source == this.appearances )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.Appearances, propChangeInfo );
				}				
				else if ( propChangeInfo.Source == this.tabPageMargins )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.TabPageMargins, propChangeInfo );
				}
				else if ( this.HasAppearance && 
					propChangeInfo.Source == this.appearanceHolder.RootAppearance)
				{
					this.NotifyPropChange( UltraTabControlPropertyId.Appearance, propChangeInfo );
				}	
				else if ( this.HasHotTrackAppearance && 
					propChangeInfo.Source == this.hotTrackAppearanceHolder.RootAppearance )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.HotTrackAppearance, propChangeInfo );
				}		
				else if ( this.HasHotTrackSelectedAppearance && 
					propChangeInfo.Source == this.hotTrackSelectedAppearanceHolder.RootAppearance )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.HotTrackSelectedAppearance, propChangeInfo );
				}
				else if ( this.HasTabHeaderAreaAppearance && 
					this.tabHeaderAreaAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.TabHeaderAreaAppearance, propChangeInfo );
				}
				else if ( this.HasScrollButtonAppearance && 
					this.scrollButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonAppearance, propChangeInfo );
				}
				else if ( this.HasTabListButtonAppearance && 
					this.tabListButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.TabListButtonAppearance, propChangeInfo );
				}
				else if ( this.HasScrollTrackAppearance && 
					this.scrollTrackAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackAppearance, propChangeInfo );
				}
				else if ( this.HasSelectedTabAppearance && 
					this.selectedTabAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.SelectedTabAppearance, propChangeInfo );
				}
				else if ( this.HasActiveTabAppearance && 
					this.activeTabAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.ActiveTabAppearance, propChangeInfo );
				}
				else if ( this.HasClientAreaAppearance && 
					this.clientAreaAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.ClientAreaAppearance, propChangeInfo );
				}

                // Notify any changes to the close button appearance
                //
                else if ( this.HasCloseButtonAppearance && 
					this.closeButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					this.NotifyPropChange( UltraTabControlPropertyId.CloseButtonAppearance, propChangeInfo );
				}

                // Notify any changes to the hot track close button appearance
                //
                else if ( this.HasHotTrackCloseButtonAppearance && 
                    this.hotTrackCloseButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
                {
                    this.NotifyPropChange(UltraTabControlPropertyId.HotTrackCloseButtonAppearance, propChangeInfo );
                }

                // Notify any changes to the pressed close button appearance
                //
                else if ( this.HasPressedCloseButtonAppearance && 
                    this.pressedCloseButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
                {
                    this.NotifyPropChange(UltraTabControlPropertyId.PressedCloseButtonAppearance, propChangeInfo );
                }

                // Notify any changes to the new tab button appearance
                //
                else if ( this.HasNewTabButtonAppearance && 
                    this.newTabButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
                {
                    this.NotifyPropChange( UltraTabControlPropertyId.NewTabButtonAppearance, propChangeInfo );
                }

                // Notify any changes to the pressed new tab button appearance
                //
                else if ( this.HasPressedNewTabButtonAppearance && 
                    this.pressedNewTabButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
                {
                    this.NotifyPropChange( UltraTabControlPropertyId.PressedNewTabButtonAppearance, propChangeInfo );
                }

                // Notify any changes to the hot track new tab button appearance
                //
                else if ( this.HasHotTrackNewTabButtonAppearance && 
                    this.hotTrackNewTabButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
                {
                    this.NotifyPropChange( UltraTabControlPropertyId.HotTrackNewTabButtonAppearance, propChangeInfo );
                }
				


				// Notification badges
				//
				else if ( this.HasNotificationBadgeSettings
					&& propChangeInfo.Source == this.notificationBadgeSettings)
				{
					this.NotifyPropChange( UltraTabControlPropertyId.NotificationBadgeSettings, propChangeInfo );
				}
                            
			}
		}
		#endregion //OnSubObjectPropChanged   
	
		#region ProcessDialogKey

		/// <summary>
		/// Processes a dialog key
		/// </summary>
		/// <param name="keyData">In mask form of the Keys enum this paramater represents key that was pressed and any modifier combination.</param>
		/// <returns>Returns true if the key was processed.</returns>
		protected override bool ProcessDialogKey( Keys keyData )
		{
			// These chords are routed to the main element only when focus is elsewhere, for
			// example on a control inside a tab page. When the control itself has focus they go
			// straight to the base handling.
			if ( !this.Focused )
			{
				// Keys.Back (8) combined with Keys.LButton (1) gives 9, which is the value of
				// Keys.Tab. The two checks below therefore match Ctrl+Tab and Ctrl+Shift+Tab
				// exactly, with no other modifiers allowed.
				Keys charCode = (Keys)((int)Keys.Back | (int)Keys.LButton);

				if ( keyData == (Keys)((int)charCode | (int)Keys.Control) )
				{
					KeyEventArgs e = new KeyEventArgs( keyData );

					if ( null != this.ControlUIElement )
					{
						this.ControlUIElement.ProcessKeyDown( e );
						// The element's Handled flag is returned as is. When it is false, base
						// processing is skipped for this chord rather than used as a fallback.
						return e.Handled;
					}
				}
				// Same routing as above, for the chord that also carries Shift.
				if ( keyData == (Keys)((int)(charCode | Keys.Shift) | (int)Keys.Control) )
				{
					KeyEventArgs e = new KeyEventArgs( keyData );

					if ( null != this.ControlUIElement )
					{
						this.ControlUIElement.ProcessKeyDown( e );
						return e.Handled;
					}
				}
			}
			
			// let the base class process the key
			return base.ProcessDialogKey ( keyData );
		}
		#endregion //ProcessDialogKey

		#region ProcessMnemonic

		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <returns>“True” if the character was processed as a mnemonic by this control; otherwise, “false”.</returns>
		/// <param name="charCode">The character to process. </param>
		protected override bool ProcessMnemonic( char charCode )
		{
			// Mnemonics are ignored while the control is disabled or hidden, or when mnemonics are
			// turned off.
			if ( !this.UseMnemonicsResolved || !this.Enabled || !this.Visible )
			{
				return false;
			}

			// there has to be at least 1 tab for this to make sense
			//
			if ( null == this.tabs || this.tabs.Count < 1 )
			{
				return false;
			}

			// The search starts after the SelectedTab and moves forward.
			//
			return this.ProcessMnemonicHelper( charCode, this.SelectedTab, null );
		}//end ProcessMnemonic

		private bool ProcessMnemonicHelper( char charCode, UltraTab startAfterTab, UltraTab stopAtTab )
		{
			VisibleTabsCollection visibleTabsCollection = this.VisibleTabs;

			int startIndex = 0;
			int tabCount = visibleTabsCollection.Count;

			if ( null != startAfterTab )
			{
				// Example: with five visible tabs and the selected tab at visible index 2, the
				// first pass checks indexes 3 and 4. The wraparound pass then checks 0, 1 and 2,
				// ending at the selected tab.
				startIndex = startAfterTab.VisibleIndex + 1;

				// When starting after the last tab, a single pass from the first
				// tab covers all of the tabs.
				//
				if ( startIndex >= tabCount )
				{
					// Clearing the start tab also prevents the wraparound call at the end, since
					// one pass from index 0 already covers every visible tab.
					startAfterTab = null;
					startIndex = 0;
				}
			}

			for ( int tabIndex = startIndex; tabIndex < tabCount; tabIndex++ )
			{
				UltraTab tab = visibleTabsCollection[ tabIndex ];

				// Tabs that are disabled or hidden cannot take a mnemonic, even when the character
				// matches.
				if ( tab.EnabledResolved && tab.VisibleResolved && tab.IsMnemonic( charCode ) )
				{
					this.SelectedTab = tab;

					// If we did select the tab then we may still need to
					// take the focus.
					//
					if ( this.SelectedTab == tab &&
						this.TabProvider.ShowFocus && 
						!this.Focused )
						this.InternalSetFocus();

					return true;
				}

				// The stop tab is itself checked before the loop ends. Each tab is therefore tried
				// at most once across both passes.
				if ( stopAtTab == tab )
					return false;
			}

			// Wrap around and search the tabs up to the starting tab.
			//
			return null != startAfterTab && this.ProcessMnemonicHelper( charCode, null, startAfterTab );
		}

		#endregion // ProcessMnemonic

		#region ScaleControl

		/// <summary>
		/// Overridden. Performs the work of scaling the entire control and any child controls.
		/// </summary>
		/// <param name="factor">The factor by which the height and width of the control will be scaled.</param>
		/// <param name="specified">A bitwise combination of the BoundsSpecified values.</param>
		protected override void ScaleControl( System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified )
		{
			// The flag lets OnResize skip repositioning for the bounds changes the base scaling
			// makes.
			this.isScaling = true;

			base.ScaleControl (factor, specified);

			this.isScaling = false;
		}



		#endregion ScaleControl

		#region Site

		/// <summary>
		/// Gets or sets the System.ComponentModel.ISite associated with the System.ComponentModel.Component.
		///	You can have access to any component added to this control 
		///	either through the control.Site.Container or override IsInputKey(Keys) to find out when they are encountered
		///	and then cast to your known type and use them.
		/// </summary>
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
                // If the site is being removed, then unwire the ComponentChanged event of the design time service.
                //
                if ( null == value )
                    this.UnhookComponentChangeService();

				base.Site = value;

				// The following is only done in design mode.
				//
				if (null != value && value.DesignMode)
				{
					// don't raise the notification until the control is fully parented
					IDesignerHost dh = value.GetService( typeof( IDesignerHost ) ) as IDesignerHost;

					// Nothing is queued while the designer is loading or the container is empty.
					if (null != dh && !dh.Loading && null != dh.Container && dh.Container.Components.Count > 0)
					{
						// The first component in the container is taken as the root designer
						// surface. BeginInvoke defers the notification until the control has been
						// parented.
						ContainerControl cc = dh.Container.Components[0] as ContainerControl;

						if (null != cc)
							cc.BeginInvoke(new MethodInvoker(this.OnTabControlAddedAfterLoad));
					}
				}
			}
		}
		#endregion //Site

        #region Text

        /// <summary>
        /// Indicates whether the element should persist its Text property (this property is hidden)
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text { get { return base.Text; } set { base.Text = value; } }
        #endregion //Text

        #region ActiveTab

        /// <summary>
        /// Returns or sets the active tab. 
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UltraTab ActiveTab
        {
            get 
			{ 
				// With no explicit active tab, the selected tab stands in. The getter can
				// therefore return a tab without activeTab being set.
				if ( null == this.activeTab )
					return this.SelectedTab;

                return this.activeTab; 
			}
            set
            {
                // The old value comes through the getter, so it may be the selected tab rather
                // than the stored field.
                UltraTab oldtab = this.ActiveTab;

                if (oldtab != value)
                {
                    // If someone is trying to set the new active tab while inserting or before
                    // the contained container is validated (after being added) do not allow the change.
                    // The check is skipped when value is null so the tab can be deactivated.
                    //
                    if ( null != oldtab && null != value && !this.InternalValidateContainer( ) )
                        return;

                    ActiveTabChangingEventArgs e1 = new ActiveTabChangingEventArgs(value);

					this.RaiseEvent( UltraTabControlEventId.ActiveTabChanging, e1 );
					
					// Cancellation is ignored while a bound tab strip is processing
					// a position change.
					//
					bool shouldCheckForCancellation = true;

					if ( this.IsBound )
					{
						// A bound tab strip that is in a position change ignores a Cancel from
						// ActiveTabChanging, so the active tab follows the binding position.
						UltraTabStripControl ths = this as UltraTabStripControl;
						if ( null != ths && ths.InPositionChanged )
							shouldCheckForCancellation = false;
					}

					if (e1.Cancel && shouldCheckForCancellation)
						return;

                    // The field is assigned before the tab items are dirtied and before the
                    // Changed event, so handlers see the new ActiveTab.
                    this.activeTab = value;

                    // Before initialization there are no laid-out tab items to dirty or scroll.
                    // Only the field, the accessibility notice and the events apply then.
                    if (Initialized)
                    {
                        // Dirty the visible tabs so the visible indeces get reset upon
                        // scrolling of the active tab into view.
                        //
						if ( null != oldtab )
							TabManager.DirtyTabItem( oldtab, true, false, false );

                        if (this.activeTab != null)
                        {
							if ( this.activeTab.IsInView )
							{ 
								TabManager.DirtyTabItem( this.activeTab, true, false, false );
							}
                            else
                                this.activeTab.EnsureTabInView();
                        }
                    }

                    // The accessible object notification needs to be sent regardless of the
					// Initialized state.
					//
					if ( this.activeTab != null )
						this.AccessibilityNotifyClientsInternal( System.Windows.Forms.AccessibleEvents.Focus, this.ActiveTab.VisibleIndex );
					else
						this.AccessibilityNotifyClientsInternal( System.Windows.Forms.AccessibleEvents.Focus, -1 );

					// The event carries the value passed in together with the resolved old tab,
					// which may be the selected tab.
					this.RaiseEvent( UltraTabControlEventId.ActiveTabChanged, new ActiveTabChangedEventArgs( value, oldtab ) );
                }
            }
        }


        #endregion // ActiveTab

        #region ActiveTabAppearance

        /// <summary>
        /// Returns or sets the object that controls the appearance of selected tabs in a tabgroup.
        /// </summary>
        /// <remarks>
        /// <p class="body">This appearance allows you to customize the appearance of a selected tab. If a tab has it's own appearance, then the appearance attributes it shares will take precendence over the active tab appearance.</p>
        /// <p class="cap"><b>Example</b></p>
        /// <p class="body">If the SelectedTabAppearance has a ForeColor of Blue and an BackColor of Yellow, and a specific tab has it's BackColor
        /// set to Gray, that tab would display a blue foreground with a gray background, whereas unselected tabs would display a blue foreground with yellow background.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraTabControlBase_P_ActiveTabAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase ActiveTabAppearance
        {
            get
            {
                if (this.activeTabAppearanceHolder == null)
                {
                    this.activeTabAppearanceHolder = new AppearanceHolder();
                    this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // The collection is assigned on every get, so the holder always resolves against
                // the current Appearances collection.
                this.activeTabAppearanceHolder.Collection = this.Appearances;
                return this.activeTabAppearanceHolder.Appearance;
            }

            set
            {
                // The value is reassigned and a change is notified only when it differs from the
                // current one, or when no appearance is held yet.
                if (this.activeTabAppearanceHolder == null || !this.activeTabAppearanceHolder.HasAppearance || value != this.activeTabAppearanceHolder.Appearance)
                {
                    if (activeTabAppearanceHolder == null)
                    {
                        this.activeTabAppearanceHolder = new AppearanceHolder();
                        this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.activeTabAppearanceHolder.Collection = this.Appearances;
                    this.activeTabAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(UltraTabControlPropertyId.ActiveTabAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if the control has the ActiveTabAppearance property set
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasActiveTabAppearance
        {
            get
            {
                return (null != this.activeTabAppearanceHolder && this.activeTabAppearanceHolder.HasAppearance);
            }
        }
        #endregion //ActiveTabAppearance        

		#region ShouldSerializeActiveTabAppearance

		/// <summary>
		/// Returns true if ActiveTabAppearance has been set.
		/// </summary>
		protected bool ShouldSerializeActiveTabAppearance()
		{
			// An appearance that is set but holds nothing worth persisting is not serialized.
			return this.HasActiveTabAppearance && this.activeTabAppearanceHolder.ShouldSerialize();
		}
		#endregion //ShouldSerializeActiveTabAppearance
    }
}
