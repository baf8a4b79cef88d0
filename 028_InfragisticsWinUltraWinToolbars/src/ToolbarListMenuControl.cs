using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.Layout;



namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarListMenuControl

	/// <summary>
	/// Popup control that displays the list of toolbars.
	/// </summary>
	[ToolboxItem( false )]
	public sealed class ToolbarListMenuControl : PopupControlBase
	{
		private ToolbarListMenuControlUIElement mainElement = null;

		internal ToolbarListMenuControl( ToolbarListMenuAgent agent ) : base( agent )
		{
		}

		#region GetControlUIElement

		/// <summary>
		/// Creates and returns the main UIElement for the control
		/// </summary>
		/// <returns>The main element of the control</returns>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			if ( this.mainElement == null )
				this.mainElement = new ToolbarListMenuControlUIElement( this );

			return this.mainElement;
		}
		#endregion GetControlUIElement	
        
        #region SupportsAnimation

        internal protected override bool SupportsAnimation
        {
            get { return true; }
        }

        #endregion //SupportsAnimation
	}
	#endregion // ToolbarListMenuControl

    #region ToolbarListMenuControlUIElement

    /// <summary>
    /// UIElement used by a <see cref="ToolbarListMenuControl"/>
    /// </summary>
    public class ToolbarListMenuControlUIElement : PopupMenuControlUIElement
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ToolbarListMenuControlUIElement"/>
        /// </summary>
        /// <param name="popupControl"></param>
        internal ToolbarListMenuControlUIElement(ToolbarListMenuControl popupControl)
            : base(popupControl)
        {
        }

        /// <summary>
        /// Returns whether the array needs an allocation.
        /// </summary>
        protected override int ChildElementArrayCapacity
        {
            get
            {
                // One child per toolbar plus two, so the array need not grow when the list is
                // built.
                return this.ToolbarsManager.Toolbars.Count + 2;
            }
        }
    }
    #endregion // ToolbarListMenuControlUIElement
}
