using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Stub used to create UI Automation providers for the controls and their fragments.
	/// </summary>
	internal class UltraScrollBarUIAutomationStub : Win.UltraControlBase.UltraControlUIAProviderStub
	{
		#region Private Vars
		/// <summary>
		/// Created on first use by the ScrollBarInfoUIAutomationProvider property and then reused,
		/// so every call answers with the same provider and child fragment.
		/// </summary>
		private ScrollBarInfo.ScrollBarInfoUIAutomationProvider	scrollBarInfoUIAutomationProvider;
		#endregion // Private Vars
       
        #region UltraScrollBar

        /// <summary>
        /// Null when the control passed to the base is not an UltraScrollBar; the members below
        /// dereference it without a check.
        /// </summary>
        private UltraScrollBar UltraScrollBar
        {
            get
            {
                return this.UltraControl as UltraScrollBar;
            }
        }
        #endregion // UltraScrollBar

        #region ScrollBarInfoUIAutomationProvider
        private ScrollBarInfo.ScrollBarInfoUIAutomationProvider ScrollBarInfoUIAutomationProvider
        {
            get
            {
                if (this.scrollBarInfoUIAutomationProvider == null)
                {
                    // The stub is passed twice, once as the owning stub and once as the parent
                    // fragment, so the scroll bar fragment reports this control as its parent.
                    this.scrollBarInfoUIAutomationProvider = new ScrollBarInfo.ScrollBarInfoUIAutomationProvider(this.UltraScrollBar.ScrollBarInfo, this.UltraScrollBar.ScrollBarInfo.ScrollBarElement, this, this);
                }

                return this.scrollBarInfoUIAutomationProvider;
            }
        }
        #endregion // ScrollBarInfoUIAutomationProvider

        #region Constructor
        internal UltraScrollBarUIAutomationStub(UltraScrollBar ultraScrollBar)
               : base(ultraScrollBar)
		{
        }
        #endregion // Constructor

        #region Base Class Overrides

        #region GetControlType
        /// <summary>
        /// The control itself is exposed as a ScrollBar, while its buttons and thumb are reached
        /// through the child provider.
        /// </summary>
        public override System.Windows.Automation.ControlType GetControlType()
        {
            return System.Windows.Automation.ControlType.ScrollBar;
        }
        #endregion // GetControlType

        #region GetIsContentElement
        // AS 12/20/06 UIAutomation Optimization
        protected override bool GetIsContentElement()
        {
            // Kept out of the content view so clients that walk only content elements skip the
            // scroll bar.
            return false;
        }
        #endregion // GetIsContentElement

		#region GetOrientation
        /// <summary>
		/// Returns the <see cref="System.Windows.Automation.OrientationType"/> for the associated control. 
		/// </summary>
		/// <returns><see cref="System.Windows.Automation.OrientationType"/></returns>
        protected internal override System.Windows.Automation.OrientationType GetOrientation()
		{
            // Orientation comes from the child provider so the control and its fragment always
            // report the same value.
            return this.ScrollBarInfoUIAutomationProvider.GetOrientation();
        }
		#endregion //GetOrientation

        #region GetFirstChild
        /// <summary>
        /// Returns the first child of this <see cref="IRawElementProviderFragment"/>
        /// </summary>
        public override IRawElementProviderFragment GetFirstChild()
        {
            // The scroll bar fragment is the only child, so the first and last child are the same
            // object.
            return this.ScrollBarInfoUIAutomationProvider.Provider;
        }
        #endregion //GetFirstChild

        #region GetLastChild
        /// <summary>
        /// Returns the last child of this <see cref="IRawElementProviderFragment"/>
        /// </summary>
        public override IRawElementProviderFragment GetLastChild()
        {
            return this.ScrollBarInfoUIAutomationProvider.Provider;
        }
        #endregion // GetLastChild

        #region ElementProviderFromPoint
        /// <summary>
        /// Returns the <see cref="IRawElementProviderFragment"/> found at the given point
        /// </summary>
        /// <param name="clientPoint">The point in client coordinates</param>
        /// <returns>The <see cref="IRawElementProviderFragment"/> or null</returns>
        public override IRawElementProviderFragment ElementProviderFromPoint(System.Drawing.Point clientPoint)
        {
            // The point is in client coordinates, which is what ElementFromPoint on the control's
            // main element takes.
            UIElement element = this.UltraScrollBar.UIElement.ElementFromPoint(clientPoint);

            // A point outside every element yields null rather than the control itself.
            if (null == element)
                return null;

            // get the appropriate automation provider and return that.
            return this.ScrollBarInfoUIAutomationProvider.GetElementProviderFromUIElement(element);
        }
        #endregion // ElementProviderFromPoint
        #endregion //Base Class Overrides
    }
}
