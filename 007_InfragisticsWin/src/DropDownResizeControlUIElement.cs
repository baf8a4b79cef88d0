using System.Windows.Forms;

namespace Infragistics.Win 
{
	/// <summary>
	/// A <see cref="UIElement"/> which represents the DropDownResizeControl
	/// </summary>
	internal class DropDownResizeControlUIElement : ControlUIElementBase
	{
		#region Constructor
		internal DropDownResizeControlUIElement( Control control, IUltraControl ultraControl ) : base( control, ultraControl ) {}
        #endregion Constructor

        #region ResizeHandleUIElement

		private DropDownResizeHandleUIElement resizeHandleUIElement = null;

		/// <summary>
		/// Gets the UIElement for the resize grabHandle.
		/// </summary>
		public DropDownResizeHandleUIElement ResizeHandleUIElement
		{
			get
			{
				if ( this.resizeHandleUIElement == null )
				{
					this.resizeHandleUIElement = new DropDownResizeHandleUIElement(this);
					// This is set once, when the handle is created, and holds for every later
					// positioning pass.
					this.ResizeHandleUIElement.ForceUpdateOnAdjustment = true;
				}
				return this.resizeHandleUIElement;
			}
		}
        #endregion ResizeHandleUIElement

        #region GrabHandleLocation

        private GrabHandleLocation handleLocation;

        /// <summary>
        /// Gets or sets the grab handle location.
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
			}
        }
        #endregion GrabHandleLocation

        #region PositionChildElements
        /// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();
			// Discards the children built by the base call. The resize handle becomes the only
			// child and covers the whole element rect.
			this.childElementsCollection = null;
			this.ResizeHandleUIElement.Rect = this.Rect;
			// The handle location is copied on every pass, so a change to HandleLocation takes
			// effect at the next positioning.
			this.ResizeHandleUIElement.GrabHandleLocation = this.HandleLocation;
			this.ChildElements.Add( this.ResizeHandleUIElement );
        }
        #endregion PositionChildElements

        #region RightToLeft
        /// <summary>
        /// Gets the effective RTL setting between this element and its associated control
        /// </summary>
        public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get
			{
				// Always follows the hosting control's setting; there is no separate value for the
				// element.
				return this.Control.RightToLeft;
			}
        }
        #endregion RightToLeft
    }
}
