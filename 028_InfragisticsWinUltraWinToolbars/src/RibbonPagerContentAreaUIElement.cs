using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinToolbars
{	
	#region RibbonPagerContentAreaUIElement
	/// <summary>
	/// Pager content area element.
	/// </summary>
	public class RibbonPagerContentAreaUIElement : UIElement
	{
		#region Constructor
		
		internal RibbonPagerContentAreaUIElement( RibbonPagerAreaUIElement parent )
			: base( parent )
		{
		} 
		#endregion // Constructor

		#region Base Class Overrides

		#region ClipChildren

		/// <summary>
		/// Children are clipped because the content is usually larger than this area and is shifted
		/// so part of it lies outside.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion // ClipChildren

		#region DrawBackColor

		// Overrode DrawBackColor and made it do nothing. We already draw the host element's
		// background before drawing child elements. This is for efficiency.
		// 
		/// <summary>
		/// Draws the back color.
		/// </summary>		
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region OnMouseDown

		// Handle any pending closing of ribbon tab popup when this or any child element that doesn't handle processing
		// of the mouse down first is clicked. If there is a pending popup tab closure and any child element that comes
		// in the way handles the mouse, then the close initiated by the mouse down would not have a chance to close
		// the ribbon tab popup.
		// 
		/// <summary>
		/// Called when mouse down occurs on the element.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		/// <param name="adjustableArea">True if it is being called for an adjustable area.</param>
		/// <param name="captureMouseForElement">Since this is set to the element for which this method is called, the element can change it to return a different element for which OnMouseUp gets called. This is used by the scroll buttons of the AutoHide container to capture mouse on the scroll button elements.</param>
		/// <returns>True to capture the mouse. Normally you would return the result of the base class implementation.</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement )
		{
			// Return right away in the case of popup area ribbon. Popup area ribbon doesn't support minimization.
			// The ribbon's tab popup tools are what get displayed in the popup area ribbon.
			// 
			UltraWinToolbars.UltraToolbarsDockAreaUIElement dockArea = (UltraWinToolbars.UltraToolbarsDockAreaUIElement)
				this.GetAncestor( typeof( UltraWinToolbars.UltraToolbarsDockAreaUIElement ) );
			// Popup-area ribbons display the tab popup itself and do not support minimization, so
			// the pending popup close is skipped there.
			if ( null != dockArea && ! dockArea.IsPopupArea )
			{
				// The popup is closed before the base handler runs so a child that captures the
				// mouse cannot stop the close.
				Ribbon ribbon = (Ribbon)this.GetContext( typeof( Ribbon ) );
				if ( null != ribbon && ribbon.IsTabPopupOpen )
					ribbon.TabMenuAgent.CloseDropDown( false );
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion // OnMouseDown

		#region PositionChildElements

		/// <summary>
		/// Allows you to add child elements when the element is being positioned. This method is called every time the 
		/// element is being positioned such as when its Rect property is set or RefreshRect method is called. Note that 
		/// it's typical for ButtonElements not to have any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			RibbonPagerAreaUIElement pagerArea = (RibbonPagerAreaUIElement)this.parentElement;
			UIElement contentElement = pagerArea.ContentElement;
			// With no content there is nothing to lay out; the area stays empty.
			if ( null == contentElement )
				return;

			bool isVertical = pagerArea.Orientation == System.Windows.Forms.Orientation.Vertical;

			Rectangle rectInsideMainBorders = this.RectInsideBorders;
			Size areaSize = rectInsideMainBorders.Size;
			Size contentElementSize = contentElement.Rect.Size;

			int position = pagerArea.Position;
			// Despite its name this is the content's full length along the scroll axis, which
			// bounds how far it can be shifted.
			int availableSize = isVertical ? contentElementSize.Height : contentElementSize.Width;

			// The content keeps its own size; only its position inside the borders changes.
			Rectangle contentElementRect = new Rectangle( rectInsideMainBorders.Location, contentElementSize );
			// The shift is clamped to 0 through content length minus visible length; e.g. content
			// 500 wide, area 300, position 350 gives a shift of 200. If the content is smaller
			// than the area the shift is 0.
			if ( isVertical )
				contentElementRect.Y -= Math.Max( 0, Math.Min( position, availableSize - areaSize.Height ) );
			else
				contentElementRect.X -= Math.Max( 0, Math.Min( position, availableSize - areaSize.Width ) );

			// On the axis that does not scroll, the content is centred within the area.
			if ( isVertical )
				DrawUtility.AdjustHAlign( HAlign.Center, ref contentElementRect, rectInsideMainBorders );
			else
				DrawUtility.AdjustVAlign( VAlign.Middle, ref contentElementRect, rectInsideMainBorders );

			contentElement.Rect = contentElementRect;
			this.ChildElements.Add( contentElement );
		} 

		#endregion // PositionChildElements

		#region UIAutomationProvider

		/// <summary>
		/// IRawElementProviderSimple provider for the ribbon pager button element.
		/// </summary>        
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            return new RibbonPagerContentAreaUIElementUiaProviderStub( this ).Provider;
        }

		// We need to prevent Windows Forms from treating these pager buttons are AxIT buttons.
		#region IsUiaElement

		/// <summary>
		/// Returns a boolean flag indicating whether this UI element is a standard Microsoft Windows UI Automation element.
		/// </summary>
		/// <value>True if this element is a standard UI Automation element.</value>
		/// <remarks>
		/// <para class="body">
		/// Note that returning true here simply means that this UIElement is a standard element that is recognized by 
		/// Microsoft Windows UI Automation, but it does not automatically assume that this element needs a UI Automation 
		/// provider implementation. If an approrpriate provider implementation is available among the .UIAutomation 
		/// assembly provider stub implemenations the framework will use that. For elements for which UI Automation stub 
		/// implementation does not exist and for which you need to provide providers you will need to return a custom 
		/// UIAutomation stub via CreateUIAutomationProvider method.
		/// </para>
		/// </remarks>
        public override bool IsUiaElement
		{
			get { return true; }
		}

		#endregion // IsUiaElement

        #region RibbonPagerContentAreaUIElementUiaProviderStub

        /// <summary>
        /// The UIAutomation provider for this UIElement derived class.
        /// </summary>
        public class RibbonPagerContentAreaUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
        {
            #region Member Vars

            private bool isContentArea;

            #endregion Member Vars

            #region Constructor
            internal RibbonPagerContentAreaUIElementUiaProviderStub( UIElement ribbonPagerContentAreaUIElement )
                : base( ribbonPagerContentAreaUIElement )
            {
                // Only a pager hosted inside a ribbon tab page keeps its own UI Automation
                // children; any other pager reports the ribbon's tabs instead.
                this.isContentArea = null != ribbonPagerContentAreaUIElement.GetAncestor( typeof( RibbonTabPageUIElement ) );
            }
            #endregion // Constructor

            #region Base Class Overrides

            #region GetControlType

            /// <summary>
            /// Returns the type of the control that this object exposes.
            /// </summary>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Custom;
            }
            #endregion // GetControlType

            #region GetFirstChild
            // Since this element is supposed to represent the ribbon itn its entirety, we need it to return the same children 
            // that the Ribbon element represents.
            /// <summary>
            /// Returns the child provider associated with this UI element. 
            /// </summary>
            /// <returns>The child provider associated with this UI element.</returns>
            /// <remarks>The UIElement provider stubs must override this method and return their 
            /// first child element.</remarks>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                // Outside a tab page this pager stands for the whole ribbon, so first and last
                // child are both the tabs provider; this assumes a Ribbon context is present.
                if ( !this.isContentArea )
                    return this.Ribbon.Tabs.AutomationProviderStub.Provider;

                return base.GetFirstChild();
            }
            #endregion // GetFirstChild

            #region GetIsKeyboardFocusable
            // Since we are telling Windows forms that these buttons are not pure Winforms buttons, we need to specifiy
            // how they should behave. Neither of these buttons can take focus.
            /// <summary>
            /// Indicates whether the UI element can receive the keyboard focus.
            /// </summary>
            /// <returns>True if the element can receive keyboard focus.</returns>
            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }
            #endregion // GetIsKeyboardFocusable

            #region GetLastChild
            // Since this element is supposed to represent the ribbon itn its entirety, we need it to return the same children 
            // that the Ribbon element represents.
            /// <summary>
            /// Returns the last child provider associated with this UI element. 
            /// </summary>
            /// <returns>The last child provider associated with this UI element.</returns>
            /// <remarks>The UIElement provider stubs must override this method and return their 
            /// last child element.</remarks>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
				if ( !this.isContentArea )
                    return this.Ribbon.Tabs.AutomationProviderStub.Provider;

                return base.GetLastChild();
            }
            #endregion // GetLastChild
            
            #endregion // Base Class Overrides

            #region Private Properties

            private Ribbon Ribbon
            {
                get { return null != this.UIElement ? this.UIElement.GetContext( typeof( Ribbon ) ) as Ribbon : null; }
            }
            #endregion // Private Properties
			
			#region IsDelegatingProvider
			// When the element uses SetProviders, it does not actually have to override all the methods to support being
			// a diagnostic provider. Diagnostic providers are delegation providers, so this property returns
			// true if this provider is acting as a Diagnostic provider.
			public override bool IsDelegatingProvider 
			{ 
				// Always true, so this provider is treated as a delegating provider.
				get { return true; } 
			}
			#endregion // IsDelegatingProvider
		}
        #endregion // RibbonPagerContentAreaUIElementUiaProviderStub

        #endregion // UIAutomationProvider

        #endregion // Base Class Overrides
    } 
	#endregion // RibbonPagerContentAreaUIElement
}
