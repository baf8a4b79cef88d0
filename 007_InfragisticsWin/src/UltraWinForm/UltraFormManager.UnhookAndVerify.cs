/*
 * Tears down, checks and sets up a form manager's links to its host, and answers the
 * toolbars-manager contract on its behalf. The Unhook methods detach the handlers held on the
 * hosted form, its MDI parent, its active MDI child, a hosting UserControl and the designer's
 * change service, then clear the fields that tracked them. Other members keep the four dock areas,
 * the form's window region and the cached control box images in step with the current style and
 * window state. SynchronizeToolbarFormBorderStyle stores the result of
 * GetResolvedToolbarFormBorderStyle in currentToolbarFormBorderStyle, and UpdateFormRegionImpl and
 * ResolveFormBorderAppearance then read that value back. BeginInit calls BeginUpdate and EndInit
 * balances it with EndUpdate in a finally block, with EndInitImpl hooking form events and
 * installing a per-thread window procedure hook in between.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;


using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.AppStyling;

#endregion //Using directives

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The <b>UltraFormManager</b> keeps toolbars and ribbons docked to a form from repainting their captions when the form loses focus and automatically provides MDI consolidation.
	/// </summary>
	public partial class UltraFormManager : Infragistics.Win.UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize,
		Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
	{
		#region Methods

			#region Private/Internal Methods
		
		/// <summary>
		/// Sends WM_SETREDRAW to each visible control in the form's own Controls collection, so
		/// nested descendants are not addressed directly, and records in setRedrawPending whether
		/// redraw is now off. A SecurityException from any step is swallowed, so a failure before
		/// the flag assignment leaves the flag as it was.
		/// </summary>
		private void SetRedraw( bool setRedrawOn)
		{
			// With no form there is nothing to toggle, and setRedrawPending keeps its previous
			// value.
			if ( null == this.Form )
				return;

			try
			{
				// Turn redraw off or on.
				// SendMessage is used instead of c.BeginUpdate (the wrapper for WM_SETREDRAW) because the call to
				// BeginUpdate uses the SafeHwnd of the control which will disallow the message from getting sent.
				//
				foreach ( Control c in this.Form.Controls )
				{
					// Hidden controls are skipped, so a control that is hidden when redraw is
					// turned off and shown later never receives the matching message.
					if ( c.Visible )
						NativeWindowMethods.SendMessageApi( c.Handle, NativeWindowMethods.WM_SETREDRAW, setRedrawOn ? NativeWindowMethods.TRUE : NativeWindowMethods.FALSE, IntPtr.Zero );
				}

				// Turning redraw off sets the flag to true and turning it on sets it to false.
				// VerifyRedrawOn reads this flag to decide whether a SetRedraw(true) is still
				// owed.
				this.setRedrawPending = !setRedrawOn;

				this.ProcessPendingInvalidation();

				// When turning redrawing back on, the form caption area sometimes does not redraw.  Force a redraw.
				// RDW_INVALIDATE | RDW_INTERNALPAINT | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW | RDW_ERASENOW | RDW_FRAME
				//
				const uint redrawFlags = 0x0787;

				// The full-window repaint is requested only when redraw is switched back on.
				// Turning it off paints nothing.
				if ( setRedrawOn )
					NativeWindowMethods.RedrawWindowApi( this.Form.Handle, IntPtr.Zero, IntPtr.Zero, redrawFlags );
			}
			catch (System.Security.SecurityException)
			{
			}
		}
		
		/// <summary>
		/// Copies the manager's Enabled value onto each populated dock area slot, then dirties all
		/// elements so they repaint in the new state. Layout is suspended for the duration and
		/// resumed with an immediate layout in finally, so an exception while setting Enabled still
		/// leaves the form's layout resumed.
		/// </summary>
		private void SyncAssociatedObjectsEnabledState()
		{
			if ( null == this.form )
				return;

			// Disable layout logic
			//
			this.form.SuspendLayout();

			try
			{
				UltraFormDockArea dockArea;
				// The dockAreas array has four slots. UnhookDockAreas and the visible-state sync
				// loop over the same fixed count, and empty slots are skipped.
				const int intervalLength = 4;

				for ( int i = 0; i < intervalLength; i++ )
				{
					dockArea = this.dockAreas[i];
					if ( dockArea != null )
						dockArea.Enabled = this.Enabled;
				}

				this.DirtyAllElements();
			}
			finally
			{
				this.form.ResumeLayout( true ); // perform layout if required
			}
		}

		/// <summary>
		/// Follows the same pattern as the enabled sync but copies Visible. Unlike that method it
		/// dirties no elements, and the only follow-up is the layout that ResumeLayout(true)
		/// performs.
		/// </summary>
		internal void SyncAssociatedObjectsVisibleState()
		{
			if (null == this.form)
				return;

			// Disable layout logic
			//
			this.form.SuspendLayout();

			try
			{
				UltraFormDockArea dockArea;
				const int intervalLength = 4;

				for (int i = 0; i < intervalLength; i++)
				{
					dockArea = this.dockAreas[i];
					if (dockArea != null)
						dockArea.Visible = this.Visible;
				}
			}
			finally
			{
				this.form.ResumeLayout( true ); // perform layout if required
			}
		}

		/// <summary>
		/// Detaches the four handlers held on the tracked active MDI child and clears the
		/// reference, so the manager no longer holds the child. A second call does nothing because
		/// of the null check.
		/// </summary>
		private void UnhookActiveMdiChildEvents()
		{
			if ( null == this.hookedActiveMdiChild )
				return;

			// A newly constructed delegate removes the earlier subscription because delegates
			// compare by target and method, not by instance.
			this.hookedActiveMdiChild.Resize -= new EventHandler( this.OnActiveMdiChildResize );
			this.hookedActiveMdiChild.Disposed -= new EventHandler( this.OnActiveMdiChildDisposed );
			this.hookedActiveMdiChild.Closed -= new EventHandler( this.OnActiveMdiChildClosed );
			this.hookedActiveMdiChild.TextChanged -= new EventHandler( this.OnActiveMdiChildTextChanged );

			this.hookedActiveMdiChild = null;
		}

		/// <summary>
		/// Removes all five change-service handlers. The hooked flag is cleared only when the
		/// service is actually obtained, so if the service is unavailable the flag stays true and a
		/// later call tries again.
		/// </summary>
		private void UnhookComponentChangeService()
		{
			if ( false == this.hookedIntoComponentChangeService )
				return;

			IComponentChangeService ccs = this.GetService( typeof( System.ComponentModel.Design.IComponentChangeService ) ) as System.ComponentModel.Design.IComponentChangeService;

			if ( ccs != null )
			{
				this.hookedIntoComponentChangeService = false;

				ccs.ComponentRemoving -= new ComponentEventHandler( this.OnComponentRemoving );
				ccs.ComponentRename -= new ComponentRenameEventHandler( this.OnComponentRename );
				ccs.ComponentAdded -= new ComponentEventHandler( this.OnComponentAdded );
				ccs.ComponentChanged -= new ComponentChangedEventHandler( this.OnComponentChanged );
				ccs.ComponentChanging -= new ComponentChangingEventHandler( this.OnComponentChanging );
			}
		}

		/// <summary>
		/// Designer teardown consists entirely of the component change service unhook.
		/// </summary>
		private void UnhookDesignerEvents()
		{
			this.UnhookComponentChangeService();
		}

		/// <summary>
		/// Breaks the two-way link with each dock area by clearing its FormManager back-reference
		/// and emptying the slot. After this call all four slots are null.
		/// </summary>
		private void UnhookDockAreas()
		{
			for ( int i = 0; i < 4; i++ )
			{
				UltraFormDockArea dockArea = this.dockAreas[i];
				if ( null != dockArea )
				{
					dockArea.FormManager = null;
					this.dockAreas[i] = null;
				}
			}
		}

		/// <summary>
		/// Removes the ParentChanged handler recorded by EndInitImpl, then the MDI parent handlers,
		/// then the layout, resize, parent and padding handlers on the hooked container. When that
		/// container is a Form, it also removes the activation, close, MDI-child, size and text
		/// handlers. The method ends with hookedContainerControl null, so repeated calls detach
		/// nothing twice.
		/// </summary>
		private void UnhookFormEvents()
		{
			// onParentChangedForm is tracked separately from hookedContainerControl, so it is
			// unhooked on its own.
			if ( this.onParentChangedForm != null )
			{
				this.onParentChangedForm.ParentChanged -= new EventHandler( this.OnFormParentChanged );
				this.onParentChangedForm = null;
			}

			// The container is read into a local before UnhookMdiParentEvents runs. That method
			// only touches hookedMdiParent, and the field is cleared only after every handler is
			// removed.
			ContainerControl hookedForm = this.hookedContainerControl;

			this.UnhookMdiParentEvents();

			if ( null != hookedForm )
			{
				hookedForm.Layout -= new LayoutEventHandler( this.OnFormLayout );
				hookedForm.Resize -= new EventHandler( this.OnFormResize );
				hookedForm.ParentChanged -= new EventHandler( this.OnFormParentChanged );
				hookedForm.PaddingChanged -= new EventHandler( OnFormPaddingChanged );

				Form form2 = hookedForm as Form;
				if ( null != form2 )
				{
					form2.Activated -= new EventHandler( this.OnFormActivated );
					form2.Closed -= new EventHandler( this.OnFormClosed );
					form2.Deactivate -= new EventHandler( this.OnFormDeactivate );
					form2.MdiChildActivate -= new EventHandler( this.OnFormMdiChildActivated );
					form2.SizeChanged -= new EventHandler( this.OnFormSizeChanged );
					form2.TextChanged -= new EventHandler( this.OnFormTextChanged );

					// when we unhook, reset the cached window state
					this.cachedFormWindowState = FormWindowState.Normal;
				}
			}

			this.hookedContainerControl = null;
		}

		/// <summary>
		/// Removes the load, handle-created and MDI-child-activate handlers from the form recorded
		/// in hookedEndInitForm, then the MDI parent handlers. When no form is recorded, nothing is
		/// done, including the MDI parent unhook.
		/// </summary>
		private void UnhookEndInitForm()
		{
			if ( this.hookedEndInitForm != null )
			{
				this.hookedEndInitForm.Load -= new EventHandler( this.OnFormLoad );
				this.hookedEndInitForm.HandleCreated -= new EventHandler( this.OnFormHandleCreated );
				this.hookedEndInitForm.MdiChildActivate -= new EventHandler( this.OnFormMdiChildActivated );
				this.hookedEndInitForm = null;
				this.UnhookMdiParentEvents();
			}
		}

		/// <summary>
		/// This is the UserControl counterpart of UnhookEndInitForm, and it clears the field
		/// whether or not a control was recorded.
		/// </summary>
		private void UnhookEndInitUserControl()
		{
			if ( this.hookedUserControl != null )
			{
				this.hookedUserControl.Load -= new EventHandler( this.OnFormLoad );
				this.hookedUserControl.HandleCreated -= new EventHandler( this.OnFormHandleCreated );
			}

			this.hookedUserControl = null;
		}

		/// <summary>
		/// All three MDI parent events share the OnMdiParentFormActivationChanged handler, so each
		/// subscription has to be removed separately.
		/// </summary>
		private void UnhookMdiParentEvents()
		{
			if ( null == this.hookedMdiParent )
				return;

			this.hookedMdiParent.MdiChildActivate -= new EventHandler( this.OnMdiParentFormActivationChanged );
			this.hookedMdiParent.Activated -= new EventHandler( this.OnMdiParentFormActivationChanged );
			this.hookedMdiParent.Deactivate -= new EventHandler( this.OnMdiParentFormActivationChanged );
			this.hookedMdiParent = null;
		}

		/// <summary>
		/// Unregisters the form as a docking area parent with DockingAreaManager. Any exception is
		/// swallowed so that teardown can continue.
		/// </summary>
		private void UnregisterForm()
		{
			if (this.form != null)
			{
				// Guard against exceptions that may be thrown by the DockingAreaManager.UnregisterDockingAreaParent
				// method.
				try
				{
					Infragistics.Win.UltraWinDock.DockingAreaManager.UnregisterDockingAreaParent(this.form);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Sets updatingFormRegion while UpdateFormRegionImpl runs and then restores the previous
		/// value rather than false. A nested call therefore leaves the outer call's flag set. When
		/// preventSettingRoundedFormRegion is set, the region is left untouched.
		/// </summary>
		internal void UpdateFormRegion()
		{
			if ( this.preventSettingRoundedFormRegion )
				return;

			bool prevUpdatingFormRegion = this.updatingFormRegion;

			try
			{
				this.updatingFormRegion = true;

				this.UpdateFormRegionImpl();
			}
			finally
			{
				this.updatingFormRegion = prevUpdatingFormRegion;
			}
		}

		/// <summary>
		/// Chooses between the default window region (null) and a custom region. The default
		/// applies for Standard display style, minimized windows, maximized forms that are not top
		/// level, and forms with a glass area, but never when the border style is NonThemed, which
		/// always gets a custom region. regionSet records whether this manager assigned a custom
		/// region.
		/// </summary>
		private void UpdateFormRegionImpl()
		{
			Form form = this.form;
			if ( form == null )
				return;

			bool useNormalRegion = 
				this.currentFormDisplayStyle == FormDisplayStyle.Standard ||
				 form.WindowState == FormWindowState.Minimized 
					|| ( form.WindowState == FormWindowState.Maximized && false == form.TopLevel )
				|| this.FormStyleSettings.HasGlassArea;

			// If the toolbar form border style is non-themed, the default form region
			// must not be restored.
			// 
			bool noThemesFormBorderStyle = CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.NonThemed;

			if ( useNormalRegion && ! noThemesFormBorderStyle )
			{
				// The region is reset only if this manager set one, so a region assigned elsewhere
				// while regionSet is false is left alone.
				if ( this.regionSet )
				{
					this.regionSet = false;

					form.Region = null;
				}

				return;
			}

			Size formSize = form.Size;

			// Rounded shapes are used only when the form is not a tabbed MDI child, the resolved
			// style is not Office2013 and the border style is not NonThemed. Every other case
			// takes the rectangular branch below.
			if ( ! this.IsTabbedMdiChild && UltraFormStyle.Office2013 != this.StyleResolved && ! noThemesFormBorderStyle )
			{
				Rectangle rect = new Rectangle( 0, 0, formSize.Width, formSize.Height );
				Region region = null;
				// When not maximized, StandardWithRibbon rounds only the top corners and every
				// other display style rounds all four.
				if ( form.WindowState == FormWindowState.Maximized )
				{
					// A maximized form is inset by the border width on every side. For example, a
					// 1000x800 form with a border width of 4 gives a rectangle at (4,4) sized
					// 992x792.
					int borderWidth = this.RoundedFormBorderWidth;
					rect.Inflate( -borderWidth, -borderWidth );

					region = new Region( rect );
				}
				else
				{
					// If it's StandardWithRibbon display style then only round the top two corners.
					// 
					if ( this.CurrentFormDisplayStyle == FormDisplayStyle.StandardWithRibbon )
						region = CreateRoundedRegion( rect, Corners.Top, false );
					else
						region = CreateRoundedRegion( rect, Corners.All, false );
				}

				// Guard against the security exception thrown when
				// running from a network share.
				// 
				try
				{
					// If assigning the region throws a SecurityException, regionSet keeps its
					// previous value and the form keeps whatever region it had.
					form.Region = region;
					this.regionSet = true;
				}
				catch ( System.Security.SecurityException )
				{
				}
			}
			else
			{
				// Uses the same maximized inset as above. Otherwise the region covers the whole
				// form, so a 1000x800 form gets the rectangle (0,0,1000,800).
				Rectangle rect = new Rectangle( Point.Empty, formSize );
				Region region = null;
				if ( form.WindowState == FormWindowState.Maximized )
				{
					int borderWidth = this.RoundedFormBorderWidth;
					rect.Inflate( -borderWidth, -borderWidth );

					region = new Region( rect );
				}
				else
				{
					region = new Region( rect );
				}

				// Guard against the security exception thrown when
				// running from a network share.
				// 
				try
				{
					form.Region = region;
					this.regionSet = true;
				}
				catch ( System.Security.SecurityException )
				{
				}
			}
		}		

		/// <summary>
		/// Rebuilds the cached control box image lazily: only when none exists, when the window
		/// state differs from the state cached at the last build, or when isSystemMenuDirty is set.
		/// The method requires a non-null form. If the form has no icon, the dirty flag and the
		/// cached state are still updated, but the existing image is kept.
		/// </summary>
		private void VerifyControlBoxImage()
		{
			FormWindowState currentFormWindowState = this.FormWindowState;

			if ( this.controlBoxImage == null ||
				this.systemMenuCachedWindowState != currentFormWindowState ||
				this.isSystemMenuDirty )
			{
				// Reset the current state.
				//
				this.isSystemMenuDirty = false;

				if ( this.systemMenuCachedWindowState != currentFormWindowState )
					this.systemMenuCachedWindowState = currentFormWindowState;

				Icon formIcon = this.form.Icon;
				Debug.Assert(null != formIcon, "If we dont have an icon, we should not be trying to draw it. Check before calling");
				if (null != formIcon)
				{
					// The old image is disposed before the out parameters overwrite the fields, so
					// the previous image and stream are released rather than dropped.
					this.DisposeControlBoxImage();

					UltraFormUtilities.GetImageFromIcon( formIcon,
						this.imageSizeSmall, out this.controlBoxImage, out this.controlBoxImageStream );

				}
			}
		}

		/// <summary>
		/// The MDI child control box image is always disposed first. It is rebuilt only for an MDI
		/// container whose active child is maximized, and it uses the maximized child's icon.
		/// </summary>
		private void VerifyMdiChildControlBoxImage()
		{
			this.DisposeMdiChildControlBoxImage();

			Form form = this.Form;

			if (form == null || 
				form.IsMdiContainer == false)
			{
				return;
			}

			Form mdiChildForm = form.ActiveMdiChild;

			if (mdiChildForm == null || 
				mdiChildForm.WindowState != FormWindowState.Maximized)
			{
				return;
			}   

			Icon icon = mdiChildForm.Icon;

			if (icon == null)
			{
				return;
			}

			// The image and its stream are produced together at the same small image size used for
			// the form's own control box image.
			UltraFormUtilities.GetImageFromIcon(
				icon, 
				this.imageSizeSmall, 
				out this.mdiChildControlBoxImage, 
				out this.mdiChildControlBoxImageStream);
		}

		/// <summary>
		/// Only adds bits to the flags. Calling it with event A and then event B leaves A|B, and
		/// repeating an event changes nothing.
		/// </summary>
		private void UpdateMdiParentInvalidationFlags(WmPaintEvents paintEvent)
		{
			this.mdiParentInvalidateFlags |= paintEvent;
		}

		/// <summary>
		/// Throws NotSupportedException if another component in this manager's container, or in the
		/// designer host's container, already docks within the given form. The first pass accepts
		/// any IToolbarsManager, while the second looks only at other UltraFormManager instances.
		/// This manager is excluded by reference in both passes. With neither a container nor a
		/// designer host, the check passes.
		/// </summary>
		private void VerifyNotAlreadyManaged( Form form )
		{
			bool formAlreadyManaged = false;

			// Check for a toolbars manager on the form already.
			//
			if ( this.container != null )
			{
				foreach ( IComponent component in this.container.Components )
				{
					IToolbarsManager tm = component as IToolbarsManager;
					if ( tm != null && tm != this )
					{
						// The comparison is by reference, so only the very same form instance
						// counts as already managed.
						if (object.ReferenceEquals( tm.DockWithinContainer, form ))
						{
							formAlreadyManaged = true;
							break;
						}
					}
				}
			}

			// The designer host pass runs only when the container pass found no conflict.
			if ( ! formAlreadyManaged )
			{
				// Also check other components on the container.
				//
				IDesignerHost dh = this.DesignerHost;
				if ( dh != null )
				{
					for ( int i = 0; i < dh.Container.Components.Count; i++ )
					{
						UltraFormManager formManager = dh.Container.Components[i] as UltraFormManager;
						if ( formManager != null && formManager != this )
						{
							if ( object.ReferenceEquals( ( (IToolbarsManager)formManager ).DockWithinContainer, form ) )
							{
								formAlreadyManaged = true;
								break;
							}
						}
					}
				}
			}

			if ( formAlreadyManaged )
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_110" ) );
		}

		/// <summary>
		/// Turns redraw back on only if an earlier SetRedraw(false) left it off. Otherwise it does
		/// nothing, so repeated calls are cheap.
		/// </summary>
		private void VerifyRedrawOn()
		{
			if ( this.setRedrawPending )
			{
				this.SetRedraw( true );

				// If a toolbar is docked at the top and the active mdi child's WindowState is 
				// Maximized, the form may draw the toolbar at the wrong position after
				// redraw is turned back on. Calling ResumeLayout(true) fixes this.
				// 
				// ------------------------------------------------------------------
				if ( null != this.ActiveMdiChildManager )
				{
					Form activeMdiChildManagerForm = this.ActiveMdiChildManager.Form;
					if ( null != activeMdiChildManagerForm 
						&& FormWindowState.Maximized == activeMdiChildManagerForm.WindowState )
					{
						activeMdiChildManagerForm.ResumeLayout( true );
					}
				}
				// ------------------------------------------------------------------
			}
		}
			#endregion //Private/Internal Methods	
    
        #endregion //Methods

        #region SubObjectPropChange

        /// <summary>
        /// Creates the delegate on first access and returns that same instance on every later
        /// access, so subscriptions and unsubscriptions made with it on sub-objects refer to one
        /// handler.
        /// </summary>
        protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if ( this.subObjectPropChangeHandler == null )
                    this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

                return this.subObjectPropChangeHandler;
            }
        }

		/// <summary>
		/// Called when a sub object property changed notification is received.
		/// </summary>
		/// <param name="propChangeInfo">Notification information.</param>
		protected virtual void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			// Notifications that arrive before initialization are ignored entirely, including
			// forwarding. While Loading, or while the active MDI child manager is changing,
			// elements are not dirtied, but the notification is still forwarded.
			if (this.Initialized)
			{
				if ( ! this.Loading && ! this.isActiveMdiChildManagerChanging )
					this.DirtyChildElements( );

				//Added to notify property of changes to property id only
				if (object.ReferenceEquals(propChangeInfo.Source, this.appearances))
				{
					this.NotifyPropChange(UltraFormManagerPropertyIds.Appearances, propChangeInfo);
				}
				else if (object.ReferenceEquals(propChangeInfo.Source, this.formStyleSettings))
				{
					FormStyleSettingsPropertyIds id = (FormStyleSettingsPropertyIds)propChangeInfo.PropId;

					switch (id)
					{
						// A Style change dirties all cached metrics of the style settings before
						// the notification is forwarded.
						case FormStyleSettingsPropertyIds.Style:
							this.FormStyleSettings.DirtyAllMetrics();
							break;
					}

					this.NotifyPropChange(UltraFormManagerPropertyIds.FormStyleSettings, propChangeInfo);
				}
			}
		}
		#endregion SubObjectPropChange

		#region IToolbarsManager Implementation

		#region FormDisplayStyle

		/// <summary>
		/// Reports this manager's own current display style. GetFormDisplayStyle below answers the
		/// same question for another form.
		/// </summary>
		Infragistics.Win.UltraWinToolbars.FormDisplayStyle Infragistics.Win.UltraWinToolbars.IToolbarsManager.FormDisplayStyle
		{
			get
			{
				return this.CurrentFormDisplayStyle;
			}
		}

		#endregion // FormDisplayStyle

		#region IsFormActive

		bool Infragistics.Win.UltraWinToolbars.IToolbarsManager.IsFormActive
		{
			get
			{
				return this.DrawCaptionAsActive;
			}
		}



		#endregion // IsFormActive

		#region GetFormDisplayStyle

		// Return the form display style from the form manager associated with the form.
		//
		Infragistics.Win.UltraWinToolbars.FormDisplayStyle Infragistics.Win.UltraWinToolbars.IToolbarsManager.GetFormDisplayStyle( System.Windows.Forms.Form mdiCildForm )
		{
			// Looks up the manager attached to the given form and returns its resolved display
			// style. A form with no manager yields Standard.
			UltraFormManager formManager = UltraFormManager.FromForm(mdiCildForm);
			return null != formManager 
				? formManager.FormStyleSettings.FormDisplayStyleResolved 
				: Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard;
		}

        #endregion // GetFormDisplayStyle

        #region Disposed

            event EventHandler Infragistics.Win.UltraWinToolbars.IToolbarsManager.Disposed
            {
                add
                {
                    // The handler is stored in the component's Events list under its key.
                    // OnToolbarFormBorderStyleChanged and similar raisers read the combined
                    // delegate back from the same key.
                    this.Events.AddHandler( UltraFormManager.EVENT_DISPOSED, value );
                }
                remove
                {
                    this.Events.RemoveHandler( UltraFormManager.EVENT_DISPOSED, value );
                }
            }

        #endregion // Disposed

        #region FormDisplayStyleChanged

            event EventHandler Infragistics.Win.UltraWinToolbars.IToolbarsManager.FormDisplayStyleChanged
            {
                add
                {
                    this.Events.AddHandler( UltraFormManager.EVENT_FORMDISPLAYSTYLECHANGED, value );
                }
                remove
                {
                    this.Events.RemoveHandler( UltraFormManager.EVENT_FORMDISPLAYSTYLECHANGED, value );
                }
            }

        #endregion // FormDisplayStyleChanged

        #region FormActivationChanged

            event EventHandler Infragistics.Win.UltraWinToolbars.IToolbarsManager.FormActivationChanged
            {
                add
                {
                    this.Events.AddHandler( UltraFormManager.EVENT_FORMACTIVATIONCHANGED, value );
                }
                remove
                {
                    this.Events.RemoveHandler( UltraFormManager.EVENT_FORMACTIVATIONCHANGED, value );
                }
            }

        #endregion // FormActivationChanged

        #region GetFormBorderAppearance

            /// <summary>
            /// Fills the requested appearance properties in this order: the style role when the
            /// resolution order puts the style first, then the FormStyleSettings border and caption
            /// appearances, then the style role when it comes after. Finally, fixed colors are
            /// applied for the Office2007, Office2010, Office2013 and NonThemed border styles. The
            /// fixed colors are written only to properties still flagged in requestedProps, and
            /// each flag is cleared once its property is filled.
            /// </summary>
            void Infragistics.Win.UltraWinToolbars.IToolbarsManager.ResolveFormBorderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
            {
                AppStyling.ResolutionOrderInfo resOrderInfo;
                UIRole role = UltraFormStyleUtils.GetRole( this, UltraFormStyleUtils.Role.UltraFormBorder, out resOrderInfo );

                if ( null != role && resOrderInfo.UseStyleBefore )
                {
                    // The Active state is resolved only while the caption is drawn as active, and
                    // always before Normal.
                    if ( this.DrawCaptionAsActive )
                        role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Active );

                    role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
                }

                // Merge the form border and caption area appearances of the FormStyleSettings.
                //
                // --------------------------------------------------------------------------------------
                if ( resOrderInfo.UseControlInfo && null != this.formStyleSettings )
                {
                    if ( this.FormStyleSettings.HasFormBorderAppearance )
                        this.FormStyleSettings.FormBorderAppearance.MergeData( ref appearance, ref requestedProps );

                    // The active caption appearance is merged before the plain caption appearance
                    // and only while the caption is drawn as active.
                    if ( this.DrawCaptionAsActive && this.FormStyleSettings.HasCaptionAreaActiveAppearance )
                        this.FormStyleSettings.CaptionAreaActiveAppearance.MergeData( ref appearance, ref requestedProps );

                    if ( this.FormStyleSettings.HasCaptionAreaAppearance )
                        this.FormStyleSettings.CaptionAreaAppearance.MergeData( ref appearance, ref requestedProps );
                }
                // --------------------------------------------------------------------------------------

                if ( null != role && resOrderInfo.UseStyleAfter )
                {
                    if ( this.DrawCaptionAsActive )
                        role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Active );

                    role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
                }

                if ( this.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.Office2007 )
                {
                    bool drawActiveBorder = this.DrawCaptionAsActive;

                    if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor )
                    {
                        if ( drawActiveBorder )
                            appearance.BackColor = Office2007ColorTable.Colors.RoundedFormBorderInnermost;
                        else
                            appearance.BackColor = Office2007ColorTable.Colors.RoundedFormBorderInnermostInactive;
                        // XOR clears the bit here only because the enclosing test proved it was
                        // set. For example, BackColor|BorderColor becomes BorderColor.
                        requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor )
                    {
                        if ( drawActiveBorder )
                            appearance.BorderColor = Office2007ColorTable.Colors.RoundedFormBorderOuter;
                        else
                            appearance.BorderColor = Office2007ColorTable.Colors.RoundedFormBorderOuterInactive;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor2 )
                    {
                        if ( drawActiveBorder )
                            appearance.BorderColor2 = Office2007ColorTable.Colors.RoundedFormBorderMiddle;
                        else
                            appearance.BorderColor2 = Office2007ColorTable.Colors.RoundedFormBorderMiddleInactive;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) == AppearancePropFlags.BorderColor3DBase )
                    {
                        if ( drawActiveBorder )
                            appearance.BorderColor3DBase = Office2007ColorTable.Colors.RoundedFormBorderInner;
                        else
                            appearance.BorderColor3DBase = Office2007ColorTable.Colors.RoundedFormBorderInnerInactive;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor3DBase;
                    }
                }
                else if ( this.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.Office2010 )
                {
                    // Office2010 takes the back color and the 3D base color from the caption area
                    // colors. The inactive inner border color reuses the inactive caption back
                    // color.
                    bool drawActiveBorder = this.DrawCaptionAsActive;

                    if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor )
                    {
                        if ( drawActiveBorder )
                            appearance.BackColor = Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor2;
                        else
                            appearance.BackColor = Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
                        requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor )
                    {
                        if ( drawActiveBorder )
                            appearance.BorderColor = Office2010ColorTable.Colors.RoundedFormBorderOuter;
                        else
                            appearance.BorderColor = Office2010ColorTable.Colors.RoundedFormBorderOuterInactive;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor2 )
                    {
                        if ( drawActiveBorder )
                            appearance.BorderColor2 = Office2010ColorTable.Colors.RoundedFormBorderInner;
                        else
                            appearance.BorderColor2 = Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) == AppearancePropFlags.BorderColor3DBase )
                    {
                        if ( drawActiveBorder )
                            appearance.BorderColor3DBase = Office2010ColorTable.Colors.RibbonCaptionAreaActiveBackColor2;
                        else
                            appearance.BorderColor3DBase = Office2010ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor3DBase;
                    }
                }
                else if ( this.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.Office2013 )
                {
                    // Office2013 fills only BackColor and BorderColor. BorderColor2 and
                    // BorderColor3DBase stay flagged in requestedProps for the caller.
                    bool drawActiveBorder = this.DrawCaptionAsActive;

                    if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor )
                    {
                        if ( drawActiveBorder )
                            appearance.BackColor = Office2013ColorTable.Colors.RibbonCaptionAreaActiveBackColor2;
                        else
                            appearance.BackColor = Office2013ColorTable.Colors.RibbonCaptionAreaInactiveBackColor;
                        requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor )
                    {
                        if ( drawActiveBorder )
                            appearance.BorderColor = Office2013ColorTable.Colors.RoundedFormBorderOuter;
                        else
                            appearance.BorderColor = Office2013ColorTable.Colors.RoundedFormBorderOuterInactive;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                    }
                }
                else if (this.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.NonThemed
					 &&  (requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase
					 &&  null != this.Form)
				{
                    // For NonThemed, only the 3D base border color is supplied, taken from the
                    // form's back color, and only when it is requested and a form exists.
                    appearance.BorderColor3DBase = this.Form.BackColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor3DBase;
				}
				

            }

        #endregion // GetFormBorderAppearance

        #region ToolbarFormBorderStyle

            Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle Infragistics.Win.UltraWinToolbars.IToolbarsManager.ToolbarFormBorderStyle
            {
                get { return this.CurrentToolbarFormBorderStyle; }
            }

        #endregion // ToolbarFormBorderStyle

        #region ToolbarFormBorderStyleChanged

            event EventHandler Infragistics.Win.UltraWinToolbars.IToolbarsManager.ToolbarFormBorderStyleChanged
            {
                add
                {
                    this.Events.AddHandler( UltraFormManager.EVENT_TOOLBARFORMBORDERSTYLECHANGED, value );
                }
                remove
                {
                    this.Events.RemoveHandler( UltraFormManager.EVENT_TOOLBARFORMBORDERSTYLECHANGED, value );
                }
            }

        #endregion // ToolbarFormBorderStyleChanged

        #region Container

            System.Windows.Forms.Control Infragistics.Win.UltraWinToolbars.IToolbarsManager.DockWithinContainer
            {
                get { return this.Form; }
            }

        #endregion // Container

        #region ProcessPreFilterMessage

            bool Infragistics.Win.UltraWinToolbars.IToolbarsManager.ProcessPreFilterMessage( ref System.Windows.Forms.Message msg )
            {
                // Returns false for every message.
                return false;
            }

        #endregion // ProcessPreFilterMessage

		#region IsGlassSupported

		bool Infragistics.Win.UltraWinToolbars.IToolbarsManager.IsGlassSupported
		{
			get { return this.FormStyleSettings.IsGlassSupportedResolved; }
		}

		#endregion // IsGlassSupported

		#region Private and Internal Methods

			#region OnToolbarFormBorderStyleChanged
			
			/// <summary>
			/// Invoked after the toolbar form border style changes.
			/// </summary>
			protected virtual void OnToolbarFormBorderStyleChanged()
			{
				// The handler is null when there are no subscribers, and in that case nothing is
				// raised.
				EventHandler handler = (EventHandler)this.Events[ UltraFormManager.EVENT_TOOLBARFORMBORDERSTYLECHANGED ];

				if ( null != handler )
					handler.Invoke( this, EventArgs.Empty );
			}

			#endregion // OnToolbarFormBorderStyleChanged

			#region SynchronizeToolbarFormBorderStyle

			/// <summary>
			/// Recomputes the border style and returns early when it is unchanged, so the region
			/// update and the change event happen only on a real change.
			/// </summary>
			internal void SynchronizeToolbarFormBorderStyle( )
			{
				// Only do it when handle is created on the form. Otherwise we will get very inaccurate
				// border styles reported.
				// 
				// --------------------------------------------------------------------------------------
				if ( null == this.Form || ! this.Form.IsHandleCreated )
					return;
				// --------------------------------------------------------------------------------------

				Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle borderStyle 
					= this.GetResolvedToolbarFormBorderStyle( );

				if ( this.currentToolbarFormBorderStyle == borderStyle )
					return;

				// The new value is stored before UpdateFormRegion runs because
				// UpdateFormRegionImpl and the event subscribers read it through
				// CurrentToolbarFormBorderStyle.
				this.currentToolbarFormBorderStyle = borderStyle;

				// When the toolbar form border style changes, update the form region.
				// Also fire ToolbarFormBorderStyleChanged.
				this.UpdateFormRegion( );
				this.OnToolbarFormBorderStyleChanged( );
			}

			#endregion // SynchronizeToolbarFormBorderStyle

			#region CurrentToolbarFormBorderStyle
			
			internal Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle CurrentToolbarFormBorderStyle { get { return this.currentToolbarFormBorderStyle; } }

			#endregion // CurrentToolbarFormBorderStyle
			
			#region GetResolvedToolbarFormBorderStyle

			/// <summary>
			/// With a glass area, the style maps to ScenicRibbon, Office2010 or Office2013, and any
			/// other style maps to Office2007. Without glass, Office2007, Office2010 and Office2013
			/// map to the matching border unless the display style is StandardWithRibbon. Otherwise
			/// the result is None for a form that is not rounded, Themed when themes are active,
			/// and NonThemed when they are not. For example, Office2010 with StandardWithRibbon, a
			/// rounded form and themes off gives NonThemed.
			/// </summary>
			internal Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle GetResolvedToolbarFormBorderStyle( )
			{
				#region NAS 2009 Vol2 PreferredFormDisplayStyle
				if (this.FormStyleSettings.HasGlassArea)
				{
					switch (this.StyleResolved)
					{
						case UltraFormStyle.ScenicRibbon:
							return ToolbarFormBorderStyle.ScenicRibbon;
						case UltraFormStyle.Office2010:
							return ToolbarFormBorderStyle.Office2010;
						case UltraFormStyle.Office2013:
							return ToolbarFormBorderStyle.Office2013;
						default:
							return ToolbarFormBorderStyle.Office2007;
					}
				}
				#endregion //NAS 2009 Vol2 PreferredFormDisplayStyle


				// A StandardWithRibbon display style uses the default border style resolution.
				// 
				switch ( this.StyleResolved )
				{
					case UltraFormStyle.Office2007:
						if ( this.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.StandardWithRibbon )
							return ToolbarFormBorderStyle.Office2007;
						break;
					case UltraFormStyle.Office2010:
                        if ( FormDisplayStyle.StandardWithRibbon != this.FormStyleSettings.FormDisplayStyleResolved )
							return ToolbarFormBorderStyle.Office2010;
						break;
					case UltraFormStyle.Office2013:
                        if ( FormDisplayStyle.StandardWithRibbon != this.FormStyleSettings.FormDisplayStyleResolved )
							return ToolbarFormBorderStyle.Office2013;
						break;
				}

				if ( false == this.IsFormRounded )
					return ToolbarFormBorderStyle.None;
				if ( this.ThemesActive )
					return ToolbarFormBorderStyle.Themed;

				return ToolbarFormBorderStyle.NonThemed;
			}

		#endregion // GetResolvedToolbarFormBorderStyle

		#endregion // Private and Internal Methods

		#endregion // IToolbarsManager Implementation

		#region ISupportInitialize Implementation
		/// <summary>
		/// BeginUpdate here is balanced by EndUpdate in EndInit. DesignModeBeginInitCalled is set
		/// only the first time BeginInit runs in design mode, and OnBeginInit runs last.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			this.BeginUpdate();
			this.initializing = true;
			if (DesignMode && false == this.designModeBeginInitCalled)
			{
				this.DesignModeBeginInitCalled = true;
			}

			this.OnBeginInit();
		}

		/// <summary>
		/// Marks the end of the initialization process.
		/// </summary>
		/// <remarks>
		/// <para class="body">This method is part of the <see cref="ISupportInitialize"/> interface. It is called when initiliazation for the control (such as that after a parent form is loaded) is complete.</para>
		/// </remarks>
		/// <seealso cref="ISupportInitialize"/> 
		void ISupportInitialize.EndInit()
		{
			// Graphics caching is started before EndInitImpl and ended in finally, together with
			// EndUpdate, so both are released even if initialization throws.
			try
			{
				DrawUtility.BeginGraphicsCaching( );

				this.EndInitImpl( );
			}
			finally
			{
				DrawUtility.EndGraphicsCaching( );

				this.EndUpdate();
			}
		}

		/// <summary>
		/// Completes initialization in this order: design-time hooks, clearing the initializing
		/// flag, hooking up deserialized objects, refreshing glass, runtime hooks, syncing dock
		/// area state, resetting the cached style, refreshing sibling components, and finally
		/// OnEndInit.
		/// </summary>
		private void EndInitImpl( )
		{
			// Reserve space for docking area if dock area was created at design width.
			//
			if (this.DesignMode && this.form != null)
			{
				// These two steps run only in design mode and only when a form is present.
				this.HookComponentChangeService( );

				this.RegisterForm();
			}

			// clear the initializing flag 
			this.initializing = false;

			// When the watcher reports WasLoadFired, OnFormLoad is called directly for the form or
			// user control hooked below. The watcher is disposed at the end of the block.
			using ( LoadEventWatcher stWatcher = new LoadEventWatcher( this ) )
			{
				if ( this.deserializedObjectsNeedToBeHookedUp )
				{
					// The flag is cleared before the hookup runs, so the hookup runs at most once
					// even if EndInit is called again.
					this.deserializedObjectsNeedToBeHookedUp = false;
					this.HookupDeserializedObjects( );
				}

				this.DelayedRefreshGlass( );

				// Execute the rest of the init logic only if the manager is not in design mode.
				//
				if ( !this.DesignMode )
				{
					// Install the hook when the form is not in standard display style.
					// 
					if ( this.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard )
						this.InstallHook( );

					// formEventsAlreadyHooked stops a repeated EndInit from hooking the form or
					// user control a second time.
					if ( !this.formEventsAlreadyHooked )
					{
						if ( this.form != null )
						{
							this.formEventsAlreadyHooked = true;
							this.onParentChangedForm = this.form;
							// Removing the handler before adding it leaves exactly one
							// subscription even if it was already attached.
							this.form.ParentChanged -= new EventHandler( this.OnFormParentChanged );
							this.form.ParentChanged += new EventHandler( this.OnFormParentChanged );
						}

						// Form hooks use the Form property. When that yields no form, the
						// container is searched for a UserControl instead, and nothing is hooked
						// if neither exists.
						Form localForm = this.Form;
						if ( localForm != null )
						{
							this.formEventsAlreadyHooked = true;

							this.HookEndInitForm( localForm );

							// if form was loaded then trigger the interior code
							//
							if ( stWatcher.WasLoadFired )
								this.OnFormLoad( localForm, System.EventArgs.Empty );
						}
						else
						{
							// Now look for a UserControl if form is null
							//
							UserControl userControl = this.FindContainer( ) as UserControl;

							if ( userControl != null )
							{
								this.formEventsAlreadyHooked = true;
								this.HookEndInitUserControl( userControl );

								// if control was loaded then trigger the interior code
								//
								if ( stWatcher.WasLoadFired )
									this.OnFormLoad( userControl, System.EventArgs.Empty );
							}
						}
					}
				}

				// Both syncs run in design mode and at runtime, the visible state before the
				// enabled state.
				this.SyncAssociatedObjectsVisibleState( );
				this.SyncAssociatedObjectsEnabledState( );

				// Reset the cached resolved style.
				// 
				this.FormStyleSettings.ResetCachedResolvedStyle( );

				this.RefreshPreferredViewStyleOnSiblingComponents( );

				// OnEndInit is raised last, after every hook and sync above has finished.
				this.OnEndInit( );
			}
		}

		#region Hook Methods
		/// <summary>
		/// Installs the Windows HOOK if it doesn't exist
		/// </summary>
		private bool InstallHook()
		{
			// Returns false when there is no form or when the install throws. EndInitImpl ignores
			// the result.
			if (this.form == null)
				return false;

			try
			{
				this.InstallHookUnsafe();
				return true;
			}
			catch
			{
				// If this failed, then the Form Manager pieces will still work, just not the ShowInTaskbar code.
				// Ignore the error.
				return false;
			}
		}

		/// <summary>
		/// Removes the Windows Hook
		/// </summary>
		private void RemoveHook()
		{
			// Any exception from removing the hook is swallowed.
			try
			{
				this.RemoveHookUnsafe();
			}
			catch
			{
				// If this failed, then the Form Manager pieces will still work, just not the ShowInTaskbar code.
				// Ignore the error.
				return;
			}
		}

		/// <summary>
		/// Handle the install in a locked way so that only one thread at a time can modify the windows' sructures used to hold the hook
		/// </summary>
		private void InstallHookUnsafe()
		{
			// WH_CALLWNDPROC is installed with no module handle and the current thread's id, so
			// the hook sees only window procedure calls on this thread.
			const int WH_CALLWNDPROC = 4;

			// The static HookSyncObject is shared by every manager, so hook installs and removals
			// across instances never interleave. The try/finally is equivalent to a lock
			// statement.
			Monitor.Enter( UltraFormManager.HookSyncObject );
			// Any existing hook is removed before a new one is set, so each manager holds at most
			// one hook handle. The callback delegate is kept in hookCallBack and reused, which
			// keeps it reachable while the native hook holds a pointer to it.
			try
			{
				//Make sure there's not already a hook
				if (this.hookHandle != IntPtr.Zero)
					this.RemoveHookUnsafe();

				//Get the hook's call back
				if (this.hookCallBack == null)
					this.hookCallBack = new NativeWindowMethods.HookProc(this.HookProc);

				// OnApplicationThreadExit is subscribed to Application.ThreadExit on every
				// install, while the lock is held.
				System.Windows.Forms.Application.ThreadExit += new EventHandler( this.OnApplicationThreadExit );

				//Set the hook
				this.hookHandle = NativeWindowMethods.SetWindowsHookExApi(WH_CALLWNDPROC, this.hookCallBack, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi());
			}
			finally
			{
				Monitor.Exit(UltraFormManager.HookSyncObject);
			}
		}
		#endregion //Hook Methods
		#endregion // ISupportInitialize Implementation
	}
}
