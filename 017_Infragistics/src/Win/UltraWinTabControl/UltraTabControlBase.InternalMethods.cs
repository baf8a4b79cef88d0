using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using Infragistics.Win.UltraWinTabs;
using System.Collections;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Contains shared functionality between UltraTabControl and UltraTabStripControl.
	/// </summary>
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, ISupportInitialize, INotificationBadgeSettingsOwner
	{
		internal void ResolveTabHeaderAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			StyleUtils.ResolveAppearance( this, this.HasTabHeaderAreaAppearance ? this.TabHeaderAreaAppearance : null, StyleUtils.GetItemAreaRole( this ), Infragistics.Win.AppStyling.RoleState.Normal, ref appearance, ref requestedProps );

			// Each default below fills a property only when it is requested and still unset, then
			// clears its request bit so later resolvers do not set it again.
			if( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
                if (this.ViewStyleResolved == ViewStyle.Office2007)
					appearance.BackColor = Office2007ColorTable.Colors.TabHeaderAreaBackColor;
				else
					appearance.BackColor = this.BackColor;
				
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				// The border default is derived from the back colour resolved above, so the back
				// colour step has to run first.
				appearance.BorderColor = DrawUtility.Dark( appearance.BackColor );
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) &&
				( requestedProps & AppearancePropFlags.BorderColor3DBase ) == AppearancePropFlags.BorderColor3DBase )
			{
				appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) && ( requestedProps & AppearancePropFlags.TextTrimming ) != 0 )
			{
				appearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}

			if( ( requestedProps & AppearancePropFlags.BackGradientAlignment ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientAlignment ) )
			{
				appearance.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
				requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
			}

			if( ( requestedProps & AppearancePropFlags.ImageBackgroundStyle ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageBackgroundStyle ) )
			{
				appearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
				requestedProps &= ~AppearancePropFlags.ImageBackgroundStyle;
			}

		}

		#region Scroll

		/// <summary>
		/// Moves the TabsCollection scrollable area in the specfied direction.
		/// </summary>
		/// <param name="scrollType">Specifies the direction to scroll.</param>
		public void Scroll( Infragistics.Win.UltraWinTabs.ScrollType scrollType )
		{
			// Scrolling needs a live handle and a finished initialization; otherwise the call does
			// nothing.
			if ( this.Initializing || this.Disposing || this.IsDisposed || ! this.IsHandleCreated )
				return;

			// The tabs scroll by one step per call.
			this.TabManager.ScrollTabs( scrollType, 1 );
						
		}

		#endregion //Scroll

		#region TabFromPoint

		/// <summary>
		/// Returns the tab at the given point if it exists
		/// </summary>
		/// <returns></returns>
		public UltraTab TabFromPoint( Point point )
		{
			
			if ( this.Initializing || this.Disposing || this.IsDisposed || ! this.IsHandleCreated )
				return null;

			if ( this.TabManager.FirstDisplayedTabItem == null )
				return null;
			
			// Child elements are verified first so hit testing uses the current tab layout.
			this.UIElement.VerifyChildElements( true );

			UIElement element = this.UIElement.ElementFromPoint( point );

			if ( element == null )
				return null;

			// The tab is found from the element's ITabItem context, searching up through parent
			// elements; other tab items give null.
			UltraTab tab = element.GetContext( typeof(ITabItem), true) as UltraTab;
			return tab;
		}

		#endregion //TabFromPoint

		#region OnBeginInit

		/// <summary>
		/// Invoked when the <see cref="BeginInit"/> method is called.  Provided for use by derived classes.
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}

		#endregion //OnBeginInit

		#region OnEndInit

		/// <summary>
		/// Invoked when the <see cref="EndInit"/> method is called.  Provided for use by derived classes.
		/// </summary>
		protected virtual void OnEndInit()
		{
		}

		#endregion // OnEndInit

		/// <summary>
		/// Creates and returns an instance of a tab page.
		/// </summary>
		/// <param name="tab">The tab to associated with the tab page.</param>
		/// <returns>An instance of the UltraTabPageControl class.</returns>
		internal UltraTabPageControl CreateTabPage( UltraTab tab )
		{
			// Pages are not created before the control is initialized; callers receive null in
			// that case.
			if ( !this.Initialized )
				return null;

			if ( this.IsDisposed || this.Disposing )
				return null;


			UltraTabPageControl tabPage = null;

			// Create the tabPage using the designer host if its available
			IDesignerHost host = this.GetService( typeof(IDesignerHost) ) as IDesignerHost;
			// When a designer host is present the page is created through it so it becomes a
			// designer component that gets serialized and undone with the form.
			if ( host != null )
			{
				if (tab == null)
					tabPage = host.CreateComponent( typeof(UltraTabSharedControlsPage) ) as UltraTabPageControl; 
				else
					tabPage = host.CreateComponent( typeof(UltraTabPageControl) ) as UltraTabPageControl;
			}
			else
			{
				if (tab == null)
					tabPage = new UltraTabSharedControlsPage() ;
				else
					tabPage = new UltraTabPageControl() ;		
			}

			// A null tab means the page is the shared controls page, which has no tab to bind to.
			if (tab != null)
				tabPage.InitializeTab( tab );

			tabPage.InitializeTabControl( this );

			// The visibility rule is applied only after delayed initialization and outside design
			// mode; during those phases pages are not hidden here.
			if ( !this.delayedInitializePending && !this.DesignMode )
			{
				// Make sure the page if hidden since it can cause
				// focus problems. The tabpage should remain invisible
				// whil the tab isn't the selected tab.
				if(tab != null && tab != this.SelectedTab )
					tabPage.Visible = false;
			}

			this.ResizeTabPage( tabPage, this.TabPageRect ); 

			return tabPage;
		}
		
		#region CreateTransaction

		/// <summary>
		/// Helper for creating DesignerTransactions.
		/// </summary>
		/// <returns></returns>
		internal DesignerTransaction CreateTransaction()
		{
			return CreateTransaction(null);
		}

		/// <summary>
		/// Overload for creating named DesignerTransactions
		/// </summary>
		/// <param name="description"></param>
		/// <returns></returns>
		internal DesignerTransaction CreateTransaction( string description )
		{
			IDesignerHost host = this.GetService( typeof(IDesignerHost) ) as IDesignerHost;
			DesignerTransaction transacton = null;

			if ( host != null )
			{
				// An empty description is treated the same as none, giving an unnamed transaction.
				if ( description != null && description.Length > 0)
					transacton = host.CreateTransaction( description );
				else
					transacton = host.CreateTransaction();

				// Flag the design environment that changes have occurred.
				if ( transacton != null )
					this.NotifyDesignEnvironmentOfChange();
			}
			return transacton;
		}

		#endregion //CreateTransaction

		/// <summary>
		/// Ensures that selected tabs are in view.
		/// </summary>
		internal void EnsureSelectedTabIsInView()
		{
			// move the selected tab into view, if the tab isn't visible
			if ( this.SelectedTab != null )
				this.SelectedTab.EnsureTabInView();
		}



		internal string GetNewTabText()
		{
			// The resource lookup is done once and cached in the field for later calls.
			if ( defaultTabText == null )
				defaultTabText = Shared.SR.GetString( "DefaultTabText" );


			int tabNo = 1;
			string tabText;

			// Numbers are tried from 1 upward until the formatted text matches no existing tab, so
			// with tabs using numbers 1 and 2 the result uses 3; the loop ends because there are
			// finitely many tabs.
			while ( true )
			{
				tabText = this.defaultTabText;
				try
				{
					tabText = string.Format( tabText, tabNo.ToString() );
				}
				catch( FormatException )
				{
					// A resource string whose format placeholders do not fit one argument makes
					// every attempt fail, so an empty text is returned rather than looping.
					return "";
				}

				bool found = false;
				foreach(UltraTab tab in this.Tabs)
				{
					if ( tab.Text == tabText )
					{
						found = true;
						break;
					}
				}

				if ( ! found )
					break;

				tabNo++;
			}

			return tabText;
		}

		/// <summary>
		/// Returns the client region that excludes any embedded controls from the paint area because
		/// we don't want to clear areas under the embedded controls - like the empty note area on top of
		/// the Note Page tab buttons or the Next/Cancel/etc buttons on the Wizard style. The caller
		/// needs to have called mainElement.DirtyChildElements( ) before calling this method.
		/// </summary>
		/// <returns>Returns null if this method doesn't support embedded controls (note pages currently) or
		/// if no embedded controls are in the area that needs to be cleared.</returns>
		internal System.Drawing.Region GetTabPageRegion( )
		{
			if ( ! this.Created || this.IsDisposed || this.Disposing || this.ClientRectangle.IsEmpty )
				return null;

			UltraTabControlStyle style = this.StyleResolved;

			switch ( style )
			{
				case UltraTabControlStyle.Wizard:
				case UltraTabControlStyle.NotePage:
				case UltraTabControlStyle.NotePageFlat:
				{
					// At run time the wizard style leaves its navigation area to child controls,
					// so only design mode needs a clipped region here.
					if ( style == UltraTabControlStyle.Wizard && ! this.DesignMode )
						return null;

					System.Drawing.Region region = null;

					// Make sure the tab page rectangle doesn't overlap the note page ear mark or text (when at edge)
					mainElement.VerifyChildElements( false );

					System.Drawing.Rectangle tabPageRect = this.TabPageRect;
					if ( tabPageRect.IsEmpty )
						return null;

					System.Drawing.Point point = tabPageRect.Location;
					// The region is applied to the tab page itself, so both the page rect and each
					// ear rect are moved into page-relative coordinates with the page's top-left
					// corner at 0, 0.
					tabPageRect.Offset( -point.X, -point.Y );

                    foreach ( UIElement ear in mainElement.ChildElements )
						if ( ear is NotePageEarMarkUIElement || ear is TabPageNumberUIElement || ear is WizardNavigationUIElement )
						{
							System.Drawing.Rectangle earRect = ear.Rect;
							earRect.Offset( - point.X, - point.Y );
							System.Drawing.Rectangle intersection = System.Drawing.Rectangle.Intersect( earRect, tabPageRect );
							if ( ! intersection.IsEmpty )
							{
								// The region is created only when something overlaps, so null
								// means the whole page is painted.
								if ( region == null )
									region = new System.Drawing.Region( tabPageRect );

								region.Exclude( intersection );
							}
						}

					return region;
				}
			}

			return null;
		}

		/// <summary>
		/// Sets the focus to this control.
		/// </summary>
		/// <returns>True if the focus is set successfully.</returns>
		internal bool InternalSetFocus( )
		{
            if( this.DesignMode )
                return true;

            try
			{
                // Controls carrying the same public key as this assembly take the TabUtilities
                // focus path; others fall back to the plain Control.Focus call.
                if ( DisposableObject.HasSamePublicKey( this.GetType() ) )
                    return TabUtilities.FocusControl( this );
                
                return this.Focus();
			}
			catch( System.Security.SecurityException )
			{
			}

			// A security exception while focusing is ignored and reported as success, so tab
			// switching is not stopped by lacking permission.
			return true;
		}

		/// <summary>
		/// Validates the contaning control.
		/// </summary>
		/// <returns>Returns true if the container does not exist or if the container was successfully validated.</returns>
		internal bool InternalValidateContainer( )
		{
			if ( this.Initialized && this.IsHandleCreated && !this.Disposing &&
			!this.IsDisposed && !this.DesignMode && this.CausesValidation)
			{
				// Validate the containing control whenever the tab is changing.
				//
				try
				{
					ContainerControl container = this.GetContainerControl( ) as ContainerControl;
					if ( container != null && ! container.Validate( ) )
					{
						// After a failed validation the cancelled state is reset so the next tab
						// change validates again instead of staying blocked.
						this.ResetValidationCancelled( );
						return false;
					}
				}
				catch( System.Security.SecurityException )
				{
				}
			}

			// Validation is skipped, and true returned, while not initialized, without a handle,
			// disposing, in design mode or when CausesValidation is false.
			return true;
		}

		/// <summary>
		/// Invalidates the active tab item
		/// </summary>
		internal void InvalidateActiveTab()
		{
			UltraTab activeTab = this.ActiveTab;

			if ( activeTab != null )
				this.TabManager.InvalidateTabItem( activeTab );
		}

        /// <summary>
        /// Called when the AppStyling properties changed.
        /// </summary>
        internal void OnAppStyleChanged()
        {
            if (this.Disposing || this.IsDisposed)
                return;

            this.SyncBackColor();

            if (this.TabManager != null)
            {
                this.TabManager.Dirty(true, false, true);

                this.TabManager.DirtyFont();
            }
            if (this.mainElement != null)
                this.mainElement.DirtyChildElements();

            // Old regions are cleared only after initialization, since the style change may remove
            // the need for a clipped region.
            this.PositionTabPages( false, this.Initialized );

            // Before the first paint nothing is on screen yet, so the page invalidation is
            // skipped.
            if (!this.firstDraw)
            {
				UltraTab selectedTab = this.SelectedTab;

				if ( selectedTab != null && selectedTab.TabPage != null )
					selectedTab.TabPage.Invalidate( );
				else if ( this.sharedControlsPage != null )
					this.sharedControlsPage.Invalidate( );
            }
        }

		/// <summary>
		/// Handles notification of the creation of the first tab page
		/// </summary>
		internal void OnFirstCreated()
		{
			UltraTabPageControl tabPage = this.SharedControlsPage;

			// if this is a control without pages, initialize that as well
			if ( tabPage != null )
			{
				// A control whose shared controls page exists ends its initializing state when the
				// first page is created.
				this.initializing = false;
			}
		}

		/// <summary>
		/// Called when any of the layout or appearance properties has changed
		/// </summary>
		internal void OnPropertiesChanged()
		{
			// in design mode, let the designer know about the changes - so it can set the dirty
			// flag correctly, which in turn allows ctrl-Z undoing
			this.NotifyDesignEnvironmentOfChange();
		}

		/// <summary>
		/// Positions all tabpages
		/// </summary>
		internal void PositionTabPages( )
		{
			this.PositionTabPages(true, false);
		}

		internal void PositionTabPages( bool sharedAndSelectedTabsOnly )
		{
			this.PositionTabPages( sharedAndSelectedTabsOnly, false );
		}

		internal void PositionTabPages( bool sharedAndSelectedTabsOnly, bool clearOldRegions )
		{
			// We don't want to reposition the tabs until we're done, since we may
			// end up either drawing the tab before its updated or the tab page will
			// get redrawn multiple times.
			if (this.IsUpdating || this.initializing || this.delayedInitializePending )
				return;

			System.Drawing.Rectangle bounds = this.TabPageRect;

			System.Drawing.Region region = GetTabPageRegion( );

			if ( this.sharedControlsPage != null )
			{
				this.ResizeTabPage( this.sharedControlsPage, bounds );

				// A null region is applied only when old regions are to be cleared; otherwise a
				// region set earlier stays on the page.
				if ( (region != null) || clearOldRegions )
					this.sharedControlsPage.SetRegion(region);
			}

			if ( this is UltraTabControl )
			{
				UltraTab selectedTab = this.SelectedTab;

				if ( sharedAndSelectedTabsOnly )
				{
					if ( selectedTab != null && selectedTab.TabPage != null && selectedTab.TabPage != this.sharedControlsPage )
					{
						this.ResizeTabPage( selectedTab.TabPage, bounds );

						if ( (region != null) || clearOldRegions )
							selectedTab.TabPage.SetRegion(region );
					}
					// With only the shared and selected pages requested, the other tab pages keep
					// their old bounds and regions.
					return;
				}

				foreach( UltraTab tab in this.Tabs )
				{
					this.ResizeTabPage( tab.TabPage, bounds );

					// Only the selected page gets the clipped region; other pages get their region
					// cleared only when clearing is asked for and there is no region.
					if ( selectedTab == tab && selectedTab.TabPage != null && selectedTab.TabPage != this.sharedControlsPage )
						tab.TabPage.SetRegion( region );
					else if ( clearOldRegions && region == null )
						tab.TabPage.SetRegion( null );
				}
			}
		}

		/// <summary>
		/// Reparents any shared controls - moves them from the stackpanel over
		/// to the currently selected tab page
		/// </summary>
		internal void ReparentSharedControls( )
		{
			this.ReparentSharedControlsToTab( this.SelectedTab );
		}

		internal void ReparentSharedControlsToTab( UltraTab tab )
		{
			this.ReparentSharedControlsToTab( tab, null );
		}

		internal void ReparentSharedControlsToTab( UltraTab tab, UltraTab prevTab )
		{
			if ( this.sharedControls != null && this.sharedControls.Count > 0 )
			{
				try
				{
                    // Refresh the z-order first since it is used to figure out the tab order
                    // of the controls being reparented.
                    this.sharedControls.RefreshZorder();
					
					// get the tabpage being switched
					UltraTabPageControl tabPage = null;

					if ( tab != null )
						tabPage = tab.TabPage;

					// We need to save off the AcceptButton/CancelButton so 
					// they don't get reset when we remove controls that are the button.
					IButtonControl acceptButton = null;
					IButtonControl cancelButton = null;
					Form owningForm = null;

					try
					{
						owningForm = this.FindForm();
						if ( owningForm != null )
						{
							acceptButton = owningForm.AcceptButton;
							cancelButton = owningForm.CancelButton;
						}
					}
					catch ( System.Security.SecurityException )
					{
					}

					// Every shared control is first gathered onto the shared controls page, then
					// moved on to the target tab page, so a control leaves the previous tab page
					// even when no new tab is given.
					System.Windows.Forms.Control.ControlCollection sharedControlsCollection = this.SharedControlsPage.Controls;

					// get the offset for the previous tabpage if any
					Point prevTabPageOffset = prevTab != null && prevTab.HasTabPage ? prevTab.TabPage.AutoScrollPosition : Point.Empty;

					foreach( System.Windows.Forms.Control ctrl in this.sharedControls )
					{
                        // The field names the control being moved for the length of the move, so
                        // code run by the parent change can tell a reparent from a real add or
                        // remove; the finally block clears it if an add throws.
                        this.sharedControlBeingReparented = ctrl;

						if ( !sharedControlsCollection.Contains( ctrl ) )
						{
							// if there was an offset on the prev tabpage, 
							// apply the offset to the control, as its being
							// reparented
							if ( !prevTabPageOffset.IsEmpty )
							{
								Point location = ctrl.Location;
								location.Offset( -prevTabPageOffset.X, -prevTabPageOffset.Y );
								ctrl.Location = location;
							}

							sharedControlsCollection.Add( ctrl );
						}

                        this.sharedControlBeingReparented = null;
					}

					// Reset the order of the controls in the shared controls page so
					// that they are in the same z-order as they appear in the collection.
					//
					ArrayList controlList = this.sharedControls.CloneList( );
					if ( controlList != null )
					{
                        int removedCount = 0;

                        // Run through each control in the collection. When you run through the sharedControls collection, provided 
                        // by SharedControlsCollection, they are reversed - so we go forward.
                        for (int index = 0; index < controlList.Count; index++)
                        {
                            Control ctrl = controlList[index] as Control;

                            // If the control isn't there, increment the removed count so we know to decrement the next indexes we're setting.
                            int controlIndex = sharedControlsCollection.IndexOf( ctrl );
                            if (controlIndex < 0)
                            {
                                removedCount++;
                                continue;
                            }

                            if ( controlIndex != index )
                                sharedControlsCollection.SetChildIndex( ctrl, Math.Max( 0, index - removedCount ) );                        
                        }
					}

					if ( tabPage != null && tab != null)
					{
						// get the offset for the new tabpage to apply to the
						// reparented control
						Point newTabPageOffset = tabPage.AutoScrollPosition;

						foreach(Control ctrl in this.sharedControls)
						{
                            this.sharedControlBeingReparented = ctrl;

							// A tab can exclude some shared controls; those stay on the shared
							// controls page instead of moving to the tab page.
							if ( !tab.HasExcludedSharedControls || !tab.ExcludedSharedControls.Contains( ctrl ) )
							{
                                if (!tabPage.Controls.Contains(ctrl))
							    {
							        Point location = ctrl.Location;
							        // The new page's AutoScrollPosition is added so the control
							        // keeps the same place relative to the scrolled page content;
							        // this undoes the offset removed when the control left the
							        // previous page.
							        location.Offset( newTabPageOffset );
							        ctrl.Location  = location;

                                    // The flag is set before the add so that whatever reacts to
                                    // the control arriving already sees the page marked as holding
                                    // reparented shared controls.
                                    tabPage.HasReparentedSharedControls = true;
							        tabPage.Controls.Add( ctrl );
                                }
							}

							this.sharedControlBeingReparented = null;
						}
					}
					
					// Removing a form's accept or cancel button from its parent can clear that
					// form property; the saved buttons are put back only if the form now has none,
					// so a button the form set during the move is kept.
					if ( owningForm != null)
					{
						try
						{
							if ( acceptButton != null && owningForm.AcceptButton == null)
								owningForm.AcceptButton = acceptButton;
							if ( cancelButton != null && owningForm.CancelButton == null)
								owningForm.CancelButton = cancelButton;
						}
						catch
						{
						}
					}

				}
				finally
				{
					this.sharedControlBeingReparented = null;
				}
			}
		}


		internal void ResolveDefaultStateAppearance( TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Selected and HotTracked
			if ( ( state & ( TabState.SelectedTab | TabState.HotTracked ) ) == ( TabState.SelectedTab | TabState.HotTracked ) )
			{
				switch ( this.StyleResolved )
				{
					// Wizard and note page styles ignore hot-track appearances.
					case UltraTabControlStyle.Wizard :
					case UltraTabControlStyle.NotePage :
					case UltraTabControlStyle.NotePageFlat :
						break;
					default :
					{
						StyleUtils.ResolveAppearance( this, this.HasHotTrackSelectedAppearance ? this.HotTrackSelectedAppearance : null,
							StyleUtils.GetTabItemRole( this ), Infragistics.Win.AppStyling.RoleState.HotTrackSelected, ref appearance, ref requestedProps );
						break;
					}
				}
			}

			if ( ( state & TabState.HotTracked ) == TabState.HotTracked )
			{
				switch ( this.StyleResolved )
				{
					case UltraTabControlStyle.Wizard :
					case UltraTabControlStyle.NotePage :
					case UltraTabControlStyle.NotePageFlat :
						break;
					default :
					{
						StyleUtils.ResolveAppearance( this, this.HasHotTrackAppearance ? this.HotTrackAppearance : null,
							StyleUtils.GetTabItemRole( this ), Infragistics.Win.AppStyling.RoleState.HotTrack, ref appearance, ref requestedProps );
						break;
					}
				}
			}

			if ( ( state & TabState.Active ) == TabState.Active )
				StyleUtils.ResolveAppearance( this, this.HasActiveTabAppearance ? this.ActiveTabAppearance : null, StyleUtils.GetTabItemRole( this ), Infragistics.Win.AppStyling.RoleState.Active, ref appearance, ref requestedProps );

			if ( ( state & TabState.SelectedTab ) == TabState.SelectedTab )
				StyleUtils.ResolveAppearance( this, this.HasSelectedTabAppearance ? this.SelectedTabAppearance : null, StyleUtils.GetTabItemRole( this ), Infragistics.Win.AppStyling.RoleState.Selected, ref appearance, ref requestedProps );

			this.ResolveMainAppearanceHelper( ref appearance, ref requestedProps, true );

            // call the default logic
			if ( requestedProps != AppearancePropFlags.None )
                this.ResolveDefaultTabAppearance(null, state, ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Resolves the UltraTab's appearance for the specified UltraTab
		/// </summary>
		internal void ResolveMainAppearanceHelper(ref AppearanceData appData, ref AppearancePropFlags flags, bool isTabItem)
		{
			// Pass in any Tab-related roles
			if ( isTabItem )
			StyleUtils.ResolveAppearance(this, null, StyleUtils.GetTabItemRole( this ), Infragistics.Win.AppStyling.RoleState.Normal, ref appData, ref flags);

			StyleUtils.ResolveAppearance(this, this.HasAppearance ? this.Appearance : null, StyleUtils.GetMainRoleEnum( this ), Infragistics.Win.AppStyling.RoleState.Normal, ref appData, ref flags);
		}

		/// <summary>
		/// Called to Resolve the default tab appearance.
		/// </summary>
		/// <param name="appearance">the appearance data for the current tab</param>
		/// <param name="requestedProps">A combination of requested AppearanceProps</param>
		internal void ResolveDefaultTabAppearance( UltraTab tab, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveDefaultTabAppearance( tab, ref appearance, ref requestedProps, false );
		}

        /// <summary>
        /// Called to Resolve the default tab appearance.
        /// </summary>
        /// <param name="appearance">the appearance data for the current tab</param>
        /// <param name="requestedProps">A combination of requested AppearanceProps</param>
        internal void ResolveDefaultTabAppearance( UltraTab tab, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolvingPageArea )
        {
            // A null tab resolves as state 0, meaning no selected, active or hot-tracked bits.
            TabState state = null == tab ? 0 : this.TabProvider.GetTabItemState( tab );
            this.ResolveDefaultTabAppearance( tab, state, ref appearance, ref requestedProps, resolvingPageArea );
        }

        internal void ResolveDefaultTabAppearance( UltraTab tab, TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            this.ResolveDefaultTabAppearance(tab, state, ref appearance, ref requestedProps, false);
        }
        internal void ResolveDefaultTabAppearance(UltraTab tab, TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolvingPageArea)
		{
            // When resolving the page area the tab item role is left out, so only the main
            // appearance and role apply.
            this.ResolveMainAppearanceHelper(ref appearance, ref requestedProps, !resolvingPageArea);

			if ( this.ViewStyleResolved == ViewStyle.Office2003
				|| this.ViewStyleResolved == ViewStyle.VisualStudio2005 )
			{
				// AdjustAppearancePropertiesForTabOrientation handles the gradients for us
				this.AdjustAppearancePropertiesForTabOrientation(
					MSColors.ToolbarGradientLight,
					MSColors.ToolbarGradientDark,
					ref appearance, ref requestedProps );

				// Make sure the border color is set (the tab control had certain 
				// styles use their default borders in a flat appearance
				if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appearance.BorderColor = MSColors.ToolBorder;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ( ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) == AppearancePropFlags.ThemedElementAlpha &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
				{
					appearance.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
                    requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
				}

				if ( this.ViewStyleResolved == Win.UltraWinTabControl.ViewStyle.VisualStudio2005 )
				{
					// Set back color if BackColor is being requested
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
						&& this.StyleResolved == UltraTabControlStyle.VisualStudio2005 
						)
					{
						appearance.BackColor = System.Drawing.SystemColors.Control;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					// In VS2005 style, the active tab have a gradient background while the rest of
					// the tabs don't. So set the BackGradientAlignment appropriately.
					// 
					if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientAlignment ) &&
						! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientAlignment ) )
					{
						bool selected = null != tab && tab.Selected;
						appearance.BackGradientAlignment = selected 
							? Infragistics.Win.GradientAlignment.Container
							: Infragistics.Win.GradientAlignment.Default;
						requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
					}
					
					// Have the tabs use bold font when they are selected.
					// 
                    if ((requestedProps & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
					{
						// Bold is set for selected tabs except in the VisualStudio2005 tab style,
						// where it is always false.
						appearance.FontData.Bold = 0 != ( state & TabState.SelectedTab )
						    && StyleResolved != UltraTabControlStyle.VisualStudio2005
							? DefaultableBoolean.True
							: DefaultableBoolean.False;

                        requestedProps &= ~AppearancePropFlags.FontBold;
					}

					if ( ( requestedProps & AppearancePropFlags.FontData ) == AppearancePropFlags.FontData &&
						! appearance.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
					{
						appearance.FontData.Name = "Tahoma";
						requestedProps &= ~AppearancePropFlags.FontData;
					}
				}
			}
			else if( this.ViewStyleResolved == ViewStyle.Office2007)
			{
				// A tab that is active and not selected is in a contextual tab group,
				// so it gets the group's gradient colors.
				if (this.StyleResolved == UltraTabControlStyle.Office2007Ribbon && tab != null && tab.Active && !tab.Selected && !resolvingPageArea)
				{
					Color firstColor = DrawUtility.Light(Office2007ColorTable.Colors.ContextualTabGroupBackColorFirstDefault);
					// The last colour is two thirds of the way from the first colour to white on
					// each channel, with alpha kept; a channel of 90 gives (90 + 255 + 255) / 3 =
					// 200.
					Color lastColor = Color.FromArgb(firstColor.A, (firstColor.R + 255 + 255) / 3, (firstColor.G + 255 + 255) / 3, (firstColor.B + 255 + 255) / 3);
					this.AdjustAppearancePropertiesForTabOrientation( firstColor, lastColor, ref appearance,
                        ref requestedProps );
				}
				else if ( tab == null || (this.StyleResolved == UltraTabControlStyle.Office2007Ribbon && tab.Selected) || this.StyleResolved != UltraTabControlStyle.Office2007Ribbon)
				{
					this.AdjustAppearancePropertiesForTabOrientation( Office2007ColorTable.Colors.TabSelectedGradientLight,
					Office2007ColorTable.Colors.TabSelectedGradientDark, ref appearance,
					ref requestedProps );
				}

				// Unless the user has explicitely set the BackColor, we don't
				// want to be painting a solid background.
				//
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

                if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					if ( ( state & TabState.Active ) != 0 && tab != null && !tab.Selected)
						appearance.BorderColor = DrawUtility.LightLight(Office2007ColorTable.Colors.ContextualTabGroupBackColorFirstDefault);
					else if ((state & TabState.SelectedTab) == 0 &&
						    (state & TabState.HotTracked) != 0)
                        appearance.BorderColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBorderColor;
					else
						appearance.BorderColor = Office2007ColorTable.Colors.TabBorderColor;

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ( (requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2 &&
					    !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2) &&
					    (state & TabState.SelectedTab) != 0)
                {
                    appearance.BorderColor2 = Office2007ColorTable.Colors.TabSelectedInnerBorderColor;

					requestedProps &= ~AppearancePropFlags.BorderColor2;
                }
				if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					// The state lookup here runs even when the tab is null, before the null check
					// on the next line.
					bool contextualTabGroup = ( ( this.TabProvider.GetTabItemState( tab ) & TabState.Active ) != 0 );
                    if ( ( tab != null && ( tab.Selected || contextualTabGroup ) ) || StyleResolved != UltraTabControlStyle.Office2007Ribbon)					
                        appearance.ForeColor = Office2007ColorTable.Colors.TabSelectedForeColor;
					else
						appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;

					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			else
			{
				if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = this.BackColor;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				// In the VisualStudio2005 style tabs other than the selected one get a darker
				// system text colour.
				if ( null != this.tabManager && tab != this.tabManager.SelectedTabItem
					&& this.StyleResolved == UltraTabControlStyle.VisualStudio2005 )
					appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
				else
					appearance.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) ) 
			{
				appearance.BorderColor = DrawUtility.Dark( appearance.BackColor );
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) &&
				( requestedProps & AppearancePropFlags.BorderColor3DBase ) == AppearancePropFlags.BorderColor3DBase )
			{
				// If the backcolor is transparent do not use it as the bordercolor3dbase as it
				// will fail the assert in DrawUtility.Light/Dark methods.
				// 
				if ( appearance.BackColor.A == 0 )
					appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;
				else
					appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) && ( requestedProps & AppearancePropFlags.TextTrimming ) != 0 )
			{
				appearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageBackgroundStyle ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageBackgroundStyle ) )
			{
				appearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
				requestedProps &= ~AppearancePropFlags.ImageBackgroundStyle;
			}

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

            if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
            {
                appearance.ImageHAlign = Infragistics.Win.HAlign.Left;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			
			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		#region ResizeTabPage

		/// <summary>
		/// Sets the position and size of a tabpage
		/// </summary>
		/// <param name="tabPage">The tab page to resize.</param>
		/// <param name="tabPageRect">The rect used to size the tabage.</param>
		internal void ResizeTabPage( UltraTabPageControl tabPage, Rectangle tabPageRect )
		{
			// in case this is called during an intervening bit of code...
			if(this.IsUpdating)
				return;

			if ( tabPage == null )
				return;

			if ( tabPage.TabControl != this )
				return;

			if ( !( this is UltraTabStripControl ) && this.DesignMode && tabPage.Tab != this.SelectedTab )
			{
				// Move the unselected tab page out of view at design time.
				tabPageRect.X = Math.Min(-10000, -tabPageRect.Width);
                tabPageRect.Y = Math.Min(-10000, -tabPageRect.Height);
			}


            // Bounds are set and the resized event raised only when they really change, so
            // repeated layout passes do not raise the event again.
            if (tabPage.Bounds != tabPageRect)
            {
                tabPage.Bounds = tabPageRect;

                // Only fire off this event when not in design mode.
                //
                if (!this.DesignMode)
                    this.RaiseEvent(UltraTabControlEventId.TabPageResized, new Win.UltraWinTabControl.TabPageResizedEventArgs(tabPage));
            }
        }
		#endregion //ResizeTabPage

		#region SetSelectedTab

		/// <summary>
		/// Called to change the selected tab
		/// </summary>
		/// <param name="tab"></param>
		internal void SetSelectedTab( UltraTab tab ) 
		{
			// this is set to true internally while the Tab property is being changed. 
			// While its true nothing should happen
			if ( this.ConvertingInboxTab )
				return;

			// A tab that is not visible cannot be selected, so selecting it selects no tab at all.
			if ( tab != null && !tab.VisibleResolved )
				tab = null;

			if ( tab != null && tab.TabControl != this )
				return;

			// just return if the tab is the same
			if ( this.SelectedTab == tab )
				return;

			// During initialization the choice is only recorded; the tab manager is not touched
			// until initialization finishes.
			if ( initializing || this.delayedInitializePending )
			{
				this.persistedSelectedTab = tab;
				this.activeTab = tab;
				return;
			}

			this.TabManager.SelectedTabItem = tab;

		}
		#endregion //SetSelectedTab
    }
}
