using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Defines the visual representation of a lasso selection rectangle.
    /// </summary>
    /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListView.LassoSelectionUIElement"/>
    /// <seealso cref="Infragistics.Win.UltraWinListView.LassoSelectionManager"/>
    public class LassoSelectionRectangleUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="LassoSelectionRectangleUIElement"/> with
        /// the specified parent.
        /// </summary>
        /// <param name="parent">The parent <see cref="UIElement"/> for the new element.</param>
        public LassoSelectionRectangleUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region InitAppearance

        /// <summary>
        /// Called by UIElement.InitAppearance before it's Draw method is invoked so that
        /// we can initialize the appearance to be used to draw this element.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Lasso settings are applied before the base call so values resolved here take
            // precedence over whatever the base element fills in for the same properties.
            UltraListView listView = this.ListView;
            if (listView != null)
                listView.LassoSelectionManager.ResolveAppearance(ref appearance, ref requestedProps);

            // The base call runs last so it only supplies properties the lasso manager left
            // unresolved.
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion // InitAppearance

        #region BorderStyle

        /// <summary>
        /// The UIElementBorderStyle to be used to draw this element during Draw.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraListView listView = this.ListView;
                // Without an owning list view there is no lasso manager to ask, so the border
                // falls back to a solid line.
                return listView != null ? listView.LassoSelectionManager.SelectionRectangleBorderStyle : UIElementBorderStyle.Solid;
            }
        }

        #endregion BorderStyle

        #endregion // Base Class Overrides

        #region Properties

        #region ListView

        /// <summary>
        /// Returns the associated <see cref="UltraListView"/> instance.
        /// </summary>
        public UltraListView ListView
        {
            get
            {
                // Resolves to null when the element is hosted by a control that is not an
                // UltraListView; every caller here checks for that.
                return this.Control as UltraListView;
            }
        }

        #endregion // ListView

		#region UIRole
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> for this object.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraListView listView = this.ListView;
				// A component role of another type is treated as no role, so app styling is
				// skipped and null is returned.
				UltraListViewRole role = listView != null ? listView.ComponentRole as UltraListViewRole : null;
				if (role == null)
					return null;

				// The lasso rectangle is styled through its own role, so it can be themed apart
				// from items and groups.
				return role.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewLassoSelectionRectangle));
			}
		}
		#endregion UIRole

		#endregion // Properties
	}
}
