#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Runtime.Versioning;

using Infragistics.Shared;
using Infragistics.Win;
using Utilities = Infragistics.Win.Utilities;

using Infragistics.Win.UltraWinDock;
using UltraWinDock = Infragistics.Win.UltraWinDock;
#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Control which represents the docked area of a dockable pane to the dock manager.
	/// </summary>
	[ToolboxItem( false )]
    
    [Designer("Infragistics.Win.UltraWinDock.Design.WindowDockingAreaDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	public class WindowDockingArea : DockControlBase, IDockingArea, IDockAreaContainer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public WindowDockingArea()
		{
			
			// Fixed width and height stop Windows Forms from scaling this control on its own; its
			// size is set only through GetPaneDisplaySize and the splitter drag.
			this.SetStyle( ControlStyles.FixedHeight, true );
			this.SetStyle( ControlStyles.FixedWidth, true );
			this.UpdateStyles( );
		}

		/// <summary>
		/// Validates the controls
		/// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ValidateChildren()
		{
			// The manager is told when validation starts and again when it ends, so it can treat
			// focus changes that validation causes differently from ordinary ones.
			UltraDockManager manager = this.DockManager;
			if(manager != null)
				manager.NotifyValidateChildren(true);

			// The finally block clears the notification even when a validation handler throws, so
			// the manager never stays in validating mode.
			try
			{
				return base.ValidateChildren();
			}
			finally
			{
				if(manager != null)
					manager.NotifyValidateChildren(false);
			}
		}

        /// <summary>
        /// Validates the controls
        /// </summary>
        /// <param name="validationConstraints"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override bool ValidateChildren(ValidationConstraints validationConstraints)
		{
			// Same start and end notification as the parameterless overload, wrapped around the
			// constrained validation.
			UltraDockManager manager = this.DockManager;
			if(manager != null)
				manager.NotifyValidateChildren(true);

			try
			{
				return base.ValidateChildren(validationConstraints);
			}
			finally
			{
				if(manager != null)
					manager.NotifyValidateChildren(false);
			}
		}
		
		/// <summary>
		/// Gets the display rectangle.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				// The splitter strip is taken off the edge that faces the rest of the form, so
				// child layout never overlaps the divider. For example, with a 4 pixel bar and
				// Dock Right, X moves right by 4 and Width shrinks by 4.
				Rectangle rectangle = base.DisplayRectangle;
				DockAreaPane pane = this.DockAreaPane;
				if (pane != null && pane.Manager != null)
				{
					// SplitterBarWidth can never be modified after control has been created hence SplitterBarWidthResolved is called thus making it Version Specific.
					int width = pane.Manager.SplitterBarWidthResolved;  
					
					switch (this.Dock)
					{
						case DockStyle.Left:
							rectangle.Width -= width;
							break;
						case DockStyle.Right:
							rectangle.X += width;
							rectangle.Width -= width;
							break;
						case DockStyle.Top:
							rectangle.Height -= width;
							break;
						case DockStyle.Bottom:
						{
							rectangle.Y += width;
							rectangle.Height -= width;
							break;
						}
					}
				}

				return rectangle;
			}
		}

		#region DockAreaPane/Pane

		/// <summary>
		/// Specifies the <see cref="DockAreaPane"/> with which this control is associated.
		/// </summary>
		/// <value>
		/// <para>The <see cref="Pane"/> specifies the association of this control to a specific <see cref="DockAreaPane"/>. The Pane is dynamically
		/// added and removed from the <see cref="UltraDockManager"/>'s <see cref="UltraDockManager.DockAreas"/> collection. In all cases the Pane 
		/// is associated with a new WindowDockingArea.</para>
		/// </value>
		/// <remarks>
		/// <para>Whenever a <see cref="DockableWindow"/> is changed to docked state the Pane will dynamically be created by the <see cref="UltraDockManager"/>, and 
		/// added to it's <see cref="UltraDockManager.DockAreas"/> collection. Implicitly the Pane will also have its Owner property set to the <see cref="UltraDockManager"/>
		/// instance, and its <see cref="DockAreaPane.DockedLocation"/> set based upon the location to which the <see cref="DockableWindow"/> has been docked.</para>
		/// </remarks>
		[LocalizedDescription("LD_WindowDockingArea_P_Pane")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public DockAreaPane Pane
		{
			get 
			{ 
				return this.DockAreaPane; 
			}

		}

		#endregion // DockAreaPane/Pane

		#region Private/Internal Methods/Properties

		#region DockAreaPaneId

		internal string DockAreaPaneId
		{
			get { return this.dockAreaId; }
			set { this.dockAreaId = value; }
		}

		#endregion // DockAreaPaneId

		#region DockAreaPane

		internal DockAreaPane DockAreaPane
		{
			get 
			{ 
				return this.pane; 
			}
			
			set 
			{ 
				// Setting the same pane again returns early, so the handler is not attached twice
				// and the size is not worked out again.
				if ( value == this.pane )
					return;

				// The handler is taken off the old pane before the pane is swapped, so a pane that
				// has been let go no longer reaches this control.
				if( this.pane != null )
					this.pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.pane = value;
			
				// The id always follows the pane: null when there is no pane, otherwise the pane's
				// internal id string.
				if ( value == null ) 
					this.dockAreaId = null;
				else
					this.dockAreaId = this.pane.InternalIdString;

				if (this.Pane != null)
				{
					this.Pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					// If the pane is already part of a layout, we want the dock area showing the pane to be the same size as the pane is. 
					if (this.Pane.Manager != null && Utilities.GetParent(this) != null)
					{
						// The dock area takes its size from the pane only when the pane has a
						// manager and this control has a parent, which means it is already part of
						// a live layout.
						Size desiredSize = this.Pane.Size;

						// While the manager is initializing, the stored size is used as it is.
						// Otherwise a top or bottom area is capped at 75% of the inner dock
						// height, and a left or right area at 75% of the inner dock width. For
						// example, a pane 500 high in a 400 high area becomes 300.
						if (!value.Manager.InitializingComponent && !value.Manager.IsInitializing)
						{
							DockedLocation dockedLocation = value.DockedLocation;

							switch (dockedLocation)
							{
								case DockedLocation.DockedTop:
								case DockedLocation.DockedBottom:
								{
									Rectangle innerDockAreaBounds = value.Manager.InnerDockAreaBounds;
									if (!innerDockAreaBounds.IsEmpty)
										desiredSize.Height = (int)Math.Min(desiredSize.Height, innerDockAreaBounds.Height * 0.75);

									break;
								}
								case DockedLocation.DockedLeft:
								case DockedLocation.DockedRight:
								{
									Rectangle innerDockAreaBounds = value.Manager.InnerDockAreaBounds;
									if (!innerDockAreaBounds.IsEmpty)
										desiredSize.Width = (int)Math.Min(desiredSize.Width, innerDockAreaBounds.Width * 0.75);

									break;
								}
							}
						}

						// Dock has to be set before GetPaneDisplaySize, because that method picks
						// width or height based on this.Dock.
						this.Dock = DockAreaPane.DockedLocationToDockStyle(this.Pane.DockedLocation);

						// Pass in the desired size we calculated above. Internally, GetPaneDisplaySize still 
						// has some logic to reduce the size of the pane if needed.
						this.GetPaneDisplaySize(desiredSize, false);

						// For panes that are not in the Docked state, the size that was actually
						// applied is written back to the pane, unless the host layout is
						// suspended.
						if (this.Pane.DockedState != DockedState.Docked && 
							!this.Pane.Manager.IsHostLayoutSuspended)
							this.Pane.Size = this.Size;
					}
					else
					{
						this.Dock = DockAreaPane.DockedLocationToDockStyle(this.Pane.DockedLocation);
					}
				}

				if (this.controlElement != null)
					this.controlElement.Initialize(this.pane);

				// Visibility is affected directly by the state of the DockAreaPane, so whenever that changes
				// we need to sync up the visibility
				this.Visible = this.DockManager.IsWindowDockingAreaVisible(this);
                this.Enabled = this.DockManager.Enabled;
			}
		}
		#endregion // DockAreaPane

		#region ControlUIElement

		/// <summary>
		/// Overridden. Retrieves the control's ui element.
		/// </summary>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get
			{
				// Don't create the WindowDockingAreaUIElement if the control is unhooked or being disposed
				if (this.Disposing || this.DockManager == null || this.DockManager.IsUnhooking)
					return null;

				if (this.controlElement == null && this.Owner != null)
				{
					this.controlElement = new WindowDockingAreaUIElement(this, this.Owner as UltraDockManager);

					// Initialize the UIElement with the DockAreaPane.
					//
					this.controlElement.Initialize(this.DockAreaPane);
				}

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region HasControlUIElement

		/// <summary>
		/// Returns true if the control has a ui element
		/// </summary>
		protected internal override bool HasControlUIElement
		{
			get
			{
				// The field is checked first so this property never creates the element; it only
				// reports one that already exists.
				return this.controlElement != null && this.ControlUIElement != null;
			}
		}

		#endregion // HasControlUIElement

		#region DockManager

		private UltraDockManager DockManager
		{
			get 
			{ 
				return this.Owner as UltraDockManager; 
			}
		}

		#endregion // DockManager 	

		#region AddSplitterSize

		private Size AddSplitterSize(Size size)
		{
			// Both splitter helpers add or remove the bar thickness only along the docked axis.
			// For example, a Left dock with a 4 pixel bar turns width 200 into 204, and Remove
			// turns it back. Fill and None are left as they are.
			if (this.DockManager == null)
				return size;

			switch (this.Dock)
			{
				case DockStyle.Left:
				case DockStyle.Right:
				{
					size.Width += this.Pane.Manager.SplitterBarWidthResolved;  
					break;
				}
				case DockStyle.Top:
				case DockStyle.Bottom:
				{
					size.Height += this.Pane.Manager.SplitterBarWidthResolved;
					break;
				}
			}

			return size;
		}

		#endregion // AddSplitterSize

		#region RemoveSplitterSize

		private Size RemoveSplitterSize(Size size)
		{
			if (this.DockManager == null)
				return size;

			switch (this.Dock)
			{
				case DockStyle.Left:
				case DockStyle.Right:
				{
					size.Width -= this.DockManager.SplitterBarWidthResolved;
					break;
				}
				case DockStyle.Top:
				case DockStyle.Bottom:
				{
					size.Height -= this.DockManager.SplitterBarWidthResolved;
					break;
				}
			}

			return size;
		}

		#endregion // RemoveSplitterSize		

		#region GetPaneDisplaySize

		private void GetPaneDisplaySize(Size newSize, bool honorSplitterWidth)
		{
			if (this.Pane == null)
				return;

			if (this.DockManager == null || this.DockManager.IsDisposing)
				return;

			// adjustingSize tells OnResize to skip writing back to the pane while this method sets
			// Width or Height. Without it, each resize here would feed back into pane.Size.
			this.adjustingSize = true;

			bool inDesignMode = this.DockManager.InitializingComponent;

			switch (this.Dock)
			{
				case DockStyle.Left:
				case DockStyle.Right:
				{
					// The splitter thickness is added only when the caller asks for it and the
					// manager says this pane needs a bar; otherwise newSize is applied unchanged.
					if (honorSplitterWidth && this.DockManager.IsSplitterBarRequired(this.Pane))
						this.Width = newSize.Width + this.Pane.Manager.SplitterBarWidthResolved;  
					else
						this.Width = newSize.Width;

					break;
				}
				case DockStyle.Top:
				case DockStyle.Bottom:
				{
					if (honorSplitterWidth && this.DockManager.IsSplitterBarRequired(this.Pane))
						this.Height = newSize.Height + this.Pane.Manager.SplitterBarWidthResolved;
					else
						this.Height = newSize.Height;

					break;
				}
				case DockStyle.None:
				{
					this.ClientSize = newSize;
					break;
				}
				default:
					break;
			}

			this.adjustingSize = false;
		}

		#endregion // GetPaneDisplaySize

		#region SetPaneDisplaySize

		private void SetPaneDisplaySize()
		{
			// Size changes that happen during handle creation are not written to the pane, because
			// they come from creating the window rather than from a user resize.
			if (this.creatingHandle)
				return;

			if (this.pane == null)
				return;

			if (this.DockManager != null && this.DockManager.IsUnhooking)
				return;

			// The pane size is not overwritten while the manager is resuming layout, except when
			// it is removing dock areas that are no longer referenced.
			if (!this.pane.IsInitialized)
				return;

			if (this.DockManager.IsResumingLayout && !this.DockManager.IsRemovingUnreferencedDockAreas)
				return;

			// This is the reverse of GetPaneDisplaySize: the splitter thickness is subtracted so
			// the pane stores only its content size. For example, Top with height 154 and a 4
			// pixel bar gives 150.
			Size newSize = this.Size;

			if (this.DockManager != null)
			{
				switch(this.Dock)
				{
					case DockStyle.Left:
					case DockStyle.Right:
					{
						newSize.Width -= this.DockManager.SplitterBarWidthResolved;  
						break;
					}
					case DockStyle.Top:
					case DockStyle.Bottom:
						newSize.Height -= this.DockManager.SplitterBarWidthResolved;
						break;
				}
			}

			this.pane.Size = newSize;
		}

		#endregion // SetPaneDisplaySize

		#region SynchronizePaneDisplaySize

		internal void SynchronizePaneDisplaySize()
		{
			this.SetPaneDisplaySize();
		}

		#endregion // SynchronizePaneDisplaySize

		#region OnResize

		/// <summary>
		/// Called when the control is resized, to adjust/synchronize the DockableWindows Width or Height property.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			// Don't set the DisplaySize of the assoicated pane when explicitly calling GetPaneDisplaySize
			if (!this.adjustingSize)
			{
				bool isFormMinimized = false;

				// This method can be called as the parent form is being minimized. We need to check if the parent form 
				// is minimized here as well, so we don't call SetPaneDisplaySize.
				try
				{
					// FindForm could fail due to security, so we need to assert first.
					UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
					if (Infragistics.Win.Utilities.CanAssert)
						permission.Assert();

					Form parentForm = this.FindForm();

					CodeAccessPermission.RevertAssert();

					// When the form is minimized, the control shrinks to nothing; passing that
					// size to the pane would lose the pane's real size.
					if (parentForm != null && parentForm.WindowState == FormWindowState.Minimized)
						isFormMinimized = true;
				}
				catch { }

				if (this.DockManager != null && !this.DockManager.InitializingComponent && !isFormMinimized)
					this.SetPaneDisplaySize();
			}

			base.OnResize(e);
		}
		#endregion // OnResize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Notifies the control when properties have changed.
		/// </summary>
		/// <param name="propChange">Info about the change.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// Visibility is affected directly by the state of the DockAreaPane, so whenever that changes
			// we need to sync up the visibility.
			this.DockManager.SetControlVisibility(this, this.DockManager.IsWindowDockingAreaVisible(this));

			this.Enabled = this.DockManager.Enabled;	
		}

		#endregion // OnSubObjectPropChanged

		#region OnPaint
		/// <summary>
		/// Notification to handle drawing the control
		/// </summary>
		/// <param name="pe">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// suspend then resume layout so that LayoutPerformed will get called after 
			// OnResize. This is necessary to resize child elements.
			// LayoutPerformed also performs some horizontal stabilization and left and top positioning.
			//
			this.SuspendLayout();
			base.OnPaint(pe);
			this.ResumeLayout();
		}
		#endregion // OnPaint

		#region OnParentVisibleChanged

		/// <summary>
		/// Notification when the parent's visibility has changed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnParentVisibleChanged(EventArgs e)
		{
			base.OnParentVisibleChanged(e);

			// Visibility is synced here only at design time; at run time it is kept in sync
			// through the pane's property changes.
			if (this.DesignMode && this.DockManager != null)
			{
				this.Visible = this.DockManager.IsWindowDockingAreaVisible(this);
				this.Enabled = this.DockManager.Enabled;
			}
		}

		#endregion // OnParentVisibleChanged

		#region OnCreateControl
		/// <summary>
		/// Notifies the control that its handle was created.
		/// </summary>
		protected override void CreateHandle()
		{
			// This flag is read by SetPaneDisplaySize. The finally block makes sure it is cleared
			// even if creating the handle throws.
			this.creatingHandle = true;
			try
			{
				base.CreateHandle();
			}
			finally
			{
				this.creatingHandle = false;
			}
		}
		#endregion // OnCreateControl

		#endregion // Private/Internal Methods/Properties

		#region IDockingArea Implementation

		#region PriorityLevel
		// Helper to get the priority of the WindowDockingArea. 
		// The priority is within a docked location in postion of the WindowDockingAreaCollection.
		//
		int IDockingArea.PriorityLevel
		{
			get
			{
				// Areas earlier in the DockAreas collection get a higher priority: index 0 gives
				// 100 and index 3 gives 97. With no pane or no manager the value is 100.
				int priority = 100;

				if (this.DockAreaPane != null && this.DockManager != null)
					priority -= this.DockManager.DockAreas.IndexOf(this.DockAreaPane);

				return priority;
			}
		}
		#endregion // PriorityLevel
		#endregion // IDockingArea Implementation

		#region IDockAreaContainer Implementation
		void IDockAreaContainer.UpdateSize(Size newSize)
		{
			// While the manager is initializing, the size is taken as already including the
			// splitter; otherwise the bar thickness is added.
			this.GetPaneDisplaySize(newSize, !this.DockManager.InitializingComponent);
		}

		DockAreaPane IDockAreaContainer.DockAreaPane { get { return this.DockAreaPane; } }
		Control IDockAreaContainer.Host { get { return this; } }
		UltraDockManager IDockAreaContainer.Manager { get { return this.Owner as UltraDockManager; } }
		#endregion // IDockAreaContainer Implementation

		#region Member Variables

		private	WindowDockingAreaUIElement	controlElement;
		private DockAreaPane				pane;
		private string						dockAreaId;
		private	bool						creatingHandle;
		private bool						adjustingSize;


		#endregion // Member Variables

	}
}
