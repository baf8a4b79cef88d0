/*
 * Supplies the private and internal helpers behind the tab control base: designer hooks that react
 * to tab page controls being removed, a one-time delayed initialization that applies a persisted
 * selected tab, translation of orientation-relative keyboard navigation into concrete activate or
 * select actions, layout of the tab page rectangle, and saving and loading of the tabs' visible
 * order. The hookedIntoComponentChangeService flag pairs HookComponentChangeService with
 * UnhookComponentChangeService. delayedInitializePending and persistedSelectedTab tie
 * PerformDelayedInitialize to GetSelectedTab, which reports the persisted tab until initialization
 * finishes. Load accepts only a graph shaped like the one CreateObjectStreamer builds for Save,
 * written with the same xml flag.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Notifications;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The base class for the UltraTabbedMdiManager and the UltraTabControl controls.
	/// </summary>
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, ISupportInitialize, INotificationBadgeSettingsOwner
	{
		#region Private/Internal Methods

		#region HookComponentChangeService

		/// <summary>
		/// Subscribes to designer removal events at most once. The flag is set only when the
		/// service is found, so a call made before the control is sited can be repeated later.
		/// OnComponentRemoving undoes this when the tab control itself is removed.
		/// </summary>
		private void HookComponentChangeService()
		{
			if ( this.hookedIntoComponentChangeService )
				return;

			IComponentChangeService componentChangeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			if ( null != componentChangeService )
			{
				this.hookedIntoComponentChangeService = true;

				componentChangeService.ComponentRemoving += new ComponentEventHandler( this.OnComponentRemoving );
				componentChangeService.ComponentRemoved += new ComponentEventHandler( this.OnComponentRemoved );
			}
		}

		#endregion HookComponentChangeService

		#region InternalFontChanged
		/// <summary>
		/// Marks the tab manager's font metrics dirty before repositioning, so the pages are laid
		/// out against recomputed header sizes.
		/// </summary>
		private void InternalFontChanged()
		{
			if ( null != this.tabManager )
				this.tabManager.DirtyFont();

			this.PositionTabPages( false );
		}
		#endregion //InternalFontChanged

		#region OnComponentRemoved

		/// <summary>
		/// Runs after a page control has been deleted in the designer. It acts only for a live page
		/// of this control that still has a tab, and removes that tab so no tab is left pointing at
		/// a deleted page.
		/// </summary>
		private void OnComponentRemoved(object sender, ComponentEventArgs e)
		{
			// First make sure we're not getting disposed & check the Initializing flag.
			//
			if ( this.Disposing || this.IsDisposed || this.Initializing )
				return;

			UltraTabPageControl ultraTabPageControl = e.Component as UltraTabPageControl;
			if ( null != ultraTabPageControl &&
				ultraTabPageControl.TabControl == this && 			
				ultraTabPageControl.Tab != null &&
				!ultraTabPageControl.Disposing && 
				!ultraTabPageControl.IsDisposed )
			{
				this.Tabs.Remove( ultraTabPageControl.Tab );

				// The designer selection is reset through BeginInvoke, so it runs from the message
				// loop after the removal completes, not inside the event.
				this.BeginInvoke( new MethodInvoker( this.SelectTabPageAtDesignTime ) );
			}
		}

		#endregion OnComponentRemoved

		#region OnComponentRemoving

		/// <summary>
		/// Invoked in the designer when a component is being removed.
		/// </summary>
		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			// When this control is the one being removed, it detaches its own handlers and does
			// nothing else.
			if ( e.Component == this )
			{
				this.UnhookComponentChangeService();
				return;
			}

			// First make sure we're not getting disposed & check the Initializing flag.
			//
			if ( this.Disposing || this.IsDisposed || this.Initializing )
				return;

			UltraTabPageControl ultraTabPageControl = e.Component as UltraTabPageControl;
			// Removing the shared controls page is refused by throwing, which aborts the designer
			// removal, unless an undo is replaying it. For ordinary pages that have a tab, the
			// designer is only told that a change is coming.
			if ( null != ultraTabPageControl &&
				ultraTabPageControl.TabControl == this && 			
				!ultraTabPageControl.Disposing && 
				!ultraTabPageControl.IsDisposed )
			{
				// disallow removal 
				//
				if ( e.Component is UltraTabSharedControlsPage && !this.IsUndoInProgress() )
					throw new ArgumentException( SR.GetString( "LE_V2_Exception_10" ) );

				if ( null != ultraTabPageControl.Tab )
					base.NotifyDesignEnvironmentOfChange();
			}
		}

		#endregion OnComponentRemoving

		#region OnTabControlAddedAfterLoad

		/// <summary>
		/// Invoked after the control has loaded and we are in the DesignMode.
		/// </summary>
		private void OnTabControlAddedAfterLoad()
		{
			// If we are in design mode, hook into the IComponentChangeService so we can try
			// and detect when one of our tab page controls is being deleted off-the-grid without
			// actually deleting the tab control from the form (because the subtle change of 
			// updating the form designer source won't trigger a component change in vs because
			// it treats this special case).
			//
			if ( this.DesignMode )
				this.HookComponentChangeService();
		}

		#endregion OnTabControlAddedAfterLoad

		#region PerformDelayedInitialize

		/// <summary>
		/// Applies startup state once, after loading. In the designer, tab controls other than the
		/// tab strip reposition their pages. At run time they hide the shared page and show only
		/// the page of the persisted selected tab. For example, with three tabs and the second one
		/// persisted, only the second page ends up visible. The persisted tab is then selected, and
		/// the first tab is used when nothing is selected.
		/// </summary>
		private void PerformDelayedInitialize()
		{
			if ( false == this.delayedInitializePending )
				return;

			// Cleared before any work, so a call that re-enters from a property setter below
			// returns at once and does not repeat the initialization.
			this.delayedInitializePending = false;

			if ( !( this is UltraTabStripControl) )
			{
				if ( this.DesignMode )
				{
					this.PositionTabPages( false );
				}
				else
				{
					this.SharedControlsPage.Visible = false;

					if ( this.Tabs.Count > 0 )
					{
						UltraTab selectedTab = this.persistedSelectedTab;

						foreach ( UltraTab newTab in this.Tabs )
							newTab.TabPage.Visible = ( selectedTab == newTab );
					}
				}
			}

			// Selection goes through the tab manager directly. GetSelectedTab still returns
			// persistedSelectedTab while initialization is pending, so that property cannot be
			// used for this step.
			if ( this.persistedSelectedTab != null )
				this.TabManager.SelectedTabItem = this.persistedSelectedTab;

			// Covers both a null persisted tab and one the manager did not keep, so a control with
			// tabs does not start with nothing selected.
			if ( this.SelectedTab == null )
				this.PerformAction( UltraTabControlAction.SelectFirstTab );

			// Cleared only after use, because GetSelectedTab stops returning it once
			// delayedInitializePending is false.
			this.persistedSelectedTab = null;

			this.delayedInitializePerformed = true;
		}

		#endregion PerformDelayedInitialize

		#region ResetValidationCancelled
		
		/// <summary>
		/// Resets the ValidationCancelled property to false.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method takes advantage of reflection in order to try access the protected ValidationCancelled 
		/// property of the System.Windows.Forms.ContainerControl class. If that technique fails, this method sets a static 
		/// boolean flag in the class to prevent any further attempts for this app domain using the same technique.</p>
		/// </remarks>
		[SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase", Justification = "Security audited")]
		internal void ResetValidationCancelled()
		{
			// Does nothing on runtimes whose major version is below 2.
			if (Environment.Version.Major < 2)
				return;

			// help perf
			if ( false == canAccessValidationCancelled )
				return;

			try 
			{
				BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic;
				// If the lookup finds no such property, pi is null and SetValue throws. The catch
				// below then disables every later attempt, in the same way as a reflection or
				// security failure.
				PropertyInfo pi = typeof( Control ).GetProperty( "ValidationCancelled", bindingFlags );
				
				pi.SetValue( this, false, bindingFlags, null, null, null );
			}
			catch
			{

				canAccessValidationCancelled = false;
			}
		}
		#endregion ResetValidationCancelled
		
		#region SelectTabPageAtDesignTime
		
		/// <summary>
		/// At design time, makes the page of the selected tab the designer's selected component, or
		/// the shared controls page when no tab is selected. Tab strips have no pages and are
		/// skipped.
		/// </summary>
		private void SelectTabPageAtDesignTime()
		{
			// Return out if we are not in the designer, or the tab control is a tab strip.
			if ( !this.DesignMode || 
				 this is UltraTabStripControl )
				return;

			ISelectionService selectionService = this.GetService( typeof( ISelectionService ) ) as ISelectionService;
			if ( null != selectionService )
			{
				ICollection selection = selectionService.GetSelectedComponents();

				UltraTabPageControl tabPageControl = null;

				UltraTab selectedTab = this.SelectedTab;
				if ( null != selectedTab )
					tabPageControl = selectedTab.TabPage;
				else
					tabPageControl = this.SharedControlsPage;

				if ( null == tabPageControl )
					return;

				// The early return happens only when that page is the single selected component.
				// With several components selected, the selection is replaced even if the page is
				// among them.
				if ( 1 == selection.Count )
				{
					// Do nothing if the tab page control of the selected tab is already selected.
					//
					foreach ( Component selectedControl in selection )
					{
						if ( selectedControl == tabPageControl )
							return;
					}
				}

				ArrayList list = new ArrayList( 1 );
				list.Add( tabPageControl );

				selectionService.SetSelectedComponents( list, SelectionTypes.Replace );
			}
		}

		#endregion SelectTabPageAtDesignTime

		#region SetRedraw

		/// <summary>
		/// Turns window redraw on or off with WM_SETREDRAW. Nothing is sent if either handle is
		/// missing, either control is disposing, this control is not initialized, or it is hidden
		/// at run time.
		/// </summary>
		private void SetRedraw( bool setRedrawOn, System.Windows.Forms.Control control)
		{
			try
			{
				if (control.Disposing || control.IsDisposed ||
					!control.IsHandleCreated || this.Disposing || this.IsDisposed ||
					!this.Initialized || !this.IsHandleCreated )
					return;

				if(!this.Visible && !this.DesignMode)
					return;

				SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				// Unmanaged code permission is asserted only when Utilities allows asserting. A
				// SecurityException from the send is swallowed, which leaves the redraw state
				// unchanged.
				if(Utilities.CanAssert)
					perm.Assert();

				NativeWindowMethods.SendMessageApi(control.Handle, NativeWindowMethods.WM_SETREDRAW, setRedrawOn ? NativeWindowMethods.TRUE : NativeWindowMethods.FALSE, IntPtr.Zero);

				// Turning redraw back on invalidates the control and its children, so anything
				// changed while painting was off gets repainted.
				if(setRedrawOn && control.Visible)
					control.Invalidate(true);
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		#endregion //SetRedraw

		#region TranslateNavigationAction

		/// <summary>
		/// Translates a navigation action in three stages. It maps the Navigate action to an
		/// Activate action based on tabOrientation, reverses the direction for Up, Right and
		/// PageUp, and converts activation into selection when the resolved navigation style is
		/// AutoSelect. Actions that are not Navigate actions return unchanged from the default
		/// case. Example with tabs at BottomLeft: NavigateUp maps to ActivateTabNextRow, is flipped
		/// to ActivateTabPreviousRow, and becomes SelectTabPreviousRow under AutoSelect.
		/// </summary>
		private UltraTabControlAction TranslateNavigationAction( UltraTabControlAction actionCode )
		{
			bool flipNavigationDirection = false;

			switch ( actionCode )
			{
				case UltraTabControlAction.NavigateNextTab:

					actionCode = UltraTabControlAction.ActivateNextTab;
					break;

				case UltraTabControlAction.NavigatePreviousTab:
					
					actionCode = UltraTabControlAction.ActivatePreviousTab;
					break;

				case UltraTabControlAction.NavigateNextRow:

					actionCode = UltraTabControlAction.ActivateTabNextRow;
					break;

				case UltraTabControlAction.NavigatePreviousRow:

					actionCode = UltraTabControlAction.ActivateTabPreviousRow;
					break;

				case UltraTabControlAction.NavigateToFirstTab:
					
					actionCode = UltraTabControlAction.ActivateFirstTab;
					break;

				case UltraTabControlAction.NavigateToLastTab:

					actionCode = UltraTabControlAction.ActivateLastTab;
					break;

				// The orientation mapping below is written for Down, and Up gets the reverse
				// through the flip. With tabs on top (the default branch), Down gives
				// ActivateTabPreviousRow.
				case UltraTabControlAction.NavigateUp:
				case UltraTabControlAction.NavigateDown:

					flipNavigationDirection =
						actionCode == UltraTabControlAction.NavigateUp;

					switch ( this.tabOrientation )
					{
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:

							actionCode = UltraTabControlAction.ActivateTabNextRow;
							break;

						case TabOrientation.LeftTop:
						case TabOrientation.RightTop:

							actionCode = UltraTabControlAction.ActivateNextTab;
							break;

						case TabOrientation.LeftBottom:
						case TabOrientation.RightBottom:

							actionCode = UltraTabControlAction.ActivatePreviousTab;
							break;

						default:

							actionCode = UltraTabControlAction.ActivateTabPreviousRow;
							break;
					}

					break;

				// The mapping below is written for Left, and Right is flipped. With TopLeft (the
				// default branch), Left gives ActivatePreviousTab and Right gives ActivateNextTab.
				// TopRight reverses both, because its tabs run from the right.
				case UltraTabControlAction.NavigateRight:
				case UltraTabControlAction.NavigateLeft:

					flipNavigationDirection =
						actionCode == UltraTabControlAction.NavigateRight;

					switch ( this.tabOrientation )
					{
						case TabOrientation.TopRight:
						case TabOrientation.BottomRight:

							actionCode = UltraTabControlAction.ActivateNextTab;
							break;

						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:

							actionCode = UltraTabControlAction.ActivateTabNextRow;
							break;

						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:

							actionCode = UltraTabControlAction.ActivateTabPreviousRow;
							break;

						default:

							actionCode = UltraTabControlAction.ActivatePreviousTab;
							break;
					}

					break;

				// The mapping is written for PageDown, and PageUp is flipped. Multi-row and
				// single-row layouts use different orientation sets, because paging moves between
				// rows in one and along the tabs in the other.
				case UltraTabControlAction.NavigatePageUp:
				case UltraTabControlAction.NavigatePageDown:

					flipNavigationDirection =
						actionCode == UltraTabControlAction.NavigatePageUp;

					if ( this.IsMultiRow )
					{
						switch ( this.tabOrientation )
						{
							case TabOrientation.BottomLeft:
							case TabOrientation.BottomRight:
							case TabOrientation.RightTop:
							case TabOrientation.RightBottom:

								actionCode = UltraTabControlAction.ActivateTabNextPage;
								break;

							default:

								actionCode = UltraTabControlAction.ActivateTabPreviousPage;
								break;
						}
					}
					else
					{
						switch ( this.tabOrientation )
						{
							case TabOrientation.TopRight:
							case TabOrientation.BottomRight:
							case TabOrientation.LeftBottom:
							case TabOrientation.RightBottom:
							
								actionCode = UltraTabControlAction.ActivateTabPreviousPage;
								break;

							default:

								actionCode = UltraTabControlAction.ActivateTabNextPage;
								break;
						}
					}

					break;

				// Returning here also skips the AutoSelect conversion, so actions that are not
				// Navigate actions pass through untouched.
				default:

					return actionCode;
			}

			// Swaps each next/previous pair. First/last actions never reach this point flipped,
			// because only the directional and page cases set the flag.
			if ( flipNavigationDirection )
			{
				switch ( actionCode )
				{
					case UltraTabControlAction.ActivateNextTab:
						actionCode = UltraTabControlAction.ActivatePreviousTab;
						break;

					case UltraTabControlAction.ActivatePreviousTab:
						actionCode = UltraTabControlAction.ActivateNextTab;
						break;

					case UltraTabControlAction.ActivateTabPreviousPage:
						actionCode = UltraTabControlAction.ActivateTabNextPage;
						break;

					case UltraTabControlAction.ActivateTabNextPage:
						actionCode = UltraTabControlAction.ActivateTabPreviousPage;
						break;

					case UltraTabControlAction.ActivateTabNextRow:
						actionCode = UltraTabControlAction.ActivateTabPreviousRow;
						break;

					case UltraTabControlAction.ActivateTabPreviousRow:
						actionCode = UltraTabControlAction.ActivateTabNextRow;
						break;
				}
			}

			// Now also handle the navigation style.
			if ( this.NavigationStyleResolved == Infragistics.Win.UltraWinTabControl.NavigationStyle.AutoSelect )
			{
				// Under AutoSelect, moving with the keyboard selects the tab instead of only
				// activating it. Actions without a Select counterpart keep their Activate form.
				switch ( actionCode )
				{
					case UltraTabControlAction.ActivateFirstTab:
						
						actionCode = UltraTabControlAction.SelectFirstTab;
						break;
															
					case UltraTabControlAction.ActivateLastTab:

						actionCode = UltraTabControlAction.SelectLastTab;
						break;

					case UltraTabControlAction.ActivateNextTab:

						actionCode = UltraTabControlAction.SelectNextTab;
						break;

					case UltraTabControlAction.ActivatePreviousTab:

						actionCode = UltraTabControlAction.SelectPreviousTab;
						break;

					case UltraTabControlAction.ActivateTabNextPage:

						actionCode = UltraTabControlAction.SelectTabNextPage;
						break;

					case UltraTabControlAction.ActivateTabNextRow:

						actionCode = UltraTabControlAction.SelectTabNextRow;
						break;

					case UltraTabControlAction.ActivateTabPreviousPage:

						actionCode = UltraTabControlAction.SelectTabPreviousPage;
						break;

					case UltraTabControlAction.ActivateTabPreviousRow:

						actionCode = UltraTabControlAction.SelectTabPreviousRow;
						break;
				}
			}

			return actionCode;
		}

		#endregion TranslateNavigationAction

		#region UnhookComponentChangeService

		/// <summary>
		/// Mirrors HookComponentChangeService. The flag is cleared only when the service can still
		/// be found, so a call without the service leaves the handlers recorded as attached.
		/// </summary>
		private void UnhookComponentChangeService()
		{
			if ( !this.hookedIntoComponentChangeService )
				return;

			IComponentChangeService componentChangeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			if ( null != componentChangeService )
			{
				this.hookedIntoComponentChangeService = false;

				componentChangeService.ComponentRemoving -= new ComponentEventHandler( this.OnComponentRemoving );
				componentChangeService.ComponentRemoved -= new ComponentEventHandler( this.OnComponentRemoved );
			}
		}

		#endregion UnhookComponentChangeService

		#region ShowSharedControlsPage
		/// <summary>
		/// With no tab selected, the shared controls page is what SetTabPageRegion and
		/// SelectTabPageAtDesignTime treat as the current page.
		/// </summary>
		internal void ShowSharedControlsPage()
		{
			this.SelectedTab = null;
		}
		#endregion ShowSharedControlsPage

		#region SyncBackColor
		internal void SyncBackColor()
		{
			// The back color is resolved from the style role, the resolution order, the control's
			// appearance (passed only if one already exists, so none is created here) and
			// backColorInternal.
			base.BackColor = Utilities.ResolveControlBackColor( 
				StyleUtils.GetMainRole( (UltraControlBase)this ), 
				StyleUtils.GetResolutionOrder( this ), 
				this.HasAppearance ? this.Appearance : null, 
				this.backColorInternal );
		}
		#endregion SyncBackColor

		#region VerifyCanCloseTabs
		internal void VerifyCanCloseTabs()
		{
		}
		#endregion VerifyCanCloseTabs

		#region AdjustAppearancePropertiesForTabOrientation
		/// <summary>
		/// Fills in BackColor, BackColor2 and BackGradientStyle so the gradient follows the side
		/// the tabs are on. A property is filled only if it was requested and not already set. Each
		/// filled property has its bit cleared from requestedProps, so later resolution does not
		/// overwrite it. Example: BottomLeft with topColor white and bottomColor gray gives
		/// BackColor gray, BackColor2 white, and a vertical gradient.
		/// </summary>
		internal void AdjustAppearancePropertiesForTabOrientation( Color topColor, Color bottomColor, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			GradientStyle gradientStyle = GradientStyle.None;
			Color backColor = topColor;
			Color backColor2 = bottomColor;

			switch ( this.TabOrientation )
			{
				// Default orientation is treated the same as tabs on top.
				case TabOrientation.Default:
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:

					gradientStyle = GradientStyle.Vertical;
					backColor = topColor;
					backColor2 = bottomColor;
					break;

				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:

					gradientStyle = GradientStyle.Vertical;
					backColor = bottomColor;
					backColor2 = topColor;
					break;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:

					gradientStyle = GradientStyle.Horizontal;
					backColor = topColor;
					backColor2 = bottomColor;
					break;

				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:

					gradientStyle = GradientStyle.Horizontal;
					backColor = bottomColor;
					backColor2 = topColor;
					break;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// BackColor is skipped only when both the style and the view style resolve to
				// VisualStudio2005. BackColor2 is filled in every case. The gradient style is
				// skipped whenever the style alone is VisualStudio2005.
				if ( this.StyleResolved != UltraTabControlStyle.VisualStudio2005 ||
					this.ViewStyleResolved != Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005 )
				{
					appearance.BackColor = backColor;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = backColor2;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
				this.StyleResolved != UltraTabControlStyle.VisualStudio2005 )
			{
				appearance.BackGradientStyle = gradientStyle;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}
		#endregion AdjustAppearancePropertiesForTabOrientation

		#region AddNewTab
		internal virtual UltraTab AddNewTab()
		{
			// The base implementation always throws, so only an override can produce a tab.
			throw new NotSupportedException();
		}
		#endregion AddNewTab

		#region GetActiveControl

		/// <summary>
		/// Starts the search for the focused control at this control's container control. A
		/// SecurityException gives null.
		/// </summary>
		private Control GetActiveControl()
		{
			try
			{
				return this.GetActiveControl( this.GetContainerControl() );
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		/// <summary>
		/// Walks down the chain of ActiveControl properties and returns the first control that
		/// actually has focus. For example, form, then an unfocused user control, then a focused
		/// text box returns the text box. It returns null if the chain ends without a focused
		/// control.
		/// </summary>
		private Control GetActiveControl( IContainerControl container )
		{
			try
			{
				if ( null != container )
				{
					Control activeControl = container.ActiveControl;
					if ( null != activeControl )
					{
						if ( activeControl.Focused )
							return activeControl;

						IContainerControl nestedContainer = activeControl as IContainerControl;
						if ( null != nestedContainer )
						{
							Control nestedActiveControl = this.GetActiveControl( nestedContainer );
							if ( null != nestedActiveControl )
								return nestedActiveControl;
						}
					}
				}
			}
			catch ( System.Security.SecurityException )
			{
			}

			return null;
		}

		#endregion GetActiveControl

		#region ReactivateControlIfVisible

		/// <summary>
		/// Makes the given control active again through the container, but only when the control is
		/// visible and not already active. A null argument and a SecurityException are both
		/// ignored.
		/// </summary>
		private void ReactivateControlIfVisible( Control controlToActivate )
		{
			if ( null == controlToActivate )
				return;

			try
			{
				IContainerControl container = this.GetContainerControl();
				if ( null != container &&
					controlToActivate != container.ActiveControl &&
					controlToActivate.Visible )
					container.ActiveControl = controlToActivate;
			}
			catch ( System.Security.SecurityException )
			{
			}
		}

		#endregion ReactivateControlIfVisible

		#region GetSelectedTab

		/// <summary>
		/// Before initialization completes, returns the persisted tab and not the tab manager's
		/// item. When replacement is allowed in the designer for a bound control, it clears any tab
		/// manager selection and reports no tab.
		/// </summary>
		private UltraTab GetSelectedTab( bool allowSelectionReplacement )
		{
			if ( false == this.Initialized || this.delayedInitializePending )
				return this.persistedSelectedTab;

			if ( allowSelectionReplacement && this.DesignMode && this.IsBound )
			{
				if ( null != this.TabManager.SelectedTabItem )
					this.TabManager.SelectedTabItem = null;

				return null;
			}

			return this.TabManager.SelectedTabItem as UltraTab;
		}

		#endregion GetSelectedTab

		#region IsUndoInProgress

		/// <summary>
		/// Finds the designer undo engine by its assembly-qualified name, with throwOnError set to
		/// false, and reads its UndoInProgress property through reflection. A missing type, service
		/// or property each yields false. OnComponentRemoving uses this result to let an undo
		/// remove the shared controls page.
		/// </summary>
		private bool IsUndoInProgress()
		{
			bool undoInProgress = false;

			Type undoEngineType = Type.GetType( "System.ComponentModel.Design.UndoEngine, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false );
			if ( null != undoEngineType )
			{
				object undoEngine = this.GetService( undoEngineType );
				if ( null != undoEngine )
				{
					PropertyInfo undoInProgressProperty = undoEngineType.GetProperty( "UndoInProgress" );
					if ( null != undoInProgressProperty )
						undoInProgress = (bool)undoInProgressProperty.GetValue( undoEngine, null );
				}
			}

			return undoInProgress;
		}

		#endregion IsUndoInProgress

		#region AccessibilityNotifyClientsInternal

		/// <summary>
		/// Sends accessibility notifications only while the control has a live handle. Focus events
		/// are dropped unless the control actually has focus.
		/// </summary>
		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			if ( this.IsDisposed || this.Disposing || !this.IsHandleCreated )
				return;

			if ( accEvent == AccessibleEvents.Focus && !this.Focused )
				return;

			base.AccessibilityNotifyClients( accEvent, childID );
		}

		#endregion AccessibilityNotifyClientsInternal

		#endregion Private/Internal Methods

		#region SetTabPageRegion

		/// <summary>
		/// Applies the computed tab page region to the selected tab's page, or to the shared
		/// controls page when no tab with a page is selected. A null region changes nothing.
		/// </summary>
		private void SetTabPageRegion()
		{
			Region tabPageRegion = this.GetTabPageRegion();

			if ( null != tabPageRegion )
			{
				UltraTab selectedTab = this.SelectedTab;
				if ( null != selectedTab && selectedTab.TabPage != null )
					selectedTab.TabPage.SetRegion( tabPageRegion );
				else if ( this.SharedControlsPage != null )
					this.SharedControlsPage.SetRegion( tabPageRegion );
			}
		}

		#endregion SetTabPageRegion

		#region Public/Protected

		#region CreateTabAccessibilityInstance

		/// <summary>
		/// Creates the accessible object for the specified tab.
		/// </summary>
		/// <param name="tab">The tab whose accessible object is created.</param>
		/// <returns>The accessible object of the tab.</returns>
		protected internal virtual AccessibleObject CreateTabAccessibilityInstance( UltraTab tab )
		{
			// Builds the tab's accessible object with the tab manager's tab item wrapper and
			// returns the wrapped object.
			AccessibleObjectWrapper wrapper = new Infragistics.Win.UltraWinTabs.TabManager.TabItemAccessibleObject( tab, this.TabManager );
			return wrapper.AccessibleObject;
		}

		#endregion CreateTabAccessibilityInstance

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates the accessible object for the control.
		/// </summary>
		/// <returns>The accessible object of the control.</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new TabControlBaseAccessibleObject( this );
		}

		#endregion CreateAccessibilityInstance

		#region CalculateTabPageRect

		/// <summary>
		/// Calculates the area available to the tab pages.
		/// </summary>
		/// <returns>The rectangle of the tab page area in client coordinates.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public Rectangle CalculateTabPageRect()
		{
			// Shrinks the client rectangle in this order: borders, the tab header area on the side
			// the tabs sit, positive page margins, and style-specific offsets. The result is then
			// mirrored for right-to-left. Example: a 200x100 client with a 1-pixel border on all
			// sides and a 20-pixel header on top gives (1,1,198,98) and then (1,21,198,78).
			Rectangle rect = this.ClientRectangle;

			if ( rect.IsEmpty )
				return Rectangle.Empty;

			int tabHeaderAreaExtent = this.TabHeaderAreaExtent;
			int borderWidth = this.BorderWidth;

			// With only some border sides, top and left move the origin and shrink the size, while
			// bottom and right only shrink it.
			if ( borderWidth > 0 )
			{
				Border3DSide borderSides = this.BorderSides;

				if ( borderSides == Border3DSide.All )
				{
					rect.Inflate( -borderWidth, -borderWidth );
				}
				else
				{
					if ( ( borderSides & Border3DSide.Top ) != 0 )
					{
						rect.Y += borderWidth;
						rect.Height -= borderWidth;
					}

					if ( ( borderSides & Border3DSide.Bottom ) != 0 )
						rect.Height -= borderWidth;

					if ( ( borderSides & Border3DSide.Left ) != 0 )
					{
						rect.X += borderWidth;
						rect.Width -= borderWidth;
					}

					if ( ( borderSides & Border3DSide.Right ) != 0 )
						rect.Width -= borderWidth;
				}
			}

			if ( tabHeaderAreaExtent > 0 )
			{
				// Headers on the bottom or right only reduce the size, while headers on the left
				// or top also move the origin. Tabs on top are the default branch.
				switch ( this.tabOrientation )
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:

						rect.Height -= tabHeaderAreaExtent;
						break;

					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:

						rect.X += tabHeaderAreaExtent;
						rect.Width -= tabHeaderAreaExtent;
						break;

					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:

						rect.Width -= tabHeaderAreaExtent;
						break;

					default:

						rect.Y += tabHeaderAreaExtent;
						rect.Height -= tabHeaderAreaExtent;
						break;
				}
			}

			// Only positive margins are applied. A zero or negative margin leaves that side
			// unchanged here.
			if ( null != this.tabPageMargins )
			{
				if ( this.tabPageMargins.Top > 0 )
				{
					rect.Y += this.tabPageMargins.Top;
					rect.Height -= this.tabPageMargins.Top;
				}

				if ( this.tabPageMargins.Bottom > 0 )
					rect.Height -= this.tabPageMargins.Bottom;

				if ( this.tabPageMargins.Left > 0 )
				{
					rect.X += this.tabPageMargins.Left;
					rect.Width -= this.tabPageMargins.Left;
				}

				if ( this.tabPageMargins.Right > 0 )
					rect.Width -= this.tabPageMargins.Right;
			}

			switch ( this.StyleResolved )
			{
				case UltraTabControlStyle.PropertyPage:
				case UltraTabControlStyle.PropertyPageSelected:

					// With OS themes active for a property page style, the rectangle moves up-left
					// by one pixel, keeping its size, unless the themed client area resolves as
					// transparent.
					if ( base.UseOsThemesResolved &&
						XPThemes.ThemesSupported &&
						XPThemes.IsThemeActive &&
						XPThemes.AppControlsThemeThemed )
					{
						AppearanceData appData = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.ThemedElementAlpha;

						this.ResolveClientAreaAppearance( ref appData, ref requestedProps );

						if ( appData.ThemedElementAlpha != Alpha.Transparent )
							rect.Offset( -1, -1 );
					}
					break;

				case UltraTabControlStyle.NotePage:
				case UltraTabControlStyle.NotePageFlat:

					// Note page styles leave room for the ear mark, unless a Top margin of zero or
					// more has been set.
					if ( null == this.tabPageMargins || this.tabPageMargins.Top < 0 )
					{
						rect.Y += this.NotePageEarMarkTopLeft.Height;
						rect.Height -= this.NotePageEarMarkTopLeft.Height;
					}
					break;
			}

			// Mirrors within DisplayRectangle so the page area lands on the opposite side when the
			// layout is right-to-left.
			if ( this.UIElement.RightToLeftResolved )
				UIElementDrawParams.MirrorRect( this.DisplayRectangle, ref rect, false );

			return rect;
		}

		#endregion CalculateTabPageRect

		#endregion Public/Protected

		#region IImageListProvider Members

		/// <summary>
		/// Loads each image from a manifest resource scoped to this class's namespace on first use
		/// and caches it by index. An unknown index returns null without caching. A missing
		/// resource leaves the slot null, so the load is attempted again on the next call.
		/// </summary>
		private Image GetCachedImage(CachedImageIndex index)
		{
			if (cachedImages[(int)index] == null)
			{
				// cache the images
				string str;
				switch (index)
				{
					case CachedImageIndex.NotePageEarMarkTopLeft:
						str = "NotePageEarMark_TopLeft.ico";
						break;
					case CachedImageIndex.NotePageEarMarkTopRight:
						str = "NotePageEarMark_TopRight.ico";
						break;
					case CachedImageIndex.ArrowLeft:
						str = "ArrowLeft.ico";
						break;
					case CachedImageIndex.ArrowRight:
						str = "ArrowRight.ico";
						break;
					default:
						return null;
				}
				
				// The stream is kept in a field and not disposed, because Image.FromStream needs
				// its stream to stay open for as long as the image is in use.
				this.cachedImageStreams[(int)index] = typeof(UltraTabControlBase).Module.Assembly.GetManifestResourceStream(
					typeof(UltraTabControlBase), str);
				
				Stream stm = this.cachedImageStreams[(int)index];
				if (stm != null)
					this.cachedImages[(int) index] = Image.FromStream(stm);
			}

			return this.cachedImages[(int) index];
		}

		#endregion

		#region Save Methods

		#region Save(Stream stream)

		/// <summary>
		/// Serializes the tabs' visible order with a SOAP formatter when xml is true and a binary
		/// formatter otherwise. A null stream throws ArgumentNullException before anything is
		/// written.
		/// </summary>
		private void Save( Stream stream, bool xml )
		{
			// Check to make sure there is a stream to serialize into, otherwise throw an exception.
			//
			if ( stream == null )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_7"), SR.GetString("LE_V2_Exception_8") );

			IFormatter formatter = CreateFormatter( xml );
				
			// Serialize the visible order of the tabs.
			//
			ObjectStreamer objectStreamer = this.CreateObjectStreamer( );

			formatter.Serialize( stream, objectStreamer );
		}

		#endregion

		#region CreateFormatter

		/// <summary>
		/// Both formatters use simple assembly names, so a saved stream is matched by assembly name
		/// alone when it is read back.
		/// </summary>
		private IFormatter CreateFormatter( bool xml )
		{
			if ( xml )
			{
				SoapFormatter formatter = new SoapFormatter();
				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				return formatter;
			}
			else
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				return formatter;
			}
		}

		#endregion

		#region Load(Stream stream)
		
		/// <summary>
		/// Reads a graph written by Save with the same xml flag. A missing streamer, or an assembly
		/// name without this control's namespace, raises InvalidCastException. Each entry is
		/// attached to the tab at its stored index. The visible tabs are then sorted by those
		/// serializers, and the serializers are cleared.
		/// </summary>
		private void Load( Stream stream, bool xml )
		{
			// Check to make sure there is a stream.
			//
			if ( stream == null )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_7"), SR.GetString("LE_V2_Exception_8") );

			IFormatter formatter = CreateFormatter( xml );
			
			// The custom binder resolves the types named in the stream while they are
			// deserialized.
			formatter.Binder = new Serialization.Binder();

			ObjectStreamer objectStreamer = formatter.Deserialize( stream ) as ObjectStreamer;

			// Check that we are deserializing a graph which has/had a type that 
			// exists in this assembly.
			//
			if ( null == objectStreamer ||
				null == objectStreamer.AssemblyName ||
				objectStreamer.AssemblyName.IndexOf( "Infragistics.Win.UltraWinTabControl" ) < 0 )
				throw new InvalidCastException( SR.GetString("LE_V2_Exception_9") );

			// Restore the tab VisibleOrder.
			//
			this.Tabs.ClearVisibleOrderSerializers( );
			// Entries are matched to the tabs that exist now. If 5 tabs were saved but only 3
			// exist, the entries with Index 3 and 4 are skipped.
			int numTabsOldModel = this.Tabs.Count;

			foreach ( DictionaryEntry de in objectStreamer.Dictionary )
			{
				if ( de.Value is SerializationEntry )
				{
					SerializationEntry se = (SerializationEntry)de.Value;

					UltraTabVisibleOrderSerializer vos = Shared.Serialization.Utils.DeserializeProperty( 
						se, typeof( UltraTabVisibleOrderSerializer ), null ) as UltraTabVisibleOrderSerializer;

					if ( null != vos && vos.Index >= 0 && vos.Index < numTabsOldModel )
						this.Tabs[ vos.Index ].VisibleOrderSerializer = vos;
				}
			}

			// Cache the indices in case the user deleted tabs. So at the end when we cache 
			// the visible indices again, it recognizes that the number of tabs has changed
			// and will just update the indices itself.
			//
			this.Tabs.CacheVisibleIndices( );
			// The sort reads the serializers attached above, which is why clearing them has to
			// come after it.
			this.VisibleTabs.Sort( new VisibleOrderSortComparer( ) );

			// Now extract out the tab order. And then reset visible order serializers.
			//
			this.Tabs.ClearVisibleOrderSerializers( );
		}
		#endregion

		#region CreateObjectStreamer

		/// <summary>
		/// Builds the graph Save writes, with one visible-order serializer per tab keyed by the tab
		/// index as a string. Load ignores these keys and uses each serializer's own Index instead.
		/// </summary>
		private ObjectStreamer CreateObjectStreamer( )
		{
			// Create an object streamer to hold the seralized object.
			//
			ObjectStreamer objectStreamer = new ObjectStreamer( "Infragistics.Win.UltraWinTabControl", 25 );
			IDictionary dictionary = objectStreamer.Dictionary;

			// Save the tab VisibleOrder.
			//
			foreach ( UltraTab tab in this.Tabs )
			{
				dictionary.Add( tab.Index.ToString(), tab.CreateVisibleOrderSerializer( ) );
			}

			return objectStreamer;
		}

		#endregion
		
		#endregion
	}
}
