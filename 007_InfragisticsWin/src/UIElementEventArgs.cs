namespace Infragistics.Win
{
    using System;

	/// <summary>
	/// UIElement event args class for the events
	/// that fire on state changes. This class
	/// contains one public read only property
	/// which is a reference to the element.
	/// </summary>
	public class UIElementEventArgs : System.EventArgs
	{
		private UIElement element;

        /// <summary>
        /// Constructor
        /// </summary>
		public UIElementEventArgs (UIElement element)
		{
			// The element is required because handlers read it without checking it for null.
			if ( element == null )
				throw new System.ArgumentNullException();

			this.element = element;
        }

		/// <summary>
		/// Returns a reference to the element.
		/// </summary>
		public UIElement Element
		{
			get
			{
				return this.element;
			}
		}
    }

    /// <summary>
    /// Event args for an OnElementAdjusted event.
    /// </summary>
	public class UIElementAdjustedEventArgs : UIElementEventArgs
    {
        /// <summary>
        /// X carries the movement and Y the resize, both measured relative to the owner element.
        /// </summary>
        private System.Drawing.Point delta;

        /// <summary>
        /// Constructor.
        /// </summary>
		public UIElementAdjustedEventArgs (AdjustableUIElement element, System.Drawing.Point delta) : base(element)
		{
			// The base constructor runs first, so a null element already throws there and this
			// check is never the one that fires.
			if ( element == null )
				throw new System.ArgumentNullException();

			this.delta = delta;
        }

        /// <summary>
        /// Specifies the delta (in terms of its owner element) that the adjusted element has been moved (Point.X) and resized (Point.Y).
        /// </summary>
        public System.Drawing.Point Delta
        {
            get
            {
                return this.delta;
            }
        }
    }

}
