using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// UltraPrintPreviewControlUIElement
    /// </summary>
    public class UltraPrintPreviewControlUIElement : ControlUIElementBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraPrintPreviewControlUIElement"/> class.
        /// </summary>
        /// <param name="control">The preview control that owns the element.</param>
		public UltraPrintPreviewControlUIElement(UltraPrintPreviewControlBase control)
			: base(control, control)
        {
        }
        #endregion
        #region Properties
        
        /// <summary>
        /// Created on first use and then reused, so the same element instance stays in
        /// ChildElements across layout passes; it reads the vertical scroll info from the preview
        /// control's metrics.
        /// </summary>
        internal Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement VerticalScrollBar
        {
            get 
            {
                if (this.vertScrollBarElement == null)
                {
                    this.vertScrollBarElement = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement(this, this.PreviewControl.Metrics.VerticalScrollInfo);                    
                }

                return this.vertScrollBarElement;
            }
        }

        /// <summary>
        /// Created on first use and then reused across layout passes; it is bound to the horizontal
        /// scroll info of the preview control's metrics.
        /// </summary>
        internal Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement HorizontalScrollBar
        {
            get 
            {
                if (this.horzScrollBarElement == null)
                {
                    this.horzScrollBarElement = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement(this, this.PreviewControl.Metrics.HorizontalScrollInfo);
                }

                return this.horzScrollBarElement;
            }
        }

        /// <summary>
        /// Returns or sets the ControlUIElement's border style
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            // The getter returns the resolved style from the control while the setter writes the
            // control's settings, so a value read back may differ from the value just set.
            get { return this.PreviewControl.BorderStyleResolved; }
			set
			{
				this.PreviewControl.Settings.BorderStyle = value;
			}
        }

        /// <summary>
        /// Null if the owning control is not an UltraPrintPreviewControlBase; the members below
        /// dereference it without a check.
        /// </summary>
        private UltraPrintPreviewControlBase PreviewControl
        {
            get { return this.Control as UltraPrintPreviewControlBase; }
        } 

        #endregion // Properties

        #region Private Properties

        private PreviewPageAreaUIElement PageAreaElement
        {
            get 
            {
                if (this.pageAreaElement == null)
                {
                    this.pageAreaElement = new PreviewPageAreaUIElement(this);
                }

                return this.pageAreaElement;
            }
        }

        private ScrollbarIntersectionUIElement ScrollbarIntersectionElement
        {
            get 
            {
                if (this.scrollBarIntersectionElement == null)
                {
                    this.scrollBarIntersectionElement = new ScrollbarIntersectionUIElement(this);
                }

                return this.scrollBarIntersectionElement;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called to position the child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The vertical bar is laid out first and takes the full height, less the horizontal
            // bar's height when both show; the horizontal bar then spans only the width left over.
            // Example: a 300 x 200 inner rect with 17-pixel bars gives a vertical bar of 17 x 183
            // at x 283 and a horizontal bar of 283 x 17 at y 183.
            Rectangle rect = this.RectInsideBorders;
			UltraPrintPreviewControlBase control = this.PreviewControl;

            // The children are rebuilt on every pass, so a scroll bar that is hidden now drops out
            // of the element tree.
            this.ChildElements.Clear();

            bool showVertScrollBar  = control.IsVerticalScrollBarVisible;
            bool showHorzScrollBar  = control.IsHorizontalScrollBarVisible;
            bool showBoth           = showVertScrollBar && showHorzScrollBar;

            int verticalScrollbarWidth   = control.VerticalScrollBarWidth;
            int horizontalScrollbarHeight= control.HorizontalScrollBarHeight;

            if (showVertScrollBar)
            {
                int height = showBoth ? rect.Height - horizontalScrollbarHeight : rect.Height;

                Rectangle vertRect = new Rectangle( rect.Right - verticalScrollbarWidth,
                                                    rect.Y,
                                                    verticalScrollbarWidth, 
                                                    height );

                this.VerticalScrollBar.Rect = vertRect;

                this.ChildElements.Add(this.VerticalScrollBar);

                // The corner square is filled only when both bars show, because each bar stops
                // short of it.
                if (showBoth)
                {
                    Rectangle sbIntersectionRect = new Rectangle( 
                                            rect.Right - verticalScrollbarWidth,
                                            rect.Bottom - horizontalScrollbarHeight,
                                            verticalScrollbarWidth,
                                            horizontalScrollbarHeight);

                    this.ScrollbarIntersectionElement.Rect = sbIntersectionRect;

                    this.ChildElements.Add(this.ScrollbarIntersectionElement);
                }

                // This must shrink the rect before the horizontal bar is placed, or that bar would
                // run under the vertical one.
                rect.Width -= verticalScrollbarWidth;
            }

            if (showHorzScrollBar)
            {
                Rectangle horizRect = new Rectangle(rect.X, rect.Bottom - horizontalScrollbarHeight, rect.Width,
                    horizontalScrollbarHeight);

                this.HorizontalScrollBar.Rect = horizRect;

                this.ChildElements.Add(this.HorizontalScrollBar);

                rect.Height -= horizontalScrollbarHeight;
            }

            // When the bars use up the whole area, the page area is left out of the children
            // instead of being given an empty or negative rect.
            if (rect.Width <= 0 || rect.Height <= 0)
                return;

            this.PageAreaElement.Rect = rect;
            this.ChildElements.Add(this.PageAreaElement);
        }

        /// <summary>
        /// Called before a left mouse down is processed
        /// </summary>
        protected override bool OnPreMouseDown(ref Infragistics.Win.MouseMessageInfo msgInfo)
        {
            // Focus is taken only at run time and only when the control can and should take it.
            // Returning false always lets the mouse down carry on being processed.
            if ( !this.PreviewControl.IsDesignMode &&
                 this.PreviewControl.CanFocus &&
                 this.PreviewControl.CanSelect && 
                 this.PreviewControl.Focused == false &&
				 this.PreviewControl.Settings.AcceptsFocus )
            {
				// when security is restricted we may not be able to focus our control
				// directly, so our own controls are focused through Utilities.FocusControl
				//
				try
				{

					// Controls that share this assembly's public key are focused through the
					// helper; any other type falls back to Control.Focus.
					if (Shared.DisposableObject.HasSamePublicKey((this.PreviewControl.GetType())))
						Infragistics.Win.Misc.Utilities.FocusControl(this.PreviewControl);
					else
						((Control) this.PreviewControl).Focus();
				}
				catch (System.Security.SecurityException)
				{
					// Security may not allow the focus change
				}
            }

			return false;
        }

        /// <summary>
        /// Called to give the element a chance to initialize the appearance object it is going to draw with.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // set the main element's appearance first
            this.PreviewControl.ResolveMainElemAppearance( ref appearance, ref requestedProps );

            // then override with the element appearance
            //
            base.InitAppearance(ref appearance, ref requestedProps);

            // A ControlDark back color is dropped from the requested flags, so it is not resolved
            // here and other sources can set it, and the 3D border base is set to Control.
            if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps,
                AppearancePropFlags.BackColor ) &&
                appearance.BackColor == SystemColors.ControlDark )
            {
                appearance.BorderColor3DBase = SystemColors.Control;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }


        /// <summary>
        /// Returns the current state of the control
        /// </summary>
        protected override long CurrentState
        {
			get
			{
				// The state is read from whichever of the two preview controls owns this element,
				// because each keeps its own state enum; the cast to int keeps only the low 32
				// bits of that state.
				if (this.Control is UltraPrintPreviewControl)
					return (int)((UltraPrintPreviewControl)this.Control).CurrentState;
				else if (this.Control is UltraPrintPreviewThumbnail)
					return (int)((UltraPrintPreviewThumbnail)this.Control).CurrentState;
				else
					return base.CurrentState;
			}
        }

        /// <summary>
        /// Returns the control's key action mappings, if there are any.
        /// </summary>
        protected override KeyActionMappingsBase KeyActionMappings
        {
			get
			{
				// The mappings must come from the same control type as CurrentState, because the
				// state values are matched against those mappings.
				if (this.Control is UltraPrintPreviewControl)
					return ((UltraPrintPreviewControl)this.Control).KeyActionMappings;
				else if (this.Control is UltraPrintPreviewThumbnail)
					return ((UltraPrintPreviewThumbnail)this.Control).KeyActionMappings;
				else
					return base.KeyActionMappings;
			}
        }

        /// <summary>
        /// Called when a keyboard action has been taken, gives the control a chance to handle it.
        /// </summary>
        protected override bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
        {
			// The action code is cast to the owning control's own action enum, so a mapping set
			// built for the other control type would be read as the wrong action.
			if (this.Control is UltraPrintPreviewControl)
				return ((UltraPrintPreviewControl)this.Control).PerformAction((UltraPrintPreviewControlAction)actionCode);
			else if (this.Control is UltraPrintPreviewThumbnail)
				return ((UltraPrintPreviewThumbnail)this.Control).PerformAction((UltraPrintPreviewThumbnailAction)actionCode);
			else
				return base.PerformKeyAction(actionCode, shiftKeyDown, ctlKeyDown);
        }

        #endregion // Overrides

        #region Public Property - UIRole

        /// <summary>
		/// Gets a UIRole object that the element uses to obtain formatting settings and UIRoleResolving
		/// notification. Also, custom UI elements may override it to provide their own UIRole object.
        /// </summary>
		/// <value>An instance of <see cref="Infragistics.Win.AppStyling.UIRole"/>.</value>
		/// <remarks>
		/// <para class="body">
		/// If element doesn't override UIRole property, the parent UI element is asked for its UIRole object. 
		/// The top element is the Control’s main UIElement, and in this case it obtains the UIRole information
		/// from the Control.UIRole property.
		/// </para>
		/// <para class="body">
		/// Please refer to the documentation for overview of <see cref="AppStyling.ControlUIRoleBase.UIRoleResolving"/> event.
		///</para>
		/// <seealso cref="AppStyling.ControlUIRoleBase.UIRoleResolving"/>
		/// </remarks>
		public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // The role comes from the preview control instead of a parent element, because
                // this is the control's top-level element.
                return Infragistics.Win.Misc.StyleUtils.GetMainRole(this.PreviewControl);
            }
        }
        #endregion Public Property - UIRole

		#region Data Members

		Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement vertScrollBarElement;
		Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement horzScrollBarElement;
		PreviewPageAreaUIElement pageAreaElement;
		ScrollbarIntersectionUIElement scrollBarIntersectionElement;
		#endregion
	}
}
