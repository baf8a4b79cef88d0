using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;

using System.Windows.Forms;
using System.ComponentModel;


using Infragistics.Shared;

using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Control that is used to layout form Controls including support for auto-positioning of controls. Set a control as the <see cref="ControlLayoutManagerBase.ContainerControl"/> and the <b>ControlLayoutManager</b> will arrange all 
    /// controls from its collection of controls every time the <see cref="ControlLayoutManagerBase.PerformLayout()"/> method is called.
    /// </summary>
    [ProvideProperty("MinimumSize", typeof(System.Windows.Forms.Control))]
    [ProvideProperty("PreferredSize", typeof(System.Windows.Forms.Control))]
    [ProvideProperty("IncludeInLayout", typeof(System.Windows.Forms.Control))]	    
    [DefaultProperty("ContainerControl")]
    [ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
    [Designer("Infragistics.Win.Misc.Design.ControlLayoutManagerDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    public abstract class ControlLayoutManagerBase : UltraComponentBase, IExtenderProvider, ILayoutContainer, ISupportInitialize
    {

        #region Nested Types

        internal class DesignTimeLayoutContainer : ILayoutContainer
        {
            ControlLayoutManagerBase layoutManager;
                                 
            internal DesignTimeLayoutContainer( ControlLayoutManagerBase layoutManager )
            {
                this.layoutManager = layoutManager;
            }


            /// <summary>
            /// At design time bounds go through property descriptors so the designer records the
            /// changes; without both descriptors it falls back to setting bounds directly.
            /// </summary>
            void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
            {
                ControlLayoutItem layoutItem = (ControlLayoutItem)item;

                PropertyDescriptor locationProp = System.ComponentModel.TypeDescriptor.GetProperties( layoutItem.Control )[ "Location" ];
                PropertyDescriptor sizeProp		= System.ComponentModel.TypeDescriptor.GetProperties( layoutItem.Control )[ "Size" ];

                if ( locationProp != null && sizeProp != null )
                {
                    locationProp.SetValue( layoutItem.Control, rect.Location );
                    sizeProp.SetValue( layoutItem.Control, rect.Size );
                }
                else
                    ((ILayoutContainer)layoutManager).PositionItem( item, rect, containerContext );
            }

            Rectangle ILayoutContainer.GetBounds( object containerContext )
            {
                return ((ILayoutContainer)layoutManager).GetBounds( containerContext );
            }
        }

        #endregion Nested Types

        #region Member Variables

        private System.ComponentModel.IContainer container;
        private bool isInitializing = false;
        private Hashtable controls;
        private Control tempControlBeingRemoved;
        private bool isDisposing = false;

        private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
        internal bool suspendAutoCreationOfConstraints = false;

        private Infragistics.Win.Layout.LayoutManagerBase	layoutManager = null;
        private Control										containerControl = null;
        private Margins										margins = null;

        private int		layoutSuspendedCount	= 0;
        private bool	isLayoutPending			= false;

        internal const string BaseRegistryKey	= "Software\\Infragistics\\Misc";

        private ILayoutContainer layoutContainer = null;

        private System.Collections.ArrayList tempRemoveControlList = null;
        private IServiceProvider serviceProvider = null;

        #endregion Member Variables

        #region Constructor

		/// <summary>
		/// Initializes a new instance of the ControlLayoutManager class
		/// </summary>
		/// <param name="container">The container to add the control to or null if the control is not to be added to any container.</param>
        protected ControlLayoutManagerBase( System.ComponentModel.IContainer container )
        {
            this.container = container;

			// The component adds itself to the container so it is sited and disposed along with
			// it.
			if ( this.container != null )
				this.container.Add( this );
        }

        /// <summary>
        /// Initializes a new instance of the ControlLayoutManager class
        /// </summary>
        protected ControlLayoutManagerBase() : this( null ) { }

        #endregion Constructor

        #region Properties

            #region Public Properties

                #region ContainerControl

        /// <summary>
        /// Returns or sets the source of the <see cref="ContainerControl"/>
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This is the control that the <see cref="ControlLayoutManagerBase"/> will arrange all 
        /// controls from its collection of controls in every time the <see cref="PerformLayout()"/>
        /// method is called.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_ControlLayoutManagerBase_P_ContainerControl")]
        [LocalizedCategory("LC_Layout")]
        [Editor("Infragistics.Win.Misc.Design.LayoutControlContainerTypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]    		
        [TypeConverter( typeof( Design.LayoutControlContainerTypeConverter ) )]
        [DefaultValue( ( string ) null )]
        public System.Windows.Forms.Control ContainerControl
        {
            get
            {
                return this.containerControl;
            }

            set
            {
                if ( this.containerControl != value )
                {
                    this.SetContainerControl( value );

					// We should fire a propchange notification when this property changes.
					//
					this.NotifyPropChange(  ControlLayoutManagerPropertyIds.ContainerControl );
                }
            }
        }

                #endregion ContainerControl

                #region Margins

        [LocalizedDescription("LD_ControlLayoutManagerBase_P_Margins")]
        [LocalizedCategory("LC_Layout")]		
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Margins Margins
        {
            get
            {
                // Created on first access and hooked up to the sub-object handler at once, so any
                // change to it re-lays out the container.
                if ( this.margins == null )
                {
                    this.margins = new Margins(0, 0, 0, 0, true);
                    this.margins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.margins;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasMargins
        {
            get
            {
                return this.margins != null;
            }
        }

        /// <summary>
        /// Margins that were never created, or left at default values, are not serialized.
        /// </summary>
        internal protected bool ShouldSerializeMargins()
        {
            return this.margins != null && this.margins.ShouldSerialize();
        }

        public void ResetMargins()
        {
            if ( this.margins != null )
				this.margins.Reset();
        }

                #endregion Margins

                #region IsLayoutSuspended

        /// <summary>
        /// Returns a boolean value indicating if layout processing is currently suspended.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool IsLayoutSuspended
        {
            get
            {
                return this.layoutSuspendedCount > 0;
            }
        }

                #endregion IsLayoutSuspended

                #region PreferredSize

        /// <summary>
        /// Returns the preferred size of the <see cref="ContainerControl"/> as calculated by the LayoutManager.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public System.Drawing.Size PreferredSize
        {
            get
            {
                if ( this.ContainerControl == null )
                    return Size.Empty;

                // Returns Size.Empty with no container, without creating the layout manager.
                return this.LayoutManager.CalculatePreferredSize( this, this.ContainerControl );
            }
        }

                #endregion PreferredSize

                #region MinimumSize

        /// <summary>
        /// Returns the minimum size of the <see cref="ContainerControl"/> as calculated by the LayoutManager.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public System.Drawing.Size MinimumSize
        {
            get
            {
                if ( this.ContainerControl == null )
                    return Size.Empty;

                return this.LayoutManager.CalculateMinimumSize( this, this.ContainerControl );
            }
        }

                #endregion MinimumSize

            #endregion Public Properties

            #region Internal Properties
                
                #region IsInitializing

        internal bool IsInitializing
        {
            get
            {
                return this.isInitializing;
            }
        }

                #endregion IsInitializing

                #region IsDisposing

        internal bool IsDisposing
        {
            get 
            {
                return this.isDisposing;
            }
        }

                #endregion IsDisposing

                #region IsDesignMode

        internal bool IsDesignMode
        {
            get 
            {
				return base.DesignMode;
            }
        }


                #endregion IsDesignMode

                #region LayoutContainer

        internal ILayoutContainer LayoutContainer
        {
            get
			{
                return this.layoutContainer;
			}
            set
			{
                this.layoutContainer = value;
			}
        }
        
        /// <summary>
        /// Falls back to this manager when no alternate container such as DesignTimeLayoutContainer
        /// has been assigned.
        /// </summary>
        internal ILayoutContainer LayoutContainerResolved
        {
            get
            {
                if ( this.layoutContainer != null )
                    return this.layoutContainer;

                return this;
            }
        }

                #endregion LayoutContainer

                #region ServiceProvider

        /// <summary>
        /// An explicitly assigned provider takes precedence; at design time the site acts as
        /// provider, and at run time there is none.
        /// </summary>
        internal IServiceProvider ServiceProvider
        {
            get
            {
                if (serviceProvider != null)
                    return serviceProvider;

                if (base.DesignMode)
                    return this.Site;

                return null;
            }
            set
            {
                this.serviceProvider = value;
            }
        }

                #endregion //ServiceProvider 
    
            #endregion Internal Properties

            #region Private Properties

                #region Controls

        private Hashtable Controls
        {
            get
            {
                if ( this.controls == null )
                    this.controls = new Hashtable();

                return this.controls;
            }
        } 

                #endregion Controls

            #endregion Private Properties

			#region Protected Properties

				#region LayoutManager

		/// <summary>
		/// Returns the LayoutManager.
		/// </summary>		
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected LayoutManagerBase LayoutManager
		{
			// Created lazily through the abstract factory, so derived classes choose the layout
			// manager type.
			get 
			{
				if ( this.layoutManager == null )
					this.layoutManager = this.CreateLayoutManager();

				return this.layoutManager;
			}
		}

				#endregion LayoutManager

				#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns an instance of a subobject prop change handler.         
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

				#endregion SubObjectPropChangeHandler

			#endregion Protected Properties

        #endregion Properties

        #region Methods

            #region Public Methods

		#region SetMinimumSize

		/// <summary>
		/// Sets the MinimumSize of the specified control.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="size">The size to set for the MinimumSize of the Control.</param>
		public void SetMinimumSize( System.Windows.Forms.Control control, System.Drawing.Size size ) 
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem(control, true);
			if ( layoutItem != null )
			{
				// Also writes when equal but not serialized, so explicitly setting the default
				// value marks it as set.
				if ( layoutItem.MinimumSize != size || ! layoutItem.ShouldSerializeMinimumSize() )
				{
					layoutItem.MinimumSize = size;
					this.PerformLayout( true );
				}
			}
		}
		#endregion

		#region ShouldSerializeMinimumSize

		/// <summary>
		/// Indicates whether the MinimumSize property should be persisted.
		/// </summary>
        /// <returns>A boolean indicating if the MinimumSize property has a non-default value and 
        /// so should be persisted.</returns>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMinimumSize( System.Windows.Forms.Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );
            return layoutItem != null && layoutItem.ShouldSerializeMinimumSize();
		}
		#endregion

		#region ResetMinimumSize

		/// <summary>
		/// Resets the MinimumSize property to its default value.
		/// </summary>
		public void ResetMinimumSize( System.Windows.Forms.Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );

			if ( layoutItem != null )
				layoutItem.ResetMinimumSize();
		}

		/// <summary>
		/// The minimum size of the Control.
		/// </summary>
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_ControlLayoutManagerBase_P_MinimumSize")]
		public System.Drawing.Size GetMinimumSize( System.Windows.Forms.Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );
			if (layoutItem == null)
				return Size.Empty;

			return layoutItem.MinimumSize;
		}
		#endregion


		#region SetPreferredSize

		/// <summary>
		/// Sets the PreferredSize of the specified control.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="size">The size to set for the PreferredSize of the Control.</param>
		public void SetPreferredSize( System.Windows.Forms.Control control, System.Drawing.Size size )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, true );
			if ( layoutItem != null )
			{
				if ( layoutItem.PreferredSize != size || ! layoutItem.ShouldSerializePreferredSize() )
				{
					layoutItem.PreferredSize = size;
					this.PerformLayout( true );
				}
			}		
		}
		#endregion

		#region ShouldSerializePreferredSize

		/// <summary>
		/// Indicates whether the PreferredSize property should be persisted.
		/// </summary>
        /// <returns>A boolean indicating if the PreferredSize property has a non-default value and 
        /// so should be persisted.</returns>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePreferredSize( System.Windows.Forms.Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );
            return layoutItem != null && layoutItem.ShouldSerializePreferredSize();
		}
		#endregion

		#region ResetPreferredSize

		/// <summary>
		/// Resets the PreferredSize property to its default value.
		/// </summary>
		public void ResetPreferredSize( System.Windows.Forms.Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );

			if ( layoutItem != null )
				layoutItem.ResetPreferredSize();
		}

		/// <summary>
		/// The PreferredSize of the Control.
		/// </summary>
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_ControlLayoutManagerBase_P_PreferredSize")]
		public System.Drawing.Size GetPreferredSize( System.Windows.Forms.Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );
			if ( layoutItem == null )
				return Size.Empty;
			return layoutItem.PreferredSize;
		}
		#endregion

		#region SetIncludeInLayout
		/// <summary>
		/// Sets the IncludeInLayout property of the specified Control. False indicates the 
		/// Control will not be included in the collection of items to be
		/// arranged by the LayoutManager.
		/// </summary>
		/// <param name="control">The control:</param>
		/// <param name="includeInLayout">The boolean value to set on the Control.</param>
		public void SetIncludeInLayout( System.Windows.Forms.Control control, bool includeInLayout )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, true );
			if ( layoutItem != null && layoutItem.IncludeInLayout != includeInLayout ) 
			{
				layoutItem.IncludeInLayout = includeInLayout;
				this.PerformLayout( true );
			}
		}
		#endregion	//SetIncludeInLayout

		#region ShouldSerializeIncludeInLayout
		/// <summary>
		/// Indicates whether the IncludeInLayout property should be persisted.
		/// </summary>
		/// <returns>A boolean indicating if the IncludeInLayout property has a non-default value and 
		/// so should be persisted.</returns>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeIncludeInLayout( System.Windows.Forms.Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );            
			// Persisted only when it differs from the item's own default, which can vary per item.
			return (layoutItem != null && layoutItem.IncludeInLayout != layoutItem.IncludeInLayoutDefault );
		}
		#endregion	//ShouldSerializeIncludeInLayout

		#region ResetIncludeInLayout
		/// <summary>
		/// Resets the IncludeInLayout property to its default value.
		/// </summary>
		public void ResetIncludeInLayout( System.Windows.Forms.Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );

			if ( layoutItem != null )
				layoutItem.IncludeInLayout = layoutItem.IncludeInLayoutDefault;
		}

		/// <summary>
		/// Returns the IncludeInLayout value of the specified Control.
		/// </summary>
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_ControlLayoutManagerBase_P_IncludeInLayout")]
		public bool GetIncludeInLayout( System.Windows.Forms.Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );
			// Controls without a layout item report false instead of the item default.
			if ( layoutItem == null )
				return false;
			return layoutItem.IncludeInLayout;
		}
		#endregion		

		#region SuspendLayout
		/// <summary>
		/// Suspends layout logic until the ResumeLayout method is called.
		/// </summary>
		public void SuspendLayout()
		{
			this.layoutSuspendedCount++;
		}
		#endregion

		#region ResumeLayout
		/// <summary>
		/// Resumes layout processing and performs any pending layout if there was a call to the PerformLayout method during the period of suspension.
		/// </summary>        
		public void ResumeLayout()
		{
			this.ResumeLayout( true );
		}
		#endregion

		#region ResumeLayout
		/// <summary>
		/// Resumes layout processing, optionally performing any pending layout if there was a call to the PerformLayout method during the period of suspension.
		/// </summary>
		/// <param name="processingPendingLayout">Boolean value indicating if any pending layout should be performed. </param>
		public void ResumeLayout( bool processingPendingLayout )
		{
			// Extra calls beyond the number of SuspendLayout calls are ignored, so the count never
			// goes below zero.
			if ( this.layoutSuspendedCount > 0 )
			{
				this.layoutSuspendedCount--;

				// Pending layout runs only when the outermost suspension ends; with
				// processingPendingLayout false, the pending flag stays set.
				if ( this.layoutSuspendedCount == 0 && this.isLayoutPending )
				{
					if ( processingPendingLayout )
						this.PerformLayout( true, true );
				}
			}
		}
		#endregion

		#region PerformLayout()

		/// <summary>
		/// Forces the control to apply layout logic to the LayoutManager.
		/// </summary>
		public void PerformLayout()
		{
			this.PerformLayout( false );
		}

		/// <summary>
		/// Forces the control to apply layout logic to the LayoutManager.
		/// </summary>
		/// <param name="invalidateLayout">
		/// Indicates if the cached layout information should be invalidated.
		/// </param>
		public void PerformLayout( bool invalidateLayout )
		{
			this.PerformLayout( invalidateLayout, true );
		}

		#endregion

            #endregion

            #region Internal Methods

				#region IsValidControlContainer

		/// <summary>
		/// Outside design mode every control is accepted. In design mode the order of checks
		/// matters: the current container is always allowed, and exclusions come before the general
		/// ScrollableControl rule.
		/// </summary>
		internal bool IsValidControlContainer(Control control, bool excludeIfManagedByOtherLayoutMgr)
		{
			if (!this.DesignMode)
				return true;

			if (control == null)
				return true;

			if (this.ContainerControl == control)
				return true;

			if (this.ContainerControl is Infragistics.Win.UltraWinForm.IStatusBar)
				return false;

			#region Container control already managed by another LayoutManager

			// Rejected only if another manager owns the control and includes every child, so a
			// container whose children are partly excluded may still be shared.
			if (excludeIfManagedByOtherLayoutMgr)
			{
				ControlLayoutManagerBase mgr = this.GetLayoutManagerForControl(control);

				if (mgr != null &&
					mgr.ContainerControl != null &&
					mgr.AreAllControlsIncludedInLayout())
				{
					return false;
				}
			}

			#endregion // Container control already managed by another LayoutManager

			if (this.DesignMode
				&& control is Infragistics.Win.Misc.UltraGridBagLayoutPanel)
			{
				return false;
			}
				
			if ( control is System.Windows.Forms.Form || control is System.Windows.Forms.Panel || control is System.Windows.Forms.GroupBox )
				return true;

			// TabControl cannot support a singular layoutmanager. The only
			// one that can is the NetAdvantages TabControl which pretends
			// to update the displayrectangle just like an older version
			// of the group box did.
			//
			if (control is TabControl) 
				return false;

			if (control is UltraGroupBox && ! ( control is UltraExpandableGroupBox ) )
				return true;

			if ( ! (control is ScrollableControl) )
				return false;

			#region Not ScrolledAutoSizePanelBase

			if (control is ManagedContainerControlBase )
				return false;				

			#region Check for UserControl With Designers on Children

			// A user control whose children have their own designers is accepted by this check;
			// either way the method accepts it at the end.
			if (control is UserControl)
			{
				IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;

				if (host != null)
				{
					foreach(Control child in control.Controls)
					{
						if (host.GetDesigner(child) != null)
							return true;
					}
				}
			}

			#endregion // Check for UserControl With Designers on Children


			return true;

			#endregion // Not ScrolledAutoSizePanelBase
		}

				#endregion IsValidControlContainer

				#region InternalReloadControlList
		internal void InternalReloadControlList()
		{
			this.ReloadControlsList();
		}
				#endregion InternalReloadControlList

                #region SetContainerControl

        /// <summary>
        /// Order matters: handlers come off the old container before the swap, the item list is
        /// rebuilt against the new container, and handlers are attached only afterwards so no event
        /// from either container arrives mid-rebuild.
        /// </summary>
        internal void SetContainerControl( System.Windows.Forms.Control value )
        {
            if ( this.containerControl == value )
                return;

			// We should pass the old control as arg to event
			//
			Control old = this.containerControl;

			if ( this.containerControl != null )
            {
				this.containerControl.ControlAdded		-= new ControlEventHandler( this.OnContainerControl_ControlAdded );
                this.containerControl.ControlRemoved	-= new ControlEventHandler( this.OnContainerControl_ControlRemoved );
                this.containerControl.Disposed			-= new System.EventHandler( this.OnContainerControl_Disposed );
                this.containerControl.Layout			-= new LayoutEventHandler( this.OnContainerControl_Layout );
            }

			this.UpdateContainerControl( this.containerControl, value);

            // During BeginInit/EndInit the list is rebuilt in EndInit, or after designer load
            // completes, so child controls not yet added are not dropped here.
            if ( ! this.IsInitializing )
                this.ReloadControlsList();
            
			if ( this.containerControl != null )
            {
                this.containerControl.ControlAdded		+= new ControlEventHandler( this.OnContainerControl_ControlAdded );
                this.containerControl.ControlRemoved	+= new ControlEventHandler( this.OnContainerControl_ControlRemoved );
                this.containerControl.Disposed			+= new System.EventHandler( this.OnContainerControl_Disposed );
                this.containerControl.Layout			+= new LayoutEventHandler( this.OnContainerControl_Layout );
            }

            this.PerformLayout( true );

            this.OnContainerControlChanged( old, containerControl );
        }

                #endregion SetContainerControl

            #endregion Internal Methods

            #region Protected Methods

				#region Abstract Methods	

				#region CreateLayoutManager

		/// <summary>
		/// Creates the LayoutManager. Provides a pluggable point to replace the default LayoutManager with a derived class.
		/// </summary>
		/// <returns>The LayoutManagerBase used by the Control.</returns>
		protected abstract LayoutManagerBase CreateLayoutManager();

				#endregion CreateLayoutManager

				#region InitializeConstraint

		/// <summary>
		/// Initializes the Constraint on the specified ConstraintItem created by the call to CreateLayoutItem when the ControlLayoutManagerBase need 
		/// to initialize the Constraint object for the specified Control.
		/// </summary>
		/// <param name="layoutItem">The ControlLayoutItem previously created by the call to CreateLayoutItem.</param>
		protected abstract void InitializeConstraint(ControlLayoutItem layoutItem);

				#endregion InitializeConstraint

				#endregion Abstract Methods

            #region Dispose

        /// <summary>
        /// Releases the resources used by the component and detaches it from the <see cref="ContainerControl"/>.
        /// </summary>
        /// <param name="disposing">True if managed resources should be released.</param>
        protected override void Dispose( bool disposing )
        {
            // Clearing ContainerControl detaches the event handlers, so a disposed manager stops
            // reacting to the container.
            if ( disposing )
            {
                this.isDisposing = true;
                this.ContainerControl = null;
            }

            base.Dispose( disposing );
        }

            #endregion Dispose

            #region BeginInit

        /// <summary>
        /// Triggers the beginning of the initialization of the LayoutManager. This method is called by the ControlLayoutManagerBase.
        /// </summary>
        protected virtual void OnBeginInit()
        {
        }

            #endregion BeginInit

            #region CreateLayoutItem

        /// <summary>
        /// Creates the ControlLayoutItem that will be used by the specified control. This method is called by the ControlLayoutManagerBase.
        /// </summary>
        /// <param name="control">
        /// The Control that will use the ControlLayoutItem.
        /// </param>
        /// <returns>
        /// A new ControlLayoutItem instance to be used by the Control.
        /// </returns>
        protected virtual ControlLayoutItem CreateLayoutItem(Control control)
        {
            return new ControlLayoutItem(control);
        }

            #endregion CreateLayoutItem

			#region OnControlLayoutItemRemoved

		/// <summary>
		/// Called when a ControlLayoutItem is removed because its associated control is removed from the collection of controls. 
		/// </summary>
		/// <param name="layoutItem">The ControlLayoutItem being removed.</param>
		protected virtual void OnControlLayoutItemRemoved(ControlLayoutItem layoutItem)
		{
		}

			#endregion OnControlLayoutItemRemoved

            #region EndInit

        /// <summary>
        /// Triggers the end of the initialization of the LayoutManager. This method is called by the ControlLayoutManagerBase.
        /// </summary>
        protected virtual void OnEndInit()
        {
        }

            #endregion EndInit

            #region PerformLayout

		/// <summary>
		/// Forces the control to invoke the ArrangeControls logic of the LayoutManager.
		/// </summary>
		/// <param name="invalidateLayout">
		/// Indicates if the layout process should be invalidated when performing the layout.
		/// </param>
		/// <param name="invokeControlPerformLayout">
		/// Indicates if PerformLayout() should invoked on the ContainerControl or if the ContainerControl.DisplayRectangle
		/// property is to be used to layout the child controls.
		/// </param>
		protected virtual void PerformLayout( bool invalidateLayout, bool invokeControlPerformLayout )
		{
            // Invalidation happens before the suspension check so cached layout data is already
            // stale when ResumeLayout later performs the pending layout.
            if (null == ContainerControl)
                return;

            if ( invalidateLayout )
				this.LayoutManager.InvalidateLayout();

            if (IsLayoutSuspended)
            {
                // The pending flag is never cleared here; it is only read in ResumeLayout when the
                // count returns to zero.
                this.isLayoutPending = true;
                return;
            }

            if (IsInitializing)
                return;
            
            
            // Suspending the container's own layout while setting each child's bounds avoids a
            // layout pass for every SetBounds; ResumeLayout(true) then runs one.
            if ( ! invokeControlPerformLayout )
            {
                Control container = ContainerControl;
                // We should be suspending layout here.
                //
				container.SuspendLayout();
                this.LayoutManager.LayoutContainer( this.LayoutContainerResolved, container );
                container.ResumeLayout(true);
            }
            else
                ContainerControl.PerformLayout(); 
        }

            #endregion PerformLayout

            #region OnSubObjectPropChanged

		/// <summary>
		/// Called when a SubObject in a LayoutManager changes to update the LayoutManager.
		/// </summary>
		/// <param name="propChangeInfo">Information about the prop that was changed on the SubObject.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			if ( propChangeInfo.Source == (object)this.margins )
			{
				this.PerformLayout( true );
				this.NotifyPropChange( ControlLayoutManagerPropertyIds.Margins, propChangeInfo);
			}
		}

            #endregion OnSubObjectPropChanged

			#region GetControlLayoutItem

		/// <summary>
		/// Returns the ControlLayoutItem for the specified Control
		/// </summary>
		/// <param name="control">The control for which to retrieve the ControlLayoutItem.</param>
		/// <param name="createIfNull">A boolean indicating if ControlLayoutItem should be created if it is null.</param>
		/// <returns>The ControlLayoutItem for this object</returns>
		protected internal ControlLayoutItem GetControlLayoutItem(Control control, bool createIfNull)
		{
			if (this.Controls.ContainsKey(control))
				return (ControlLayoutItem)this.Controls[control];
			else
			{
				if (control != null && createIfNull)
				{
					ControlLayoutItem controlLayoutItem = this.CreateLayoutItem(control);

					// This initializes the constraint of the ControlLayoutItem.
					this.InitializeConstraint( controlLayoutItem );

					this.Controls.Add(control, controlLayoutItem);

					return controlLayoutItem;
				}

				return null;
			}
		}

			#endregion GetControlLayoutItem

				#region OnContainerControlChanged
        
		/// <summary>
        /// Called when the <see cref="ContainerControl">ContainerControl</see> property changes.
		/// </summary>
		protected virtual void OnContainerControlChanged(Control previousContainerControl, Control newContainerControl)
		{
		}

				#endregion OnContainerControlChanged

            #endregion Protected Methods

			#region Private Methods

				#region OnContainerControl_Disposed

		/// <summary>
		/// Clearing the container removes the handlers from the disposed control and drops all
		/// layout items.
		/// </summary>
		private void OnContainerControl_Disposed(object sender, System.EventArgs e)
		{
			this.ContainerControl = null;
		}

				#endregion OnContainerControl_Disposed

				#region OnContainerControl_ControlAdded

		private void OnContainerControl_ControlAdded(object sender, ControlEventArgs e)
		{
			if (this.suspendAutoCreationOfConstraints ) return;



			// A control removed and added again inside the same transaction, as undo does, is
			// simply taken off the pending-removal list; its layout item and settings were never
			// dropped, so nothing is re-created.
			if (this.tempRemoveControlList != null && this.tempRemoveControlList.Contains(e.Control))
			{
				this.tempRemoveControlList.Remove(e.Control);
				return;
			}

			// The refresh shouldn't be controlled by the mode.
			//
			System.ComponentModel.TypeDescriptor.Refresh( e.Control );

			this.AddControlToList( e.Control );

            this.PerformLayout( true );
		}

				#endregion OnContainerControl_ControlAdded

				#region OnContainerControl_ControlRemoved

		private void OnContainerControl_ControlRemoved(object sender, ControlEventArgs e)
		{
			// Outside design mode, with no explicit provider, there is no host, so removal is
			// handled at once.
			System.IServiceProvider provider = this.ServiceProvider;
			IDesignerHost host = null;
			if (provider != null)
				host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;

			// Inside a designer transaction the removal may still be undone, so the layout item
			// and its extender values are kept until the transaction closes rather than dropped
			// now.
			if ( host != null && host.InTransaction == true )
			{
				Control old = this.tempControlBeingRemoved;

				// CanExtend returns true for this control while it is set, so the extender
				// properties can still be read and reported for a control already taken out of the
				// container.
				this.tempControlBeingRemoved = e.Control;
				try
				{
					// We should fire an event that the value of the property is changing when
					// the control is removed so an undo can restore it.
					//					
					foreach( Attribute attrib in this.GetType().GetCustomAttributes( typeof( ProvidePropertyAttribute ), true ) )
					{
						ProvidePropertyAttribute ppa = attrib as ProvidePropertyAttribute;

						PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties( e.Control )[ppa.PropertyName];

						// Only non-default values are announced; the change notification with the
						// old value lets undo restore the extender setting along with the control.
						if (null != pd && pd.ShouldSerializeValue(e.Control) )
						{
							IComponentChangeService cs = provider.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
							cs.OnComponentChanging( e.Control, pd );
							cs.OnComponentChanged( e.Control, pd, pd.GetValue(e.Control), null );
						}
					}
				}
				finally
				{
					// Restored in finally so a failure while raising change notifications cannot
					// leave CanExtend answering true for the removed control.
					this.tempControlBeingRemoved = old;
				}


				// The TransactionClosed handler is attached only when the list is first created,
				// so several removals in one transaction share a single handler and a single
				// cleanup pass.
				if (this.tempRemoveControlList != null)
				{
					this.tempRemoveControlList.Add(e.Control);
				}
				else
				{
					this.tempRemoveControlList = new ArrayList();
					this.tempRemoveControlList.Add(e.Control);
					host.TransactionClosed += new DesignerTransactionCloseEventHandler(this.OnDesignerTransactionClosed);
				}

				return;
			}

			this.OnControlRemovedHelper(e.Control);
		}

				#endregion OnContainerControl_ControlRemoved

				#region OnContainerControl_Layout

		private void OnContainerControl_Layout(object sender, LayoutEventArgs e)
		{
			if (this.suspendAutoCreationOfConstraints ) return;



			// A single control added without a ControlAdded notification leaves the container
			// exactly one control ahead of the layout items; only in that case is the affected
			// control adopted here, so a stray affected control from elsewhere is never added.
			if (e.AffectedControl != null &&
				this.ContainerControl.Controls.Count == this.LayoutManager.LayoutItems.Count + 1 &&
				this.GetControlLayoutItem(e.AffectedControl, false) == null &&
				this.ContainerControl.Controls.Contains(e.AffectedControl))
			{
				this.AddControlToList(e.AffectedControl);
			}

			// The order of the controls may change without notifying us, so 
			// we'll do a check here to make sure the order of the LayoutItems 
			// collection is properly sorted.
			this.VerifyControlsListOrder();

			// Arranges directly against the display rectangle instead of calling
			// ContainerControl.PerformLayout, which would raise Layout again and re-enter this
			// handler.
			this.PerformLayout( true, false );
		}

				#endregion OnContainerControl_Layout

				#region OnControlRemovedHelper

		private void OnControlRemovedHelper(Control control)
		{
			// The refresh shouldn't be controlled by the mode.
			//
			System.ComponentModel.TypeDescriptor.Refresh( control );

			this.RemoveControlFromList( control );

			this.PerformLayout( true );
		}

				#endregion OnControlRemovedHelper

				#region OnDesignerTransactionClosed

		/// <summary>
		/// The handler is detached first and the pending list cleared before processing, so a
		/// removal raised during cleanup starts a fresh list instead of altering the one being
		/// walked.
		/// </summary>
		private void OnDesignerTransactionClosed(object sender, DesignerTransactionCloseEventArgs e)
		{
			((IDesignerHost)sender).TransactionClosed -= new DesignerTransactionCloseEventHandler(this.OnDesignerTransactionClosed);

			ArrayList controlsToBeRemoved = this.tempRemoveControlList;
			this.tempRemoveControlList = null;

			if (controlsToBeRemoved != null && controlsToBeRemoved.Count > 0)
			{
				// Pending removals are processed in the order they happened; each one refreshes
				// the control's properties and lays out again.
				for (int i = 0; i < controlsToBeRemoved.Count; i++)
					this.OnControlRemovedHelper(controlsToBeRemoved[i] as Control);
			}
		}

				#endregion OnDesignerTransactionClosed

				#region AddControlToList

		/// <summary>
		/// A control already in the list is moved to the end, matching the container, which appends
		/// newly added controls last.
		/// </summary>
		internal void AddControlToList(Control control)
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem(control, true);

			if ( ! this.LayoutManager.LayoutItems.Contains( layoutItem ) )
			{
				// The control's own constraint goes with the item, so a new control is placed by
				// what InitializeConstraint set.
				this.LayoutManager.LayoutItems.Add( layoutItem, layoutItem.Constraint );

				// Refresh the control so that its extender properties
				// are accounted for.
				//
				System.ComponentModel.TypeDescriptor.Refresh(control);
			}
			else
			{
				// Controls appear to change position in the order
				// in the collection so the item is moved to the end.
				//
				LayoutManager.LayoutItems.Remove(layoutItem);
				this.LayoutManager.LayoutItems.Add( layoutItem, layoutItem.Constraint );
			}
		}

				#endregion AddControlToList

				#region RemoveControlFromList

		private void RemoveControlFromList(Control control)
		{
			// Removals during initialization are ignored; EndInit's reload prunes controls that
			// are no longer children.
			if ( this.IsInitializing )
				return;

			ControlLayoutItem controlLayoutItem = (ControlLayoutItem)this.Controls[control];

            if (controlLayoutItem != null)
            {
                this.Controls.Remove(control);
                this.LayoutManager.LayoutItems.Remove(controlLayoutItem);

                this.OnControlLayoutItemRemoved(controlLayoutItem);
            }				
		}

				#endregion RemoveControlFromList

				#region ReloadControlsList

		/// <summary>
		/// Rebuilds the control-to-item map from the container's current children, keeping each
		/// existing item and its settings and placing layout items in the container's child order;
		/// items for controls no longer present are removed and reported through
		/// OnControlLayoutItemRemoved.
		/// </summary>
		private void ReloadControlsList()
		{
			if (this.ContainerControl == null)
			{
				// Cannot remove items from a collection while enumerating over it.
				//
				if (this.controls != null)
				{
					// Keys are copied to an array because RemoveControlFromList removes entries
					// from the same Hashtable being enumerated.
					int nControlItems = this.controls.Count;
					object [] controlKeys = new object[nControlItems];
					this.controls.Keys.CopyTo(controlKeys, 0);

					foreach (Control control in controlKeys)
						this.RemoveControlFromList(control);
				}

				return;
			}

			Hashtable newControls = new Hashtable();

            int i = 0;
			for ( i = 0; i < this.ContainerControl.Controls.Count; i++ )
			{
				Control control = this.ContainerControl.Controls[ i ];
				ControlLayoutItem controlLayoutItem = this.GetControlLayoutItem(control, true);
				
				newControls[control] = controlLayoutItem;

				if ( ! this.LayoutManager.LayoutItems.Contains( controlLayoutItem ) )
				{
					this.LayoutManager.LayoutItems.Add( controlLayoutItem, controlLayoutItem.Constraint );
				}
				else
				{
					this.LayoutManager.LayoutItems.Remove( controlLayoutItem );
					// Reinserting at i keeps layout item i matching child control i; e.g. children
					// [A,B] with items [B,A] become [A,B] after A is moved to 0.
					this.LayoutManager.LayoutItems.Insert( i, controlLayoutItem, controlLayoutItem.Constraint );
				}
			}

			if (this.controls != null)
			{
				object [] controlKeys = new object[this.controls.Count];
				this.controls.Keys.CopyTo(controlKeys, 0);

				foreach (Control control in controlKeys)
				{
					if (!newControls.ContainsKey(control))
						this.RemoveControlFromList(control);
				}
			}

			// Replaced only after the stale entries are removed, since RemoveControlFromList looks
			// items up in the old map.
			this.controls = newControls;

            foreach( Control child in this.containerControl.Controls )
				System.ComponentModel.TypeDescriptor.Refresh( child );
		}

				#endregion ReloadControlsList

				#region VerifyControlsListOrder

		/// <summary>
		/// Compares position by position and moves the item for the control at index i to index i,
		/// keeping its existing constraint; it stops at the first unknown control and does nothing
		/// when the counts differ.
		/// </summary>
		private void VerifyControlsListOrder()
		{
			// Because the control order changes outside
			// our control, we need to verify that the
			// layout items are being retrieved in the order
			// of the controls.
			//
			// This only applies if the collections are the same count.
			if (this.ContainerControl.Controls.Count != this.LayoutManager.LayoutItems.Count)
				return;

			for (int i = 0; i < this.ContainerControl.Controls.Count; i++)
			{
				Control control = this.ContainerControl.Controls[i];

				// if we don't know about the control, then just return
				if (!this.Controls.Contains(control))
					return;

				ControlLayoutItem controlLayoutItem = (ControlLayoutItem)this.LayoutManager.LayoutItems[i];

				if (control != controlLayoutItem.Control)
				{
					// reorder the items
					ControlLayoutItem reorderItem = (ControlLayoutItem)this.controls[control];
					object constraint = this.LayoutManager.LayoutItems.GetConstraint(reorderItem);
					this.LayoutManager.LayoutItems.Remove( reorderItem );
					this.LayoutManager.LayoutItems.Insert(i, reorderItem, constraint);
				}
			}
		}

				#endregion VerifyControlsListOrder

				#region OnDesignerHostLoadComplete

		/// <summary>
		/// The handler detaches itself, so the reload and full layout happen once per load.
		/// </summary>
		private void OnDesignerHostLoadComplete(object sender, EventArgs e)
		{
			IDesignerHost host = sender as IDesignerHost;

			if (host != null)
				host.LoadComplete -= new EventHandler(this.OnDesignerHostLoadComplete);

			this.ReloadControlsList();
			this.PerformLayout(true, true);
		}

				#endregion OnDesignerHostLoadComplete

				#region GetLayoutManagerForControl

		private ControlLayoutManagerBase GetLayoutManagerForControl(Control control)
		{
			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;

			if (host == null ||
				host.Container == null)
			{
				return null;
			}

			foreach(IComponent comp in host.Container.Components)
			{
				ControlLayoutManagerBase layoutMgr = comp as ControlLayoutManagerBase;

				if (layoutMgr != null &&
					layoutMgr != this &&
					layoutMgr.ContainerControl == control)
				{
					return layoutMgr;
				}
			}

			return null;
		}

				#endregion GetLayoutManagerForControl

				#region AreAllControlsIncludedInLayout

		/// <summary>
		/// IncludeInLayout is read with createIfNull false, so children without an item count as
		/// excluded.
		/// </summary>
		private bool AreAllControlsIncludedInLayout()
		{
			if (this.ContainerControl == null)
				return true;

			foreach( Control ctl in this.ContainerControl.Controls )
			{
				if (!this.GetIncludeInLayout(ctl))
					return false;
			}

			return true;
		}

				#endregion AreAllControlsIncludedInLayout

				#region UpdateContainerControl

		/// <summary>
		/// With an extender provider service, the provider is taken out before the container
		/// changes and put back after, so the designer drops and rebuilds the extender properties
		/// for the children of both the old and the new container.
		/// </summary>
		private void UpdateContainerControl(Control oldContainerControl, Control newContainerControl)
		{
			// since the ExtenderProviderService might not exist yet
			IExtenderProviderService providerService =
				this.GetService( typeof( IExtenderProviderService ) ) as IExtenderProviderService;

			if (providerService == null)
			{
				// Without the service the field is set first, so the TypeDescriptor refreshes
				// below query CanExtend against the new container.
				this.containerControl = newContainerControl;

				if (oldContainerControl != null)
				{
					// Just refresh the child controls. Don't call refresh
					// on the parent because we don't know what will happen
					// with it.
					foreach(Control c in oldContainerControl.Controls)
					{
						System.ComponentModel.TypeDescriptor.Refresh(c);
					}
				}

				if (newContainerControl != null)
				{
					// Just refresh the child controls. Don't call refresh
					// on the parent because we don't know what will happen
					// with it.
					foreach(Control c in newContainerControl.Controls)
					{
						System.ComponentModel.TypeDescriptor.Refresh(c);
					}
				}
			}
			else
			{
				providerService.RemoveExtenderProvider( this );

				if (oldContainerControl != null)
				{
					// Only the child controls are processed, not the parent.
					//
					foreach(Control c in oldContainerControl.Controls)
					{
						System.ComponentModel.TypeDescriptor.GetProperties(c);
					}
				}

				if (newContainerControl != null)
				{
					// Only the child controls are processed, not the parent.
					foreach(Control c in newContainerControl.Controls)
					{
						System.ComponentModel.TypeDescriptor.GetProperties(c);
					}
				}

				// Set only after the old children are queried and before the provider is re-added,
				// so the re-added provider is evaluated against the new container.
				this.containerControl = newContainerControl;

				providerService.AddExtenderProvider( this );
			}            

		}

				#endregion UpdateContainerControl

			#endregion Private Methods

        #endregion Methods
        
        #region IExtenderProvider Members

        /// <summary>
        /// Docking areas inside the container never receive the extender properties, even though
        /// they are children.
        /// </summary>
        bool IExtenderProvider.CanExtend(object obj)
        {
			Control ctrl = obj as Control;

			// Allow the changing of the property value during the removal of the
			// control. This allows us to fire the proper events with the old value.
			//
			if (ctrl == this.tempControlBeingRemoved)
				return true;

			if (ctrl != null && this.ContainerControl != null && this.ContainerControl.Controls.Contains(ctrl))
			{
				if (ctrl is Infragistics.Win.UltraWinDock.IDockingArea)
					return false;

				return true;
			}

			return false;
        }

        #endregion        

		#region ILayoutContainer Members

		/// <summary>
		/// AutoSize controls are never given more than their preferred size; e.g. a 200x30 slot for
		/// a control preferring 80x20 yields 80x20 at the slot's origin. Single-line text boxes are
		/// clipped in height only, and multiline ones keep the full slot.
		/// </summary>
		void ILayoutContainer.PositionItem(Infragistics.Win.Layout.ILayoutItem item, Rectangle rect, object containerContext)
		{
			ControlLayoutItem layoutItem = (ControlLayoutItem)item;

			if (layoutItem.Control.AutoSize)
			{
				Size proposedSize = rect.Size;
				Size preferredSize = layoutItem.Control.GetPreferredSize( proposedSize );
				Size acutalSize = rect.Size;

				TextBoxBase baseBox = layoutItem.Control as TextBoxBase;

				if ( baseBox != null )
				{
					if ( !baseBox.Multiline )
					{
						rect.Height	= Math.Min( preferredSize.Height, acutalSize.Height );
					}
				}
				else
				{
					rect.Width	= Math.Min( preferredSize.Width,  acutalSize.Width );
					rect.Height = Math.Min( preferredSize.Height, acutalSize.Height );
				}
			}

			layoutItem.Control.SetBounds( rect.X, 
						rect.Y,
						rect.Width,
						rect.Height );
		}

		/// <summary>
		/// The margins field is read directly, so GetBounds never creates a Margins object; without
		/// margins the full display rectangle is used.
		/// </summary>
		Rectangle ILayoutContainer.GetBounds(object containerContext)
		{
			Rectangle containerRect = this.ContainerControl.DisplayRectangle;

			if( this.margins != null )
				containerRect = this.margins.AdjustRect( containerRect, false );

			return containerRect;
		}

		#endregion


		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
			this.OnBeginInit();
		}

		/// <summary>
		/// While the designer is loading, the rebuild waits for LoadComplete so every child control
		/// has been added first.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			this.isInitializing = false;
			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			if ( host != null && host.Loading == true )
			{
				host.LoadComplete += new EventHandler(this.OnDesignerHostLoadComplete);
			}
			else
			{
                this.ReloadControlsList();
			}

			this.OnEndInit();
		}

		#endregion
	}
}
