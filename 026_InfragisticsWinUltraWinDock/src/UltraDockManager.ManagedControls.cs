using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Reflection;
using System.Diagnostics;
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Configuration;
using Infragistics.Win.UltraWinDock.Design;
using System.Runtime.CompilerServices;

namespace Infragistics.Win.UltraWinDock
{	
	public partial class UltraDockManager : UltraComponentControlManagerBase,
		IDeserializationCallback, ISerializable, IUltraLicensedComponent, ISupportInitialize, IImageListProvider, IPersistComponentSettings

	{   
		#region Methods      
			
		#region UninitializeComponent
		/// <summary>
		/// Tears down everything the manager placed on the host control. Batch update and layout
		/// suspension are started only if the caller had not started them, and are ended under the
		/// same condition.
		/// </summary>
		private void UninitializeComponent()
		{
			if ( this.HostControl == null )
				return;

			bool isBatchUpdate = this.IsUpdating;
			bool wasLayoutSuspended = this.SuspendLayout();

			if ( isBatchUpdate == false )
				this.BeginUpdate();

			try
			{
				// Both flags must be set before UnhookHostControl. With isUnhookingDuringDispose
				// set, ReparentControl does nothing, which avoids touching handles of a form that
				// is already disposing. The finally block clears both flags even if a step throws.
				this.isUnhooking = true;
				this.isUnhookingDuringDispose = 
					this.isDisposing && 
					this.hookedHostControlForm != null && 
					( this.hookedHostControlForm.IsDisposed || this.hookedHostControlForm.Disposing );

				this.UnhookHostControl();

				foreach (DockableControlPane pane in this.ControlPanes)
				{
					// IsBeingRepositioned stays true only while this pane's container is removed.
					pane.IsBeingRepositioned = true;
					this.RemoveControlPaneContainer(pane);
					pane.IsBeingRepositioned = false;
				}

				foreach (DockAreaPane pane in this.DockAreas)
					this.RemoveDockAreaContainer(pane);                    

				//  MDI children do not get removed from their parent at this point,
				//  so they should be explicitly disposed at this time
				//
				foreach (MdiChildFormBase form in this.MdiChildForms)
				{
					//	Make sure to remove the context menu before disposing
					//
					this.RemoveContextMenu(form);

					form.Dispose();
				}

				this.DestroyManagedControls();
			}
			finally
			{
				this.isUnhookingDuringDispose = false;
				this.isUnhooking = false;
			}

			if ( isBatchUpdate == false )
				this.EndUpdate();

			if ( wasLayoutSuspended == false )
				this.ResumeLayout();
		}
		#endregion UninitializeComponent


        #region IsInitializing

        internal bool IsInitializing
        {
            get
            {
                return this.initializing;
            }
        }

        #endregion //IsInitializing


        #region IsInitialized

        internal bool IsInitialized
        {
            get
            {
                return !this.initializing;
            }
        }

        #endregion //IsInitialized


        #region DestroyManagedControls

        /// <summary>
        /// Destroys the four unpinned tab areas and the AutoHideControl. Slots in tabAreas are
        /// nulled only when not disposing, so HasUnpinnedTabAreas turns false and
        /// CreateManagedControls rebuilds them.
        /// </summary>
        private void DestroyManagedControls()
		{
			// No need to continue if the designer is reloading. The base class will handle calling DestroyControl
			// on the children, which is all we care about.
			if ( this.loadingBaseClassSettings )
				return;

			int i = 0;
			foreach (UnpinnedTabArea tabArea in this.tabAreas)
			{
				//	Remove context menus from these managed
				//	controls before destroying them
				//
				this.RemoveContextMenu(tabArea);

				// On stream load the tab groups are cleared so a reused tab area does not carry
				// the previous layout's groups.
				if (tabArea != null && this.IsLoadingFromStream)
					tabArea.TabGroups.Clear();
				
				this.DestroyControl(tabArea);

				if ( this.IsDisposing == false )
					this.tabAreas[i] = null;

				i++;
			}

			if (this.autoHideControl != null)
			{
				this.DestroyControl(this.autoHideControl);

				// When loading in a stream, we need to keep the AutoHideControl around since it will be reused
				// since it is still there at design-time (we don't recreate it on undock).
				if ( this.IsLoadingFromStream )
					this.autoHideControl.Reset();
				else
					this.autoHideControl = null;
			}
		}

        #endregion //DestroyManagedControls


        #region DesignerHost

        private IDesignerHost DesignerHost
        {
            get
            {
                return this.GetService(typeof(IDesignerHost)) as IDesignerHost;
            }
        }

        #endregion //DesignerHost


        #region DestroyControl

		private void DestroyControl( Control control )
		{
			if (control == null)
				return;

			// remove any child controls. this applies to windows on floating
			// window that are not in an autohide action
			//
			DockControlBase dockControl = control as DockControlBase;

			if (dockControl != null && dockControl.skipDestroyComponent == true)
				return;

			IDesignerHost designerHost = this.DesignerHost;

			bool removeCodeDomControls = (control is DockableWindow ||
				control is WindowDockingArea ||
				control is AutoHideControl);

			// Children are moved back to the host only when the manager is not disposing, or when
			// it is in design mode. At run time during dispose the whole tree goes down together.
			if (removeCodeDomControls) 
				removeCodeDomControls = 
					this.IsDisposing == false || 
					this.IsDesignMode == true;

			if (removeCodeDomControls)
			{
				foreach (Control child in new System.Collections.ArrayList(control.Controls))
				{
					if (child != null)
					{
						if (child is DockableWindow)
						{
							// A DockableWindow holds the user's control, so its own children are
							// moved to the host before the window itself.
							foreach (Control grandChild in new System.Collections.ArrayList(child.Controls))
							{
								if (grandChild != null && ! grandChild.Disposing && ! grandChild.IsDisposed)
									this.ReparentControl(grandChild, this.HostControl);
							}
						}

						if (! child.Disposing && ! child.IsDisposed)
							this.ReparentControl(child, this.HostControl);
					}
				}
			}

			if ( control.IsDisposed )
				return;

			// If we are loading in a stream, in this case we will be reusing the controls
			// so we don't want to dispose anything right now.
			//
			if ( this.IsInheritedDesignComponent( control ) ||
				this.IsLoadingFromStream ||
				this.initializingCollections )
			{
				control.Visible = false;

				// While disposing, the control is only hidden and is neither pooled nor
				// reparented.
				if ( ! this.IsDisposing )
				{
					if ( control is DockableWindow )
					{
						((DockableWindow)control).ControlPane = null;
						if ( ! this.UnusedDockableWindows.Contains( control ) )
							this.UnusedDockableWindows.Add( control );
					}
					else if ( control is WindowDockingArea )
					{
						((WindowDockingArea)control).DockAreaPane = null;
						if ( ! this.UnusedWindowDockingAreas.Contains( control ) )
							this.UnusedWindowDockingAreas.Add( control );
					}
					else if ( control is UnpinnedTabArea )
					{
						((UnpinnedTabArea)control).TabGroups.Clear();
						if ( ! this.UnusedUnpinnedTabAreas.Contains( control ) )
							this.UnusedUnpinnedTabAreas.Add( control );
					}
					else
					{
						Debug.Fail( "Unknown control!" );
					}

					this.ReparentControl( control, this.HostControl );
				}
			}
			else
			{
				if ( designerHost != null )
				{
					try
					{
						bool needDestroyComponent = false;
						// A DockableWindow is destroyed only when it has no parent or its parent
						// itself has a parent. Any non-window control is always destroyed.
						if ( control is DockableWindow == false )
						{
							needDestroyComponent = true;
						}
						else
						{
							Control controlParent = Utilities.GetParent( control );
							if ( controlParent == null || Utilities.GetParent( controlParent ) != null )
								needDestroyComponent = true;
						}

						if ( needDestroyComponent )
							designerHost.DestroyComponent(control);
					}
					catch
					{
						//ignore designer errors
					}
				}
				else if (!control.Disposing)
				{
					//  Don't dispose if it is the active control
					//
					if (this.HostControl.ActiveControl == control)
						Utilities.SetActiveControl(this.HostControl,null);

					this.ReparentControl(control, null);

					// Inside a closing nested host designer, ReparentControl returns early and the
					// control may still have a parent. In that case it is left undisposed.
					if (Utilities.GetParent(control) == null || !this.IsWithinClosingNestedHostDesigner)
					{
						control.Dispose();
					}
                }
			}
		}

		#endregion //DestroyControl

		#region IsInheritedDesignComponent
		internal bool IsInheritedDesignComponent( Component component )
		{
			IDesignerHost designerHost = this.DesignerHost;

			if (designerHost == null)
				return false;

			IDockableControlDesignerBase designer = 
				designerHost.GetDesigner(component) as IDockableControlDesignerBase;

			if (designer != null)		
				return designer.IsInheritedControl;
	
			IInheritanceService inheritanceService = 
				this.GetService(typeof(IInheritanceService)) as IInheritanceService;

			if (inheritanceService == null)
				return false;

			InheritanceAttribute inheritanceAttribute = 
				inheritanceService.GetInheritanceAttribute(component);

			return inheritanceAttribute == InheritanceAttribute.Inherited ||
				inheritanceAttribute == InheritanceAttribute.InheritedReadOnly;
		}

		private	bool IsInheritedReadOnly
		{
			get
			{
				IInheritanceService inheritanceService = 
					this.GetService(typeof(IInheritanceService)) as IInheritanceService;

				if (inheritanceService == null)
					return false;

				InheritanceAttribute inheritanceAttribute = 
					inheritanceService.GetInheritanceAttribute(this);

				return inheritanceAttribute == InheritanceAttribute.InheritedReadOnly;
			}
		}
		#endregion //IsInheritedDesignComponent

		#region CreateControl

		/// <summary>
		/// Returns null when there is no designer host or when the type is not a Control subclass.
		/// Callers then fall back to constructing the control directly.
		/// </summary>
		private Control CreateControl(System.Type type, string name)
		{
			if (type == null || type.IsSubclassOf(typeof(Control)) == false)
				return null;

			IDesignerHost designerHost = this.DesignerHost;

			if (designerHost != null)
			{
				foreach( IComponent component in designerHost.Container.Components )
				{
					// A sited component with the same name and exact type is reused only when no
					// manager owns it yet. Matches of any other type are skipped and a new
					// component is created.
					if (component.Site.Name == name && component.GetType() == type)
					{   
						// reuse existing components if they are not yet owned by the new manager
						//
						if (type == typeof(UnpinnedTabArea ))
						{
							UnpinnedTabArea tabArea = component as UnpinnedTabArea;
						
							if (tabArea == null || tabArea.Manager != null)
								continue;

							return tabArea;
						}
						else if (type == typeof(AutoHideControl))
						{
							AutoHideControl autoHideControl = component as AutoHideControl;

							if (autoHideControl != null && autoHideControl.Manager == null)
								return autoHideControl;
						}
					}
				}

				return designerHost.CreateComponent(type, name) as Control;
			}

			return null;
		}
		#endregion //CreateControl
	
		#region HasUnpinnedTabAreas

		private bool HasUnpinnedTabAreas
		{
			get
			{
				foreach (UnpinnedTabArea tabArea in this.tabAreas)
				{
					if (tabArea != null)
						return true;
				}

				return false;
			}
		}

		#endregion //HasUnpinnedTabAreas

		#region GetUnpinnedTabAreaName

		/// <summary>
		/// Example: host "Form1" with side Left gives "_Form1UnpinnedTabAreaLeft". The name must
		/// match what CreateControl looks up so the designer component can be found and reused.
		/// </summary>
		internal string GetUnpinnedTabAreaName(DockedSide side)
		{
			string	managerName	= this.HostControl.Name;
			return string.Format("_{0}UnpinnedTabArea{1}", managerName, side.ToString());
		}

		#endregion //GetUnpinnedTabAreaName

		#region CreateUnpinnedTabArea
		private void CreateUnpinnedTabArea(DockedSide side)
		{
			UnpinnedTabArea newTabArea = null;

			// A pooled tab area is reused only if its Dock matches the requested side and it is
			// not disposed.
			if (this.UnusedUnpinnedTabAreas.Count > 0)
			{
				DockStyle dockStyle = DockedSideToDockStyle(side);

				foreach (UnpinnedTabArea unpinnedTabArea in this.UnusedUnpinnedTabAreas)
				{
					if (unpinnedTabArea.Dock == dockStyle && unpinnedTabArea.IsDisposed == false)
					{
						newTabArea = unpinnedTabArea;
						break;
					}
				}

				if (newTabArea != null)
				{
					this.UnusedUnpinnedTabAreas.Remove(newTabArea);
					this.SetTabArea(newTabArea);

					return;
				}
			}

			string name = this.GetUnpinnedTabAreaName(side);
			newTabArea = this.CreateControl(typeof(UnpinnedTabArea), name) as UnpinnedTabArea;

			if (newTabArea == null)
			{
				newTabArea = new UnpinnedTabArea();
				newTabArea.Name = name;
			}

			newTabArea.Dock    = DockedSideToDockStyle(side);
			newTabArea.Owner   = this;
			this.SetTabArea(newTabArea);

			//	For some reason, sometimes when performing a paste
			//	the Parent ends up being set on the designer and not
			//	being reflected in the Controls collection, so reparent
			//	the control to the host control to force the Controls collection
			//	back in sync
			//
			this.ReparentControl(newTabArea, this.HostControl);
		}
		#endregion //CreateUnpinnedTabArea

		#region ReparentControl
		/// <summary>
		/// Moves a control to newParent, or detaches it when newParent is null. The call does
		/// nothing for a null control, a disposing or disposed control or target, an unchanged
		/// parent, a designer with no root component, unhooking during dispose, or a closing nested
		/// host designer.
		/// </summary>
		internal void ReparentControl(Control control, Control newParent)
		{
			if (control == null || 
				this.DesignerHost != null && this.DesignerHost.RootComponent == null)
				return;

			// Don't do anything if the control is being disposed or already
			// disposed.
			//
			if (control.Disposing || control.IsDisposed)
				return;

			if (newParent != null && (newParent.IsDisposed || newParent.Disposing))
				return;

			// When unhooking the HostControl (which we do when we are disposing), the manager should try to do as little as possible.
			// If the manager collaped the HostControl during a close action, the handles in the UnpinnedTabArea would have been destroyed
			// and we would try to get the parent here, which is not allowed. We don't really need to do any of this though, as we are trying
			// to dispose, so let's just ignore all of it while unhooking.
			//
			if ( this.isUnhookingDuringDispose )
				return;

			// if the parents are the same, just return because there it is a simple page order change
			//
			Control oldParent = Utilities.GetParent(control);
			if ( oldParent == newParent )
				return;

            if (this.IsWithinClosingNestedHostDesigner)
                return;

            // Call these before we move the control around, as the parent may be null after moving them around.
            bool isControlOnActiveForm = this.IsOnActiveForm(control);
            bool isParentOnActiveForm = this.IsOnActiveForm(newParent);

            if (oldParent != null)
			{
	            // Check to see if the active control is within the tree of controls being moved.
	            // This is mainly for the designer, otherwise we get errors.
	            //
	            Form oldParentForm = Utilities.FindForm(oldParent);

	            // If the active control sits inside the moved tree, focus is first moved to the
	            // control's current parent. This happens only outside design mode.
	            if (!this.IsDesignMode && oldParentForm != null && this.ContainsActiveControl(control, oldParentForm))
	            {
	                try
	                {
	                    Control currentParent = Utilities.GetParent(control);

	                    if (currentParent != oldParentForm)
	                        Utilities.SetActiveControl(oldParentForm, currentParent);

	                    //	In some scenarios, when we moved the pane to a new dock area,
	                    //	the dock area was getting the ActiveControl, but the form was
	                    //	maintaining a focus on the UltraDockManager (or this.ViewContext).
	                    //	This caused ambiguity when a repaint shuld have occurred.  Calling
	                    //	SetActiveControl() on the ContainerControl instead of the form seems
	                    //	to fix the problem.
	                    IContainerControl container = Utilities.GetContainerControl(control);

	                    if (container != null && container != oldParentForm && ContainsActiveControl(control) == true)
	                        Utilities.SetActiveControl(container, null);
	                }
	                catch
	                {
	                    // eat the exception and ignore the active control
	                }
	            }

				if (newParent == null)
					oldParent.Controls.Remove(control);
				else
				{
					// When moving a control, we don't want to reload the theme
					// for the control.
					//
					if ( control is DockControlBase )
					 ( (DockControlBase)control ).suspendOnFontChanged = true;
				}

				control.Parent = null;
			}

			if (newParent != null)
			{
				// Do the suspend/resume at the same time as the form so that
				// we are not notifying any containing controls (e.g. toolstrip)
				// that a control is being resized when it is not important.
				//
				newParent.SuspendLayout();

				Form newParentForm = Utilities.FindForm(newParent);
                
				if (newParentForm != null)
					newParentForm.SuspendLayout();

				try
				{

					newParent.Controls.Add(control);

					// We should not create the handle if we are in design mode.
					//
					if (!newParent.Created && newParent.IsHandleCreated && !control.IsHandleCreated && control.Visible && !base.DesignMode )
						control.CreateControl();
				}
				finally
				{
					if (newParentForm != null)
					{
						newParent.ResumeLayout(false);
						newParentForm.ResumeLayout(false);

						// The form is reactivated when the control or its target was on the active
						// form, so the move does not leave a different window active.
						if (!this.IsDesignMode && (isControlOnActiveForm || isParentOnActiveForm)
							&& Utilities.ActiveForm != null)
						{
							Utilities.ActivateForm(newParentForm);
						}
					}
					else
						newParent.ResumeLayout(false);
				}

				//	When moving a control, we don't want to reload the theme
				//	for the control.
				//				
				if ( control is DockControlBase )
					( (DockControlBase)control ).suspendOnFontChanged = false;
			}
			else
			{
				control.Parent = null;
			}

			this.ResetTreeToolTips(control);

			TextBox textBox = control as TextBox;
			if (textBox != null)
			{
				// Toggling ScrollBars forces the TextBox to redraw after the move, and the
				// original value is restored right after.
				if (textBox.IsHandleCreated)
				{
					ScrollBars sb = textBox.ScrollBars;
					//temporarily toggle scrollbar so textbox redraw issue is fixed
					//
					if (sb == ScrollBars.None)
					{
						textBox.ScrollBars = ScrollBars.Both;
					}
					else
					{
						textBox.ScrollBars = ScrollBars.None;
					}
					//reset back to original
					//
					textBox.ScrollBars = sb;
				}
			}

			// Handles are refreshed only at run time, and only when the host is a UserControl.
			if( ! this.DesignMode && this.HostControl is UserControl )
				this.RecreateControlHandles( control );
		}

		/// <summary>
		/// First tries the non-public RecreateHandle through reflection. If security or a missing
		/// method blocks it, each type gets a property toggle that recreates the native window.
		/// </summary>
		private void RecreateControlHandles( Control control )
		{
			if ( IsHandleRecreationNeeded( control ) )
			{
				if ( ! ForceRecreateHandle( control ) )
					ForceRecreateHandleManually( control );
			}
		}

		/// <summary>
		/// Each branch flips a style property and sets it back, leaving the visible state
		/// unchanged. MonthCalendar reassigns its own MonthlyBoldedDates instead.
		/// </summary>
		private static void ForceRecreateHandleManually( Control control )
		{
			if ( control is TextBox )
			{
				TextBox textBox = control as TextBox;
				if ( textBox != null )
				{
					ScrollBars sb = textBox.ScrollBars;

					if ( sb == ScrollBars.None )
						textBox.ScrollBars = ScrollBars.Both;
					else
						textBox.ScrollBars = ScrollBars.None;

					textBox.ScrollBars = sb;
				}
			}
			else if ( control is TreeView )
			{
				( control as TreeView ).CheckBoxes = ! ( control as TreeView ).CheckBoxes;
				( control as TreeView ).CheckBoxes = ! ( control as TreeView ).CheckBoxes;
			}
			else if ( control is TrackBar )
			{
				TickStyle tickStyle = ( control as TrackBar ).TickStyle;
				
				if ( tickStyle == TickStyle.None )
					( control as TrackBar ).TickStyle = TickStyle.Both;
				else
					( control as TrackBar ).TickStyle = TickStyle.None;

				( control as TrackBar ).TickStyle = tickStyle;
			}
			else if ( control is MonthCalendar )
			{
				( control as MonthCalendar ).MonthlyBoldedDates =
					( control as MonthCalendar ).MonthlyBoldedDates;
			}
			else if ( control is ListView )
			{
				( control as ListView ).Scrollable = !( control as ListView ).Scrollable;
				( control as ListView ).Scrollable = !( control as ListView ).Scrollable;
			}
			else if ( control is DateTimePicker )
			{
				( control as DateTimePicker ).ShowCheckBox = !( control as DateTimePicker ).ShowCheckBox;
				( control as DateTimePicker ).ShowCheckBox = !( control as DateTimePicker ).ShowCheckBox;
			}
			else if ( control is RichTextBox )
			{
				RichTextBox richTextBox = control as RichTextBox;
				if ( richTextBox != null )
				{
					RichTextBoxScrollBars sb = richTextBox.ScrollBars;

					if ( sb == RichTextBoxScrollBars.None )
						richTextBox.ScrollBars = RichTextBoxScrollBars.Both;
					else
						richTextBox.ScrollBars = RichTextBoxScrollBars.None;

					richTextBox.ScrollBars = sb;
				}
			}
			else if ( control is ToolBar )
			{
				( control as ToolBar ).Divider = !( control as ToolBar ).Divider;
				( control as ToolBar ).Divider = !( control as ToolBar ).Divider;
			}
			else if ( control is StatusBar )
			{
				( control as StatusBar ).SizingGrip = !( control as StatusBar ).SizingGrip;
				( control as StatusBar ).SizingGrip = !( control as StatusBar ).SizingGrip;
			}
		}

		/// <summary>
		/// Only controls that already have a handle and are of one of the listed types qualify. The
		/// list must stay in step with the branches of ForceRecreateHandleManually.
		/// </summary>
		private static bool IsHandleRecreationNeeded( Control control )
		{
			if ( control == null || ! control.IsHandleCreated )
				return false;

			return control is TextBox ||
				control is TrackBar ||
				control is MonthCalendar ||
				control is ListView ||
				control is RichTextBox ||
				control is DateTimePicker ||
				control is StatusBar ||
				control is ToolBar ||
				control is TreeView;
		}

		/// <summary>
		/// Returns false instead of throwing when reflection is denied or the method is absent, so
		/// the caller can use the manual toggle.
		/// </summary>
		private static bool ForceRecreateHandle( Control control )
		{
			ReflectionPermission reflectionPermission = new ReflectionPermission( ReflectionPermissionFlag.MemberAccess );

			try
			{
				if ( Infragistics.Win.Utilities.CanAssert )
					reflectionPermission.Assert();

				BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod;
				control.GetType().InvokeMember( "RecreateHandle", bindingFlags, null, control, null );

				return true;
			}
			catch ( System.Security.SecurityException )
			{
				return false;
			}
			catch ( MissingMethodException )
			{
				return false;
			}
		}

		/// <summary>
		/// Follows nested ContainerControls through ActiveControl to find whether focus lies within
		/// control.
		/// </summary>
		private bool ContainsActiveControl(Control control, ContainerControl container)
		{
			if (control == null || container == null)
				return false;

			Control activeControl = container.ActiveControl;

			if (control == activeControl || control.Contains(activeControl))
				return true;

			return activeControl is ContainerControl ? 
				this.ContainsActiveControl(control, activeControl as ContainerControl) : 
				false;
		}

		/// <summary>
		/// Walks up the parent chain from the active control of control's container until it
		/// reaches control.
		/// </summary>
		private static bool ContainsActiveControl(Control control)
		{
            IContainerControl icc = Utilities.GetContainerControl(control);
			if ( icc == null )
				return false;

			Control c = icc.ActiveControl;
			while ( c != null )
			{
				if ( c == control )
					return true;

				c = Utilities.GetParent(c);
			}

			return false;
        }
		/// <summary>
		/// Recurses until a TreeView is found. TreeViews get their tooltip window reset after the
		/// parent change. Controls without a handle, and their subtrees, are skipped.
		/// </summary>
		internal void ResetTreeToolTips(Control control)
		{
			// Handle reset tooltips with new parent
			//
			if (control.IsHandleCreated == false)
				return;
			
			if (control is TreeView)
			{
				// TreeViews need their tooltip control set to null
				// so we call a special method to do this.
				NativeWindowMethods.ResetTreeTooltips(control as TreeView);
			}
			else
			{
				foreach (Control childControl in control.Controls)
					this.ResetTreeToolTips(childControl);
			}
		}
		#endregion // ReparentControl

		#region IsOnActiveForm

		/// <summary>
		/// Returns false on a security exception, so a denied UIPermission just means "not on the
		/// active form". Example: a control whose parent chain reaches Form.ActiveForm returns
		/// true.
		/// </summary>
		private bool IsOnActiveForm(Control control)
		{
			try
			{
				UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
				if (Infragistics.Win.Utilities.CanAssert)
					permission.Assert();

				Debug.Assert( control != null, "Can't find active control!" );

				Form activeForm = Form.ActiveForm;

				while ( control != null )
				{
					if ( activeForm == control )
						return true;

                    control = control.Parent;
                }
			}
			catch(System.Security.SecurityException)
			{
			}

			return false;
		}
		#endregion // IsOnActiveForm

		#region GetAutoHideControlName

		/// <summary>
		/// Example: host "Form1" gives "_Form1AutoHideControl".
		/// </summary>
		internal string GetAutoHideControlName()
		{
			string	managerName	= this.HostControl.Name;
			return string.Format("_{0}AutoHideControl", managerName);
		}
		#endregion // GetAutoHideControlName

		#region CreateAutoHideControl
		private void CreateAutoHideControl()
		{
			if (this.AutoHideControl != null && this.AutoHideControl.IsDisposed == false)
				return;

			string name = this.GetAutoHideControlName();
			this.autoHideControl = 
				this.CreateControl(typeof(AutoHideControl), name) 
					as AutoHideControl;

			if (this.autoHideControl == null)
			{
				this.autoHideControl = new AutoHideControl();
				this.autoHideControl.Name = name;
			}

			this.autoHideControl.Owner = this;
			this.autoHideControl.AllowDrop = this.AllowDrop;

			//	For some reason, sometimes when performing a paste
			//	the Parent ends up being set on the designer and not
			//	being reflected in the Controls collection, so reparent
			//	the control to the host control to force the Controls collection
			//	back in sync
			//
			this.ReparentControl(this.autoHideControl, this.HostControl);
		}
		#endregion // CreateAutoHideControl


		#region CreateManagedControls

		/// <summary>
		/// The four tab areas are created only when none exist, so a partial set is never refilled
		/// one at a time.
		/// </summary>
		private void CreateManagedControls()
		{
			if (this.HasUnpinnedTabAreas == false)
			{
				this.CreateUnpinnedTabArea(DockedSide.Left);
				this.CreateUnpinnedTabArea(DockedSide.Right);
				this.CreateUnpinnedTabArea(DockedSide.Top);
				this.CreateUnpinnedTabArea(DockedSide.Bottom);
			}

			this.CreateAutoHideControl();
		}
		#endregion //CreateManagedControls

		#region CreateDockingArea

		/// <summary>
		/// When alwaysCreateNew is false, a pooled area is preferred. If the pool yields nothing
		/// usable, the method calls itself with alwaysCreateNew true, so it recurses at most once.
		/// </summary>
		private WindowDockingArea CreateDockingArea(bool inherited, bool alwaysCreateNew)
			{
			WindowDockingArea dockingArea = null;

			if (alwaysCreateNew == false && this.UnusedWindowDockingAreas.Count > 0)
				{   
				dockingArea = this.GetControl(this.UnusedWindowDockingAreas, inherited) as WindowDockingArea;
				if (dockingArea == null || dockingArea.IsDisposed || dockingArea.Disposing)
					return this.CreateDockingArea(inherited, true);
		}
			else
			{
				IDesignerHost designerHost = this.DesignerHost;
					if (designerHost != null)
					dockingArea = designerHost.CreateComponent(typeof(WindowDockingArea)) as WindowDockingArea;
			else
					dockingArea = new WindowDockingArea();
				}

			this.InitializeContextMenu(dockingArea);

			if (this.CanSetAllowDrop)
				this.InitializeAllowDrop(dockingArea, this.AllowDrop);
			
			// Initialize the font of the docking area.
			//
			if (this.HostControl != null)
				dockingArea.Font = this.HostControl.Font;

			this.WindowDockingAreas.Add(dockingArea);
			dockingArea.Owner = this;

			return dockingArea;
			}
		#endregion //CreateDockingArea

		#region CreateUnmanagedFloatingWindowContainer
		private FloatingWindowContainer CreateUnmanagedFloatingWindowContainer()
		{
			return new FloatingWindowContainerEx();
		}
		#endregion //CreateUnmanagedFloatingWindowContainer

		#region CreateFloatingWindow
		private FloatingWindowContainer CreateFloatingWindow()
		{
			FloatingWindowContainer window = null;

			// Pooled floating windows are taken from the end of the list, so removal does not
			// shift items.
			if (this.UnusedFloatingWindows.Count > 0)
			{ 
				int lastIndex = this.UnusedFloatingWindows.Count - 1;

				window = this.UnusedFloatingWindows[lastIndex] as FloatingWindowContainer;
				this.UnusedFloatingWindows.RemoveAt(lastIndex);
			}
			else
			{
				// Use try/catch to get around security
				// exception. The outer permission should
				// throw an exception before hitting here if
				// unmanaged code isn't enabled
				//
				SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				
				try
				{   
					
					if (Infragistics.Win.Utilities.CanAssert)
						permission.Assert();
					
					window = this.CreateUnmanagedFloatingWindowContainer();
				}
				catch 
				{
					// we'll rely on demands within the object to prevent usage
					// and demand toplevel window permission here so that an
					// object is supplied
					System.Security.CodeAccessPermission.RevertAssert();

					UIPermission uiPermission = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
					try
						{
						if (Infragistics.Win.Utilities.CanAssert)
							uiPermission.Assert();

							uiPermission.Demand();
						}
					catch
						{
						// do not proceeed if exceptions are thrown
						//
						return null;
						}
					
					

					// this constructor is more limited version that will still add a close
					// button to the window
					window = new FloatingWindowContainer();
				}
			}

            if (this.CanSetAllowDrop)
                this.InitializeAllowDrop(window, this.AllowDrop);

			this.FloatingWindows.Add(window);

			return window;
		}
		#endregion //CreateFloatingWindow

		#region CreateDockableWindow

		/// <summary>
		/// Same reuse rules as CreateDockingArea. The BindingContext is shared with the host only
		/// at run time, so data-bound user controls keep their bindings.
		/// </summary>
		private DockableWindow CreateDockableWindow(bool inherited, bool alwaysCreateNew)
		{
			DockableWindow dockableWindow = null;

			if (alwaysCreateNew == false && this.UnusedDockableWindows.Count > 0) 
			{
				dockableWindow = this.GetControl(this.UnusedDockableWindows, inherited) as DockableWindow;

				// Don't reuse disposed windows
				//
			if (dockableWindow == null || dockableWindow.IsDisposed || dockableWindow.Disposing)
					return this.CreateDockableWindow(inherited, true);
		}
			else
			{
				IDesignerHost designerHost = this.DesignerHost;
				if (designerHost != null)
				{
					dockableWindow = designerHost.CreateComponent(typeof(DockableWindow)) as DockableWindow;
				}
				else
				{
					dockableWindow = new DockableWindow();
				}
			}

			this.InitializeContextMenu(dockableWindow);

			if (this.CanSetAllowDrop)
				this.InitializeAllowDrop(dockableWindow, this.AllowDrop);

			this.DockableWindows.Add(dockableWindow);
			dockableWindow.Owner = this;

			if (this.HostControl != null && this.IsDesignMode == false)
				dockableWindow.BindingContext = this.HostControl.BindingContext;

			return dockableWindow;
		}
		#endregion //CreateDockableWindow

		#region CreatePaneContainer

		private void CreatePaneContainer(DockableControlPane pane, WindowDockingArea dockingArea)
		{    
			// The container is hosted in the docking area before the user's control is placed into
			// it.
			DockableWindow dockableWindow = this.GetPaneContainer(pane);
			
			dockableWindow.Dock = DockStyle.None;
			dockableWindow.Visible = this.Visible && pane.IsVisible;

			this.ReparentControl(pane.Container, dockingArea);
			this.ReparentControl(pane.Control, pane.Container);
		}
		#endregion //CreatePaneContainer

		#region CreateUnmanagedMdiChildForm
		private MdiChildFormBase CreateUnmanagedMdiChildForm(DockableControlPane pane)
		{
			return new MdiChildForm(pane, this);
		}
		#endregion //CreateUnmanagedMdiChildForm

		#region CreateMdiChildForm

		/// <summary>
		/// The fallback MdiChildFormBase is used only when the unmanaged form cannot be created.
		/// The method returns null if safe top-level window permission is also denied.
		/// </summary>
		private MdiChildFormBase CreateMdiChildForm(DockableControlPane pane)
		{
			MdiChildFormBase mdiChildForm = null;

			// Use try/catch to get around security
			// exception. The outer permission should
			// throw an exception before hitting here if
			// unmanaged code isn't enabled
			//
			SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			
			try
			{
				if (Infragistics.Win.Utilities.CanAssert)
					permission.Assert();
					
				mdiChildForm = this.CreateUnmanagedMdiChildForm(pane);
			}
			catch 
			{
				
				// We'll rely on demands within the object to prevent usage
				// and demand toplevel window permission here so that an
				// object is supplied.
				//
				System.Security.CodeAccessPermission.RevertAssert();

				UIPermission uiPermission = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);

				try
				{
					if (Infragistics.Win.Utilities.CanAssert)
						uiPermission.Assert();

					uiPermission.Demand();
				}
				catch
				{
					// Don't proceed if exceptions are thrown
					//
					return null;
				}

				mdiChildForm = new MdiChildFormBase(pane, this);
			}

			this.InitializeContextMenu(mdiChildForm);

			if (this.CanSetAllowDrop)
				this.InitializeAllowDrop(mdiChildForm, this.AllowDrop);

			this.MdiChildForms.Add(mdiChildForm);

			return mdiChildForm;
		}
		#endregion //CreateMdiChildForm

		#endregion Methods

		#region Events

		#region IsDisposing
		internal bool IsDisposing
		{
			get
			{
				return this.isDisposing;
			}
		}
		#endregion //IsDisposing
		#region ManagedControlInitialized

		/// <summary>
		/// Sorts controls restored by the designer into the manager. Tab areas with Dock None go to
		/// the pool, and docked ones take their slot. Docking areas and windows already known are
		/// ignored, and the rest are pooled. A docking area is set to Dock None as it is pooled.
		/// </summary>
		protected internal override void ManagedControlInitialized(Control control)
		{
			Debug.Assert( control != null );
			if ( control == null )
				return;

			if ( control is UnpinnedTabArea )
			{
                if ( ( (UnpinnedTabArea)control ).Dock == DockStyle.None )
                    this.UnusedUnpinnedTabAreas.Add( control );
                else
				    this.SetTabArea((UnpinnedTabArea)control);
			}
			else if ( control is WindowDockingArea )
			{
				if ( this.WindowDockingAreas.Contains( control ) ||
					this.UnusedWindowDockingAreas.Contains( control ) )
				{
					return;
				}

				this.UnusedWindowDockingAreas.Add( control );	
				control.Dock = DockStyle.None;
			}
			else if ( control is DockableWindow )
			{
				if ( this.DockableWindows.Contains( control ) || 
					this.UnusedDockableWindows.Contains( control ) )
				{
					return;
				}

				this.UnusedDockableWindows.Add( control );				
			}
			else if ( control is AutoHideControl )
			{   
				this.autoHideControl = (AutoHideControl)control;
			} 
		}

		#endregion //ManagedControlInitialized

		#region InitializeControlPanesCollection
		private void InitializeControlPanesCollection()
		{
			this.FindPaneWithCriteria(this.ControlPanes, 
				new DoesPaneMeetCriteria(DoesControlPaneExist));
		}
		#endregion //InitializeControlPanesCollection
		#region InitializeUnpinnedTabAreas
		private void InitializeUnpinnedTabAreas()
		{
			// Assumes all four tabAreas slots are filled. An empty slot would fail at the Enabled
			// assignment.
			for (int i = 0; i < 4; i++)
			{
				UnpinnedTabArea tabArea = (UnpinnedTabArea)this.tabAreas[i];

				// Set it's enable and visible states appropriately
				// 
				tabArea.Enabled  = this.Enabled;
				tabArea.Visible  = this.IsUnpinnedTabAreaVisible( tabArea );
			}
		}

		#endregion InitializeUnpinnedTabAreas

		#region IsUnpinnedTabAreaVisible

		/// <summary>
		/// An explicit False hides every tab area. Otherwise the area is visible only when the
		/// manager is visible and the resolved setting is True or the area has at least one tab
		/// group.
		/// </summary>
		internal bool IsUnpinnedTabAreaVisible( UnpinnedTabArea tabArea )
		{
			if ( tabArea == null )
				return false;

			if ( this.ShowUnpinnedTabAreas == DefaultableBoolean.False )
				return false;

			return this.Visible && 
				( this.ShowUnpinnedTabAreasResolved == DefaultableBoolean.True || 
					tabArea.TabGroups.Count > 0 );
		}

		#endregion // IsUnpinnedTabAreaVisible Method 
		#endregion //Events
	}
}
