using System;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Security;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using ControlType = System.Windows.Automation.ControlType;
using IRawElementProviderFragmentRoot = System.Windows.Automation.Provider.IRawElementProviderFragmentRoot;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Represents the page of a tab that hosts the controls displayed when the tab is selected.
	/// </summary>
	[ToolboxItem(false)]

	[System.ComponentModel.Designer("Infragistics.Win.UltraWinTabControl.Design.UltraTabPageControlDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]

	public class UltraTabPageControl : IGPanel, IDockableControl, IEmbeddedControl, IProvideUIAutomation
	{
		
		
		#region Instance Event Handlers and Methods
		private UltraTabControlBase tabControl;
		private UltraTab tab = null;
		private bool hasReparentedSharedControls = false;
		private Rectangle lastDisplayRectPainted;
		private bool preventBackColorRecursion;
		#endregion // Instance Event Handlers and Methods

		#region Ctor

		/// <summary>
		/// Creates an instance of a <see cref="UltraTabPageControl"/> 
		/// </summary>
		public UltraTabPageControl()
			: base()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);    // Force repaint when size changes
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}

		#endregion ctor


		#region IGPanel overriden properties
		#region Anchor


		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override AnchorStyles Anchor
		{
			get { return base.Anchor; }
			set { base.Anchor = value; }
		}


		#endregion //Anchor

		#region BackColor

		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color BackColor
		{
			get
			{
				// base.BackColor is read first so that a nested read made while the resolved color
				// is being pushed into the base property returns the stored value instead of
				// resolving again.
				Color backColor = base.BackColor;

				if (this.preventBackColorRecursion)
				{
					return backColor;
				}

				Color originalBackColor = backColor;

				// When this page belongs to the selected tab, use the back color of the
				// resolved client area appearance.
				if (this.tabControl != null && this.tabControl.SelectedTab == this.Tab )
				{
					// Only the BackColor flag is passed, so resolution is limited to that one
					// property of the client area appearance.
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags colorFlag = AppearancePropFlags.BackColor;
					this.tabControl.ResolveClientAreaAppearance(ref appData, ref colorFlag);

					backColor = appData.BackColor;

					// The base setter only runs when the resolved color differs, and the flag is
					// raised around it so any nested read of BackColor stops at the early return
					// above.
					if (backColor != originalBackColor)
					{
						this.preventBackColorRecursion = true;
						base.BackColor = backColor;
						this.preventBackColorRecursion = false;
					}
					
				}	
				return backColor;
			}
			// Setting the color also writes it into the owning tab's appearance, so the next
			// resolve on the selected tab returns this value rather than the old one.
			set 
			{
				base.BackColor = value;
				UltraTab t = this.Tab;
				if ( t != null )
				{
					t.Appearance.BackColor = value;
				}
			}
		}

		#endregion //BackColor

		#region BackgroundImage

		/// <summary>
		/// Not Exposed
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

		#endregion //BackgroundImage

		#region CreateControlsInstance

		/// <summary>
		/// Not Exposed
		/// </summary>
		protected override System.Windows.Forms.Control.ControlCollection CreateControlsInstance( )
		{
			return new UltraTabPageControlCollection( this );
		}

		#endregion //CreateControlsInstance

		#region Dispose

        /// <summary>
        /// Not Exposed
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

		#endregion //Dispose

		#region Dock


		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override DockStyle Dock
		{
			get { return base.Dock; }
			set { base.Dock = value; }
		}

		#endregion //Dock

		#region ForeColor

		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color ForeColor
		{
			get 
			{
				return base.ForeColor;
			}
			set 
			{
				base.ForeColor = value;
			}
		}

		#endregion //ForeColor

		#region OnEnabledChanged

		/// <summary>
		/// Raises the <see cref="Control.EnabledChanged"/> event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnabledChanged(System.EventArgs e)
		{
			// The tab's enabled state follows the page only after the tab control is initialized,
			// so loading-time changes are not pushed back into the tab.
			if (this.tabControl != null && this.tab != null && this.tabControl.Initialized)
				this.tab.InternalSetEnabled( this.Enabled );

			base.OnEnabledChanged(e);
		}

		#endregion //OnEnabledChanged

		#region OnLocationChanged

		/// <summary>
		/// Overriden. Raises the <b>LocationChanged</b> event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);

			// Only adjust the location if the handle has been created
			//
			if (!this.IsHandleCreated)
				return;

			// At design time the page is snapped back to the tab page rectangle after being moved;
			// this applies only once handles exist and not while an inbox tab is being converted.
			if (!this.Size.IsEmpty &&
				this.tabControl != null && this.tabControl.Initialized && this.tabControl.IsDesignMode &&
				((Control)this.tabControl).IsHandleCreated &&
				!this.tabControl.ConvertingInboxTab)
			{
				UltraTabSharedControlsPage sharedPage = this as UltraTabSharedControlsPage;
				if (sharedPage != null)
				{
					// A shared page is repositioned only when no tab is selected, except on a tab
					// strip control where it is always kept in place.
					if (!(this.tabControl is UltraTabStripControl) && this.tabControl.SelectedTab != null)
						return;
				}
				else if (this.tabControl.SelectedTab == null ||								
					!this.tabControl.SelectedTab.HasTabPage ||
					this.tabControl.SelectedTab.TabPage != this ||
					this.TabControl.SelectedTab != this.tab)
					return;

				Point location = this.tabControl.TabPageRect.Location;
				if (this.Location != location)
					this.Location = location;
			}
		}

		#endregion OnLocationChanged OnLocationChanged

		#region OnPaintBackground

		/// <summary>
		/// Not Exposed
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// IsUpdating tells whether BeginUpdate has been called explicitly on the tab control.
			//
			if (null == tabControl || tabControl.IsUpdating)
				base.OnPaintBackground(e);
			else
			{
				this.PaintBackground(e);
			}
		}

		#endregion //OnPaintBackground
		
		#region OnPaint


        /// <summary>
        /// Not exposed
        /// </summary>
        /// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.RaisePaintEvent(this, e);
		}
		
		
		#region PaintBackground

		private void PaintBackground( PaintEventArgs e )
		{
			if (!this.CanSubclass)
			{
				#region Compare the lastDisplayRectPainted

				// Without subclassing, a change of DisplayRectangle since the last paint forces a
				// full repaint when it differs from the client area; the first paint (empty
				// rectangle) never triggers it.
				if (   !this.lastDisplayRectPainted.IsEmpty
					&& this.lastDisplayRectPainted != this.DisplayRectangle
					&& this.ClientRectangle        != this.DisplayRectangle  )
					base.Invalidate(false);

				this.lastDisplayRectPainted = this.DisplayRectangle;

				#endregion //Compare the lastDisplayRectPainted
			}

            AppearanceData appData = new AppearanceData( );

            AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;
            
            this.TabControl.ResolveClientAreaAppearance( ref appData, ref flags );
			
			bool drawTabThemed = this.tabControl.DrawTabThemed;
		
			// Get hold of the TabPageAreaUIElement and use its Rect property instead of
			// using the TabControl.UIElement.Rect property.
			//
			TabPageAreaUIElement tabPageAreaElem = null;
			bool rightToLeftResolved = false;
			
			// Child elements are verified before the search so the tab page area element reflects
			// the current layout; if it is still missing, painting falls back to the tab control's
			// client rectangle and left-to-right.
			this.TabControl.UIElement.VerifyChildElements( true );
			tabPageAreaElem = this.TabControl.UIElement.GetDescendant( typeof( TabPageAreaUIElement ) ) as TabPageAreaUIElement;
			rightToLeftResolved = null != tabPageAreaElem ? tabPageAreaElem.RightToLeftResolved : false;
				

            #region Draw background (non-transparent)

            // Themed tabs or a partly transparent back color are painted through the parent; only
            // a fully opaque color (alpha 255) takes the explicit drawing path.
            if ( drawTabThemed || this.BackColor.A < 255 )
			{
				this.PaintTransparentBackground( e.Graphics, e.ClipRectangle );
			}
			else
			{
				Rectangle backRect = tabPageAreaElem != null ? tabPageAreaElem.Rect				
					: this.TabControl.ClientRectangle;

				// If right to left layout is used, then mirror the rectangle since the
				// back color is drawn explicitly below.
				// 
				if ( rightToLeftResolved )
					UIElementDrawParams.MirrorRect( this.TabControl.ClientRectangle, ref backRect, false );

				// Adjust the render origin so the image background gets applied relative
				// to the tab control.
				// 
				Point oldRenderOrigin = e.Graphics.RenderingOrigin;
				// Drawing happens in tab control coordinates: a page at (10, 30) shifts the
				// graphics by (-10, -30) and offsets the clip by (+10, +30), so backgrounds line
				// up with the tab control rather than restarting at each page.
				e.Graphics.TranslateTransform( -this.Left, -this.Top );
				e.Graphics.RenderingOrigin = new Point( -this.Left, -this.Top );
				Rectangle relClipRect = e.ClipRectangle;					
				relClipRect.Offset( this.Left, this.Top );

				DrawUtility.DrawBackColor( this.tabControl, e.Graphics, ref appData, backRect
					, relClipRect, this.tabControl.Enabled && this.Enabled
					, this.TabControl.AlphaBlendMode
					// Pass in the right to left layout flag so the background is drawn mirrored.
					// 
					, rightToLeftResolved );

				if ( null != appData.ImageBackground )
				{
					if ( null != tabPageAreaElem )
					{
						Rectangle imageBackgroundRect = tabPageAreaElem.RectInsideBorders;

						// Registers the page area element for animated image backgrounds using the
						// image for the current enabled state.
						AnimatedImageManager.AnimateImageBackground( appData.GetImageBackground( this.Enabled ), tabPageAreaElem );
						

						ImageAttributes imgAttrs = null;

					    DrawUtility.DrawImageBackground( e.Graphics, ref appData, 
					        this.tabControl.AlphaBlendMode, relClipRect, 
					        this.tabControl, imageBackgroundRect, 
					        imgAttrs, this.Enabled );

					}
					else
					{
						DrawUtility.DrawImageBackground( e.Graphics, ref appData, this.tabControl.AlphaBlendMode,
							relClipRect,
							this.tabControl, this.TabControl.ClientRectangle, null, this.Enabled );
					}
				}

				// Origin and transform are restored in reverse order so later painting in this
				// call and in the paint event sees the page's own coordinates.
				e.Graphics.RenderingOrigin = oldRenderOrigin;
				e.Graphics.TranslateTransform( this.Left, this.Top );
			}

            #endregion // Draw background (non-transparent)

			#region Draw SharedControlsPage text in the desgin time mode.

			// If this is a shared page, draw some text to let them know of it.
			//
			if ( null != this.tabControl && this.tabControl.IsDesignMode && this is UltraTabSharedControlsPage )
			{
				string ultraTabSharedControlsPageString = Infragistics.Shared.SR.GetString( "SharedControlsPageDesignTimeLiteral" );

				// The design-time label is drawn only when the resource string is non-empty.
				if( null != ultraTabSharedControlsPageString && ultraTabSharedControlsPageString.Length > 0 )
				{
					SolidBrush foreBrush = Utilities.CreateSolidBrush( appData.GetForeColor( false ) );

					Rectangle backRect = this.ClientRectangle;
					
					SizeF dims = DrawUtility.MeasureString( e.Graphics,
						ultraTabSharedControlsPageString,
						this.tabControl.DesignTimeLiteralFont,
						DrawUtility.GetGdiDrawStringFlags( this.tabControl ) );

					// Center the text within the page.
					//
					Rectangle textRect = new Rectangle( Point.Empty, Size.Ceiling( dims ) );
					// Centering applies only on an axis where the text fits; otherwise the text
					// starts at 0. For example, a 100-pixel-wide text on a 300-pixel page gets X =
					// 100, then 102 after the 2-pixel shift.
					if ( textRect.Width < backRect.Width )
						textRect.X = ( backRect.Width - textRect.Width ) / 2;
					
					if ( textRect.Height < backRect.Height )
						textRect.Y = ( backRect.Height - textRect.Height ) / 2;

					textRect.X += 2;

					DrawUtility.DrawString( e.Graphics, ultraTabSharedControlsPageString,
						this.tabControl.DesignTimeLiteralFont, foreBrush, textRect,
						DrawUtility.GetGdiDrawStringFlags( this.tabControl ) );

					foreBrush.Dispose( );
				}
			}

			#endregion // Draw SharedControlsPage text in the desgin time mode.

		}
		#endregion //PaintBackground

		#endregion //OnPaint
		
		#region OnResize

		/// <summary>
		/// Overriden. Raises the <b>Resize</b> event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// Only adjust the size if the handle has been created
			//
			if (!this.IsHandleCreated)
				return;

			// At design time a size that differs from the tab control's page size is corrected,
			// but later through BeginInvoke, because setting it here would be overridden by resize
			// messages still pending.
			if (!this.Size.IsEmpty &&
				this.tabControl != null && this.tabControl.Initialized && this.tabControl.IsDesignMode &&
				((Control)this.tabControl).IsHandleCreated &&
				!this.tabControl.ConvertingInboxTab)
			{
				Size size = this.tabControl.TabPageSize;

				if (!size.IsEmpty && this.Size != size)				
					// Post a delayed delegate invoke message so this is 
					// guaranteed to run after all of the resize messages
					// have been delivered.
					//
					this.BeginInvoke(new MethodInvoker(this.SynchronizeSize));
            }
		}

        internal void OnPropertiesChanged()
        {
            // Notify the component change service so the changes to the tab page control
            // get persisted.
            //
            if ( this.DesignMode )
            {
                try
                {
                    // Reporting changing and then changed marks the page as modified so the
                    // designer persists it; errors from the service are ignored.
                    IComponentChangeService srv = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

                    if ( null != srv )
                    {
                        srv.OnComponentChanging( this, null );
                        srv.OnComponentChanged( this, null, null, null );
                    }
                }
                catch ( Exception )
                {
                }
            }
        }

		#endregion //OnResize

		#region TabIndex


		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new int TabIndex
		{
			get { return base.TabIndex; }
			set { base.TabIndex = value; }
		}

		#endregion //TabIndex

		#region TabStop


		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new bool TabStop
		{
			get { return ((Panel)this).TabStop; }
			set { ((Panel)this).TabStop = value; }
		}

		#endregion //TabStop

		#region Text

		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		#endregion //Text
		#region Visible

		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new bool Visible
		{
			get { return base.Visible; }
			set 
			{ 
				// If the page is being hidden, disable it first and then re-enable it after 
				// setting the visibility to false so the editors are inited with disabled state 
				// even though the page is not visible.
				// We need to do this only in the delayed tab creation mode so we don't slow down the 
				// common case.
				// 
				bool restoreEnabled = false;
				try
				{
					// This applies only after delayed initialization, and only when a visible,
					// enabled page is being hidden; the finally block re-enables it even if hiding
					// throws.
					if ( this.TabControl.DelayedInitializePerformed 
						&& this.Enabled && this.Visible && ! value )
					{
						base.Enabled = false;
						restoreEnabled = true;
					}

					base.Visible = value; 
				}
				finally
				{
					if ( restoreEnabled )
						base.Enabled = true;
				}
			}
		}

		#endregion //Visible

		#region AutoSize

		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool AutoSize
		{
			get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}

		/// <summary>
		/// This member is not relevant for this control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Localizable( false )]
		public override AutoSizeMode AutoSizeMode
		{
			// Always GrowOnly; assignments are ignored.
			get { return AutoSizeMode.GrowOnly; }
			set {}
		}


		#endregion //AutoSize

		#region MaximumSize

		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(typeof(Size), "0, 0")]
		[Browsable(false)]
		public override Size MaximumSize
		{
			get { return base.MaximumSize; }
			set { base.MaximumSize = value; }
		}

		#endregion //MaximumSize

		#region MinimumSize


		/// <summary>
		/// Not Exposed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override Size MinimumSize
		{
			get { return base.MinimumSize; }
			set { base.MinimumSize = value; }
		}

		#endregion //MinimumSize

		#endregion IGPanel overriden properties

		#region Tab

		/// <summary>
		/// Returns the <see cref="UltraTab"/> that the <see cref="UltraTabPageControl"/> belongs to.
		/// </summary>
		[LocalizedDescription("LD_UltraTabPageControl_P_Tab")]

		[LocalizedCategory("LC_Misc")]

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTab Tab
		{
			get{ return this.tab; }
		}

		#endregion Tab

		#region TabControl

		/// <summary>
		/// Provides access to the control's parent TabControl.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraTabControlBase TabControl
		{
			get{ return this.tabControl; }
		}

		#endregion // TabControl

		#region HasReparentedSharedControls

		internal bool HasReparentedSharedControls
		{
			get{ return this.hasReparentedSharedControls; }
			set{ this.hasReparentedSharedControls = value; }
		}

		#endregion Internal

        #region InitializeTab

        /// <summary>
        /// The tab control is taken from the tab, so the tab must already belong to one.
        /// </summary>
        internal void InitializeTab(UltraTab tab)
        {
            this.tab = tab;
            this.tabControl = tab.TabControl;
        }

        #endregion //InitializeTab	

        #region InitializeTabControl

        internal void InitializeTabControl(UltraTabControlBase tabControl)
        {
            this.tabControl = tabControl;        
        }

        #endregion //InitializeTabControl	

		#region SetRegion

		internal void SetRegion(System.Drawing.Region region)
		{
			// We need to surround the following line of code in try-catch block because setting
			// the Region may cause a SecurityException to be thrown.
			//
            try
            {
                // A SecurityException from setting the region is swallowed, leaving the previous
                // region in place.
                this.Region = region;
            }
            catch ( System.Security.SecurityException  )
            {
            }
			
		}

		#endregion //SetRegion

		#region SynchronizeSize

		private void SynchronizeSize()
		{
			Size size = this.tabControl.TabPageSize;
			if (!size.IsEmpty && this.Size != size)
			{
				// AutoSize is switched off first so the assigned size is not recomputed away; an
				// empty page size is ignored.
				this.AutoSize = false;

				this.Size = size;
			}
		}

		#endregion //SynchronizeSize

		#region IDockableControl Implementation
		bool IDockableControl.AllowDocking 
		{ 
			get { return false; } 
		}

        #endregion //IDockableControl Implementation

        #region IEmbeddedControl Members

        UIElement IEmbeddedControl.OwningElement
        {
            get
            {
                // Returns null while the tab control is missing, disposing or has no UI element,
                // and otherwise returns the tab page area element after refreshing the children.
                if (null == this.TabControl ||
                    this.TabControl.IsDisposed ||
                    this.TabControl.Disposing ||
                    null == this.TabControl.UIElement)
                {
                    return null;
                }

                this.TabControl.UIElement.VerifyChildElements(true);
                return this.TabControl.UIElement.GetDescendant(typeof(TabPageAreaUIElement)) as TabPageAreaUIElement;
            }       
        }

        #endregion
        #region UI Automation

        #region UltraTabPageControlUIAutomationStub class

        /// <summary>
        /// Defines a UI Automation description for the <see cref="UltraTabPageControl"/>.
        /// </summary>
        public class UltraTabPageControlUIAutomationStub : FragmentRootUIAProviderStub
        {
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="UltraTabPageControlUIAutomationStub"/> 
            /// class .
            /// </summary>
            /// <param name="ultraTabPageControl">
            /// The <see cref="UltraTabPageControl"/> for which to generate automation information.
            /// </param>
            public UltraTabPageControlUIAutomationStub(UltraTabPageControl ultraTabPageControl)
                : base(ultraTabPageControl)
            { }

            #endregion Constructors

            #region Properties

            private UltraTabPageControl TabPageControl
            {
                get { return Context as UltraTabPageControl; }
            }

            #endregion Properties

            #region Base Class Overrides

            #region ElementProviderFromPoint

            /// <summary>
            /// See base class.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
            {
                // Hit testing and parent navigation return null, so this provider exposes no
                // children or parent through them.
                return null;
            }

            #endregion ElementProviderFromPoint

            #region GetControlType

            /// <summary>
            /// See base class.
            /// </summary>
            public override ControlType GetControlType()
            {
                return ControlType.Pane;
            }

            #endregion GetControlType

            #region GetFragmentRoot

            /// <summary>
            /// See base class.
            /// </summary>
            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                return this.Provider as IRawElementProviderFragmentRoot;
            }

            #endregion GetFragmentRoot

            #region GetIsEnabled

            /// <summary>
            /// See base class.
            /// </summary>
            protected override bool GetIsEnabled()
            {
                return this.TabPageControl.Enabled;
            }

            #endregion GetIsEnabled

            #region GetIsKeyboardFocusable

            /// <summary>
            /// See base class.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            #endregion GetIsKeyboardFocusable

            #region GetMarshallingControl

            /// <summary>
            /// See base class.
            /// </summary>
            protected override Control GetMarshallingControl()
            {
                return this.TabPageControl;
            }

            #endregion GetMarshallingControl

            #region GetParent

            /// <summary>
            /// See base class.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                return null;
            }

            #endregion GetParent

            #endregion Base Class Overrides

        }

        #endregion // UltraTabPageControlUIAutomationStub class

        #region IProvideUIAutomation Members

        /// <summary>
        /// Returns the UI Automation provider for this control.
        /// </summary>
        public System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // The stub is created lazily on first request and reused after that.
                if (this.ultraTabPageControlUIAutomationStub == null)
                {
                    this.ultraTabPageControlUIAutomationStub = new UltraTabPageControlUIAutomationStub(this);
                }
                return this.ultraTabPageControlUIAutomationStub.Provider;
            }
        }

        #endregion

        #region UltraTabPageControlUIAutomationStub

        private object nativeWindow;
        private UltraTabPageControlUIAutomationStub ultraTabPageControlUIAutomationStub;

        /// <summary>
        /// Creates the subclasser.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The subclasser is created once per control, not again when a handle is recreated.
            if (!this.RecreatingHandle)
            {
                this.CreateSubclasser();
            }

            base.OnHandleCreated(e);
        }

        private void CreateSubclasser()
        {
            try
            {
                // Unmanaged code permission is asserted only when asserting is allowed; if it is
                // denied, the page simply runs without the subclasser.
                SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                if ( Utilities.CanAssert )
                    sp.Assert();

                this.CreateSubclasserUnsafe();
            }
            catch (SecurityException)
            {
                // User hosting the user control does not provide the security permissions.
                return;
            }
        }

        private void CreateSubclasserUnsafe()
        {
            this.nativeWindow = new UiaProviderControlNativeWindow(this);
        }

        #endregion // UltraTabPageControlUIAutomationStub
        #endregion

        #region UltraTabPageControlCollection Class

        /// <summary>
        /// Control collection of the tab page control that rejects tab pages.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible( false )]
        private class UltraTabPageControlCollection : ControlCollection
        {
            private UltraTabPageControl owner;
		
            internal UltraTabPageControlCollection( UltraTabPageControl owner ) : base( owner )
            {
                this.owner = owner;
            }

            /// <summary>
            /// Overriden. Adds the specified control to the collection.
            /// </summary>
            /// <param name="value"></param>
            public override void Add(Control value)
            {
                // A TabPage should not be parented to the TabPageControl.
                //
            	if ( value is TabPage || value is UltraTabPageControl )
	                throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_13") );
                base.Add( value );

                if ( null != this.owner.TabControl )
				{
					// Reset the multiline text boxes so they don't lose their state when reparented.
					//
					if ( this.owner.tabControl.IsDesignMode )
						this.DoTextBoxReparentWorkaround( value );

					// Controls added to the shared controls page are also registered in the tab
					// control's shared controls list.
					if ( this.owner.TabControl.SharedControlsPage == this.owner )
						this.owner.TabControl.SharedControls.Add( value );
				}
            }

            /// <summary>
            /// Overriden. Removes the specified control from the collection.
            /// </summary>
            /// <param name="value">Control to remove</param>
            public override void Remove( Control value)
            {
                base.Remove( value );

				// Reset the multiline text boxes so they don't lose their state when reparented.
				//
				if ( null != this.owner.TabControl )
				{
					if ( this.owner.tabControl.IsDesignMode )
						this.DoTextBoxReparentWorkaround( value );
				}
			}

			#region DoTextBoxReparentWorkaround

			private void DoTextBoxReparentWorkaround( Control control )
			{
				TextBox tb = control as TextBox;

				// When adding/removing a control from the tab page control, we need to recreate the multiline text box
				// texboxes since they loose the lines spacing in them
				//
				if ( null != tb )
				{
					// Switching ScrollBars to a different value and back makes the text box
					// recreate its handle, so that change must come first; the original setting is
					// restored afterwards.
					ScrollBars sbars = tb.ScrollBars;

					if ( ScrollBars.None == sbars )
						tb.ScrollBars = ScrollBars.Both;
					else
						tb.ScrollBars = ScrollBars.None;

					tb.ScrollBars = sbars;
				}
			}

			#endregion // DoTextBoxReparentWorkaround
		}

        #endregion UltraTabPageControlCollection Class
	}
}
