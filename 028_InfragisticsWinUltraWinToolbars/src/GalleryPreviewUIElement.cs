using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Custom UIElement subclass used within the PopupGalleryTool's dropdown. Contains
    /// and draws an element for the item area and also the dropdown button.
    /// </summary>
	public class GalleryPreviewUIElement : UIElement, IPopupElement
	{

		#region Constants

		/// <summary>
		/// Fallback width of the drop-down button strip, used by PositionChildElements only when
		/// there is no gallery tool to supply ButtonAreaWidth.
		/// </summary>
		internal const int BUTTONAREAWIDTH = 16;

		#endregion //Constants

		#region Member Variables

		private PopupGalleryTool gallery;
		/// <summary>
		/// Stored and read only through LastMousePosition; nothing in this class sets it.
		/// </summary>
		private System.Drawing.Point lastMousePosition = System.Drawing.Point.Empty;

        /// <summary>
        /// True only while Update forces a synchronous repaint, so mouse handling can skip events
        /// raised during that paint.
        /// </summary>
        private bool ignoreMouseEvents;
        #endregion //Member Variables

        #region Constructor

        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent element</param>
		/// <param name="gallery">The gallery tool.</param>
		public GalleryPreviewUIElement(UIElement parent, PopupGalleryTool gallery) : base( parent )
		{
			this.InitializeElement( gallery );
		}
        #endregion //Constructor

        #region BorderStyle

        /// <summary>
        /// Overridden. Returns border style based on the toolbars manager style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Office2013 is absent here and falls to Solid, even though the other overrides
                // treat it like the rounded styles.
                switch ( this.ToolbarsManager.StyleResolved )
                {
                    // These styles draw their own rounded border in DrawBorders, so the reported
                    // style matches what is painted.
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2010:
                        return UIElementBorderStyle.Rounded1;

                    case ToolbarStyle.WindowsVista:
                    default:
                        		return UIElementBorderStyle.Solid;
                }
            }
            set
            {
                // Setting a value has no visible effect, because the getter always derives the
                // style from the resolved toolbar style.
                base.BorderStyle = value;
            }
        }

        #endregion // BorderStyle

        #region ClipSelf

        /// <summary>
        /// Overridden. Returns true if the element's region needs to be clipped. 
        /// The region being clipped consists of Rect with all the parents' clipping 
        /// rectangles factored in.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // The rounded styles clip to the shaped Region so painting never spills past the
                // rounded corners.
                switch ( this.ToolbarsManager.StyleResolved )
                {
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
                        return true;
                    case ToolbarStyle.WindowsVista:
                    default:
                        return base.ClipSelf;
                }
            }
        }

        #endregion // ClipSelf

        #region ContinueDescendantSearch

        /// <summary>
        /// Overridden. Overrides the default search behavior to allow subclasses to continue searching
        /// descendants <see cref="UIElement.ChildElements"/> in specific cases.  Setting
        /// this to false will cause the search to not search the descendants of the given
        /// element.
        /// </summary>
        /// <param name="type"><see cref="UIElement.GetContext(Type, Boolean?)"/></param>
        /// <param name="contexts"><see cref="UIElement.GetContext(Type, Boolean?)"/></param>
        /// <returns>Returns true by default.</returns>
        protected override bool ContinueDescendantSearch( Type type, object[] contexts )
        {
            // Only the first tool or gallery item in contexts decides the result; any entries
            // after it are never examined.
            if ( null != contexts )
            {
                for ( int c = 0; c < contexts.Length; c++ )
                {
                    if ( contexts[c] is ToolBase )
                    {
                        ToolBase contextTool = (ToolBase)contexts[c];
                        // A search for a different tool stops here, so another tool's elements are
                        // never matched inside this preview.
                        return contextTool == this.GalleryTool;
                    }
                    else if ( contexts[c] is GalleryToolItem )
                    {
                        GalleryToolItem item = (GalleryToolItem)contexts[c];
                        // Gallery items are matched on the logical tool, so an item from another
                        // instance of the same tool still searches inside this preview.
                        return null != this.GalleryTool && this.GalleryTool.IsSameLogicalTool( item.GalleryTool );
                    }
                }
            }
            // With null contexts, or none that are tools or gallery items, the search continues as
            // usual.
            return true;
        }

        #endregion // ContinueDescendantSearch

        #region DrawBorders

        /// <summary>
        /// Overrides the DrawBorders.
        /// </summary>
        /// <param name="drawParams">Parameters passed to the DrawBorders method.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            ToolbarStyle style = this.ToolbarsManager.StyleResolved;

            switch ( style )
            {
                case ToolbarStyle.Office2007:
                case ToolbarStyle.ScenicRibbon:
                case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
                    {
                        AppearanceData appearance = new AppearanceData();
                        AppearancePropFlags flags = AppearancePropFlags.BorderColor;
                        // Only BorderColor is requested, so the pen color comes from the per-style
                        // tables in InitAppearance.
                        this.InitAppearance( ref appearance, ref flags );

                        // ScenicRibbon rounds only the top-right corner, while the other rounded
                        // styles also round the bottom-right; the Region override must use the
                        // same corners so the clip matches the border.
                        using ( Pen pen = new Pen( appearance.BorderColor ) )
                            DrawUtility.DrawRounded1Border( drawParams.Graphics, System.Windows.Forms.Border3DSide.All, pen, this.Rect,
                                drawParams.InvalidRect, style == ToolbarStyle.ScenicRibbon ? Infragistics.Win.Corners.TopRight : ( Infragistics.Win.Corners.TopRight | Infragistics.Win.Corners.BottomRight ), true );
                        break;
                    }
                default:
                    base.DrawBorders(ref drawParams);
                    break;
            }
        }
        #endregion //DrawBorders

        #region InitAppearance

        /// <summary>
		/// Overrides the default functionality.
		/// </summary>
		/// <param name="appearance">The AppearanceData whose properties are requested.</param>
		/// <param name="requestedProps">A ref param to indicate what Appearance properties to initialize. When called requestedProps
		/// will contain the props to resolve, when the call is complete requestedProps should be set to the
		/// props that were NOT resolved</param>        
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            switch (ToolbarsManager.StyleResolved)
            {
                case ToolbarStyle.ScenicRibbon:
                    // Each resolved flag is cleared with XOR only after its bit was found set, so
                    // the XOR always clears and never sets a bit; this tells the caller which
                    // properties remain unresolved.
                    if (0 != (requestedProps & AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreview;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }
                    if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps ^= AppearancePropFlags.BackGradientStyle;
                    }

                    if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.GalleryPreviewBorderColor;
                        requestedProps ^= AppearancePropFlags.BorderColor;
                    }
                    break;
                case ToolbarStyle.Office2010:
                    if (0 != (requestedProps & AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.GalleryPreview;
                        requestedProps ^= AppearancePropFlags.BackColor;
                    }
                    if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps ^= AppearancePropFlags.BackGradientStyle;
                    }

                    if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = Office2010ColorTable.Colors.GalleryPreviewBorderColor;
                        requestedProps ^= AppearancePropFlags.BorderColor;
                    }
                    break;

				case ToolbarStyle.Office2013:
					if (0 != (requestedProps & AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2013ColorTable.Colors.GalleryPreview;
						requestedProps ^= AppearancePropFlags.BackColor;
					}
					if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if (0 != (requestedProps & AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Office2013ColorTable.Colors.GalleryPreviewBorderColor;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					break;

				// Office2007 resolves only the border color, so back color and gradient fall
				// through to the normal resolution chain.
				case ToolbarStyle.Office2007:
                    if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryPreviewBorderColor;
                        requestedProps ^= AppearancePropFlags.BorderColor;
                    }
                    break;

                case ToolbarStyle.Office2003:
                case ToolbarStyle.VisualStudio2005:
				case ToolbarStyle.WindowsVista:
                    if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = this.ToolbarsManager.MSColors.ToolBorder;
                        requestedProps ^= AppearancePropFlags.BorderColor;
                    }
                    break;

                case ToolbarStyle.Office2000:
                case ToolbarStyle.OfficeXP:
                    if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = SystemColors.ControlDark;
                        requestedProps ^= AppearancePropFlags.BorderColor;
                    }
                    // Any other style resolves nothing here and leaves requestedProps unchanged.
                    break;
            }
        }

        #endregion // InitAppearance

        #region OnDispose

        /// <summary>
        /// Handles any necessary processing when the element is disposed.
        /// </summary>
        /// <remarks>
        /// Please dispose all references to events and other objects in this method.
        /// </remarks>
        protected override void OnDispose()
        {
            base.OnDispose();

            // Unhooks the handler attached in InitializeElement so the preview info no longer
            // holds a reference to this disposed element.
            this.gallery.PreviewInfo.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(PreviewInfo_SubObjectPropChanged);
        }
		#endregion //OnDispose

		#region OnAfterDraw
		
		/// <summary>
		/// Called after the element is drawn.
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> object having various draw related parameters. Values 
		/// from this structure may be accessed to determine the exact state of the element being drawn.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			UltraToolbarsManager tbm = this.ToolbarsManager;

			// Marks the preview with a 2-pixel frame while it is the object selected in the
			// customize dialog.
			if (  null != tbm && tbm.Customizing && null != tbm.CustomizeDialog && this.GalleryTool == tbm.CustomizeDialog.SelectedObject )
			{
                using ( Pen pen = Infragistics.Win.Utilities.CreatePen( SystemColors.ControlText, 2 ) )
				{
					// Shrink the rectangle by 1 pixel and then draw the rectangle.
					//
					drawParams.Graphics.DrawRectangle( pen, Rectangle.Inflate( this.Rect, -1, -1 ) );
				}
			}

			base.OnAfterDraw( ref drawParams );
		}
		#endregion //OnAfterDraw
	
		#region OnMouseDown  

        /// <summary>
		/// Prepares this element for a MouseDown operation. The element may 
		/// grab mouse capture by setting the captureMouseForElement parameter.
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/></param>
		/// <param name="adjustableArea">Indicates whether the mouse down was done in the adjustable area.</param>
		/// <param name="captureMouseForElement">To capture mouse for an element, set the captureMouseForElement parameter to the element for which to
		/// capture the mouse. In that case, elements property will be sent a mouse message like mouse move, mouse up etc... </param>
		/// <returns>True to cancel all further processing of the mouse message.</returns> 
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// The MouseDown message is being sent on the 1st click, because the MouseClick might not be sent,
			// always set this to true to ensure that the MouseClick will not be processed.                    
			((UltraToolbarsDockArea)this.Control).IgnoreNextMouseClick = true;
			// Both dock-area flag is set before the base call so the click that follows this press
			// is always skipped.
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
			#endregion //OnMouseDown
        
			#region OnMouseEnter

		/// <summary>
        /// Called when the mouse enters Rect.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			UltraToolbarsManager tbManager = this.ToolbarsManager;

			if ( null != tbManager )
			{
				// With no enclosing ribbon group, the tool is never made active here; only the
				// repaint happens.
				Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup =
					this.GetContext( typeof( Infragistics.Win.UltraWinToolbars.RibbonGroup ) )
					as Infragistics.Win.UltraWinToolbars.RibbonGroup;

				// Only set the gallery tool as the active tool if the containing ribbon group
				// isn't hot tracking over something. 
				// 
				if ( null != ribbonGroup && tbManager.Ribbon.CanHotTrack( ribbonGroup ) )
					tbManager.InternalSetActiveTool( this.GalleryTool, true, false );
			}

			this.Invalidate(); 
			base.OnMouseEnter(); 
		}
	    #endregion //OnMouseEnter	

	    #region OnMouseLeave

		/// <summary>
        /// Called when the mouse leaves the Rect.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// Leaving clears forced-active drawing, but an open drop-down keeps the tool active so
			// it stays highlighted while open.
			this.GalleryTool.ForceDrawAsActive = false;

			if ( this.GalleryTool.IsActiveTool && ! this.GalleryTool.IsOpen )
				this.GalleryTool.IsActiveTool = false;

			this.Invalidate( );
			base.OnMouseLeave();
		}
        #endregion //OnMouseLeave

		#region RectInsideBorders
	
		/// <summary>
        /// Rectangle within the borders of the element.
		/// </summary>
		/// <remarks>
        /// <para class="body">This can be used to position child elements (which are inside borders) relative to this element.</para>
        /// <para class="body">This takes into account padding values (such as <see cref="PaddingElement.BorderWidthLeft"/>) if
        /// the element derives from <b>PaddingElement</b>.</para>
		/// </remarks>
		public override System.Drawing.Rectangle RectInsideBorders
		{
			get
			{
				switch ( this.ToolbarsManager.StyleResolved )
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
					case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
						// One pixel is taken off the left, top and bottom but two off the right;
						// for example, Rect (0,0,100,20) gives (1,1,97,18).
						return new Rectangle( this.Rect.X + 1, this.Rect.Y + 1, this.Rect.Width - 3, this.Rect.Height - 2 );
					case ToolbarStyle.WindowsVista:
					default:
						return base.RectInsideBorders;
				}
			}
		}

        #endregion //RectInsideBorders
        
        #region Region
		/// <summary>
		/// Gets the region of the element. The default implementation returns a rectagle region based on the Rect property.
		/// </summary>
		public override Region Region
		{
			get
			{
				switch ( this.ToolbarsManager.StyleResolved )
				{
                    case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2010:
						return DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1, Infragistics.Win.Corners.TopRight );
					case ToolbarStyle.Office2013:
						// Same corners as ScenicRibbon and Office2010, matching the top-right
						// rounding those styles use.
						return DrawUtility.CreateBorderRegion(this.Rect, UIElementBorderStyle.Rounded1, Infragistics.Win.Corners.TopRight);

					case ToolbarStyle.Office2007:
						// Must match the corner set used for Office2007 in DrawBorders.
						return DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1, Infragistics.Win.Corners.TopRight | Infragistics.Win.Corners.BottomRight );
					default:
						return base.Region; 
				}
			}
		}

		#endregion //Region

        #region PositionChildElements

        /// <summary>
        /// Overridden. Positions child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Existing children are kept aside and the collection is reset so elements can be
            // reused rather than recreated on every layout.
            UIElementsCollection existingElements = this.ChildElements;
            this.childElementsCollection = null;

            GalleryPreviewButtonAreaUIElement buttonAreaEl = (GalleryPreviewButtonAreaUIElement)UIElement.ExtractExistingElement( existingElements, typeof( GalleryPreviewButtonAreaUIElement ), true );
            if ( null == buttonAreaEl )
                buttonAreaEl = new GalleryPreviewButtonAreaUIElement( this );

            // Set the element's rect to the new size. 
            Rectangle listElementRect = this.Rect;
            PopupGalleryTool gt = this.GalleryTool;
            // The button strip sits at the right edge over the full height; for example, a Rect of
            // width 100 and buttonWidth 16 gives an X of 84.
            int buttonWidth = null != gt ? gt.ButtonAreaWidth : BUTTONAREAWIDTH;

            Rectangle buttonAreaRect = new Rectangle( listElementRect.Right - buttonWidth, listElementRect.Top,
                buttonWidth, listElementRect.Height );
            buttonAreaEl.Rect = buttonAreaRect;

            // Add this elemen to the children elements collection. This element must be added even
            // if it's not visible since its visibility may change later and we don't want to have 
            // to recreate it at that point.
            //
            this.ChildElements.Add( buttonAreaEl );

            GalleryPreviewItemAreaUIElement itemsAreaEl = (GalleryPreviewItemAreaUIElement)UIElement.ExtractExistingElement( existingElements, typeof( GalleryPreviewItemAreaUIElement ), true );
            if ( null == itemsAreaEl )
                itemsAreaEl = new GalleryPreviewItemAreaUIElement( this, this.GalleryTool );

            Rectangle insideBorders = this.RectInsideBorders;
            // The item area runs from the inner left edge up to the button strip, using the inner
            // top and height.
            Rectangle rect = new Rectangle( insideBorders.X, insideBorders.Y, buttonAreaRect.Left - insideBorders.Left, insideBorders.Height );
            itemsAreaEl.Rect = rect;

            this.ChildElements.Add( itemsAreaEl );
        }

        #endregion // PositionChildElements

		#region InitializeElement

		/// <summary>
		/// Initializes the properties of the element. Useful when moving the element around.
		/// </summary>
		/// <param name="gallery">The gallery property.</param>
		internal void InitializeElement( PopupGalleryTool gallery )
		{
			// de-hook from the previous gallery
			if (this.gallery != null)
			{
				// Unhook from the old gallery first; otherwise re-initializing would leave this
				// element subscribed to two preview infos.
				this.gallery.PreviewInfo.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(PreviewInfo_SubObjectPropChanged);
			}

			// PrimaryContext is what GalleryTool and ToolbarsManager read, so it must be set
			// before any other member is used.
			this.PrimaryContext = gallery;
			this.gallery        = gallery;

			// Hook into the preview info's prop changed event so we
			// can be notified when it changes
			//
			this.gallery.PreviewInfo.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(PreviewInfo_SubObjectPropChanged);
		}
		#endregion //InitializeElement

        #region IgnoreMouseEvents

        internal bool IgnoreMouseEvents
        {
            get { return this.ignoreMouseEvents; }
            
        }

        #endregion // IgnoreMouseEvents

        #region GetTotalBorderWidth

        /// <summary>
        /// Border thickness in pixels for the given style, 1 for the rounded styles and 2 for the
        /// rest.
        /// </summary>
        internal static int GetTotalBorderWidth( ToolbarStyle style )
        {
            switch ( style )
            {
                case ToolbarStyle.Office2007:
                case ToolbarStyle.ScenicRibbon:
                case ToolbarStyle.Office2010:
                case ToolbarStyle.Office2013:
                    return 1;
                case ToolbarStyle.WindowsVista:
                default:
                    return 2;
            }
        }

        #endregion // GetTotalBorderWidth

        #region Update

        internal void Update()
        {
            // The flag brackets only the synchronous Control.Update; if Update throws, it stays
            // true.
            this.ignoreMouseEvents = true;

            this.Control.Update();

            this.ignoreMouseEvents = false;
        }

        #endregion // Update

        #region Properties

        #region GalleryTool

        /// <summary>
		/// Get the associated gallery tool.
		/// </summary>
		internal PopupGalleryTool GalleryTool
		{
			get { return this.PrimaryContext as PopupGalleryTool; }
		}
		#endregion //GalleryTool
        
        #region LastMousePosition

        internal System.Drawing.Point LastMousePosition
        {
            get {
                    return this.lastMousePosition;
                }
            set {
                    this.lastMousePosition = value;
                }
        }
        #endregion //LastMousePosition	

        #region ToolbarsManager
        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                // Throws if the primary context is not a PopupGalleryTool, so every
                // style-dependent override above needs the gallery to be set.
                return this.GalleryTool.ToolbarsManager; 
            }
        }
		#endregion //ToolbarsManager	
        #endregion //Properties

        #region Event Handlers

        #region OnPreviewAttributeChange
        private void PreviewInfo_SubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
            // Any preview setting change invalidates the child layout so the areas are
            // re-positioned on the next pass.
            this.DirtyChildElements();
        }
        #endregion // OnPreviewAttributeChange

        #endregion // Event Handlers

        #region IPopupElement Members

        void IPopupElement.ShowDropdown( bool delay )
        {
            this.GalleryTool.DropDown( delay );
        }

        #endregion
    }
}
