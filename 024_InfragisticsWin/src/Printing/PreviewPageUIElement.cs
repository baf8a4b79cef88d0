using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Specifies the preview page UIElement class.
    /// </summary>
    public class PreviewPageUIElement : UIElement
    {
        /// <summary>
        /// The page this element shows; it is also the element's primary context, so both are set
        /// together in Initialize.
        /// </summary>
        private UltraPreviewPageInfo page;
		private PreviewPageViewBoxUIElement viewBoxElement;

        /// <summary>
        /// Constructor for PreviewPageUIElement.
        /// </summary>
        public PreviewPageUIElement(PreviewPageFrameUIElement parent, UltraPreviewPageInfo page)
            : base(parent)
        {
            // Initialize is internal, so the element can be pointed at another page and reused.
            this.Initialize(page);
        }
        /// <summary>
        /// Associates the element with the specified page.
        /// </summary>
        /// <param name="page"></param>
        internal void Initialize(UltraPreviewPageInfo page)
        {
            this.page = page;
            this.PrimaryContext = page;
        }
        /// <summary>
        /// Get the UltraPreviewPageInfo of the printing preview control
        /// </summary>
        public UltraPreviewPageInfo Page
        {
            get
            {
                return this.page;
            }
        }

		private UltraPrintPreviewControlBase PreviewControl
		{
			get
			{
				return this.Control as UltraPrintPreviewControlBase;
			}
		}

		/// <summary>
		/// Returns the region on the page to which the page can draw. This is basically the margin bounds. 
		/// </summary>
		private Rectangle MarginBounds
		{
			get
			{
                UltraPrintPreviewControlBase previewControl = this.PreviewControl;

                UltraPreviewPageInfo page = this.Page;

                if ( page == null || previewControl == null )
                    return Rectangle.Empty;

                RectangleF marginBoundsInHundredthsOfInch = page.MarginBounds;

                Rectangle borders = RectInsideBorders;

                // Convert the margin bound to the display area.
                marginBoundsInHundredthsOfInch = previewControl.Metrics.ConvertToDisplaySize(marginBoundsInHundredthsOfInch, (float)(previewControl.Metrics.VisibleZoom));

                Rectangle marginBounds = new Rectangle((int)Utilities.Round(marginBoundsInHundredthsOfInch.Left, false), (int)Utilities.Round(marginBoundsInHundredthsOfInch.Top, false), (int)Utilities.Round(marginBoundsInHundredthsOfInch.Width, false), (int)Utilities.Round(marginBoundsInHundredthsOfInch.Height, false));

                marginBounds.Offset(borders.Location);

                return marginBounds;
			}
		}

		internal PreviewPageViewBoxUIElement ViewBoxElement
		{
			get
			{
				// The view box element is created once, reused across layouts, and added again on
				// each PositionChildElements call.
				if ( null == this.viewBoxElement )
					this.viewBoxElement = new PreviewPageViewBoxUIElement( this );

				return this.viewBoxElement;
			}
		}

		/// <summary>
		/// This method and its calls are compiled in only when PRINT_MARGIN_OUTLINE is defined.
		/// </summary>
		[Conditional("PRINT_MARGIN_OUTLINE")]
		private void DrawMarginOutline( System.Drawing.Graphics g )
		{
			Rectangle rect = this.MarginBounds;

			System.Windows.Forms.ControlPaint.DrawFocusRectangle( g, rect, Color.Blue, Color.Red );



		}


		/// <summary>
		/// Returns or sets the border style for the element.
		/// </summary>
		/// <remarks>
		/// <para class="body">The default implementation of this property returns the resolved page border style defined by the control.</para>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                // Setting the border style always throws; the control alone decides the page
                // border.
                return this.PreviewControl.PageBorderStyleResolved;
			}
			set
			{
				throw new NotSupportedException();
			}
		}


        /// <summary>
        /// Initialize the appearance structure with the default values. 
        /// </summary>
        /// <param name="appearance">AppearanceData structure.</param>
        /// <param name="requestedProps">An enumerated list that dictates to the objects InitAppearance method which properties are being requested of it.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			this.PreviewControl.ResolvePageAppearance( this.Page, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Draws the image background and then the page image.
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // The base background is painted first, and the page image is then drawn over it as a
            // background image.
            base.DrawImageBackground(ref drawParams);

            // Draw background image
            AppearanceData appData = new AppearanceData();
            appData.ImageBackground = this.Page.Image;
            DrawUtility.DrawImageBackground(drawParams.Graphics, ref appData, drawParams.AlphaBlendMode,
                drawParams.InvalidRect, this, null);
        }

        /// <summary>
        /// Creates and positions the child elements associated with thr Page Element: a View element. 
        /// </summary>
        protected override void PositionChildElements()
        {
            ((ArrayList)this.ChildElements).Clear();

            Rectangle borders = RectInsideBorders;

            if (borders.Width <= 0 || borders.Height <= 0)
                return;

            UltraPrintPreviewControlBase previewControl = this.PreviewControl;

            if (  null == previewControl
                || 0 == previewControl.PageCount )
            {
                return;
            }

            Rectangle viewBoxRect = previewControl.Metrics.GetViewBoxRect( this.Page, this );

            // We need to return the box since other odd things can happen
            // otherwise. In some ocasions the current view would be cut off
            // during a re-position.
            //
            if ( viewBoxRect.Width <= 0 || viewBoxRect.Height <= 0 )
            {
                if ( ((IUltraControlElement)previewControl).MainUIElement.ElementWithMouseCapture == this.ViewBoxElement )
                    viewBoxRect = Rectangle.Empty;
                else
                    return;
            }


            if ( !viewBoxRect.IsEmpty )
            {
                // Increase the size of the view box so that it covers the current
                // page border. This allows us to not have clip this border since
                // this would cause somw drawing problems with the border style.
                //
                viewBoxRect.Inflate( 2, 2 );
            }

            this.ViewBoxElement.Rect = viewBoxRect;
            this.ChildElements.Add( this.ViewBoxElement );
        }

		/// <summary>
		/// Returns true if the children need to be clipped.
		/// </summary>
		/// <value>Returns whether children should be clipped or not</value>
		protected override bool ClipChildren 
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// Returns the clip rect when clipping is enabled.
        /// </summary>
        protected override Rectangle ClipRectChildren
        {
            get
            {
                return this.Rect;
            }
		}

		/// <summary>
        /// Called when the user depresses the mouse button.
        /// </summary>
		/// <param name="e">Event parameters</param>
		/// <param name="adjustableArea">If true, the mouse was depressed inside an area which can be adjusted.</param>
		/// <param name="captureMouseForElement">UI element to capture mouse for (to receive mouse events) or null.</param>
		/// <returns>True if some action was performed. False if the event should be passed onto the base class.</returns>
		/// 
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
			UltraPrintPreviewControlBase previewControl = this.PreviewControl;

			if ( null == previewControl )
				return false;

            // A left click goes to the metrics first; any other button, or a click the metrics do
            // not handle, goes to the base class.
            if (System.Windows.Forms.MouseButtons.Left == e.Button
            && previewControl.Metrics.ProcessPageMouseDown(this, e, ref captureMouseForElement)
            )
                return true;

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
        }


        /// <summary>
        /// Called when the user releases the mouse button.
        /// </summary>
		/// <param name="e">Event parameters</param>
		protected internal override bool OnMouseUp(MouseEventArgs e)
        {
			UltraPrintPreviewControlBase previewControl = this.PreviewControl;

			if ( null == previewControl )
				return false;

			return base.OnMouseUp (e);
        }


        
		/// <summary>
		/// Gets a value indicating whether the concrete subclass acts as an accessible object
		/// replacement.
		/// </summary> 
		/// <remarks>
		/// <note> For example, the UltraGrid makes wrapper objects around each of its header elements. For example, a
		/// UltraGridColumn might create a wrapper UIElement with the column itself as the primary context. In a situation
		/// like this, the accessible element should expose data derived from the context element rather than from the
		/// element overriding this function. </note>
		/// </remarks>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
        /// <summary>
        /// Returns the accessibility instance.
        /// </summary>
        /// <remarks>
        /// Returns the accessible object of the page from the control's metrics.
        /// </remarks>
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
        {
			get
			{
				// The accessible index is zero-based, while PageNumber is treated as one-based.
				return this.PreviewControl.Metrics.GetPageAccessibleObject( this.Page.PageNumber - 1 );
			}
		}


		/// <summary>
        /// Returns an object containg contextual data for the element.
		/// </summary>
		/// <param name="type">Type of the context sought.</param>
		/// <param name="checkParentElementContexts">Indicates whether to check the parent's contexts.</param>
		/// <returns>Primary context of the element of null if there is no primary context.</returns>
		/// <remarks>
		/// <p class="body">This method is usually invoked internally to retrieve element data. It may also be used in code to get data of interest without needing to know the element data structure or how to navigate through its heirarchy.</p>
		/// <p class="note"><b>Note:</b> The <i>type</i> parameter can only specify certain intrinsic data types (see description of the <see cref="UIElement.GetContext"/> method for a list of the accepted intrinsic types).</p>
		/// </remarks>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// We could use this context to identify the page.
			// 
			if ( type == typeof( int ) )
				return this.Page.PageNumber;

			return base.GetContext(type, checkParentElementContexts);
		}

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> used to resolve appearances for the element.
        /// </summary>		
        /// <remarks>
        /// <p class="body">The following <see cref="AppStyling.ControlStyle"/> flags are supported for applying style settings to this element:</p>
        /// <ul>
        /// <li><see cref="AppStyling.ControlStyle.Default"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Office2003"/></li>
        /// <li><see cref="AppStyling.ControlStyle.OfficeXP"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Web"/></li>
        /// <li><see cref="AppStyling.ControlStyle.WindowsVista"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows7"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows8"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows10"/></li>
        /// </ul>
        /// </remarks>
        public override UIRole UIRole
        {
            get
            {
                //Role - PrintPreview APP-STYLING
                return StyleUtils.GetRole(this.PreviewControl, StyleUtils.Role.PrintPreviewPage);
            }
        }
    }
}
