using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents the base class for UIElements used in the <see cref="UltraDesktopAlertWindow"/>
	/// </summary>
    public abstract class DesktopAlertUIElementBase : UIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="DesktopAlertUIElementBase"/>
        /// </summary>
        /// <param name="parentElement"></param>
        public DesktopAlertUIElementBase(UIElement parentElement)
            : base(parentElement)
        {
        }

        #endregion

        #region Properties

        #region Public

        /// <summary>
        /// Returns the <see cref="UltraDesktopAlert"/> this element belongs to.
        /// </summary>
        public UltraDesktopAlert DesktopAlert
        {
            get
            {
                UltraDesktopAlertWindow window = this.DesktopAlertControl;

                return null != window ? window.DesktopAlert : null;
            }
        }

		/// <summary>
		/// Returns the <see cref="UltraDesktopAlertWindowInfo"/> of the window that owns this element.
		/// </summary>
        public UltraDesktopAlertWindowInfo WindowInfo
        {
            get
            {
                UltraDesktopAlertWindow UltraDesktopAlertWindow = this.DesktopAlertControl;

                return null != UltraDesktopAlertWindow ? UltraDesktopAlertWindow.WindowInfo : null;
            }
        }

        #endregion

        #region Internal

        internal UltraDesktopAlertWindow DesktopAlertControl
        {
            get
            {
                return this.Control as UltraDesktopAlertWindow;
            }
        }

        /// <summary>
        /// Returns the resolved property cache of the <see cref="UltraDesktopAlertWindowInfo"/> owner (via the control) of this element.
        /// </summary>
        internal UltraDesktopAlertResolvedPropertyCache DesktopAlertPropertyCache
        {
            get
            {
                UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
                
                return null != windowInfo ? windowInfo.DesktopAlertPropertyCache : null;
            }
        }

        #endregion

        #region Private

        internal bool IsOffice2007Style
        {
            get
            {
                UltraDesktopAlertResolvedPropertyCache desktopAlertPropertyCache = this.DesktopAlertPropertyCache;
                // With no resolved property cache the element falls back to the Office 2007 style.
                return null != desktopAlertPropertyCache ? desktopAlertPropertyCache.IsOffice2007Style : true;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Public override

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The current children are kept as a pool for the subclass to extract and reuse;
            // clearing the collection makes it start the layout empty.
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

            // Without window info no children are positioned, so the element stays empty.
            if (null != windowInfo)
            {
                if (this.IsOffice2007Style)
                    this.PositionChildElementsOffice2007(windowInfo, oldElements);
                else
                    this.PositionChildElementsWindowsLiveMessenger(windowInfo, oldElements);
            }
        }

        #endregion

        #region Protected virtual

        /// <summary>
        /// This method is called by the PositionChildElements method. Derived classes can override this to position their child elements. 
        /// By default this method does nothing.
        /// </summary>
        /// <param name="windowInfo">An <see cref="UltraDesktopAlertWindowInfo"/> instance.</param>
        /// <param name="oldElements">A collection of <see cref="UIElement"/>s from which to extract any existing elements which can be reused.</param>
        protected virtual void PositionChildElementsOffice2007(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements){}
        
        /// <summary>
        /// This method is called by the PositionChildElements method. Derived classes can override this to position their child elements. 
        /// By default this method does nothing.
        /// </summary>
        /// <param name="windowInfo">An <see cref="UltraDesktopAlertWindowInfo"/> instance.</param>
        /// <param name="oldElements">A collection of <see cref="UIElement"/>s from which to extract any existing elements which can be reused.</param>
        protected virtual void PositionChildElementsWindowsLiveMessenger(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements) { }
        
        #endregion

        #endregion
    }

}
