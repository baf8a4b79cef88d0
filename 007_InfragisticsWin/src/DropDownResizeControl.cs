using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win 
{
	/// <summary>
	/// A <see cref="Control"/> which represents a drop down resize handle
	/// </summary>
    internal class DropDownResizeControl : UltraControlBase, IUltraControl
    {
        #region Member Variables

        private DropDownResizeControlUIElement controlElement = null;
        private GrabHandleLocation handleLocation;
        private IDropDownResizeHandleOwner dropDownResizeHandleOwner = null;

        #endregion Member Variables

        #region Constructors

        public DropDownResizeControl()
        {
        }

        /// <summary>
        /// Creates a resize control with the specified height for the specified owner.
        /// </summary>
        /// <param name="height">The height of the control.</param>
        /// <param name="dropDownResizeHandleOwner">The owner that is notified about resizing.</param>
        public DropDownResizeControl( int height, IDropDownResizeHandleOwner dropDownResizeHandleOwner )
        {
            this.Height = height;
            this.dropDownResizeHandleOwner = dropDownResizeHandleOwner;
        }

        #endregion Constructors

        #region FireAfterDropDownResize

        /// <summary>
        /// Notifies the owner that the drop down has been resized.
        /// </summary>
        internal void FireAfterDropDownResize()
        {
            // The owner is null when the parameterless constructor is used; the notification is
            // then dropped.
            if (dropDownResizeHandleOwner != null)
                dropDownResizeHandleOwner.FireAfterDropDownResize();
        }

        #endregion FireAfterDropDownResize

        #region FireBeforeDropDownResizeStart

        /// <summary>
        /// Notifies the owner that resizing of the drop down is about to start.
        /// </summary>
        internal void FireBeforeDropDownResizeStart()
        {
            // Same rule as above: with no owner, nothing is notified.
            if (dropDownResizeHandleOwner != null)
                dropDownResizeHandleOwner.FireBeforeDropDownResizeStart();
        }

        #endregion //FireBeforeDropDownResizeStart

        #region ControlUIElement

		/// <summary>
		/// Overridden. Returns the main <see cref="UIElement"/> representing control itself.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is created on first access. Its Rect is reset to DisplayRectangle on
				// every get, so it follows the control after a resize.
				if ( null == this.controlElement )
					this.controlElement = new DropDownResizeControlUIElement( this, this );
				this.controlElement.Rect = this.DisplayRectangle;
				return this.controlElement;
            }
        }

        #endregion ControlUIElement

        #region HandleLocation

        /// <summary>
        /// Gets or sets the handle location
        /// </summary>
		public GrabHandleLocation HandleLocation
		{
			get
			{
				return this.handleLocation;
			}
			set
			{
				this.handleLocation = value;
				// Reading ControlUIElement creates the element if needed, and it is always a
				// DropDownResizeControlUIElement here, so the cast gives a usable element.
				DropDownResizeControlUIElement element = this.ControlUIElement as DropDownResizeControlUIElement;
				element.HandleLocation = value;
			}
        }

        #endregion HandleLocation

        #region ComponentRole

        AppStyling.ComponentRole IUltraControl.ComponentRole
        {
            get
            {
                // A ValueList owner is checked first. If it has no owner control, the result is
                // null and the later checks are never reached.
                if ( this.dropDownResizeHandleOwner is ValueList )
                {
                    IValueListOwner valueListOwner = ((ValueList)this.dropDownResizeHandleOwner).Owner;
                    if ( valueListOwner != null && valueListOwner.UltraControl != null )
                        return valueListOwner.UltraControl.ComponentRole;

                    return null;
                }

                // Otherwise the role comes from a stylable component or an IUltraControl owner, in
                // that order. Any other owner yields null.
                if (this.dropDownResizeHandleOwner is UltraStylableComponent)
                    return ((UltraStylableComponent)this.dropDownResizeHandleOwner).ComponentRole;

                if ( this.dropDownResizeHandleOwner is IUltraControl )
                    return ((IUltraControl)this.dropDownResizeHandleOwner).ComponentRole;

                return null;
            }
        }
        #endregion ComponentRole
    }
}
