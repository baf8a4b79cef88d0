using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{	
	/// <summary>
	/// A control that that can expand and collapse a region of its display space with a single mouse click.
	/// </summary>
	[DefaultEvent("ExpandedStateChanging")]
	[Designer("Infragistics.Win.Misc.Design.UltraExpandableGroupBoxDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[System.Drawing.ToolboxBitmapAttribute(typeof(Infragistics.Win.Misc.ControlBase), "ToolboxBitmaps.CLR2.UltraExpandableGroupBox.png")]
    [UltraLicense("UltraExpandableGroupBox")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[LocalizedDescription("LD_UltraExpandableGroupBox")]
	public class UltraExpandableGroupBox : UltraGroupBox, IUltraLicensedComponent
	{
		private	static readonly object EVENT_EXPANDEDSTATECHANGED			= new object( );
		private	static readonly object EVENT_EXPANDEDSTATECHANGING			= new object( );

		private bool							expanded					= true;
		private GroupBoxExpansionIndicator		expansionIndicator			= GroupBoxExpansionIndicator.Default;
		private Image							expansionIndicatorCollapsedCustom;
		private Image							expansionIndicatorCollapsedDefault;
		private Image							expansionIndicatorExpandedCustom;
		private Image							expansionIndicatorExpandedDefault;
		private DefaultableBoolean				isExpandedWhileInitializing = DefaultableBoolean.Default;
		private GroupBoxHeaderClickAction		headerClickAction			= GroupBoxHeaderClickAction.Default;
		private AppearanceHolder				headerCollapsedAppearanceHolder = null;
		private AppearanceHolder				headerExpandedAppearanceHolder  = null;
		private AppearanceHolder				headerHotTrackingAppearanceHolder  = null;
		private DefaultableBoolean				useHotTracking			  = Infragistics.Win.DefaultableBoolean.Default;
		private UltraExpandableGroupBoxPanel	panel						= null;
		private Size							expandedSize				= Size.Empty;
		private bool							showFocus					= true;

		/// <summary>
		/// Initializes a new UltraExpandableGroupBox object.
		/// </summary>
		public UltraExpandableGroupBox()
		{
            // The control must be selectable so that it can take the keyboard focus and respond to
            // Space and Return.
            this.TabStop = true;
            this.SetStyle(ControlStyles.Selectable, true);
		}

		#region Events

		/// <summary>
		/// Raised after the expanded state has changed. This event cannot be canceled.
		/// </summary>
		/// <remarks>
		/// <para class="body">The ExpandedStateChanged event is raised after the Expanded property has changed. To prevent the Expanded property from changing, 
		/// use the <see cref="ExpandedStateChanging"/> event.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraExpandableGroupBox_E_ExpandedStateChanged")]
		[LocalizedCategory("LC_Action")]
		public event EventHandler ExpandedStateChanged
		{
			add
			{
				this.Events.AddHandler(EVENT_EXPANDEDSTATECHANGED, value);
			}

			remove
			{
				this.Events.RemoveHandler(EVENT_EXPANDEDSTATECHANGED, value);
			}
		}

		/// <summary>
		/// Raised immediately before the expanded state changes. To prevent the changed state, set the 'Canceled' argument to 'true' in your event handler.
		/// </summary>
		/// <remarks>
		/// <para class="body">The ExpandedStateChanging event is raised before the Expanded property is changed. To be notified after the property has been changed, 
		/// use the <seealso cref="ExpandedStateChanged"/> event.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraExpandableGroupBox_E_ExpandedStateChanging")]
		[LocalizedCategory("LC_Action")]
		public event CancelEventHandler ExpandedStateChanging
		{
			add
			{
				this.Events.AddHandler(EVENT_EXPANDEDSTATECHANGING, value);
			}

			remove
			{
				this.Events.RemoveHandler(EVENT_EXPANDEDSTATECHANGING, value);
			}
		}

		#endregion Events

		#region CreateContainerControl

		/// <summary>
		/// Makes sure this control holds exactly one content panel. An existing panel, for example
		/// one that was deserialized, is reused. OnPanelInitialized runs when the panel is added
		/// here, or when an existing panel differs from the one held before.
		/// </summary>
		private void CreateContainerControl() 
		{
			UltraExpandableGroupBoxPanel oldPanel = this.panel;

            foreach (Control control in this.Controls)
			{
				if (control is UltraExpandableGroupBoxPanel)			
				{
					this.panel = control as UltraExpandableGroupBoxPanel;

					if (oldPanel == null || this.panel != oldPanel)
						this.OnPanelInitialized();					
					
					return;
				}
			}

			// Under a designer host, the panel is created as a component so that the designer can
			// track it and serialize its child controls.
			IDesignerHost designerHost = this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as IDesignerHost;
			if (oldPanel != null)
				this.panel = oldPanel;
			else if (designerHost != null)
			{
				this.panel = designerHost.CreateComponent(typeof(UltraExpandableGroupBoxPanel)) as UltraExpandableGroupBoxPanel;
			}
			else
				this.panel = new UltraExpandableGroupBoxPanel();

			if (this.panel != null)
			{				
				this.Controls.Add(this.panel);
				this.panel.Dock = DockStyle.Fill;
                
				this.OnPanelInitialized();
			}
		}

		#endregion CreateContainerControl

		#region LoadDefaultExpansionIndicatorImages

		/// <summary>
		/// Loads the embedded bitmap for the collapsed default: the chevron, or the plus sign. If
		/// the resource stream is missing, the field is left null.
		/// </summary>
		private void LoadDefaultCollapsedExpansionIndicatorImage()
		{
			string resourceName = null;

			if ( this.ExpansionIndicatorUsesEmbeddedChevronBitmap )
				resourceName = "GroupBox.ExpansionIndicator_Chevron.bmp";
			else
				resourceName = "GroupBox.ExpansionIndicator_Plus.bmp";

			if ( resourceName != null )
			{
				Stream stream = typeof( UltraExpandableGroupBox ).Module.Assembly.GetManifestResourceStream( typeof( UltraExpandableGroupBox ), resourceName );
				Image image = null;

				if ( stream != null )
					image = Image.FromStream( stream );

				this.expansionIndicatorCollapsedDefault = image;
			}
		}

		/// <summary>
		/// Loads the embedded bitmap for the expanded default: the chevron, or the minus sign.
		/// </summary>
		private void LoadDefaultExpandedExpansionIndicatorImage()
		{
			string resourceName = null;

			if ( this.ExpansionIndicatorUsesEmbeddedChevronBitmap )
				resourceName = "GroupBox.ExpansionIndicator_Chevron.bmp";
			else
				resourceName = "GroupBox.ExpansionIndicator_Minus.bmp";

			if ( resourceName != null )
			{
				Stream stream = typeof( UltraExpandableGroupBox ).Module.Assembly.GetManifestResourceStream( typeof( UltraExpandableGroupBox ), resourceName );
				Image image = null;

				if ( stream != null )
					image = Image.FromStream( stream );

				// the expanded chevron is the collapsed one turned upside down
				bool rotate = image != null && this.ExpansionIndicatorUsesEmbeddedChevronBitmap;
				if ( rotate )
				{
					// The rotation is done on a temporary copy and then cloned. The temporary
					// bitmap is disposed by using, so the clone is what gets kept.
					using ( Bitmap bitmap = new Bitmap( image ) )
					{
						bitmap.RotateFlip( RotateFlipType.Rotate180FlipNone );
						image = bitmap.Clone() as Image;
					}
				}

				this.expansionIndicatorExpandedDefault = image;
			}
		}

		#endregion LoadDefaultExpansionIndicatorImages

		#region ModifyControlSize

		/// <summary>
		/// Sets Size for the current expanded state. When collapsed, the dimension across the
		/// header shrinks to the header plus its borders. The other dimension keeps the current
		/// size, or the stored ExpandedSize when useExpandedSize is true.
		/// </summary>
		private void ModifyControlSize( bool useExpandedSize )
		{
			Size newSize = Size.Empty;

			// When expanded, the stored ExpandedSize is restored. It is not used while
			// initializing, because Size is still being deserialized then. An empty ExpandedSize
			// leaves Size unchanged.
			if ( this.Expanded )
			{
				if ( this.ExpandedSize != Size.Empty && ! this.IsInitializing )
					newSize = this.ExpandedSize;
				else
					newSize = this.Size;
			}
			else
			{
				// The child elements are rebuilt first so that Header.Rect has its measured size
				// for the collapsed layout.
				this.ControlUIElement.DirtyChildElements( false );
				this.ControlUIElement.VerifyChildElements( true );

				int height = this.Size.Height;
				int width = this.Size.Width;

				if ( useExpandedSize && ! this.ExpandedSize.IsEmpty )
				{
					height = this.ExpandedSize.Height;
					width = this.ExpandedSize.Width;
				}

				// Example: a header 20 high with BorderWidth 2 and an inside offset of 1 gives 20
				// + 4 + 2 = 26. With the header outside the border it gives 20 + 2 + the outside
				// offset. Otherwise it gives 20 + 4.
				if ( this.HeaderIsHorizontal )
				{
					height = this.UIElement.Header.Rect.Height;

					if ( this.HeaderIsInsideBorder )
						height += this.BorderWidth * 2 + this.HeaderInsideBorderOffset * 2;
					else if ( this.HeaderIsOutsideBorder )
						height += this.BorderWidth + this.HeaderOutsideBorderOffset;
					else
						height += this.BorderWidth * 2;
				}
				else
				{
					width = this.UIElement.Header.Rect.Width;

					if ( this.HeaderIsInsideBorder )
						width += this.BorderWidth * 2 + this.HeaderInsideBorderOffset * 2;
					else if ( this.HeaderIsOutsideBorder )
						width += this.BorderWidth + this.HeaderOutsideBorderOffset;
					else
						width += this.BorderWidth * 2;
				}

				newSize = new Size( width, height );
			}

			// Size is set through its PropertyDescriptor rather than directly, so that a designer
			// is notified of the change.
			TypeDescriptor.GetProperties( this )["Size"].SetValue( this, newSize );
		}

		#endregion ModifyControlSize

		#region SetExpandedStateOnceControlIsCreatedAndInitialized

		/// <summary>
		/// Applies a value for Expanded that was cached during initialization. It acts only once
		/// the control is both created and no longer initializing. It runs from both
		/// OnCreateControl and OnEndInit, because either event can happen last.
		/// </summary>
		private void SetExpandedStateOnceControlIsCreatedAndInitialized()
		{
			if ( this.Created && ! this.IsInitializing && this.isExpandedWhileInitializing != DefaultableBoolean.Default )
			{
				// The property is set first so that the full expand or collapse path runs. The
				// field is then forced to the cached value in case a Changing handler cancelled
				// the change.
				this.Expanded = this.isExpandedWhileInitializing == DefaultableBoolean.True;
				this.expanded = this.isExpandedWhileInitializing == DefaultableBoolean.True;
				// The pending marker is cleared so that later resizes and collapses store the
				// expanded size again.
				this.isExpandedWhileInitializing = DefaultableBoolean.Default;
			}
		}

		#endregion SetExpandedStateOnceControlIsCreatedAndInitialized

		#region SetPanelVisibility

		/// <summary>
		/// Shows or hides the content panel.
		/// </summary>
		private void SetPanelVisibility( bool makeVisible )
		{
			if ( this.Panel == null )
				return;

			// At run time, Visible alone hides the panel. In the designer, Visible is set through
			// its PropertyDescriptor, and a hidden panel is also undocked and moved far outside
			// the control so that it cannot cover the header.
			if ( ! this.IsInDesignMode )
			{
				this.Panel.Visible = makeVisible;
				this.Panel.Dock = DockStyle.Fill;
				return;
			}

			PropertyDescriptor visibleProperty = TypeDescriptor.GetProperties( this.Panel )["Visible"];

			if ( makeVisible )
			{
				visibleProperty.SetValue( this.Panel, true );
				this.Panel.Dock = DockStyle.Fill;
			}
			else
			{
				visibleProperty.SetValue( this.Panel, false );
				this.Panel.Location = new Point( -10000, -10000 );
				this.Panel.Dock = DockStyle.None;
			}
		}

		#endregion SetPanelVisibility

		#region GiveFocus

		internal bool GiveFocus()
		{
			if ( this.CanFocus )
			{
				this.Focus();
				return this.Focused;
			}

			return false;
		}

		#endregion GiveFocus

		#region ResolveHeaderAppearanceInternal

		/// <summary>
		/// Builds the header appearance by state. The hot-tracking appearance is merged first, then
		/// the expanded or collapsed one, then the base appearance. Each merge clears the
		/// properties it sets from requestedProps, so the earlier sources take precedence. Within
		/// each state, the style role comes before or after the control settings, as the resolution
		/// order says.
		/// </summary>
		internal override void ResolveHeaderAppearanceInternal( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo order;
			UIRole role = StyleUtils.GetRole( this, StyleUtils.GetSpecificRole( this, StyleUtils.Role.UltraGroupBoxHeader ), out order );

			if ( this.ShouldMergeHotTrackingAppearanceSettings )
			{
				if ( order.UseStyleBefore && role != null )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

				if ( this.HasHeaderHotTrackingAppearance && order.UseControlInfo )
					this.HeaderHotTrackingAppearance.MergeData( ref appearance, ref requestedProps );

				if ( order.UseStyleAfter && role != null )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

				// If nothing has supplied a hot-tracking fore colour yet, the system hot-track
				// colour is used, so the header still changes visibly while the mouse is over it.
				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
					! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = SystemColors.HotTrack;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			if ( this.Expanded )
			{
				if ( order.UseStyleBefore && role != null )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Expanded );

				if ( this.HasHeaderExpandedAppearance && order.UseControlInfo )
					this.HeaderExpandedAppearance.MergeData( ref appearance, ref requestedProps );

				if ( order.UseStyleAfter && role != null )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Expanded );
			}
			else
			{
				if ( order.UseStyleBefore && role != null )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Collapsed );

				if ( this.HasHeaderCollapsedAppearance && order.UseControlInfo )
					this.HeaderCollapsedAppearance.MergeData( ref appearance, ref requestedProps );

				if ( order.UseStyleAfter && role != null )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Collapsed );
			}

			base.ResolveHeaderAppearanceInternal( ref appearance, ref requestedProps );
		}

		#endregion ResolveHeaderAppearanceInternal

		#region ExpandedStateChanged

		/// <summary>
		/// Raises the ExpandedStateChanged event.
		/// </summary>
		/// <param name="e"></param>
		/// <remarks>
		/// <para class="body">The ExpandedStateChanged event is raised after the Expanded property has changed. To prevent the ChangedState property from changing, use the <see cref="OnExpandedStateChanging"/> method.</para></remarks>
		protected virtual void OnExpandedStateChanged( EventArgs e )
		{
			EventHandler eventHandler = (EventHandler)this.Events[EVENT_EXPANDEDSTATECHANGED];
			if (eventHandler != null)
			{
				eventHandler( this, e );
			}
		}

		#endregion ExpandedStateChanged

		#region ExpandedStateChanging

		/// <summary>
		/// Raises the ExpandedStateChanging event.
		/// </summary>
		/// <param name="e"></param>
		/// <remarks>
		/// <para class="body">The ExpandedStateChanging event is raised before the Expanded property has changed. To be notified after the property has changed, use the <see cref="OnExpandedStateChanged"/> method.</para>
		/// </remarks>
		protected virtual void OnExpandedStateChanging( EventArgs e )
		{
			CancelEventHandler eventHandler = (CancelEventHandler)this.Events[EVENT_EXPANDEDSTATECHANGING];
			if ( eventHandler != null )
			{
				// The arguments must be CancelEventArgs. Other EventArgs reach the handlers as
				// null.
				eventHandler( this, e as CancelEventArgs );
			}
		}

		#endregion ExpandedStateChanging

		#region FireEvent

		internal void FireEvent( GroupBoxEventId eventId, EventArgs args )
		{
			switch ( eventId )
			{
				case GroupBoxEventId.ExpandedStateChanged:
				{
					this.OnExpandedStateChanged( args );
					break;
				}
				case GroupBoxEventId.ExpandedStateChanging:
				{
					this.OnExpandedStateChanging( args );
					break;
				}
			}
		}

		#endregion FireEvent

		#region GetPreferredSize

		/// <summary>
		/// Gets the height and width of an UltraExpandableGroupBox.
		/// </summary>
		/// <param name="proposedSize">The maximum allowable size of the UltraExpandableGroupBox.</param>
		/// <returns>A Size representing the preferred size of the UltraExpandableGroupBox in pixels.</returns>
		/// <remarks>
		/// <p class="body">Note: to account for panel padding, etc., this method may not return the exact same size as what is in other controls such as <see cref="UltraGroupBox.GetPreferredSize(Size)"/>.</p>
		/// </remarks>
		public override Size GetPreferredSize( Size proposedSize )
		{
			// The offset is what the group box adds around the panel, measured from an empty
			// content size. It is removed from the proposed size before asking the panel. A 0
			// component means unconstrained, so it is left at 0. Example: a proposed width of 300
			// with a 10 pixel offset asks the panel for 290, and the result gets the 10 added
			// back.
			if (this.panel != null)
			{
				Size offset = this.GetPreferredControlSize( Size.Empty );

				if (proposedSize.Width != 0)
					proposedSize.Width -= offset.Width;

				if (proposedSize.Height != 0)
					proposedSize.Height -= offset.Height;
				
				return this.GetPreferredControlSize( this.panel.GetPreferredSize( proposedSize ) );
			}
			else
				return base.GetPreferredSize( proposedSize );
		}

		#endregion GetPreferredSize

		#region BorderStyleResolved

		/// <summary>
		/// Returns the current border style of the control.
		/// </summary>
		public override GroupBoxBorderStyle BorderStyleResolved
		{
			get
			{				
				// When collapsed, only the header strip is drawn, so the border styles that frame
				// content are mapped to their header-only or rectangular forms. A header inside
				// the border keeps a closed rectangle around the header. Otherwise only a header
				// style is used.
				GroupBoxBorderStyle borderStyle = base.BorderStyleResolved;

				if (this.Expanded)				
					return borderStyle;										

				else
				{
					if (borderStyle == GroupBoxBorderStyle.Header3D			||
						borderStyle == GroupBoxBorderStyle.HeaderSolid		||
						borderStyle == GroupBoxBorderStyle.HeaderDoubleSolid	||
						borderStyle == GroupBoxBorderStyle.None)
					{
						return borderStyle;
					}

					if (borderStyle == GroupBoxBorderStyle.Parallel3D ||
						borderStyle == GroupBoxBorderStyle.Rectangular3D)
					{
						if (this.HeaderIsInsideBorder)					
							return GroupBoxBorderStyle.Rectangular3D;						

						else
							return GroupBoxBorderStyle.Header3D;						
					}

					if (borderStyle == GroupBoxBorderStyle.ParallelDoubleSolid || 
						borderStyle == GroupBoxBorderStyle.RectangularDoubleSolid)
					{
						if (this.HeaderIsInsideBorder)					
							return GroupBoxBorderStyle.RectangularDoubleSolid;						

						else
							return GroupBoxBorderStyle.HeaderDoubleSolid;						
					}

					if (borderStyle == GroupBoxBorderStyle.ParallelSolid || 
						borderStyle == GroupBoxBorderStyle.RectangularSolid)
					{
						if (this.HeaderIsInsideBorder)					
							return GroupBoxBorderStyle.RectangularSolid;						

						else
							return GroupBoxBorderStyle.HeaderSolid;						
					}

					// When collapsed, Rounded stays rounded only with the header inside the border
					// and in the Office2000 or XP view styles. Otherwise it becomes a solid
					// rectangle or a solid header.
					if (borderStyle == GroupBoxBorderStyle.Rounded)
					{
						if (this.HeaderIsInsideBorder)
						{
							if (this.ViewStyleResolved == GroupBoxViewStyle.Office2000 || this.ViewStyleResolved == GroupBoxViewStyle.XP)											
								return GroupBoxBorderStyle.Rounded;							

							else
								return GroupBoxBorderStyle.RectangularSolid;							
						}
						else
							return GroupBoxBorderStyle.HeaderSolid;						
					}
					

					//this should not ever happen since borderStyle should be one of the styles listed above or Header3D
					return GroupBoxBorderStyle.Header3D;				
				}
			}
		}

		#endregion BorderStyleResolved

        #region Controls

        /// <summary>
        /// Returns a System.Windows.Forms.Control.ControlCollection for the control.
        /// </summary>
        public System.Windows.Forms.Control.ControlCollection Controls 
        {
            get { return base.Controls; }
        }

        #endregion Controls

		#region Expanded

		/// <summary>
		/// Returns or sets whether the UltraExpandableGroupBox is expanded.
		/// </summary>
		/// <remarks>
		/// <para class="body">The UltraExpandableGroupBox expands and collapses it's display space when this property changes.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_Expanded")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		[RefreshProperties(                   RefreshProperties.Repaint )]
		public bool Expanded
		{
			get
			{
				return this.expanded;
			}
			
			set
			{
				this.SetExpanded( value, true );
			}
		}

		#endregion Expanded

		#region SetExpanded

		internal void SetExpanded( bool value, bool modifyControlSize )
		{
			// While initializing, the value is only recorded. No events fire and no resize happens
			// until SetExpandedStateOnceControlIsCreatedAndInitialized applies it once the control
			// is created.
			if ( this.IsInitializing )
			{
				// cache the value
				//
				this.isExpandedWhileInitializing = value ? DefaultableBoolean.True : DefaultableBoolean.False;
				return;
			}
			

			// Setting the same value is a no-op, so no Changing or Changed event fires for it.
			if ( value != this.expanded )
			{
				// When expansion events are suppressed, the cancel step, the panel visibility and
				// PerformLayout are all skipped. Only the size and element refresh still happen.
				if ( ! SuppressExpansionEvents )
				{
					CancelEventArgs args = new CancelEventArgs();
					// The handler receives the same CancelEventArgs instance, so setting Cancel in
					// a handler takes effect here.
					this.FireEvent( GroupBoxEventId.ExpandedStateChanging, args );

					if ( args.Cancel )
						return;
				}

				// store the old expanded size
				//
				if ( ! value && 
					DefaultableBoolean.Default == this.isExpandedWhileInitializing && 
					! this.SuppressExpansionEvents )
				{
					this.ExpandedSize = this.Size;
				}
				
				this.expanded = value;
				if ( ! SuppressExpansionEvents )
				{
					this.SetPanelVisibility( value );
				}
                if (modifyControlSize)
                {
                    this.ModifyControlSize(true);
                }

                // The UI elements are rebuilt so that the header, the indicator image and the
                // border style reflect the new state before layout runs.
                this.ControlUIElement.DirtyChildElements(true);
                this.ControlUIElement.VerifyChildElements(true);

				if ( ! SuppressExpansionEvents )
				{
					this.PerformLayout();
				}
                // The property change is reported whether or not events are suppressed, so
                // serialization and the cached style values still see it.
                this.NotifyPropChange(GroupBoxPropertyIds.Expanded);
                if ( ! SuppressExpansionEvents )
                {
                    this.FireEvent(GroupBoxEventId.ExpandedStateChanged, EventArgs.Empty);
                }
			}
		}

		#endregion SetExpanded

		#region ExpandedSize

		/// <summary>
		/// Tells the control the size to use when the Expanded property is set back to true.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public Size ExpandedSize
		{
			get
			{
				return this.expandedSize;
			}

			set
			{
				this.expandedSize = value;
			}
		}

		#endregion ExpandedSize

		#region ExpansionIndicator

		/// <summary>
		/// Returns or sets the expansion indicator style that is drawn in the expand/collapse header.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <code>ExpansionIndicator</code> specifies whether an UltraExpandableGroupBox displays an expansion indicator image (typically a plus sign '+' when the control is collapsed and a minus sign '-' when the control is expanded) 
		/// which the user can click to expand or collapse the control. By default, the <code>ExpansionIndicator</code> property is set to <code>Default</code>, which means the control displays the setting specified by the 
		/// control's <see cref="ExpansionIndicatorResolved"/> property as the <code>ExpansionIndicator</code> property. The UltraExpandableGroupBox 
		/// displays the expansion indicator in the header of the control which by default appears in the top, by setting the value of the 
		/// <code>HeaderPosition</code> property to each of the <see cref="GroupBoxHeaderPosition"/> enumeration constants, you can set whether the header (and therefore the expansion indicator) appear at the Top, Bottom, Left, or Right of the control.
		/// </p>
		/// <p class="body">
		/// The <code>ExpansionIndicator</code> enumeration has the following values: 
		/// <ul class="body">
		/// <li><code>Default</code> - In this setting, the control uses the setting of the <see cref="ExpansionIndicatorResolved"/> property as the <code>ExpansionIndicator</code> property. The <code>ExpansionIndicatorResolved</code> 
		/// property is <code>Near</code> by default, therefore, the default value of <code>ExpansionIndicator</code> is <code>Near</code> as well.</li>
		/// <li><code>None</code> - In this setting, the control displays no image that indicates that the control is expandable and no indication is visually shown when the control receives focus. The control will still respond to click 
		/// event on the header area, setting the expanded state of the control. The user can still also use the SPACE key to change the focus of the header in addition to clicking on the header to change the state of the expanded property.</li>
		/// <li><code>Near</code> - In this setting, the expansion indicator is drawn near the text and always shown next to the header text (top, bottom, left, or right borders for header positions displayed horizontally on the top, horizontally on the bottom, vertically on the left, or vertically on the right respectively) of the control.</li>
		/// <li><code>Far</code> - In this setting, the expansion indicator is drawn on the far side of the text area of the header and it is only displayed when the control is given focus or when the user passes the mouse over the header.</li>
		/// </ul>
		/// </p>
		/// <p class="note"><b>Note: </b>
		/// <ul class="note">
		/// <li>This setting has no affect unless the value of the <see cref="HeaderVisible"/> property is <span class="code">true</span>.</li>
		/// <li>At runtime, the user cannot change the state of the <code>ExpansionIndicator</code> property nor the <code>ExpansionIndicatorResolved</code> property.</li>
		/// </ul>
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ExpansionIndicator")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(GroupBoxExpansionIndicator.Default)]
		[RefreshProperties(                   RefreshProperties.Repaint )]
		public GroupBoxExpansionIndicator ExpansionIndicator
		{
			get
			{
				return this.expansionIndicator;
			}

			set
			{
				if ( value != this.expansionIndicator )
				{
					GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxExpansionIndicator ), value );

					this.expansionIndicator = value;

                    if (!IsInitializing)
                        this.ControlUIElement.DirtyChildElements(true);

                    this.NotifyPropChange(GroupBoxPropertyIds.ExpansionIndicator);
				}
			}
		}

		#endregion ExpansionIndicator

        #region ExpansionIndicatorResolved

        /// <summary>
        /// Returns the resolved ExpansionIndicator style that is drawn in the expand/collapse header.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GroupBoxExpansionIndicator ExpansionIndicatorResolved
        {
			get
			{
                object val = null;
                // The resolved value is cached by the style system. When the value is Default, it
                // resolves to Near.
                if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.GroupBoxExpansionIndicator, out val ) )
                {
                    val = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.GroupBoxExpansionIndicator,
                        this.ExpansionIndicator, GroupBoxExpansionIndicator.Default, GroupBoxExpansionIndicator.Near );
                } 
                return (GroupBoxExpansionIndicator)val;
			}
        }

        #endregion ExpansionIndicatorResolved

		#region ExpansionIndicatorCollapsed
		/// <summary>
		/// Returns or sets the image that is displayed in the expansion indicator when the control is collapsed.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// By default, the image used in the UltraExpandableGroupBox expansion indicator will be drawn, depending 
		/// on the ViewStyle of the control, as a plus ( + ) sign when the control is collapsed or a minus ( - ) sign 
		/// when the control is expanded. The image that is used depends on the ViewStyle:
		/// <table>
		///		<tr>
		///			<td><b>ViewStyle</b></td>
		///			<td><b>Indicator</b></td>
		///		</tr>
		///		<tr>
		///			<td><b>Office2000, XP, Office2003 (with OS themes disabled)</b></td>
		///			<td><b>Plus/Minus</b></td>
		///		</tr>
		///		<tr>
		///			<td><b>VisualStudio2005, Office2003 (with OS themes enabled), Office2007</b></td>
		///			<td><b>Chevron</b></td>
		///		</tr>
		/// </table>
		/// If custom images are used for the ExpansionIndicatorExpanded and/or ExpansionIndicatorCollapsed 
		/// properties, then a chevron will not be displayed regardless of the control's ViewStyle.</p>
		/// <p class="body">
		/// <table>
		///		<tr>
		///			<td><b>For a group box with an expanded state of:</b></td>
		///			<td><b>Default Plus Sign Bitmap:</b></td>
		///			<td><b>Default Minus Sign Bitmap:</b></td>
		///		</tr>
		///		<tr>
		///			<td><b>Collapsed</b></td>
		///			<td><img src="GroupBox.ExpansionIndicator_Plus.bmp" alt="Expanded Plus Image"/></td>
		///			<td><img src="GroupBox.ExpansionIndicator_Minus.bmp" alt="Expanded Minus Image"/></td>
		///		</tr>
		///		<tr>
		///			<td><b>Expanded</b></td>
		///			<td><img src="GroupBox.ExpansionIndicator_Minus.bmp" alt="Expanded Minus Image"/></td>
		///			<td><img src="GroupBox.ExpansionIndicator_Plus.bmp" alt="Expanded Plus Image"/></td>
		///		</tr>
		/// </table>		
		/// </p>
		/// <p class="body">
		/// If <see cref="ExpansionIndicator"/> setting is not <span class="code">None</span>, this property 
		/// can be used to specify a custom image for the expansion indicator when the group box is collapsed.
		/// </p>
		/// <p class="body">
		/// To remove a custom image from being displayed in the expansion indicator 
		/// when the group box is collapsed, clear the value of this property by 
		/// setting it to <span class="code">null</span> (<span class="code">Nothing</span> in VB.NET).
		/// </p>
		/// <p class="body">
		/// The image will be scaled not to exceed the header dimensions. The designer 
		/// can cause the bitmap to be treated as a transparent bitmap where any pixels 
		/// with the color in the lower left corner of the bitmap will not get drawn 
		/// ('4194232' works in most cases as a mask color).
		/// </p>
		/// </remarks>
		/// <seealso cref="ExpansionIndicator"/>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ExpansionIndicatorCollapsed")]
		[LocalizedCategory("LC_Appearance")]
		[RefreshProperties(                   RefreshProperties.Repaint )]
		public Image ExpansionIndicatorCollapsed
		{
			get
			{
				return this.expansionIndicatorCollapsedCustom;
			}

			set
			{
				if ( value != this.ExpansionIndicatorCollapsed )
				{
					this.expansionIndicatorCollapsedCustom = value;

					if ( !IsInitializing )
						this.ControlUIElement.DirtyChildElements( true );

                    this.NotifyPropChange(GroupBoxPropertyIds.ExpansionIndicatorCollapsed);
				}
			}
		}

		/// <summary>
		/// Returns true if a custom image has been set for the expansion indicator when the group box is collapsed.
		/// </summary>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasExpansionIndicatorCollapsed { get { return this.expansionIndicatorCollapsedCustom != null; } }

		/// <summary>
		/// Returns true if the contents of the ExpansionIndicatorCollapsed should be serialized.
		/// </summary>
		/// <seealso cref="HasExpansionIndicatorCollapsed"/>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		protected bool ShouldSerializeExpansionIndicatorCollapsed() { return this.HasExpansionIndicatorCollapsed; }
		
		/// <summary>
		/// Resets ExpansionIndicatorCollapsed to its default value.
		/// </summary>
		/// <seealso cref="HasExpansionIndicatorCollapsed"/>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorCollapsed()
		{
			if ( this.HasExpansionIndicatorCollapsed )
			{
				this.expansionIndicatorCollapsedCustom = null;

				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

                this.NotifyPropChange(GroupBoxPropertyIds.ExpansionIndicatorCollapsed);
			}
		}

		#endregion ExpansionIndicatorCollapsed

		#region ExpansionIndicatorExpanded
		/// <summary>
		/// Returns or sets the image that is displayed in the expansion indicator when the control is expanded.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// By default, the image used in the UltraExpandableGroupBox expansion indicator will be drawn, depending 
		/// on the ViewStyle of the control, as a plus ( + ) sign when the control is collapsed or a minus ( - ) sign 
		/// when the control is expanded. The image that is used depends on the ViewStyle:
		/// <table>
		///		<tr>
		///			<td><b>ViewStyle</b></td>
		///			<td><b>Indicator</b></td>
		///		</tr>
		///		<tr>
		///			<td><b>Office2000, XP, Office2003 (with OS themes disabled)</b></td>
		///			<td><b>Plus/Minus</b></td>
		///		</tr>
		///		<tr>
		///			<td><b>VisualStudio2005, Office2003 (with OS themes enabled), Office2007</b></td>
		///			<td><b>Chevron</b></td>
		///		</tr>
		/// </table>
		/// If custom images are used for the ExpansionIndicatorExpanded and/or ExpansionIndicatorCollapsed 
		/// properties, then a chevron will not be displayed regardless of the control's ViewStyle.</p>
		/// <p class="body">
		/// <table>
		///		<tr>
		///			<td><b>For a group box with an expanded state of:</b></td>
		///			<td><b>Default Plus Sign Bitmap:</b></td>
		///			<td><b>Default Minus Sign Bitmap:</b></td>
		///		</tr>
		///		<tr>
		///			<td><b>Collapsed</b></td>
		///			<td><img src="GroupBox.ExpansionIndicator_Plus.bmp" alt="Expanded Plus Image"/></td>
		///			<td><img src="GroupBox.ExpansionIndicator_Minus.bmp" alt="Expanded Minus Image"/></td>
		///		</tr>
		///		<tr>
		///			<td><b>Expanded</b></td>
		///			<td><img src="GroupBox.ExpansionIndicator_Minus.bmp" alt="Expanded Minus Image"/></td>
		///			<td><img src="GroupBox.ExpansionIndicator_Plus.bmp" alt="Expanded Plus Image"/></td>
		///		</tr>
		/// </table>		
		/// </p>
		/// <p class="body">
		/// If <see cref="ExpansionIndicator"/> setting is not <span class="code">None</span>, this property 
		/// can be used to specify a custom image for the expansion indicator when the group box is expanded.
		/// </p>
		/// <p class="body">
		/// To remove a custom image from being displayed in the expansion indicator 
		/// when the group box is expanded, clear the value of this property by 
		/// setting it to <span class="code">null</span> (<span class="code">Nothing</span> in VB.NET).
		/// </p>
		/// <p class="body">
		/// The image will be scaled not to exceed the header dimensions. The designer 
		/// can cause the bitmap to be treated as a transparent bitmap where any pixels 
		/// with the color in the lower left corner of the bitmap will not get drawn 
		/// ('4194232' works in most cases as a mask color).
		/// </p>
		/// </remarks>
		/// <seealso cref="ExpansionIndicator"/>
		/// <seealso cref="ExpansionIndicatorCollapsed"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ExpansionIndicatorExpanded")]
		[LocalizedCategory("LC_Appearance")]
		[RefreshProperties(                   RefreshProperties.Repaint )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image ExpansionIndicatorExpanded
		{
			get
			{
				return this.expansionIndicatorExpandedCustom;
			}

			set
			{
				if ( value != this.ExpansionIndicatorExpanded )
				{
					this.expansionIndicatorExpandedCustom = value;

					if ( !IsInitializing )
						this.ControlUIElement.DirtyChildElements( true );

                    this.NotifyPropChange(GroupBoxPropertyIds.ExpansionIndicatorExpanded);
				}
			}

		}

		/// <summary>
		/// Returns true if a custom image has been set for the expansion indicator when the group box is expanded.
		/// </summary>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasExpansionIndicatorExpanded { get { return this.expansionIndicatorExpandedCustom != null; } }

		/// <summary>
		/// Returns true if the contents of the ExpansionIndicatorExpanded should be serialized.
		/// </summary>
		/// <seealso cref="HasExpansionIndicatorExpanded"/>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		protected bool ShouldSerializeExpansionIndicatorExpanded() { return this.HasExpansionIndicatorExpanded; }
		

		/// <summary>
		/// Resets ExpansionIndicatorExpanded to its default value.
		/// </summary>
		/// <seealso cref="HasExpansionIndicatorExpanded"/>
		/// <seealso cref="ExpansionIndicatorExpanded"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorExpanded()
		{
			if ( this.HasExpansionIndicatorExpanded )
			{
				this.expansionIndicatorExpandedCustom = null;

				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements( true );

                this.NotifyPropChange(GroupBoxPropertyIds.ExpansionIndicatorExpanded);
			}
		}

		#endregion ExpansionIndicatorExpanded

        #region HeaderClickAction

        /// <summary>
        /// Returns or sets action to take when the header is clicked with the mouse.
        /// </summary>
        /// <remarks>
        /// <p class="note">
        /// <b>Note:</b> At runtime, the user cannot change the state of the <code>HeaderClickAction</code> property nor the <code>HeaderClickActionResolved</code> property.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderClickAction")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(GroupBoxHeaderClickAction.Default)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public GroupBoxHeaderClickAction HeaderClickAction
		{
			get
			{
				return this.headerClickAction;
			}

			set
			{
				GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxHeaderClickAction ), value );

				this.headerClickAction = value;
                this.NotifyPropChange(GroupBoxPropertyIds.HeaderClickAction);
			}
		}

		/// <summary>
		/// Returns the resolved setting for the <see cref="HeaderClickAction"/>.
		/// </summary>
		[Browsable(false)]
		public GroupBoxHeaderClickAction HeaderClickActionResolved
		{
			// With the Default setting, clicking the header toggles the state only when no
			// expansion indicator is shown. When an indicator is shown, the header click does
			// nothing, and the indicator is what the user clicks.
			get
			{
				if (this.HeaderClickAction != GroupBoxHeaderClickAction.Default)
					return this.HeaderClickAction;
				else
				{
					switch (this.ExpansionIndicatorResolved)
					{
						case GroupBoxExpansionIndicator.None:
							return GroupBoxHeaderClickAction.ToggleExpansion;

						default:
							break;
					}

					return GroupBoxHeaderClickAction.None;
				}
			}
		}
		#endregion HeaderClickAction

		#region HeaderCollapsedAppearance

		/// <summary>
		/// Returns an object that controls the properties of the header area when it is collapsed. Use this appearance to indicate an attribute of the collapsed header that cannot be provided by the <see cref="ExpansionIndicator"/> property or by the <code>HeaderClickAction</code> property. This appearance will not be in effect when the control is expanded.
		/// </summary>
		/// <seealso cref="HeaderClickAction"/>
		/// <seealso cref="ExpansionIndicator"/>
		/// <seealso cref="HeaderExpandedAppearance"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderCollapsedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HeaderCollapsedAppearance
		{
			get
			{
				if ( this.headerCollapsedAppearanceHolder == null )
				{
					this.headerCollapsedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );
				}

				return this.headerCollapsedAppearanceHolder.Appearance;
			}
			set
			{
				if ( GroupBoxUtil.ShouldUseNewAppearance( this.headerCollapsedAppearanceHolder, value ) )
				{
					if ( this.headerCollapsedAppearanceHolder == null )
					{
						this.headerCollapsedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );
					}

					this.headerCollapsedAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(GroupBoxPropertyIds.HeaderCollapsedAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if properties of the collapsed header appearance object have been changed.
		/// </summary>
		/// <seealso cref="HeaderCollapsedAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderCollapsedAppearance { get { return this.headerCollapsedAppearanceHolder != null && this.headerCollapsedAppearanceHolder.HasAppearance; } }

		/// <summary>
		/// Returns true if the collapsed header appearance object contents should be serialized.
		/// </summary>
		/// <seealso cref="HeaderCollapsedAppearance"/>
		protected bool ShouldSerializeHeaderCollapsedAppearance() { return this.HasHeaderCollapsedAppearance && this.headerCollapsedAppearanceHolder.ShouldSerialize(); }

		/// <summary>
		/// Resets Collapsed HeaderAppearance to its default value.
		/// </summary>
		/// <seealso cref="HeaderCollapsedAppearance"/>
		/// <seealso cref="HasHeaderCollapsedAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderCollapsedAppearance()
		{
			if ( this.HasHeaderCollapsedAppearance )
			{
				this.headerCollapsedAppearanceHolder.Reset();
				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements(true);
                this.NotifyPropChange(GroupBoxPropertyIds.HeaderCollapsedAppearance);
			}
		}
		#endregion HeaderCollapsedAppearance

		#region HeaderExpandedAppearance

		/// <summary>
		/// Returns an object that controls the properties of the header area when it is expanded. Use this appearance to indicate an attribute of the expanded header that cannot be provided by the <see cref="ExpansionIndicator"/> property or by the <code>HeaderClickAction</code> property. This appearance will not be in effect when the control is collapsed.
		/// </summary>
		/// <seealso cref="HeaderClickAction"/>
		/// <seealso cref="ExpansionIndicator"/>
		/// <seealso cref="HeaderCollapsedAppearance"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderExpandedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HeaderExpandedAppearance
		{
			get
			{
				if ( this.headerExpandedAppearanceHolder == null )
				{
					this.headerExpandedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );
				}

				return this.headerExpandedAppearanceHolder.Appearance;
			}
			set
			{
				if ( GroupBoxUtil.ShouldUseNewAppearance( this.headerExpandedAppearanceHolder, value ) )
				{
					if ( this.headerExpandedAppearanceHolder == null )
					{
						this.headerExpandedAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );
					}

					this.headerExpandedAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(GroupBoxPropertyIds.HeaderExpandedAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if properties of the expanded header appearance object have been changed.
		/// </summary>
		/// <seealso cref="HeaderExpandedAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderExpandedAppearance { get { return this.headerExpandedAppearanceHolder != null && this.headerExpandedAppearanceHolder.HasAppearance; } }

		/// <summary>
		/// Returns true if the expanded header appearance object contents should be serialized.
		/// </summary>
		/// <seealso cref="HeaderExpandedAppearance"/>
		protected bool ShouldSerializeHeaderExpandedAppearance(){ return this.HasHeaderExpandedAppearance && this.headerExpandedAppearanceHolder.ShouldSerialize(); }

		/// <summary>
		/// Resets Expanded HeaderAppearance to its default value.
		/// </summary>
		/// <seealso cref="HeaderExpandedAppearance"/>
		/// <seealso cref="HasHeaderExpandedAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderExpandedAppearance()
		{
			if ( this.HasHeaderExpandedAppearance )
			{
				this.headerExpandedAppearanceHolder.Reset();
				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements(true);
                this.NotifyPropChange(GroupBoxPropertyIds.HeaderExpandedAppearance);
			}
		}
		#endregion HeaderExpandedAppearance
	
		#region HeaderHotTrackingAppearance

		/// <summary>
		/// Returns an object that controls the properties of the header area when it is in a hot track state (mouse passes above the control). This appearance will not be in effect when the <see cref="HotTracking"/> property is set to false.
		/// </summary>
		/// <seealso cref="HotTracking"/>
		/// <seealso cref="ExpansionIndicator"/>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HeaderHotTrackingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HeaderHotTrackingAppearance
		{
			get
			{
				if ( this.headerHotTrackingAppearanceHolder == null )
				{
					this.headerHotTrackingAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );
				}

				return this.headerHotTrackingAppearanceHolder.Appearance;
			}
			set
			{
				if ( GroupBoxUtil.ShouldUseNewAppearance( this.headerHotTrackingAppearanceHolder, value ) )
				{
					if ( this.headerHotTrackingAppearanceHolder == null )
					{
						this.headerHotTrackingAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );
					}

					this.headerHotTrackingAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(GroupBoxPropertyIds.HeaderHotTrackingAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if properties of the hot track header appearance object have been changed.
		/// </summary>
		/// <seealso cref="HeaderHotTrackingAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderHotTrackingAppearance { get { return this.headerHotTrackingAppearanceHolder != null && this.headerHotTrackingAppearanceHolder.HasAppearance; } }
	
		/// <summary>
		/// Returns true if the hot track header appearance object contents should be serialized.
		/// </summary>
		/// <seealso cref="HeaderHotTrackingAppearance"/>
		protected bool ShouldSerializeHeaderHotTrackingAppearance(){ return this.HasHeaderHotTrackingAppearance && this.headerHotTrackingAppearanceHolder.ShouldSerialize(); }

		/// <summary>
		/// Resets HeaderHotTrackingAppearance to its default value.
		/// </summary>
		/// <seealso cref="HeaderHotTrackingAppearance"/>
		/// <seealso cref="HasHeaderHotTrackingAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderHotTrackingAppearance()
		{
			if ( this.HasHeaderHotTrackingAppearance )
			{
				this.headerHotTrackingAppearanceHolder.Reset();
				if ( this.UIElement != null )
					this.UIElement.DirtyChildElements(true);
                this.NotifyPropChange(GroupBoxPropertyIds.HeaderHotTrackingAppearance);
			}
		}

		#endregion HeaderHotTrackingAppearance

		#region HeaderPosition

		[Browsable( false )]
		public override GroupBoxHeaderPosition HeaderPositionResolved { get { return base.HeaderPositionResolved; } }

		#endregion HeaderPosition

		#region Obsolete HotTracking
#pragma warning disable 0618

		/// <summary>
		/// This property has been deprecated. Use the <see cref="UseHotTracking"/> property instead.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Obsolete("The property has been deprecated. Use the UseHotTracking property instead", false)]
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_HotTracking")]
		[LocalizedCategory("LC_Appearance")]
        public bool HotTracking
        {
            get { return DefaultableBoolean.True == this.UseHotTracking; }
            set { this.UseHotTracking = value
					? DefaultableBoolean.True 
					: DefaultableBoolean.False; }
        }
#pragma warning restore 0618
		#endregion Obsolete HotTracking

		#region UseHotTracking

		/// <summary>
		/// Controls whether the <see cref="UltraExpandableGroupBox"/> header displays an alternative appearance when it receives the focus or is passed over with the mouse.
		/// </summary>
		/// <seealso cref="HeaderHotTrackingAppearance"/>
		/// <seealso cref="ExpansionIndicator"/>
		/// <b>DefaultValue is Default</b>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_UseHotTracking")]
		[LocalizedCategory("LC_Appearance")]
        [DefaultValue(typeof(DefaultableBoolean), "Default")]
		[RefreshProperties(                   RefreshProperties.Repaint )]
		public DefaultableBoolean UseHotTracking
		{
            get
            {
                return this.useHotTracking;
            }
            set
            {
                if ( this.useHotTracking != value )
                {
                    Utilities.VerifyIsValidEnum( typeof( Infragistics.Win.DefaultableBoolean ), (int)value );
                    this.useHotTracking = value;
                    this.NotifyPropChange(GroupBoxPropertyIds.UseHotTracking);
                    this.NotifyPropChange(GroupBoxPropertyIds.HotTracking);
                }
            }
        }

        /// <summary>
        /// Returns the resolved value of the <see cref="UseHotTracking"/> property.  If the UseHotTracking property is 'Default', returns the appropriate resolved value based on the ViewStyle.
        /// </summary>
        /// <seealso cref="UseHotTracking"/>
        private DefaultableBoolean UseHotTrackingDefault
        {
            // When UseHotTracking is Default, only the Office2007 view style turns hot tracking
            // on.
            get
            {
                switch (this.ViewStyleResolved)
                {
                    case GroupBoxViewStyle.Office2000:
                    case GroupBoxViewStyle.Office2003:
                    case GroupBoxViewStyle.XP:
                    case GroupBoxViewStyle.VisualStudio2005:
                        return DefaultableBoolean.False;

                    case GroupBoxViewStyle.Office2007:
                        return DefaultableBoolean.True;

                    default:
                        return DefaultableBoolean.False;
                }
            }
        }

        /// <summary>
        /// Returns the resolved value of the <see cref="UseHotTracking"/> property.
        /// </summary>
        /// <seealso cref="UseHotTracking"/>
        internal bool UseHotTrackingResolved
        {
			get
			{
                object val = null;
                if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.UseHotTracking, out val ) )
                {
                    val = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.UseHotTracking,
                        this.UseHotTracking, DefaultableBoolean.Default, this.UseHotTrackingDefault );
                } 
                return DefaultableBoolean.True == (DefaultableBoolean)val;
			}
        }

		#endregion UseHotTracking

		#region Panel

		/// <summary>
		/// Returns the panel that is drawn above the ControlElementUIElement
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Implicit resizing may occur in the UltraExpandableGroupBox depending on the spacing needed to account for 
		/// various characteristics of the Panel. When the contents exceed the available space the contents will be clipped.
		/// </p>
		/// <p class="body">
		/// The Panel is used to hold child controls that will be displayed when the UltraExpandableGroupBox's Expanded state is <code>true</code>.  
		/// </p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraExpandableGroupBoxPanel Panel
		{			
			get 
			{				
				// Reading Panel never returns null. It creates a bare panel that is not added to
				// Controls, and CreateContainerControl adds panels later.
				if ( this.panel == null )						
					this.panel = new UltraExpandableGroupBoxPanel();				

				return this.panel;					
			}
		}

		#endregion Panel

		#region ShowFocus

		/// <summary>
		/// Returns or sets whether to give visual indication that the <see cref="UltraExpandableGroupBox"/> header has the focus.
		/// </summary>
		/// <seealso cref="HotTracking"/>
		/// <seealso cref="ExpansionIndicator"/>
		/// <b>DefaultValue is true</b>
		[LocalizedDescription("LD_UltraExpandableGroupBox_P_ShowFocus")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[RefreshProperties(                   RefreshProperties.Repaint )]
		public bool ShowFocus
		{
			get
			{
				return this.showFocus;
			}
			set
			{
				if ( value != this.showFocus )
				{
					this.showFocus = value;
					
					if ( !IsInitializing )
					{
						this.ControlUIElement.DirtyChildElements(true);
						this.ControlUIElement.VerifyChildElements(true);
					}
                    this.NotifyPropChange(GroupBoxPropertyIds.ShowFocus);
				}
			}
		}

		#endregion ShowFocus

		#region TabStop

		/// <summary>
		/// Indicates whether the user can tab to the <see cref="UltraExpandableGroupBox"/> control.
		/// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
		public new bool TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}

		#endregion TabStop

		#region ViewStyle

		/// <summary>
		/// Specifies how the <see cref="GroupBox"/> is drawn. Office2003 style drawing &amp; behavior.
		/// </summary>
		/// <seealso cref="ViewStyle"/>
		/// <seealso cref="UltraGroupBox.ViewStyle"/>
		public override GroupBoxViewStyle ViewStyle
		{
			get { return base.ViewStyle; }
			set
			{
				// The cached default images depend on the view style, so they are disposed before
				// the change and reload lazily in the new style.
				if ( this.expansionIndicatorCollapsedDefault != null )
				{
					this.expansionIndicatorCollapsedDefault.Dispose();
					this.expansionIndicatorCollapsedDefault = null;
				}
					
				if ( this.expansionIndicatorExpandedDefault != null )
				{
					this.expansionIndicatorExpandedDefault.Dispose();
					this.expansionIndicatorExpandedDefault = null;
				}

				base.ViewStyle = value;
			}
		}

		/// <summary>
		/// Also drops the cached default images when the view style changes by any path other than
		/// this setter.
		/// </summary>
		internal override void OnViewStyleChanged( GroupBoxViewStyle newValue )
		{
			this.ResetExpansionIndicatorCollapsedDefault();
			this.ResetExpansionIndicatorExpandedDefault();
		}

		#endregion ViewStyle

		#region ResetExpansionIndicatorCollapsedDefault

		private void ResetExpansionIndicatorCollapsedDefault()
		{
			if ( this.expansionIndicatorCollapsedDefault != null )
			{
				this.expansionIndicatorCollapsedDefault.Dispose();
				this.expansionIndicatorCollapsedDefault = null;
			}
		}
		#endregion ResetExpansionIndicatorCollapsedDefault

		#region ResetExpansionIndicatorExpandedDefault

		private void ResetExpansionIndicatorExpandedDefault()
		{
			if ( this.expansionIndicatorExpandedDefault != null )
			{
				this.expansionIndicatorExpandedDefault.Dispose();
				this.expansionIndicatorExpandedDefault = null;
			}
		}
		#endregion ResetExpansionIndicatorExpandedDefault

		#region UseOsThemes

		/// <summary>
		/// Indicates whether osThemes specific drawing should be used
		/// </summary>
        [Browsable(true)]
		public new DefaultableBoolean UseOsThemes
		{
			get { return base.UseOsThemes; }
			set { base.UseOsThemes = value; }
		}

		#endregion UseOsThemes

		#region Overrides

		#region CreateControlsInstance

		/// <summary>
		/// Returns a System.Control.ControlCollection based on this UltraExpandableGroupBox instance.
		/// </summary>
		/// <returns></returns>
		protected override Control.ControlCollection CreateControlsInstance() 
		{
			return new ExpandableGroupBoxControlCollection( this );
		}

		#endregion CreateControlsInstance

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates the accessible object for the UltraExpandableGroupBox.
		/// </summary>
		/// <returns>An ExpandableGroupBoxAccessibleObject for this control.</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new ExpandableGroupBoxAccessibleObject( this );
		}

		#endregion CreateAccessibilityInstance

		#region Dispose

		/// <summary>
		/// Disposes of the UltraExpandableGroupBox object.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Only the lazily loaded default images belong to this control. Custom images are set
			// by the caller and are not disposed here.
			if (disposing)
			{
				if ( this.expansionIndicatorCollapsedDefault != null )
				{
					this.expansionIndicatorCollapsedDefault.Dispose();
					this.expansionIndicatorCollapsedDefault = null;
				}

				if ( this.expansionIndicatorExpandedDefault != null )
				{
					this.expansionIndicatorExpandedDefault.Dispose();
					this.expansionIndicatorExpandedDefault = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion Dispose

        /// <summary>
        /// Returns true when the specified point is used to interact with the design-time features of the control.
        /// </summary>
        /// <param name="pt">The point in client coordinates.</param>
        /// <returns>True if the point is used to interact with the design time features of the control</returns>
        protected internal override bool IsPointDesignTimeActive(Point pt)
        {
			if (this.UIElement != null)
			{
				// A point over the expansion indicator, or any element inside it, is passed to the
				// control in the designer so the indicator can be clicked there.
				UIElement element = this.UIElement.ElementFromPoint(pt);

				// if the point is within an expansion indicator element, don't start VS design 
				// since the user may be able to interact with it
				if (element != null && element.GetAncestor(typeof(GroupBoxExpansionIndicatorUIElement)) != null)
					return true;
			}

            return false;
        }

		#region OnCreateControl
		/// <summary>
		/// Initializes the Panel and sets the expanded state of the expandable group box.
		/// </summary>
		protected override void OnCreateControl()
		{
			// During initialization the panel is created later, in OnEndInit. A cached value for
			// Expanded is applied after the base has created the control.
			if (!IsInitializing)
				this.CreateContainerControl();

			base.OnCreateControl();
            SetExpandedStateOnceControlIsCreatedAndInitialized();			
		}

		#endregion OnCreateControl

		#region OnEndInit

		/// <summary>
		/// Notifies the UltraExpandableGroupBox that it has finished loaded all the needed data and can update / draw.
		/// </summary>
		protected override void OnEndInit()
		{
			// The panel is created at the end of initialization only when the control already has
			// a parent.
			if (Utilities.GetParent(this) != null)
				this.CreateContainerControl();

            SetExpandedStateOnceControlIsCreatedAndInitialized();

			base.OnEndInit();
		}

		#endregion OnEndInit

		#region OnGotFocus

		/// <summary>
		/// Overridden.  Notifies the UltraExpandableGroupBox that it has received the input focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus( EventArgs e )
		{
			// mark the header element as dirty if appropriate
			if ( this.ShowFocus && this.ExpansionIndicatorResolved != GroupBoxExpansionIndicator.None && 
				 this.UIElement != null && this.UIElement.Header != null )
					this.UIElement.Header.DirtyChildElements( true );
			
			base.OnGotFocus( e );
		}

		#endregion OnGotFocus

		#region OnKeyDown

		/// <summary>
		/// Overridden. Called when a key is pressed while the control has the input focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			// The base handler runs first, so a KeyDown handler that sets Handled stops Space or
			// Return from toggling.
			base.OnKeyDown( e );

			if ( e.Handled )
				return;

			if ( e.KeyCode == Keys.Space || e.KeyCode == Keys.Return )
			{
				this.Expanded = ! this.Expanded;
			}
		}

		#endregion	OnKeyDown

		#region OnLostFocus

		/// <summary>
		/// Overridden.  Notifies the UltraExpandableGroupBox that it has lost input focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus( EventArgs e )
		{
			// mark the header element as dirty
			if ( this.ShowFocus && this.ExpansionIndicatorResolved != GroupBoxExpansionIndicator.None && 
				 ! this.Disposing && ! this.IsDisposed )
			{
				if ( this.UIElement != null && this.UIElement.Header != null )
					this.UIElement.Header.DirtyChildElements( true );
			}
			
			base.OnLostFocus( e );
		}

		#endregion OnLostFocus

        #region OnPanelInitialized
        /// <summary>
        /// Raised when the value of the Panel property is initialized (i.e.: changes due to deserialization).
        /// </summary>
        protected virtual void OnPanelInitialized()
        {

        }
        #endregion OnPanelInitialized

        #region OnPropertyChanged
        /// <summary>
        /// Overridden. Raises the PropertyChanged event with a PropChangeInfo encapsulated in a PropertyChangedEventArgs based on the notification received
        /// </summary>
        /// <param name="e">The information describing the notification received</param>
        /// <remarks>
        /// <p class="body">
        /// This is called for changes to any property of an object derived from ... unless the Suspend Notifications
        /// method has been called previously in which case notifications are ingored until the the Resume Notifications method is called.
        /// </p>
        /// </remarks>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Changes to the indicator or its images invalidate the cached resolved style values,
            // which hold ExpansionIndicatorResolved and the custom images.
            if (e.ChangeInfo.PropId is GroupBoxPropertyIds)
            {
                switch ((GroupBoxPropertyIds)e.ChangeInfo.PropId)
                {
                    case GroupBoxPropertyIds.ExpansionIndicator:
                    case GroupBoxPropertyIds.ExpansionIndicatorCollapsed:
                    case GroupBoxPropertyIds.ExpansionIndicatorExpanded:
                        StyleUtils.DirtyCachedPropertyVals(this);
                        break;
                }
            }

            base.OnPropertyChanged(e);
        }
        #endregion // OnPropertyChanged

        #region OnResize

        /// <summary>
        /// Overridden. Notifies the UltraExpandableGroupBox that its size has changed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );

			if ( ! this.Expanded )
			{
				this.ModifyControlSize( false );

				if ( this.HeaderIsHorizontal )
				{
					this.ExpandedSize = new Size( this.Size.Width, this.ExpandedSize.Height );
				}
				else
				{
					this.ExpandedSize = new Size( this.ExpandedSize.Width, this.Size.Height );
				}
			}
			else 
			{
				// this value changed while expaned so store it
				if ( ! this.IsInitializing && 
					DefaultableBoolean.Default == this.isExpandedWhileInitializing )
				{
					this.ExpandedSize = this.Size;
				}
			}
		}

		#endregion OnResize

		#region ProcessMnemonic

		// Process mnemonic
		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode"></param>
		/// <returns></returns>
		protected override bool ProcessMnemonic( char charCode ) 
		{
			if (!this.UseMnemonic || !this.Enabled || !this.Visible)			
				return false;			

            // The mnemonic is reported as handled even when focus could not be taken. In that case
            // the state is not toggled.
            if ( System.Windows.Forms.Control.IsMnemonic(charCode, this.Text) )
			{
				if ( this.GiveFocus() )
					this.Expanded = !this.Expanded;

				return true;
			}		

			return false;
		}		

		#endregion ProcessMnemonic

		#region RefreshPanel

		/// <summary>
		/// Invalidates the Panel so that it is repainted.
		/// </summary>
		protected override void RefreshPanel()
		{
			if ( this.Panel != null && ! this.Panel.Disposing )
				this.Panel.Invalidate();
		}
		
		#endregion RefreshPanel

        #region CreateComponentRole
        /// <summary>
        /// Called when the component role is created. Override to return the appropriate sub-class.
        /// </summary>
        /// <returns></returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new MiscControlRole(this, StyleUtils.ComponentType.UltraExpandableGroupBox);
        }
        #endregion // CreateComponentRole

		#endregion Overrides

		#region Properties

		#region DefaultSize

        /// <summary>
        /// Returns the default size for the control.
        /// </summary>
		protected override Size DefaultSize
		{
			get { return new Size(200, 185); }
		}

		#endregion DefaultSize

        #region HasExpansionIndicator

        /// <summary>
		/// Returns true if the group box displays an expansion indicator; otherwise it returns false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override bool HasExpansionIndicator
		{
			get
			{
                return this.ExpansionIndicatorResolved != GroupBoxExpansionIndicator.None;
			}
		}

		#endregion HasExpansionIndicator

		#region ExpansionIndicatorImageUnresolved

		private Image ExpansionIndicatorCollapsedUnresolved
        {
            get
            {
                object val = null;
                // This is cached the same way as the resolved indicator, and the cache is cleared
                // in OnPropertyChanged when the image changes.
                if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ExpansionIndicatorCollapsed, out val ) )
                {
                    val = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ExpansionIndicatorCollapsed,
                        this.expansionIndicatorCollapsedCustom, null, null );
                }
                return (Image)val;                
            }
		}

		private Image ExpansionIndicatorExpandedUnresolved
        {
            get
            {
                object val = null;
                if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ExpansionIndicatorExpanded, out val ) )
                {
                    val = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ExpansionIndicatorExpanded,
                        this.expansionIndicatorExpandedCustom, null, null );
                }
                return (Image)val;
            }
		}

		#endregion ExpansionIndicatorImageUnresolved

		#region ExpansionIndicatorImageResolved

		/// <summary>
		/// A custom image wins. Otherwise the embedded default is loaded lazily and kept until the
		/// view style changes or the control is disposed. The result can be null if the resource is
		/// not found.
		/// </summary>
		internal  Image ExpansionIndicatorCollapsedResolved
		{
			get
			{
				Image img = this.ExpansionIndicatorCollapsedUnresolved;

				if ( img == null )
				{
					if ( this.expansionIndicatorCollapsedDefault == null )
						this.LoadDefaultCollapsedExpansionIndicatorImage();

					img = this.expansionIndicatorCollapsedDefault;
				}

				return img;
			}
		}

		internal Image ExpansionIndicatorExpandedResolved
		{
			get
			{
				Image img = this.ExpansionIndicatorExpandedUnresolved;

				if ( img == null )
				{
					if ( this.expansionIndicatorExpandedDefault == null )
						this.LoadDefaultExpandedExpansionIndicatorImage();

					img = this.expansionIndicatorExpandedDefault;
				}

				return img;
			}
		}


		/// <summary>
		/// A value cached during initialization takes priority here, so the designer shows the
		/// indicator for the state that will apply once initialization ends.
		/// </summary>
		internal Image ExpansionIndicatorImage
		{
			get
			{
				bool expanded;

				// if the value isn't set yet we need to show the preview state
				if ( this.isExpandedWhileInitializing != DefaultableBoolean.Default )
					expanded = this.isExpandedWhileInitializing == DefaultableBoolean.True;
				else
					expanded = this.Expanded;

				if ( expanded == false )
					return this.ExpansionIndicatorCollapsedResolved;
				else
					return this.ExpansionIndicatorExpandedResolved;
			}
		}

		#endregion ExpansionIndicatorImageResolved

		#region ExpansionIndicatorImageIsCustom

		internal bool ExpansionIndicatorImageIsCustom
		{
			get
			{
				if ( this.Expanded )
					return this.ExpansionIndicatorExpandedUnresolved != null;
				else
					return this.ExpansionIndicatorCollapsedUnresolved != null;
			}
		}

		#endregion ExpansionIndicatorImageIsCustom

		#region ExpansionIndicatorUsesEmbeddedChevronBitmap

		/// <summary>
		/// The chevron images apply only when no custom image is set for the current state, and
		/// only in the VisualStudio2005 view style or in Office2003 without an active OS theme.
		/// </summary>
		internal bool ExpansionIndicatorUsesEmbeddedChevronBitmap
		{
			get
			{
				GroupBoxViewStyle viewStyle = this.ViewStyleResolved;

				return !this.ExpansionIndicatorImageIsCustom &&
					(viewStyle == GroupBoxViewStyle.VisualStudio2005 || (viewStyle == GroupBoxViewStyle.Office2003 && !XPThemes.IsThemeActive));
			}
		}

		#endregion ExpansionIndicatorUsesEmbeddedChevronBitmap

		#region IsInDesignMode

		internal bool IsInDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		#endregion IsInDesignMode

		#region ShouldMergeHotTrackingAppearanceSettings

		/// <summary>
		/// Hot-tracking appearance applies only at run time, when hot tracking is enabled and the
		/// mouse pointer is currently over the header element.
		/// </summary>
		private bool ShouldMergeHotTrackingAppearanceSettings
		{
			get
			{
				return !this.DesignMode &&
					this.UseHotTrackingResolved &&
					this.UIElement != null && this.UIElement.Header != null &&
					this.UIElement.Header.Contains( this.PointToClient( Control.MousePosition ), false );
			}
		}

		#endregion ShouldMergeHotTrackingAppearanceSettings

		#region License

        /// <summary>
        /// Returns the current license for the object. (read only)
        /// </summary>
        Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

		#endregion License

		#region About

		/// <summary>
		/// About
		/// </summary>
		[DesignOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedDescription("LD_UltraGroupBox_P_About")]
		[LocalizedCategory("LC_Design")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		[MergableProperty(false)]
		public object About
		{
			get { return null; }
		}

		#endregion About

		#endregion Properties

		#region ExpandableGroupBoxAccessibleObject class

		/// <summary>
		/// An AccessibleObject associated with an UltraExpandableGroupBox control.
		/// </summary>
		protected class ExpandableGroupBoxAccessibleObject : GroupBoxAccessibleObject
		{
			private UltraExpandableGroupBox expandableGroupBox;

			/// <summary>
			/// Initializes a new instance of the UltraExpandableGroupBox.ExpandableGroupBoxAccessibleObject class.
			/// </summary>
			/// <param name="expandableGroupBox"></param>
			public ExpandableGroupBoxAccessibleObject(UltraExpandableGroupBox expandableGroupBox) : base(expandableGroupBox)
			{
				this.expandableGroupBox = expandableGroupBox;
			}

			/// <summary>
			/// Gets a string describing the default Microsoft UI Automation action for an UltraExpandableGroupBox control.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					if (this.expandableGroupBox.Expanded)
						return SR.GetString("UltraExpandableGroupBox_DefaultAction_Collapse");
					else
						return SR.GetString("UltraExpandableGroupBox_DefaultAction_Expand");
				}
			}

			/// <summary>
			/// Invokes an UltraExpandableGroupBox control's default action by setting the value of <see cref="UltraExpandableGroupBox.Expanded"/> to its opposite.
			/// </summary>
			public override void DoDefaultAction()
			{
				// Accessibility clients go through the Expanded property, so their changes can be
				// cancelled and raise the same events.
				this.expandableGroupBox.Expanded = !this.expandableGroupBox.Expanded;
			}
		}

		#endregion
	}
}
