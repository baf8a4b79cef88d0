namespace Infragistics.Win.Misc
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization.Formatters;
    using System.Security.Permissions;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.Windows.Forms;

    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.Misc;
    using Infragistics.Win.Misc.CommonControls;
    using Infragistics.Win.UltraWinScrollBar;
    
    /// <summary>	   
    /// Implements a container control which can display a background image, add a border and create a scrollable region within the container.
	/// </summary>
	/// <remarks>
	/// <p class="body">The UltraPanel is very similar to a System.Windows.Forms.Panel but also provides additional enhanced functionality such as the ability to easily set a background image, border, and the display of automatic scrollbars and buttons when the server window is smaller than the client window.</p>
	/// </remarks>
    [DefaultEvent("PaintClient")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [LocalizedDescription("LD_UltraPanel")]
    [ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraPanel.png")]
    [Designer("Infragistics.Win.Misc.Design.UltraPanelDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [Infragistics.Shared.UltraLicense( "UltraPanel" )]
    public class UltraPanel : UltraControlBase, IUltraLicensedComponent, Infragistics.Win.Misc.CommonControls.IAutoScrollControl, Touch.IGestureConsumer
    {	
	    #region Private Members

        internal const string ClientAreaPanelName = "ClientArea";

        private UltraPanelControlUIElement      controlElement;

        private UltraPanelClientArea            clientArea;

        private AppearanceHolder                appearanceHolder;

        private UIElementBorderStyle            borderStyle;
        private Color                           backColorInternal = Color.Empty;

        private Infragistics.Win.IGControls.IGContextMenu contextMenu;
		private Point lastMouseUpLocation;

        private ScrollProperties horizontalScrollProperties;
        private ScrollProperties verticalScrollProperties;

        private Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook;

		private Infragistics.Shared.UltraLicense license = null;


        private bool isInScaleControl = false;

        private bool preventDirtyOfControlElement = false;
        private Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;

        /// <summary>
        /// Identifies the ClickClient event
        /// </summary>
        static private readonly object EVENT_CLICKCLIENT = new object();

        /// <summary>
        /// Identifies the DoubleClickClient event
        /// </summary>
        static private readonly object EVENT_DOUBLECLICKCLIENT = new object();

        /// <summary>
        /// Identifies the MouseClickClient event
        /// </summary>
        static private readonly object EVENT_MOUSECLICKCLIENT = new object();

        /// <summary>
        /// Identifies the MouseDoubleClickClient event
        /// </summary>
        static private readonly object EVENT_MOUSEDOUBLECLICKCLIENT = new object();

        /// <summary>
        /// Identifies the MouseDownClient event
        /// </summary>
        static private readonly object EVENT_MOUSEDOWNCLIENT = new object();

        /// <summary>
        /// Identifies the MouseEnterClient event
        /// </summary>
        static private readonly object EVENT_MOUSEENTERCLIENT = new object();

        /// <summary>
        /// Identifies the MouseHoverClient event
        /// </summary>
        static private readonly object EVENT_MOUSEHOVERCLIENT = new object();

        /// <summary>
        /// Identifies the MouseLeaveClient event
        /// </summary>
        static private readonly object EVENT_MOUSELEAVECLIENT = new object();

        /// <summary>
        /// Identifies the MouseMoveClient event
        /// </summary>
        static private readonly object EVENT_MOUSEMOVECLIENT = new object();

        /// <summary>
        /// Identifies the MouseUpClient event
        /// </summary>
        static private readonly object EVENT_MOUSEUPCLIENT = new object();

        /// <summary>
        /// Identifies the PaintClient event
        /// </summary>
        static private readonly object EVENT_PAINTCLIENT = new object();

        /// <summary>
        /// Identifies the Scroll event.
        /// </summary>
        static private readonly object EVENT_SCROLL = new object();

        /// <summary>
        /// Identifies the MouseWheelClient event
        /// </summary>
        static private readonly object EVENT_MOUSEWHEELCLIENT = new object();

        #endregion Private Members

        #region Constructor

        public UltraPanel()
        {
			// call this function to validate the license information
			this.license = Infragistics.Win.Utilities.ValidateLicense(typeof(UltraPanel), this);

            // The panel itself never takes focus. Focus and tabbing go to the client area and its
            // children.
            base.SetStyle(ControlStyles.Selectable, false);
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            base.SetStyle( ControlStyles.ContainerControl, true );
			
			// GetGestureMessageControl may already have created the client area, so an existing
			// one is reused instead of being replaced.
			if (this.clientArea == null)
			{
				this.clientArea = this.CreateClientArea();
			}

			((UltraPanelControlCollection)base.Controls).InternalAdd(this.clientArea);

			// The control element's Rect must be set first, because RectInsideBorders is derived
			// from it. The client area then gets exactly the space inside the border.
			this.ControlUIElement.Rect = this.ClientRectangle;

			// Uses InternalSetBounds because the client area is the panel's only child. Its bounds
			// follow the border inset, not the normal layout.
			this.clientArea.InternalSetBounds(this.ControlUIElement.RectInsideBorders);
        }

        /// <summary>
        /// Returns the client area as the control responsible to process touch messages.
        /// </summary>
        /// <remarks>
        /// If the control supports gestures this method will be called once the first time a touch message is received to determine
        /// the control that will be passed the posted WM_GESTURE and WM_GESTURENOTIFY messages. By default we assume this is the
        /// instance of the UltraPanel as none of its child controls have been created. In this case the client area has not yet 
        /// been created so we return that.
        /// </remarks>
        /// <returns>The control that should be passed the posted WM_* message for gestures</returns>
        protected override Control GetGestureMessageControl()
        {
            // this method can be called during the deserialization process. Because the serialization process will not
            // add the client area as a child of the panel if the panel is disposed then in this situation we need
            // to create the client area even if it was disposed
            //
            if (this.clientArea == null)
            {
                // This can run during deserialization, before or after the constructor's own
                // creation. It lazily creates the client area so that a non-null control is always
                // returned for gesture messages.
                this.clientArea = this.CreateClientArea();
            }

            return this.ClientArea;
        }

        #endregion Constructor

        #region Properties

            #region Public Properties


		/// <summary>
		/// Returns a reference to an AppearanceData structure and a structure that contains flags that indicates if a particular property on the structure has been explicitly set.
		/// </summary>
		/// <param name="appearanceData">An AppearanceData structure that will be populated with the explicit resolved values from the object that this instance of <see cref="AppearanceDataProvider"/> is associated with.</param>
		/// <param name="requestedProps">Indicates what properties need to be resolved from the various sources. After querying various property sources for values to resolve the appearance properties this mask is updated to reset those flags that have been resolved - no need to keep looking. Note that the mask should indicate those properties where the query should attempt to resolve property values which are unresolved after all property sources have been checked. In other words if a flag is set on entry only to properties which the provider can determine a value for will get the flags reset on return.</param>
		public void ResolveAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			// get the resolution order
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this);

			// get the ui role for the element
			UIRole role = this.MainRole;

			// if the style information should be used before the control info,
			// do that now
			if ( order.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal);

			// next try the controls info
			if ( order.UseControlInfo && this.HasAppearance )
				this.Appearance.MergeData( ref appearanceData, ref requestedProps );

			// if the style information should be used after the control info,
			// do that now
			if ( order.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal);

			// Defaults are applied last. They fill only the flags that the style and the control
			// appearance left unresolved.
			this.ResolveAppearanceDefaults( ref appearanceData, ref requestedProps );
		}

		/// <summary>
		/// Indicates whether the control automatically resizes.
		/// </summary>
        [Browsable( true )]		
		[EditorBrowsable( EditorBrowsableState.Always )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
				// Returns early when the value is unchanged, so no prop-change notification is
				// raised.
				if( this.AutoSize == value )
					return;

                base.AutoSize = value;
				// The client area sizes itself from its content, so AutoSize must also be set on
				// it.
				this.ClientArea.InternalSetAutoSize( value );

				// notify of the property change
				//
				this.NotifyPropChange( PanelPropertyIds.AutoSize );
            }
        }
	    
	    /// <summary>
        /// Gets/sets the background color for the control.
        /// </summary>
		/// <remarks>
		/// <para class="body">While setting this property will work, it is much preferable to set the <see cref="Appearance"/> mandatory 
		/// image background.</para>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[System.Obsolete("The BackColor is obsolete for the UltraPanel. Please use the UltraPanel.Appearance's BackColor property instead.")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )] 
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}

			set
			{				
				// The base color and the internal color are both updated. Setting
				// BackColorInternal triggers SyncBackColor, which may replace base.BackColor with
				// the resolved color.
				base.BackColor = value;
				this.BackColorInternal = value;
			}
		}

        /// <summary>
        /// Returns or sets the background image displayed in the control.
        /// </summary>
		/// <remarks>
		/// <para class="body">While setting this property will work, it is much preferable to set the <see cref="Appearance"/> mandatory 
		/// image background.</para>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[System.Obsolete("The BackColor is obsolete for the UltraPanel. Please use the UltraPanel.Appearance's ImageBackground property instead.")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
        public override System.Drawing.Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }
		
		/// <summary>
		/// Gets/sets the shortcut menu associated with the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The UltraPanel class uses the <b>ContextMenu</b> property for its own internal purposes when it displays the built-in custom scrollbars. The default behavior of the 
		/// class is to display a context menu with scroll options when the custom scrollbars are located beneath the mouse position when the right mouse button is clicked. When setting this
		/// property, the control's value will be immediately set to the value specified, and any changes to the element will override the ContextMenu value after a Mouse Up operation has been
		/// performed.</p>
		/// </remarks>
        public override ContextMenu ContextMenu 
        { 
            get
            {
                // The public menu belongs to the client area. base.ContextMenu on the panel is
                // reserved for the scroll menu built in InitializeContextMenu.
                return this.ClientArea.ContextMenu;
            }
            set
            { 
				this.ClientArea.ContextMenu = value;
            }
        }
        
		/// <summary>
		/// Infragistics enhanced property that returns or sets the shortcut menu associated with the control.
		/// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return this.ClientArea.ContextMenuStrip;
            }
            set
            {
                this.ClientArea.ContextMenuStrip = value;
            }
        }
		
		/// <summary>
		/// Returns the control element.
		/// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // The element is created lazily and recreated after disposal, so this getter never
                // returns a disposed element.
                if ( null == this.controlElement || this.controlElement.Disposed)
                    this.controlElement = new UltraPanelControlUIElement(this);
    
                return this.controlElement;                
            }
        }

		/// <summary>
		/// Returns control element.
		/// </summary>
        internal ControlUIElementBase ControlUIElementInternal
        {
            get
            {
                return this.ControlUIElement;
            }
        }

	    #endregion Public Properties

	    #region Protected Properties
		#endregion Protected Properties

	    #region Internal Properties
		#endregion Internal Properties

	    #region Private Properties
		#endregion Private Properties

		#endregion Properties

		#region Methods

			#region Protected Methods

		/// <summary>
		/// Overrides <see cref="ControlBase.CreateAccessibilityInstance"/>.
		/// </summary>
		/// <returns></returns>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( )
		{
			return new PanelAccessibleObject( this );
		}        

		/// <summary>
        /// Creates a RoleRefresher object.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// <para class="body">The RoleRefresher is a container of sorts that indirectly provides the Appearance information at the control's level when the application has <see cref="AppStyling"/> enabled. It uses the <see cref="AppStyling.UIRole.ResolveAppearance"/> method
        /// to call the <see cref="AppStyling.UIRole.OnResolveAppearance"/> .</para>
        /// </remarks>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new Infragistics.Win.Misc.UltraPanel.UltraPanelRole(this );
        }

        /// <summary>
        /// Returns a new instance of ohe control collection for the control.
        /// </summary>
        /// <returns></returns>
        protected sealed override System.Windows.Forms.Control.ControlCollection CreateControlsInstance()
        {
			return new UltraPanelControlCollection(this);
        }        

		/// <summary>
		/// Default size for the control.
		/// </summary>
        protected override System.Drawing.Size DefaultSize
        {
            // The size used when the panel is created without an explicit size, for example when
            // dropped from the toolbox.
            get { return new System.Drawing.Size(200, 100); }
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
	        if ( disposing )
		    {
                // The menu is released first so its Collapse and Popup handlers no longer point at
                // this panel.
                this.DisposeContextMenu();

				if ( null != this.controlElement )
				{
					this.controlElement.Dispose();
					this.controlElement = null;
				}

				if ( this.horizontalScrollProperties != null )
				{
					// The shared SubObjectPropChangeHandler is detached before each sub-object is
					// disposed. Otherwise a change raised during disposal would call back into a
					// half-disposed panel.
					this.horizontalScrollProperties.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.horizontalScrollProperties.Dispose();
					this.horizontalScrollProperties = null;
				}

				if ( this.scrollBarLook != null )
				{
					this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.scrollBarLook.Dispose();
					this.scrollBarLook = null;
				}
		
				if ( this.verticalScrollProperties != null )
				{
					this.verticalScrollProperties.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.verticalScrollProperties.Dispose();
					this.verticalScrollProperties = null;
				}
			}
            
			// base.Dispose runs for both the disposing and the finalizer path. Only the managed
			// sub-objects above are limited to disposing == true.
			base.Dispose (disposing);
        }

        /// <summary>
        /// Overrides the default GetPreferredSize method
        /// </summary>
		/// <param name="proposedSize">A <see cref="Size"/> with the suggested size of the control</param>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
			// Preferred size comes from the client area, which measures the hosted children.
			return this.ClientArea.InternalGetPreferredSize(proposedSize);
        }

        /// <summary>
        /// Handles system notification that the control's CausesValidation property has changed
        /// </summary>
		/// <param name="e">Event arguments</param>
        protected override void OnCausesValidationChanged(System.EventArgs e)
        {
            // The client area receives user input, so the panel's CausesValidation setting is
            // copied to it.
            this.ClientArea.CausesValidation = this.CausesValidation;
            base.OnCausesValidationChanged (e);
        }

		/// <summary>
		/// Raises the <see cref="Control.Click" /> event.
		/// </summary>
		/// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick (e);
        }
        
        /// <summary>
        /// Overrides the default OnCreateControl
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            
			// The element rect is set again once the handle exists, because ClientRectangle may
			// differ from its value in the constructor.
			this.ControlUIElement.Rect = this.ClientRectangle;
		}

		/// <summary>
		/// Raises the <see cref="Control.MouseClick" /> event.
		/// </summary>
		/// <param name="e"><see cref="MouseEventArgs"/> that contains information about the event.</param>
        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseClick (e);
        }

        /// <summary>
        /// Overrides the default OnMouseDown method
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // The scroll context menu is built on mouse down, before the base handling. It is then
            // already assigned to base.ContextMenu when Windows Forms shows the shortcut menu on
            // the following mouse up.
            if ( e.Button == MouseButtons.Right )
                this.InitializeContextMenu(e.Location);

            base.OnMouseDown (e);
        }
        
        /// <summary>
        /// Notification that a property on the object has changed.
        /// </summary>
        /// <param name="e">Information about the property that has changed</param>
        protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
        {
            if ( e.ChangeInfo.PropId is PanelPropertyIds )
            {
                switch( (PanelPropertyIds)e.ChangeInfo.PropId )
                {
                    case PanelPropertyIds.Appearance:
                    {
                        // An appearance change can alter the resolved back color, so it is pushed
                        // to the panel and the client area before repainting. Invalidate(true)
                        // includes the child controls.
                        this.SyncBackColor();

                        this.Invalidate(true);

                        break;
                    }
                }
            }

			// Every property change, panel-specific or not, dirties the element tree so the next
			// paint re-creates child elements.
			this.DirtyControlElement();
            base.OnPropertyChanged (e);
        }

        /// <summary>
        /// Raises the Resize event; the client area is sized inside the borders at once, as in the
        /// constructor, so that controls anchored in it follow the panel from its first size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
			base.OnResize( e );
			this.ClientArea.InternalSetBounds( this.ControlUIElement.RectInsideBorders );
        }

        /// <summary>
        /// Called after the control's RightToLeft property is changed.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e) 
        {
			this.DirtyControlElement();
			base.OnRightToLeftChanged( e );
        }

        /// <summary>
        /// Scales a control and its children. This method is generally overridden to use the current scale to resize a control and its children directly, such as to measure text.
        /// </summary>
        /// <param name="factor">The factor by which the control is to be scaled</param>
        /// <param name="specified">A value of <see cref="System.Windows.Forms.BoundsSpecified"/> that specifies the boundary of the control</param>
        protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            // The previous flag is saved rather than reset to false, so nested ScaleControl calls
            // restore the outer state. The finally block restores it even if scaling throws.
            bool currentIsInScaleControl = this.isInScaleControl;
            this.isInScaleControl = true;

            try
            {
                base.ScaleControl(factor, specified);
            }
            finally
            {
                this.isInScaleControl = currentIsInScaleControl;
            }
        }
	    
	    /// <summary>
        /// Gets or sets the text that currently appears on the control.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable(EditorBrowsableState.Never)] 
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Raises the <see cref="ClickClient"/> event.
        /// </summary>
        protected internal virtual void OnClickClient(EventArgs e)
        {
            // Handlers are stored in the optimized event list under a private key object. Raising
            // does nothing when no handler has been added.
            EventHandler handler = (EventHandler)base.EventsOptimized[EVENT_CLICKCLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="DoubleClickClient"/> event.
        /// </summary>
        protected internal virtual void OnDoubleClickClient(EventArgs e)
        {
            EventHandler handler = (EventHandler)base.EventsOptimized[EVENT_DOUBLECLICKCLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="MouseClickClient"/> event.
        /// </summary>
        protected internal virtual void OnMouseClickClient(MouseEventArgs e)
        {
            MouseEventHandler handler = (MouseEventHandler)base.EventsOptimized[EVENT_MOUSECLICKCLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="MouseDoubleClickClient"/> event.
        /// </summary>
        protected internal virtual void OnMouseDoubleClickClient(MouseEventArgs e)
        {
            MouseEventHandler handler = (MouseEventHandler)base.EventsOptimized[EVENT_MOUSEDOUBLECLICKCLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="MouseDownClient"/> event.
        /// </summary>
        protected internal virtual void OnMouseDownClient(MouseEventArgs e)
        {
            MouseEventHandler handler = (MouseEventHandler)base.EventsOptimized[EVENT_MOUSEDOWNCLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="MouseEnterClient"/> event.
        /// </summary>
        protected internal virtual void OnMouseEnterClient(EventArgs e)
        {
            EventHandler handler = (EventHandler)base.EventsOptimized[EVENT_MOUSEENTERCLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="MouseHoverClient"/> event.
        /// </summary>
        protected internal virtual void OnMouseHoverClient(EventArgs e)
        {
            EventHandler handler = (EventHandler)base.EventsOptimized[EVENT_MOUSEHOVERCLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="MouseLeaveClient"/> event.
        /// </summary>
        protected internal virtual void OnMouseLeaveClient(EventArgs e)
        {
            EventHandler handler = (EventHandler)base.EventsOptimized[EVENT_MOUSELEAVECLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="MouseMoveClient"/> event.
        /// </summary>
        protected internal virtual void OnMouseMoveClient(MouseEventArgs e)
        {
            MouseEventHandler handler = (MouseEventHandler)base.EventsOptimized[EVENT_MOUSEMOVECLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="MouseUpClient"/> event.
        /// </summary>
        protected internal virtual void OnMouseUpClient(MouseEventArgs e)
        {
            MouseEventHandler handler = (MouseEventHandler)base.EventsOptimized[EVENT_MOUSEUPCLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="PaintClient"/> event.
        /// </summary>
        protected internal virtual void OnPaintClient(PaintEventArgs e)
        {
            PaintEventHandler handler = (PaintEventHandler)base.EventsOptimized[EVENT_PAINTCLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="Scroll"/> event.
        /// </summary>
        protected internal virtual void OnScroll(ScrollEventArgs e)
        {
            ScrollEventHandler handler = (ScrollEventHandler)base.EventsOptimized[EVENT_SCROLL];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="MouseWheelClient"/> event.
        /// </summary>
        protected internal virtual void OnMouseWheelClient(MouseEventArgs e)
        {
            MouseEventHandler handler = (MouseEventHandler)base.EventsOptimized[EVENT_MOUSEWHEELCLIENT];

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Called when a property of a sub object has changed.
        /// </summary>
        /// <param name="propChangeInfo">Information about the property change.</param>
        protected virtual void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
        {
            // The source is compared by reference with each owned sub-object to map it to a panel
            // property id. A source that matches none of them is ignored.
            if ( this.HasAppearance && propChangeInfo.Source == (object)this.appearanceHolder.RootAppearance )
            {
                this.NotifyPropChange( PanelPropertyIds.Appearance );
                return;
            }

            if ( propChangeInfo.Source == (object)this.horizontalScrollProperties )
            {
                this.NotifyPropChange( PanelPropertyIds.HorizontalScrollProperties, propChangeInfo );
                return;
            }

            if ( propChangeInfo.Source == (object)this.scrollBarLook )
            {
                this.NotifyPropChange( PanelPropertyIds.ScrollBarLook, propChangeInfo );
                return;
            }

            if ( propChangeInfo.Source == (object)this.verticalScrollProperties )
                this.NotifyPropChange( PanelPropertyIds.VerticalScrollProperties, propChangeInfo );
        }

        /// <summary>
        /// Calculates the scroll offset needed to bring the specified child control into view.
        /// </summary>
        /// <param name="activeControl">The child control to scroll into view.</param>
        protected internal virtual Point ScrollToControl(Control activeControl)
        {
            return this.ClientArea.InternalScrollToControl(activeControl);
        }


            #endregion Protected Methods

            #region Internal Methods

		/// <summary>
		/// Gets or sets a value indicating whether the container enables the user to scroll to any controls placed outside of its visible boundaries.
		/// </summary>
        bool Infragistics.Win.Misc.CommonControls.IAutoScrollControl.AutoScroll
		{
			get
			{
				return this.AutoScroll;
			}
			set
			{
				this.AutoScroll = value;
			}
		}

		/// <summary>
		/// Returns or sets a value indicating how the control will behavior when its <see cref="System.Windows.Forms.ControlBase.AutoSize"/> property is enabled.
		/// </summary>
		AutoSizeMode Infragistics.Win.Misc.CommonControls.IAutoScrollControl.AutoSizeMode
		{
			get
			{
				return this.AutoSizeMode;
			}
			set
			{
				this.AutoSizeMode = value;
			}
		}

		/// <summary>
		/// Marks the control element to be refreshed.
		/// </summary>
		void Infragistics.Win.Misc.CommonControls.IAutoScrollControl.DirtyControlElement()
		{
			this.DirtyControlElement();
		}

		/// <summary>
		/// Gets the control.
		/// </summary>
		Control Infragistics.Win.Misc.CommonControls.IAutoScrollControl.Control
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Gets the control's control element.
		/// </summary>
		ControlUIElementBase Infragistics.Win.Misc.CommonControls.IAutoScrollControl.ControlElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}

		/// <summary>
		/// Returns true if the control can support multiple scrollable 
		/// regions and false if it can't support more than one region.
		/// </summary>
		bool Infragistics.Win.Misc.CommonControls.IAutoScrollControl.HasMultipleScrollRegions
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// For internal use only. Returns true if this object is allocated.
		/// </summary>
		bool Infragistics.Win.Misc.CommonControls.IAutoScrollControl.HasScrollBarLook
		{
			get
			{
				return this.HasScrollBarLook;
			}
		}

		/// <summary>
		/// Returns or sets the name of the control.
		/// </summary>
		string Infragistics.Win.Misc.CommonControls.IAutoScrollControl.Name
		{
			get
			{
				return base.Name;
			}
		}

		/// <summary>
		/// Returns whether right to left layout is enabled.
		/// </summary>
		RightToLeft Infragistics.Win.Misc.CommonControls.IAutoScrollControl.RightToLeft
		{
			get
			{
				return this.RightToLeft;
			}
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		/// <summary>
		/// Marks the child elements of the control element and the client area to be refreshed.
		/// </summary>
		internal void DirtyControlElement()
		{
			// PreventDirtyOfControlElement suppresses dirtying while other code holds the element
			// tree stable. The caller must reset it, or later changes are not redrawn.
			if ( this.preventDirtyOfControlElement )
				return;

			// Does nothing before the control element exists or after it is disposed. This avoids
			// recreating it through the ControlUIElement getter just to mark it dirty.
			if ( this.controlElement == null || this.controlElement.Disposed )
				return;

			this.controlElement.DirtyChildElements();
			// The client area keeps its own element tree, so both have to be dirtied together.
			this.ClientArea.DirtyControlElement();
		}

		/// <summary>
		/// Returns the <see cref="ScrollBarLook"/> without allocating it.
		/// </summary>
		internal Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLookIfAllocated()
		{
			return this.scrollBarLook;
		}

			#endregion Internal Methods

			#region Private Methods

        private static void AddContextMenuItem(Infragistics.Win.IGControls.IGContextMenu contextMenu, string caption, System.EventHandler clickHandler)
        {
            Infragistics.Win.IGControls.IGMenuItem menuItem =
                new Infragistics.Win.IGControls.IGMenuItem(caption, clickHandler);
            contextMenu.MenuItems.Add(menuItem);
        }


        private static void ChangeScrollValue(ScrollProperties scrollProperties, int change)
        {
			// The change may be negative for the up and left commands. The sum goes through
			// SetScrollValue, so overshooting either end stops at Minimum or Maximum.
			SetScrollValue(scrollProperties, scrollProperties.Value + change);
        }

		private UltraPanelClientArea CreateClientArea()
		{
			try
			{
				// Creating the client area this way needs unmanaged code permission. The
				// permission is asserted only when Utilities.CanAssert allows it.
				System.Security.Permissions.SecurityPermission perm = 
					new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);

				if ( Utilities.CanAssert )
				{
					perm.Assert();
				}

				// Creation goes through a separate method so that a SecurityException from
				// building the full-trust client area surfaces here, inside this try block, and
				// can be caught.
				return this.CreateClientAreaÚnsafe();
			}
			catch(System.Security.SecurityException)
			{
				// Under partial trust, falls back to the plain client area.
				// ShouldDisplayCustomScrollbars and the accessible child count both follow that
				// client area's IsFullTrust, so the custom scrollbars are not offered in this
				// case.
				return new UltraPanelClientArea(this);	
			}
		}

		/// <summary>
		/// Creates the unsafe ClientArea derivation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UltraPanelClientArea CreateClientAreaÚnsafe()
		{
			// NoInlining keeps this construction in its own call. The type it creates is only
			// touched when this method runs, and any security failure is raised to the caller's
			// catch block rather than when the caller itself is compiled.
			return new UltraPanelClientAreaUnsafe(this);
		}

		private void DisposeContextMenu()
		{
			if (this.contextMenu != null)
			{
				this.contextMenu.Collapse -= new EventHandler(this.OnContextMenuCollapse);
				this.contextMenu.Popup -= new EventHandler(this.OnContextMenuPopup);
				this.contextMenu.Dispose();
				this.contextMenu = null;
			}
		}

        private void InitializeContextMenu(Point location)
		{
			// Any menu from an earlier right click is detached and disposed first, so only one
			// scroll menu exists at a time.
			this.DisposeContextMenu();

			ScrollBarUIElement scrollBarElement = this.ScrollBarElementFromPoint(location);

			// No menu is built when the click is not over a scrollbar. base.ContextMenu keeps
			// whatever it held, which is null after a previous collapse.
			if (scrollBarElement == null)
				return;

			this.contextMenu = new IGControls.IGContextMenu();
			this.contextMenu.Collapse += new EventHandler(this.OnContextMenuCollapse);
			this.contextMenu.Popup += new EventHandler(this.OnContextMenuPopup);

			this.contextMenu.Style = IGControls.MenuStyle.Lotus123;

			// context menus cannot be removed, instead set it to null
			//
			base.ContextMenu = this.contextMenu;

			// The vertical and horizontal menus have the same layout: scroll here, the two ends,
			// page back and forward, then a small step back and forward. Groups are separated by
			// "-" items.
			if (scrollBarElement is VeritcalScrollBarUIElement)
			{
                AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_V_ScrollHere"), new EventHandler(this.OnContextMenuItemScrollHereVClick));

                this.contextMenu.MenuItems.Add("-");

                AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_V_Top"), new EventHandler(this.OnContextMenuItemTopClick));
				AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_V_Bottom"), new EventHandler(this.OnContextMenuItemBottomClick));

                this.contextMenu.MenuItems.Add("-");

                AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_V_PageUp"), new EventHandler(this.OnContextMenuItemPageUpClick));
				AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_V_PageDown"), new EventHandler(this.OnContextMenuItemPageDownClick));

                this.contextMenu.MenuItems.Add("-");

                AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_V_ScrollUp"), new EventHandler(this.OnContextMenuItemScrollUpClick));
				AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_V_ScrollDown"), new EventHandler(this.OnContextMenuItemScrollDownClick));
			}
			else
			{
                AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_H_ScrollHere"), new EventHandler(this.OnContextMenuItemScrollHereHClick));

                this.contextMenu.MenuItems.Add("-");

                AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_H_LeftEdge"), new EventHandler(this.OnContextMenuItemLeftEdgeClick));
				AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_H_RightEdge"), new EventHandler(this.OnContextMenuItemRightEdgeClick));

                this.contextMenu.MenuItems.Add("-");

                AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_H_PageLeft"), new EventHandler(this.OnContextMenuItemPageLeftClick));
				AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_H_PageRight"), new EventHandler(this.OnContextMenuItemPageRightClick));

                this.contextMenu.MenuItems.Add("-");

                AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_H_ScrollLeft"), new EventHandler(this.OnContextMenuItemScrollLeftClick));
				AddContextMenuItem(this.contextMenu, SR.GetString("UltraPanel_ContextMenuItem_H_ScrollRight"), new EventHandler(this.OnContextMenuItemScrollRightClick));
			}
        }

		internal void OnAppStyleChanged()
		{
			// The cached style values must be cleared before SyncBackColor, which resolves the
			// color again from the current role.
			StyleUtils.DirtyCachedPropertyVals( this );

			this.SyncBackColor();
			this.DirtyControlElement();
		}

        private void OnContextMenuCollapse(object sender, System.EventArgs e)
        {
			// restore to WinForms ShortcutMenu display algorithm
			//
            base.ContextMenu = null;
        }

        private void OnContextMenuPopup(object sender, System.EventArgs e)
        {
            // The popup position is stored for the Scroll Here commands. Those commands run after
            // the menu closes, when Control.MousePosition no longer points at the track.
            Point mousePos = this.PointToClient(Control.MousePosition);
            this.lastMouseUpLocation = mousePos;
            
            ScrollBarUIElement scrollBarElement = this.ScrollBarElementFromPoint(mousePos);

            // If the mouse has moved off the scrollbar by the time the menu pops up, the menu is
            // removed and disposed. base.ContextMenu is reset to null so the normal shortcut menu
            // handling resumes.
            if (scrollBarElement == null)
            {
                base.ContextMenu = null;
                this.DisposeContextMenu();
            }
        }

        private void OnContextMenuItemBottomClick(object sender, EventArgs e)
        {
            // Sets the value directly to Maximum or Minimum; no clamping is needed at the ends.
            this.VerticalScrollProperties.Value = this.VerticalScrollProperties.Maximum;
        }

        private void OnContextMenuItemLeftEdgeClick(object sender, EventArgs e)
        {
            this.HorizontalScrollProperties.Value = this.HorizontalScrollProperties.Minimum;
        }

        private void OnContextMenuItemPageDownClick(object sender, EventArgs e)
        {
            UltraPanel.ChangeScrollValue(this.VerticalScrollProperties, this.VerticalScrollProperties.LargeChange);
        }

		private void OnContextMenuItemPageLeftClick(object sender, EventArgs e)
		{
            UltraPanel.ChangeScrollValue(this.HorizontalScrollProperties, -this.HorizontalScrollProperties.LargeChange);
		}

        private void OnContextMenuItemPageRightClick(object sender, EventArgs e)
        {
            UltraPanel.ChangeScrollValue(this.HorizontalScrollProperties, this.HorizontalScrollProperties.LargeChange);
        }

		private void OnContextMenuItemPageUpClick(object sender, EventArgs e)
		{
			UltraPanel.ChangeScrollValue(this.VerticalScrollProperties, -this.VerticalScrollProperties.LargeChange);
		}

        private void OnContextMenuItemRightEdgeClick(object sender, EventArgs e)
        {
            this.HorizontalScrollProperties.Value = this.HorizontalScrollProperties.Maximum;
        }

        private void OnContextMenuItemScrollDownClick(object sender, EventArgs e)
        {
            UltraPanel.ChangeScrollValue(this.VerticalScrollProperties, this.VerticalScrollProperties.SmallChange);
        }

        private void OnContextMenuItemScrollLeftClick(object sender, EventArgs e)
        {
            UltraPanel.ChangeScrollValue(this.HorizontalScrollProperties, -this.HorizontalScrollProperties.SmallChange);
        }

        private void OnContextMenuItemScrollHereHClick(object sender, EventArgs e)
        {
            // Returns without scrolling if the scrollbar, track or thumb element is missing, for
            // example when the bar is hidden.
            UIElement horzScrollbarElement = this.ControlUIElement.GetDescendant(typeof(HorizontalScrollBarUIElement));

            if (horzScrollbarElement == null)
                return;

            UIElement scrollTrackElement = horzScrollbarElement.GetDescendant(typeof(ScrollTrackUIElement));
            UIElement scrollThumbElement = horzScrollbarElement.GetDescendant(typeof(ScrollThumbUIElement));

            if (scrollTrackElement == null || scrollThumbElement == null)
                return;

            Rectangle trackRect = scrollTrackElement.Rect;
            // The stored location is in panel client coordinates, and the track rect uses the same
            // coordinates. Subtracting the track's X gives the offset along the track that
            // ScrollToRelativePosition expects.
            int relativeMouseCoord = this.lastMouseUpLocation.X - trackRect.X;
            this.ScrollToRelativePosition(this.HorizontalScrollProperties, relativeMouseCoord, trackRect.Width, scrollThumbElement.Rect.Width);
        }

        private void OnContextMenuItemScrollHereVClick(object sender, EventArgs e)
        {
            UIElement vertScrollbarElement = this.ControlUIElement.GetDescendant(typeof(VeritcalScrollBarUIElement));

            if (vertScrollbarElement == null)
                return;

            UIElement scrollTrackElement = vertScrollbarElement.GetDescendant(typeof(ScrollTrackUIElement));
            UIElement scrollThumbElement = vertScrollbarElement.GetDescendant(typeof(ScrollThumbUIElement));

            if (scrollTrackElement == null || scrollThumbElement == null)
                return;

            Rectangle trackRect = scrollTrackElement.Rect;
            // Same as the horizontal case, but along the Y axis and using the track and thumb
            // heights.
            int relativeMouseCoord = this.lastMouseUpLocation.Y - trackRect.Y;
            this.ScrollToRelativePosition(this.VerticalScrollProperties, relativeMouseCoord, trackRect.Height, scrollThumbElement.Rect.Height);
        }

        private void OnContextMenuItemScrollRightClick(object sender, EventArgs e)
        {
            UltraPanel.ChangeScrollValue(this.HorizontalScrollProperties, this.HorizontalScrollProperties.SmallChange);
        }

        private void OnContextMenuItemScrollUpClick(object sender, EventArgs e)
        {
            UltraPanel.ChangeScrollValue(this.VerticalScrollProperties, -this.VerticalScrollProperties.SmallChange);
        }

		private void OnContextMenuItemTopClick(object sender, EventArgs e)
		{
            this.VerticalScrollProperties.Value = this.VerticalScrollProperties.Minimum;
		}

		private void ResolveAppearanceDefaults( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			// background color
			if ( (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor )
			{
				// The fallback back color is the control's own BackColor, which SyncBackColor
				// keeps equal to the resolved color.
				appearanceData.BackColor = this.BackColor;         
				// Each flag is cleared once it is resolved, so later sources do not overwrite it.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// gradient alignment
			if ( (requestedProps & AppearancePropFlags.BackGradientAlignment) == AppearancePropFlags.BackGradientAlignment )
			{
				// Gradients and the background image are measured from the element itself, not
				// from the whole form.
				appearanceData.BackGradientAlignment = GradientAlignment.Element;      
				requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
			}

			// image origin
			if ( (requestedProps & AppearancePropFlags.ImageBackgroundOrigin) == AppearancePropFlags.ImageBackgroundOrigin )
			{
				appearanceData.ImageBackgroundOrigin = ImageBackgroundOrigin.Relative;      
				requestedProps &= ~AppearancePropFlags.ImageBackgroundOrigin;
			}

		}

        private ScrollBarUIElement ScrollBarElementFromPoint(Point location)
        {
            UIElement mouseOverElement = this.ControlUIElement.ElementFromPoint(location);

            if (mouseOverElement == null)
                return null;

            // The element under the point may be a thumb, arrow or track. The walk goes up to the
            // owning scrollbar, and null means the point is not on any scrollbar.
            return (ScrollBarUIElement)mouseOverElement.GetAncestor(typeof(ScrollBarUIElement));
        }

        // newRelativePosition - the coordinate of the thumb center relative to the track
        //
        private void ScrollToRelativePosition(ScrollProperties scrollProperties, int newRelativePosition, int trackRelativeExtent, int thumbRelativeExtent)
        {
            // Maps a point on the track to a scroll value by scaling with the ratio of the value
            // range to the track length. For example, with Minimum 0, Maximum 100, a track 200
            // pixels long and a thumb 40 pixels long, a click at 120 becomes a thumb start of 100
            // (120 - 40 / 2). Scaled by 100 / 200, that gives a value of 50.
            int range = scrollProperties.Maximum - scrollProperties.Minimum;
            float ratio = (float)range / (float)trackRelativeExtent;

            // The click point is the thumb centre, so half the thumb extent is taken off to get
            // the thumb's leading edge. Integer division drops the odd pixel: a 41 pixel thumb
            // gives 20.
            int newTrackThumbPos = newRelativePosition - thumbRelativeExtent / 2;
            // The cast truncates toward zero, so a scaled value of 49.9 becomes 49. A negative
            // thumb start, from a click near the track's start, is pulled back to Minimum by
            // SetScrollValue.
            int newValue = (int)(ratio * newTrackThumbPos);

            UltraPanel.SetScrollValue(scrollProperties, newValue);
        }

        private static void SetScrollValue(ScrollProperties scrollProperties, int value)
        {
            // Clamps to the inclusive range [Minimum, Maximum] before assigning. With Minimum 0
            // and Maximum 100, a value of 130 becomes 100 and a value of -20 becomes 0. The
            // context menu handlers can therefore add or subtract whole pages without checking
            // bounds themselves.
            value = Math.Max(scrollProperties.Minimum, Math.Min(value, scrollProperties.Maximum));

            scrollProperties.Value = value;
        }

		private void SyncBackColor()
		{
            // The precedence between the app-style role, the Appearance and the internal back
            // color is decided by the resolution order. The Appearance is passed as null when none
            // has been allocated, so it is not created here.
            Color backColor = Infragistics.Win.Utilities.ResolveControlBackColor( this.MainRole, StyleUtils.GetResolutionOrder( this ), this.HasAppearance ? this.Appearance : null, this.backColorInternal );

            base.BackColor = backColor;
			// The client area covers the panel's interior, so it has to carry the same resolved
			// color or the old one would show through.
			this.ClientArea.InternalSetBackColor( backColor );
		}

            #endregion Private Methods

		#endregion Methods

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraPanel_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[MergableProperty(false)]
		public object About
		{
			get { return null; }
		}

		/// <summary>
		/// Specifies the visual appearance of the <see cref="UltraPanel">UltraPanel</see>.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraPanel_P_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                this.VerifyAppearanceHolder();
                return this.appearanceHolder.Appearance;
            }
            set
            {
                // Assigning the same appearance that is already held is a no-op. The null check
                // avoids creating a holder just to compare.
                if (null != this.appearanceHolder &&
                    this.appearanceHolder.HasAppearance &&
                    this.appearanceHolder.Appearance == value)
                    return;

                // The holder is created on the first set and subscribes to sub-object changes.
                // Later edits inside the appearance then arrive through OnSubObjectPropChange.
                this.VerifyAppearanceHolder();
                this.appearanceHolder.Appearance = value;

                this.NotifyPropChange(PanelPropertyIds.Appearance);
            }
        }

        private void VerifyAppearanceHolder()
        {
            if (null != this.appearanceHolder)
                return;

            this.appearanceHolder = new AppearanceHolder();
            // The handler property always returns the same delegate instance, so the -= calls in
            // Dispose and the ScrollBarLook setter can remove it.
            this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

        /// <summary>
        /// Returns true if a Appearance object has been created and held for this object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasAppearance
        {
            get
            {
                return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
            }
        }

		/// <summary> 
		/// Returns true if Appearance needs to be serialized 
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance()
		{
			// Nothing is serialized unless an appearance exists and it holds non-default values.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();			
		}

		/// <summary>
		/// Resets Appearance to its default values.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            // With no appearance allocated, nothing is reset and no change is reported.
            if (!this.HasAppearance)
                return;

            this.appearanceHolder.Reset();

            this.NotifyPropChange(PanelPropertyIds.Appearance);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the container enables the user to scroll to any controls placed outside of its visible boundaries.
        /// </summary>
		/// <remarks>
		/// <p class="body">Automatic scrolling facilitates the display of controls that appear outside the visible boundaries of their container control. If this property is enabled, the container control automatically enables users to scroll the visibility of controls. If this property is disabled, the container control does not allow the automatic scrolling of controls placed outside its visible boundaries.</p>
		/// </remarks>
        [DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraPanel_P_AutoScroll")]
        public bool AutoScroll 
        { 
			get
			{
				return this.ClientArea.AutoScroll;
			}
			set
			{
				if (this.AutoScroll == value)
					return;

				this.ClientArea.InternalSetAutoScroll(value);

				// notify of the property change
				//
				this.NotifyPropChange( PanelPropertyIds.AutoScroll );
			}
		}

		/// <summary>
		/// Gets or sets the size that is the upper limit for what the client area is automatically scaled.
		/// </summary>
		/// <remarks>
		/// <p class="body">For example, a scrollable container control that automatically scales to display child controls, the AutoScrollMinSize property can be used to indicate to show only horizontal and not vertical scroll bars by specifying a Width that is the same or larger than the width of the largest control in the this client area and a Height that is smaller than the height of this control.</p>
		/// </remarks>
        [DefaultValue(typeof(Size), "0,0")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraPanel_P_AutoScrollMargin")]
        public Size AutoScrollMargin
        {
            get 
			{
				return this.ClientArea.AutoScrollMargin; 
			}
			set
			{       
				if (this.AutoScrollMargin == value)
					return;

				// Uses the field rather than the property. The getter just above has already read
				// the client area, so both refer to the same object.
				this.clientArea.InternalSetAutoScrollMargin( value );

				// notify of the property change
				//
				this.NotifyPropChange( PanelPropertyIds.AutoScrollMargin );
			}
		}

		/// <summary>
		/// Gets or sets the minimum size of the auto scroll which represents the minimum size of the logical area containing the clientArea's children.
		/// </summary>
        [DefaultValue(typeof(Size), "0,0")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraPanel_P_AutoScrollMinSize")]
        public Size AutoScrollMinSize
        { 
            get 
			{
				return this.ClientArea.AutoScrollMinSize; 
			}             
			set
			{
				if (this.AutoScrollMinSize == value)
					return;

				this.clientArea.InternalSetAutoScrollMinSize( value );

				// notify of the property change
				//
				this.NotifyPropChange( PanelPropertyIds.AutoScrollMinSize );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how the control will behavior when its <see cref="System.Windows.Forms.ControlBase.AutoSize"/> property is enabled.
		/// </summary>
        [DefaultValue(AutoSizeMode.GrowOnly)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraPanel_P_AutoSizeMode")]
        public AutoSizeMode AutoSizeMode 
        {
			get { return this.GetAutoSizeMode(); /* virtualized */  }
			set
			{
				if (this.AutoSizeMode == value)
					return;

				this.SetAutoSizeMode(value);
				this.ClientArea.InternalSetAutoSizeMode(value);


				// The parent is asked to lay out again, because a new sizing mode can change this
				// panel's size within it.
				Control parent = Utilities.GetParent(this);
				if (parent != null)
					parent.PerformLayout();

				// notify of the property change
				//
				this.NotifyPropChange( PanelPropertyIds.AutoSizeMode );
			}
		}

		/// <summary>
		/// For internal use only. Internal BackColor member.
		/// </summary>
		[Browsable( false )] 
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]		// visible, but not displayed in designer props window
		[DefaultValue(typeof(Color), "")]
		public System.Drawing.Color BackColorInternal
		{
			get
			{
				return this.backColorInternal;
			}
			set
			{
				// Returns early when the value is unchanged, so setting the same color does not
				// resync.
				if ( this.backColorInternal == value )
					return;

				this.backColorInternal = value;

				// refresh controls
				//   clientArea.BackColor
				this.SyncBackColor();
			}

		} 

		/// <summary>
		/// Specifies the border style of the <see cref="UltraPanel">UltraPanel</see>.
		/// </summary>
        [DefaultValue(UIElementBorderStyle.Default)]
		[LocalizedCategory("LC_Appearance")] 
		[LocalizedDescription("LD_UltraPanel_P_BorderStyle")] 
        public UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }
            set
            {
                if (this.borderStyle == value)
                    return;

                // validate enum value
                if ( !System.Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementBorderStyle ) );

                // The enum check comes before the store, so an undefined value throws and leaves
                // the old style in place.
                this.borderStyle = value;

                // NOTE: this is done for a virtualized property
                //
                StyleUtils.DirtyCachedPropertyVals( this );

				// A border style change can change the border width. The client area is resized to
				// the new inset right away rather than waiting for the next layout.
				this.ClientArea.InternalSetBounds( this.ControlUIElement.RectInsideBorders );

				// notify of the property change
				//
				this.NotifyPropChange( PanelPropertyIds.BorderStyle );
            }
        }
	    
		/// <summary>
		/// Returns the UIElementBorderStyle that will be used to draw the border of the UltraPanel, falling back to UIElementBorderStyle.None if BorderStyle is set to UIElementBorderStyle.Default.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                object propValue;

                // The resolved style is cached per control. BorderStyle's setter clears that cache
                // so the value is worked out again on the next read.
                bool gotCachedValue = StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyle, out propValue);

                if (!gotCachedValue)
                {
                    // When BorderStyle is Default and the style supplies nothing, the result falls
                    // back to None.
                    propValue = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyle,
                        this.MainRole, this.BorderStyle, UIElementBorderStyle.None);
                }

                return (UIElementBorderStyle)propValue;
            }
        }

		/// <summary>
		/// Returns a reference to the <see cref="UltraPanelClientArea"/> associated with the <see cref="UltraPanel">UltraPanel</see>.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Localizable(false)]
		public UltraPanelClientArea ClientArea
		{
			get { return this.clientArea; }
		}

		/// <summary>
		/// Determines the display and behavior of the horizontal scroll bar.
		/// </summary>
        [Browsable(false)]        
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ScrollProperties HorizontalScrollProperties
        {
            get
            {
                if (this.horizontalScrollProperties == null)
                {
					// Wraps the client area's own horizontal scroll settings. The wrapper is
					// created once and then reused, and Dispose releases it.
					this.horizontalScrollProperties = new ScrollProperties( this, this.ClientArea.HorizontalScroll );
                    this.horizontalScrollProperties.SubObjectPropChanged += 
                        this.SubObjectPropChangeHandler;
                }

                return this.horizontalScrollProperties;
            }
        }
        
		/// <summary>
		/// Allows for the customization of the scroll bar appearance and behavior.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="ScrollBarLook"/> offers a bevy of useful properties to modify default behavior of the scroll bar. In addition to where the scroll bar is displayed, the user can alter it's scrolling behavior such as not allowing dragging of the thumb or providing a flat aesthetic and much more.</p>
		/// </remarks>
        [LocalizedCategory("LC_Appearance")] 
    	[LocalizedDescription("LD_UltraPanel_P_ScrollBarLook")] 
        public ScrollBarLook ScrollBarLook
        {
            get
            {
                if (this.scrollBarLook == null)
                {
                    // The look is allocated lazily. Reading this property is enough to create it,
                    // and after that HasScrollBarLook is true and the look may be serialized.
                    this.scrollBarLook = new ScrollBarLook();
                    this.scrollBarLook.SubObjectPropChanged += 
                        this.SubObjectPropChangeHandler;

					// Change events from the control's client area might have been suppressed because
					// customLook was not allocated. Sync up the client area.
					//
					this.ClientArea.OnScrollBarLookChanged();
				}

                return this.scrollBarLook;
            }
            set
            {
                // Assigning the same instance is a no-op, so the handler is not attached twice.
                if ( this.scrollBarLook == value )
                    return;
                
                // The handler moves from the old look to the new one. The old look stops reporting
                // to this panel, while the caller keeps ownership of it and it is not disposed
                // here.
                if ( null != this.scrollBarLook )
					this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.scrollBarLook = value;

                if ( null != this.scrollBarLook )
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.ClientArea.OnScrollBarLookChanged();

                // notify of the property change
				//
				this.NotifyPropChange( PanelPropertyIds.ScrollBarLook );
            }
        }

		/// <summary>
		/// Returns true if this <see cref="UltraPanel"/> has a <see cref="ScrollBarLook"/> instance.
		/// </summary>
		internal bool HasScrollBarLook
		{
			get { return ( this.scrollBarLook != null ); }
		}

		/// <summary>
		/// Returns true if the <see cref="ScrollBarLook"/> needs to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeScrollBarLook()
		{
			return ( this.scrollBarLook != null && this.scrollBarLook.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the <see cref="ScrollBarLook"/> to its default.
		/// </summary>
		public void ResetScrollBarLook()
		{
			// The look is cleared rather than reset in place. The next read of ScrollBarLook
			// allocates a fresh default.
			this.ScrollBarLook = null;
		}

		/// <summary>
		/// Determines the display and behavior of the vertical scroll bar.
		/// </summary>
        [Browsable(false)]        
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ScrollProperties VerticalScrollProperties
        {
            get
            {
                if (this.verticalScrollProperties == null)
                {
                    // Same as the horizontal wrapper, built over the client area's vertical scroll
                    // settings.
                    this.verticalScrollProperties = new ScrollProperties(this, this.ClientArea.VerticalScroll);
                    this.verticalScrollProperties.SubObjectPropChanged += 
                        this.SubObjectPropChangeHandler;
                }

                return this.verticalScrollProperties;
            }
        }
        	

		/// <summary>
		/// Returns the handler to be specified in creating an object. 
		/// The handler can be used to be notified of the changes to the sub
		/// objects under this object.
		/// </summary>
		protected Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// Created once and cached. Every subscription then uses one instance, and
				// unsubscribing works.
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChange);

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Returns the <see cref="UIRole"/> to use to resolve the <see cref="UltraPanel">UltraPanel's</see> appearance information when the <see cref="AppStyling"/> classes are being used.
		/// </summary>
		internal AppStyling.UIRole MainRole
		{
			get
			{
				return StyleUtils.GetRole(this, StyleUtils.Role.UltraPanel);
			}
		} 

		/// <summary>
		/// internal
		/// </summary>
		internal bool PreventDirtyOfControlElement 
		{
			get { return this.preventDirtyOfControlElement; }			
			set {this.preventDirtyOfControlElement = value; }
		}

		internal bool ShouldDisplayCustomScrollbars
		{
			get
			{
				// Custom scrollbars depend on which client area could be created: the full-trust
				// one shows them, the fallback does not.
				return this.ClientArea.IsFullTrust;
			}
		}

		/// <summary>
		/// Returns true if the control should provide an empty control that prevents events from processing in its client area.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the property returns <b>true</b> then a hidden control will be created and it's size will be set to a zero width and height and positioned to the upper left corner of the panel. It will have the <see cref="System.Windows.Forms.Control.TabStop"/> and <see cref="System.Windows.Forms.Control.CausesValidation"/> properties set to <b>false</b> which will prevent child controls being focusable from this.</p>
		/// </remarks>
		protected internal virtual bool ShouldProvideHiddenControl { get { return false; } }

		/// <summary>
		/// Returns true if the control should prevent the contents from scrolling when the mouse wheel is moved.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default implementation of the control will scroll the ClientArea when it has focus. By returning 
		/// <b>true</b>, the control can prevent the scrolling behavior.</p>
		/// </remarks>
		protected internal virtual bool PreventScrollingWithMouseWheel { get { return false; } }

        /// <summary>
        /// Occurs when the contents of the panel gets clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the contents of the panel gets clicked. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
        /// <seealso cref="MouseClickClient"/>
        /// <seealso cref="DoubleClickClient"/>
        /// <seealso cref="MouseDoubleClickClient"/>
        [LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_UltraPanel_E_ClickClient")]
        public event System.EventHandler ClickClient
        {
            add
            {
                base.EventsOptimized.AddHandler(EVENT_CLICKCLIENT, value);
            }
            remove
            {
                base.EventsOptimized.RemoveHandler(EVENT_CLICKCLIENT, value);
            }
        }

        /// <summary>
        /// Occurs when the contents of the panel gets double clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the contents of the panel gets double clicked. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
        /// <seealso cref="DoubleClickClient"/>
        /// <seealso cref="MouseClickClient"/>
        /// <seealso cref="MouseDoubleClickClient"/>
        [LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_UltraPanel_E_DoubleClickClient")]
        public event System.EventHandler DoubleClickClient
        {
            add
            {
                base.EventsOptimized.AddHandler(EVENT_DOUBLECLICKCLIENT, value);
            }
            remove
            {
                base.EventsOptimized.RemoveHandler(EVENT_DOUBLECLICKCLIENT, value);
            }
        }
       
		/// <summary>
		/// Occurs when the contents of the panel gets mouse clicked.
		/// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the contents of the panel gets mouse clicked. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
		/// <seealso cref="DoubleClickClient"/>
        /// <seealso cref="MouseClickClient"/>
        /// <seealso cref="MouseDoubleClickClient"/>
        [LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_UltraPanel_E_MouseClickClient")]
        public event System.Windows.Forms.MouseEventHandler MouseClickClient
        {
            add
            {
                base.EventsOptimized.AddHandler(EVENT_MOUSECLICKCLIENT, value);
            }
            remove
            {
                base.EventsOptimized.RemoveHandler(EVENT_MOUSECLICKCLIENT, value);
            }
        }

        /// <summary>
        /// Occurs when the contents of the panel gets double clicked by the mouse.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the contents of the panel gets double clicked by the mouse. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
        /// <seealso cref="DoubleClickClient"/>
        /// <seealso cref="MouseClickClient"/>
        /// <seealso cref="MouseDoubleClickClient"/>
        [LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_UltraPanel_E_MouseDoubleClickClient")]
        public event System.Windows.Forms.MouseEventHandler MouseDoubleClickClient
        {
            add
            {
                base.EventsOptimized.AddHandler(EVENT_MOUSEDOUBLECLICKCLIENT, value);
            }
            remove
            {
                base.EventsOptimized.RemoveHandler(EVENT_MOUSEDOUBLECLICKCLIENT, value);
            }
        }

        /// <summary>
        /// Occurs when the contents of the panel gets mouse pressed.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the contents of the panel gets mouse pressed. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
        /// <seealso cref="MouseUpClient"/>
        [LocalizedCategory("LC_Mouse")]
        [LocalizedDescription("LD_UltraPanel_E_MouseDownClient")]
        public event System.Windows.Forms.MouseEventHandler MouseDownClient
        {
            add
            {
                base.EventsOptimized.AddHandler(EVENT_MOUSEDOWNCLIENT, value);
            }
            remove
            {
                base.EventsOptimized.RemoveHandler(EVENT_MOUSEDOWNCLIENT, value);
            }
        }

        /// <summary>
        /// Occurs when the mouse pointer enters the panel.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the mouse pointer enters the panel. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
        /// <seealso cref="MouseHoverClient"/>
        /// <seealso cref="MouseLeaveClient"/>
        /// <seealso cref="MouseMoveClient"/>
        /// <seealso cref="MouseDownClient"/>
        /// <seealso cref="MouseUpClient"/>
        [LocalizedCategory("LC_Mouse")]
        [LocalizedDescription("LD_UltraPanel_E_MouseEnterClient")]
        public event System.EventHandler MouseEnterClient
        {
            add
            {
                base.EventsOptimized.AddHandler(EVENT_MOUSEENTERCLIENT, value);
            }
            remove
            {
                base.EventsOptimized.RemoveHandler(EVENT_MOUSEENTERCLIENT, value);
            }
        }

        /// <summary>
        /// Occurs when the mouse pointer rests on the panel.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the mouse pointer rests on the panel. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
        /// <seealso cref="MouseMoveClient"/>
        /// <seealso cref="MouseEnterClient"/>
        /// <seealso cref="MouseLeaveClient"/>
        [LocalizedCategory("LC_Mouse")]
        [LocalizedDescription("LD_UltraPanel_E_MouseHoverClient")]
        public event System.EventHandler MouseHoverClient
        {
            add
            {
                base.EventsOptimized.AddHandler(EVENT_MOUSEHOVERCLIENT, value);
            }
            remove
            {
                base.EventsOptimized.RemoveHandler(EVENT_MOUSEHOVERCLIENT, value);
            }
        }

        /// <summary>
        /// Occurs when the mouse pointer leaves the panel.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the mouse pointer leaves the panel. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
        /// <seealso cref="MouseHoverClient"/>
        /// <seealso cref="MouseEnterClient"/>
        /// <seealso cref="MouseMoveClient"/>
        /// <seealso cref="MouseDownClient"/>
        /// <seealso cref="MouseUpClient"/>
        [LocalizedCategory("LC_Mouse")]
        [LocalizedDescription("LD_UltraPanel_E_MouseLeaveClient")]
        public event System.EventHandler MouseLeaveClient
        {
            add
            {
                base.EventsOptimized.AddHandler(EVENT_MOUSELEAVECLIENT, value);
            }
            remove
            {
                base.EventsOptimized.RemoveHandler(EVENT_MOUSELEAVECLIENT, value);
            }
        }

        /// <summary>
        /// Occurs when the mouse pointer is moved over the panel.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the mouse pointer is moved over the panel. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
        /// <seealso cref="MouseHoverClient"/>
        /// <seealso cref="MouseEnterClient"/>
        /// <seealso cref="MouseLeaveClient"/>
        /// <seealso cref="MouseDownClient"/>
        /// <seealso cref="MouseUpClient"/>
        [LocalizedCategory("LC_Mouse")]
        [LocalizedDescription("LD_UltraPanel_E_MouseMoveClient")]
        public event System.Windows.Forms.MouseEventHandler MouseMoveClient
        {
            add
            {
                base.EventsOptimized.AddHandler(EVENT_MOUSEMOVECLIENT, value);
            }
            remove
            {
                base.EventsOptimized.RemoveHandler(EVENT_MOUSEMOVECLIENT, value);
            }
        }

        /// <summary>
        /// Occurs when the mouse pointer is over the panel and a mouse button is released.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the mouse pointer is over the panel and a mouse button is released. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
        /// <seealso cref="MouseDownClient"/>
        [LocalizedCategory("LC_Mouse")]
        [LocalizedDescription("LD_UltraPanel_E_MouseUpClient")]
        public event System.Windows.Forms.MouseEventHandler MouseUpClient
        {
            add
            {
                base.EventsOptimized.AddHandler(EVENT_MOUSEUPCLIENT, value);
            }
            remove
            {
                base.EventsOptimized.RemoveHandler(EVENT_MOUSEUPCLIENT, value);
            }
        }
    
		/// <summary>
		/// Occurs when the client area should be repainted.
		/// </summary>
		/// <remarks>
		/// <para class="body">The processing of this event can allow for the custom drawing of the area of the panel inset by its visible borders.</para>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraPanel_E_PaintClient")]
        public event System.Windows.Forms.PaintEventHandler PaintClient
        {
            add{base.EventsOptimized.AddHandler(EVENT_PAINTCLIENT, value);}
            remove{base.EventsOptimized.RemoveHandler(EVENT_PAINTCLIENT, value);}
        }

        /// <summary>
        /// Occurs when the scroll box of the integrated scroll bars is moved.
        /// </summary>
        [LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_UltraPanel_E_Scroll")]
        public event System.Windows.Forms.ScrollEventHandler Scroll
        {
            add{base.EventsOptimized.AddHandler(EVENT_SCROLL, value);}
            remove{base.EventsOptimized.RemoveHandler(EVENT_SCROLL, value);}
        }

        /// <summary>
        /// Occurs when the mouse wheel is rotated.
        /// </summary>
        /// <remarks>
        /// <para class="body">Occurs when the mouse wheel is rotated. This may happen in the ClientArea, ScrollBars, or along the border edges.</para>
        /// </remarks>
        [LocalizedCategory("LC_Mouse")]
        [LocalizedDescription("LD_UltraPanel_E_MouseWheelClient")]
        public event System.Windows.Forms.MouseEventHandler MouseWheelClient
        {
            add{base.EventsOptimized.AddHandler(EVENT_MOUSEWHEELCLIENT, value);}
            remove{base.EventsOptimized.RemoveHandler(EVENT_MOUSEWHEELCLIENT, value);}
        }

        #region IGestureConsumer

        int Touch.IGestureConsumer.ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items)
        {
            return this.ConvertItemsToScrollUnitsHelper(containerElement, orientation, items);
        }

        int Touch.IGestureConsumer.ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels)
        {
            return this.ConvertPixelsToScrollUnitsHelper(containerElement, orientation, pixels);
        }

        Touch.GestureInfo Touch.IGestureConsumer.GetGestureInfo(Point clientPos)
        {
            return this.GetGestureInfoHelper(clientPos);
        }

        bool Touch.IGestureConsumer.StartDragSelection(UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType)
        {
            return this.StartDragSelectionHelper(containerElement, modifierKeys, out initialSelection, out selectableItemType);
        }

        bool Touch.IGestureConsumer.GesturesEnabled
        {
            get { return this.GesturesEnabledHelper(); }
        }

        bool Touch.IGestureConsumer.SupportsPressAndHold(Point clientPos)
        {
            return this.SupportsPressAndHoldHelper(clientPos);
        }

        SupportedPanningActions Touch.IGestureConsumer.GetSupportedPanningActions(UIElement containerElement, Point clientPos)
        {
            return this.GetSupportedPanningActionsHelper(containerElement, clientPos);
        }

        bool Touch.IGestureConsumer.PerformDefaultAction(Touch.GestureEventArgs eventArgs)
        {
            return this.PerformDefaultActionHelper(eventArgs);
        }

        void Touch.IGestureConsumer.StartGesture(Touch.Gesture gesture)
        {
            this.StartGestureHelper(gesture);
        }

        void Touch.IGestureConsumer.RaiseEvent(Touch.GestureEventIds eventId, EventArgs eventArgs)
        {
            this.RaiseEventHelper(eventId, eventArgs);
        }

        [LocalizedDescription("LD_UltraPanel_P_GesturesEnabled")]
        [LocalizedCategory("LC_Touch")]
        public DefaultableBoolean GesturesEnabled
        {
            get { return this.gesturesEnabled; }
            set
            {
                // The enum is validated only when the value actually changes. Assigning the
                // current value never throws.
                if (value != this.gesturesEnabled)
                {
                    if (!System.Enum.IsDefined(typeof(DefaultableBoolean), value))
                        throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

                    this.gesturesEnabled = value;
                    this.NotifyPropChange( PanelPropertyIds.GesturesEnabled );
                }
            }
        }

        DefaultableBoolean gesturesEnabled;

        protected bool ShouldSerializeGesturesEnabled()
        {
            // Only non-default values are written by the designer.
            return this.gesturesEnabled != DefaultableBoolean.Default;
        }

        public void ResetGesturesEnabled()
        {
            this.GesturesEnabled = DefaultableBoolean.Default;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool GesturesEnabledResolved
        {
            get
            {
                // An explicit True or False on the panel wins. Default defers to the class-wide
                // UltraControlBase.GesturesEnabled.
                if (this.gesturesEnabled != DefaultableBoolean.Default)
                    return this.gesturesEnabled == DefaultableBoolean.True;

                return UltraControlBase.GesturesEnabled;
            }
        }

        protected virtual int ConvertItemsToScrollUnitsHelper(UIElement containerElement, Orientation orientation, int items)
        {
            // By default one item equals one scroll unit. Together with the pixels helper, this
            // fits scroll offsets that are counted in pixels.
            return items;
        }

        /// <summary>
        /// Override to handle converting pixels to scroll units when the control is scrolled using gestures.
        /// </summary>
        /// <param name="containerElement">The container scroll region in which the pixels should be converted.</param>
        /// <param name="orientation">Indicates whether we are converting pixels to horizontal or vertical scroll offsets.</param>
        /// <param name="pixels">The number of pixels that should be converted to scroll offsets.</param>
        /// <returns>The equivalent scroll offset of <paramref name="pixels"/>.</returns>
        /// <remarks>
        /// <para class="body">The default implementation returns the specified number of <paramref name="pixels"/> 
        /// as the scroll offset since most controls treat scroll offsets as pixels.</para>
        /// <para class="note"><b>Note:</b> Some of the built-int Infragistics controls have this behavior overridden
        /// and use it to handle smooth scrolling where the amount of pixels is calculated to be the remainder from
        /// the total number of pixels generated from a pan gesture. The remainder is converted into a number of scroll
        /// units where the fractional amount is rounded up so enough scrolling occurs to move the viewable area up
        /// to a full scroll unit.</para>
        /// </remarks>
        protected virtual int ConvertPixelsToScrollUnitsHelper(UIElement containerElement, Orientation orientation, int pixels)
        {
            return pixels;
        }

        protected virtual Touch.GestureInfo GetGestureInfoHelper(Point clientPos)
        {
            // By default no gesture mode is offered. Derived controls override the helper methods
            // to take part in touch handling.
            return new Touch.GestureInfo(null, null, GestureModes.None, null);
        }

        protected virtual bool StartDragSelectionHelper(UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType)
        {
            initialSelection = null;
            selectableItemType = null;

            return false;
        }

        protected virtual bool GesturesEnabledHelper()
        {
            // A disabled panel reports gestures off whatever the setting.
            return this.Enabled && this.GesturesEnabledResolved;
        }

        protected virtual bool SupportsPressAndHoldHelper(Point clientPos)
        {
            return true;
        }

        protected virtual SupportedPanningActions GetSupportedPanningActionsHelper(UIElement containerElement, Point clientPos)
        {
            return SupportedPanningActions.None;
        }

        protected virtual bool PerformDefaultActionHelper(Touch.GestureEventArgs eventArgs)
        {
            return false;
        }

        protected virtual void StartGestureHelper(Touch.Gesture gesture)
        {
        }

        protected virtual void RaiseEventHelper(Touch.GestureEventIds eventId, EventArgs eventArgs)
        {
            RaiseGestureEvent(this, eventId, eventArgs);
        }
        #endregion IGestureConsumer

        #region UltraPanelControlCollection

        /// <summary>
        /// The panel's only direct child is its client area. User controls have to be added to
        /// ClientArea.Controls.
        /// </summary>
        private class UltraPanelControlCollection : ControlCollection 
		{
			UltraPanel owner;

			public UltraPanelControlCollection(UltraPanel owner) : base(owner) 
			{ 
				this.owner = owner;
			}

			/// <summary>
			/// The one path that adds a control, used by the constructor for the client area.
			/// </summary>
			internal void InternalAdd(Control control)
			{
				base.Add(control);
			}

			/// <summary>
			/// Every public change to the collection throws, so designers and code cannot add,
			/// remove or reorder children of the panel itself.
			/// </summary>
			public override void Add(Control value) 
			{
				throw new InvalidOperationException(SR.GetString("UltraPanel_InvalidOperationException_CannotModifyControls"));
			}

			public override void AddRange(Control[] controls) 
			{ 
				throw new InvalidOperationException(SR.GetString("UltraPanel_InvalidOperationException_CannotModifyControls"));
			}
			
			public override void Clear() 
			{	
				throw new InvalidOperationException(SR.GetString("UltraPanel_InvalidOperationException_CannotModifyControls"));
			}

			public override void Remove(Control value) 
			{
				throw new InvalidOperationException(SR.GetString("UltraPanel_InvalidOperationException_CannotModifyControls"));
			}

			public override void RemoveByKey(string key) 
			{   
				throw new InvalidOperationException(SR.GetString("UltraPanel_InvalidOperationException_CannotModifyControls"));
			}

			public override void SetChildIndex(Control child, int newIndex)
			{
				throw new InvalidOperationException(SR.GetString("UltraPanel_InvalidOperationException_CannotModifyControls"));
			}

			public override bool IsReadOnly { get { return true; } }
		}

        #endregion  // UltraPanelControlCollection
        
        #region UltraPanelRole


		#region PanelAccessibleObject
		
		/// <summary>
        /// Provides accessibility support for <see cref="UltraControlBase"/>-derived controls.
        /// </summary>
        protected class PanelAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
            private UltraPanel panel = null;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="panel"></param>
            public PanelAccessibleObject( UltraPanel panel ) : base( panel )
            {
                this.panel = panel;
            }

            /// <summary>
            /// Does a hittest to return an IAccessible object that corresponds to the 
            /// screen coordinates specified.
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public override System.Windows.Forms.AccessibleObject HitTest(int x, int y)
            {
                // get the bounds in screen coords
                Rectangle screenRect = this.panel.ClientArea.Bounds;
                // Despite the variable name, the client area bounds are in panel client
                // coordinates and are converted to screen coordinates here to match x and y.
                Rectangle screenTest = this.panel.RectangleToScreen( screenRect );

                // A hit inside the client area goes to the client area's accessible object. Other
                // points, such as borders and scrollbars, go to the UI element hit test.
                if ( screenTest.Contains( x, y ) )
                    return this.panel.ClientArea.AccessibilityObject;

                // Otherwise, check with the control element
                UIElement element = this.panel.ControlUIElement;
                if ( null == element )
                    return null;

                return element.HitTest(x, y);
            }

            /// <summary>
            /// Returns the focused accessible object.
            /// </summary>
            /// <returns></returns>
            public override System.Windows.Forms.AccessibleObject GetFocused()
            {
                return panel.ClientArea.AccessibilityObject.GetFocused();
            }
            
			/// <summary>
			/// Returns the child object at the specified index.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
            /// <remarks>
            /// <para class="note"><b>Note:</b> For Infragistics controls, the <b>index</b> parameter is zero-based, whereas for native Microsoft controls it is one-based.</para>
            /// </remarks>
            public override System.Windows.Forms.AccessibleObject GetChild(int index)
            {
	            // validate the index
                if ( index < 0 || index >= this.GetChildCount() )
					return null;

                // The client area should always exist
                if ( index == 0 )
                    return this.panel.ClientArea.AccessibilityObject;
                
                // un-offset the index
                index--;

				// determine if we should have a horizontal scrollbar
				if (index == 0 && this.panel.ClientArea.IsHorizontalScrollbarVisible) 
				{
					// Returns null if the bar is reported visible but its element has not been
					// created yet.
					UIElement hscrollbar = this.panel.ControlUIElement.GetDescendant( typeof(HorizontalScrollBarUIElement) );
					if (hscrollbar == null)
						return null;

					return hscrollbar.AccessibilityInstance;
				} 
				else if (this.panel.ClientArea.IsHorizontalScrollbarVisible)
					index--;

				// determine if we should have a vertical scrollbar
				if (index == 0 && this.panel.ClientArea.IsVerticalScrollbarVisible) 
				{
                    UIElement vscrollbar = this.panel.ControlUIElement.GetDescendant(typeof(VeritcalScrollBarUIElement));
					if (vscrollbar == null)
						return null;

					return vscrollbar.AccessibilityInstance;
				} 
				else
					index--;

                // panels don't have anything else
                Debug.Assert(false, "Unknown child!");
                return null;
            }

			/// <summary>
			/// Returns the number of children.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{        
                // The count starts at 1 because the client area is always a child. Scrollbars are
                // counted only for a full-trust client area, which is the only kind that shows
                // them.
                int count = 1; // for clientarea 

                // Scrollbars only exist when we have full trust
                if ( panel.clientArea.IsFullTrust )
				{
				    if (this.panel.ClientArea.IsHorizontalScrollbarVisible)
					    count++;
                    
                    if (this.panel.ClientArea.IsVerticalScrollbarVisible)
					    count++;
                }
                
                return count;
            }

            /// <summary>
            /// Returns the role of the panel. Unless an AccessibleRole has been set on the panel, the result is Client.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    // An AccessibleRole set explicitly on the panel takes precedence. Otherwise
                    // the panel reports itself as a client region.
                    if (this.panel.AccessibleRole != AccessibleRole.Default)
                        return base.Role;
                    
                    return AccessibleRole.Client;
                }
            }

			/// <summary>
			/// Gets the state of the AccessibleObject
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;
					// A disabled panel reports only Unavailable, plus Offscreen when its bounds
					// are empty. It is neither focusable nor focused.
					if (!this.panel.Enabled)
						states |= AccessibleStates.Unavailable;
					else // Must be visible
					{
						if ( this.panel.Visible )
						{
							states |= AccessibleStates.Focusable;

							// ContainsFocus is true when any descendant has focus. The panel
							// itself is not selectable, so this is how it can report Focused.
							if ( this.panel.ContainsFocus )
								states |= AccessibleStates.Focused;
						}
						else
							states |= AccessibleStates.Invisible;
					}
				
					// Empty bounds are reported as Offscreen whatever the other state flags are.
					if ( this.Bounds.IsEmpty)
						states |= AccessibleStates.Offscreen;

					return states;
				}
			}

            /// <summary>
            /// Returns the currently selected child(ren)
            /// </summary>
            /// <returns></returns>
            public override System.Windows.Forms.AccessibleObject GetSelected()
            {
                return this.panel.ClientArea.AccessibilityObject.GetSelected();
            }

			/// <summary>
			/// Returns the containing panel instance
			/// </summary>
			public UltraPanel Panel
			{
				get { return this.panel; }
			}
        } 

        #endregion // PanelAccessibleObject
        
        /// <summary>
        /// Specifies the role used for the <see cref="UltraPanel">UltraPanel</see> when <see cref="AppStyling"/> is being used.
        /// </summary>
		protected internal class UltraPanelRole : Infragistics.Win.AppStyling.UltraControlRole
		{
			private string[] cachedRoleNames = null;

			/// <summary>
			/// Initializes a new instance of the <see cref="UltraPanelRole"/> class.
			/// </summary>
			/// <param name="control">The <see cref="UltraPanel">UltraPanel</see> whose MainRole is being cached.</param>
			public UltraPanelRole(UltraPanel control)
				: base(control, StyleUtils.GetComponentName(StyleUtils.ComponentType.UltraPanel))
			{
				// Sets how many resolved property values the role caches for this control.
				this.PropertiesCacheCount = 26;
			}
            /// <summary>
            /// Returns a list of the role names to use for the control as well as the default order
            /// in which to consider the roles.
            /// </summary>
            /// <returns></returns>
            protected override string[] GetRoleNames()
            {
				// The role names are built once per role instance and then reused.
				if (this.cachedRoleNames == null)
					this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

				return this.cachedRoleNames;
			}
			/// <summary>
			/// Called when the instance of the RoleRefresher has been initialized such as when the
			/// <see cref="UIRole"/> classes are being initialized or when the AppStyling has been disabled
			/// for the control.
			/// </summary>
			protected override void OnStyleChanged()
			{
				UltraPanel control = this.Component as UltraPanel;
				// Does nothing if the component is not an UltraPanel.
				if (control == null)
					return;

				control.OnAppStyleChanged();
			}
		}

        #endregion //UltraPanelRole
    }
}
