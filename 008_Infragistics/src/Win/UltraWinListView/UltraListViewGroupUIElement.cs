using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Group Item UIElement 
	/// </summary>
	public class UltraListViewGroupUIElement : UIElement
	{
		#region Member Variables

		private UltraListViewGroup group;
        /// <summary>
        /// Cached on the first ListView read that finds an UltraListView.
        /// </summary>
        private UltraListView listView;

		#endregion // Member Variables

		#region Constructor/ Initialization
		/// <summary>
		/// Initializes a new <see cref="UltraListViewGroupUIElement"/>
		/// </summary>
		/// <param name="parent">Parent groups container element</param>
		/// <param name="group">The group this element displays</param>
		public UltraListViewGroupUIElement(UltraListViewGroupContainerUIElement parent, UltraListViewGroup group) :
			base(parent)
		{
			this.Initialize(group);
		}

        /// <summary>
        /// Initializes UI element
        /// </summary>
        /// <param name="group"><see cref="UltraListViewGroup"/>Group</param>
		public void Initialize(UltraListViewGroup group)
		{
			this.group = group;
			// The group is set as the primary context so the element is identified by the group it
			// shows.
			this.PrimaryContext = this.group;
		}

		#endregion // Constructor/ Initialization

		#region Public Properties

		/// <summary>
		/// Returns the associated list
		/// </summary>
		public UltraListViewGroup Group { get { return this.group; } }

        /// <summary>
        /// Returns the associated UltraListView
        /// </summary>
        public UltraListView ListView
        {
            get
            {
                if (this.listView == null)
                {
                    this.listView = this.Control as UltraListView;
                }
                return this.listView;
            }
        }
        #endregion // Public Properties

		#region Base Class Overrides

		#region UIRole

		/// <summary>
		/// Returns the UIRole for the element. 
		/// </summary>
		/// <remarks><para class="body">
		/// This property is provided to allow a special role to be applied to certain elements.
		/// </para></remarks>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                UltraListView listView = this.ListView;
                UltraListViewRole role = listView != null ? listView.ComponentRole as UltraListViewRole : null;

                return role != null ? role.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewGroupItemArea)) : null;
			}
		} 
		#endregion //UIRole

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">The AppearanceData to be resolved.</param>
		/// <param name="requestedProps">The properties to be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.Group.ResolveItemAreaAppearance(ref appearance, ref requestedProps);
		} 
		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Responsible for positioning child elements.
		/// Each derived element needs to add certain child elements
		/// using calls to this.ChildElements.Add
		/// </summary>
		protected override void PositionChildElements()
		{
            // Old children are kept for reuse through ExtractExistingElement; clearing the field
            // starts a new child collection.
            UIElementsCollection oldElements = this.ChildElements;
			childElementsCollection = null;

            UltraListViewGroup group = this.Group;
            UltraListView listView = this.ListView;
			Rectangle rectInsideBorders = this.RectInsideBorders;

            // Create ItemContainer element             
			UltraListViewItemContainerUIElement itemContainerUIElement = UIElement.ExtractExistingElement(
				oldElements, 
				typeof(UltraListViewItemContainerUIElement),
				true) as UltraListViewItemContainerUIElement;

			// The item container is always present, with or without a visible header.
			if (itemContainerUIElement == null)
			{
				itemContainerUIElement = new UltraListViewItemContainerUIElement(this);
			}

            // Check if the header visible.
            //
            int height = listView.GroupMetrics.GetGroupHeaderHeight(group);

			if (group.HeaderVisibleResolved)
			{
                // Top and left margins shift the header, left and right narrow it; the bottom
                // margin is not used here.
                Margins headerMargins = group.HeaderMarginsResolved;
				int left = headerMargins.Left;
				int top = headerMargins.Top;
				int right = headerMargins.Right;

                // Create Group header element
                //
				UltraListViewGroupHeaderUIElement headerUIElement = UIElement.ExtractExistingElement(
					oldElements, 
					typeof(UltraListViewGroupHeaderUIElement),
					true) as UltraListViewGroupHeaderUIElement;

				if (headerUIElement == null)
				{
					headerUIElement = new UltraListViewGroupHeaderUIElement(this);
				}

                // Create Group Header line element
                //
                UltraListViewGroupHeaderLineUIElement headerLineUIElement = UIElement.ExtractExistingElement(
                    oldElements,
                    typeof(UltraListViewGroupHeaderLineUIElement),
                    true) as UltraListViewGroupHeaderLineUIElement;
                if (headerLineUIElement == null)
                {
                    headerLineUIElement = new UltraListViewGroupHeaderLineUIElement(this);
                }

                // Header element
                //
                Rectangle headerRect = rectInsideBorders;

                headerRect.Y += top;
                headerRect.X += left;
                headerRect.Width -= (left + right);
                // The header element is as tall as the padded text height, not the full height
                // from GetGroupHeaderHeight.
                headerRect.Height = listView.GroupMetrics.GroupHeaderTextHeightWithPadding;
                headerUIElement.Rect = headerRect;
                this.ChildElements.Add(headerUIElement);

                // Header line element
                //
                Rectangle headerLineRect = rectInsideBorders;
                headerLineRect.X += left;
                // The line sits directly under the header, starts at the left margin and has a
                // fixed size from headerLineSize; it is not stretched to the header width.
                headerLineRect.Y = headerRect.Bottom;
                headerLineRect.Size = GroupMetrics.headerLineSize;
                headerLineUIElement.Rect = headerLineRect;
                this.ChildElements.Add(headerLineUIElement);
			}

            // Set the location of item container
            //
            Rectangle itemContainerRect = rectInsideBorders;
            // The container fills what is left below the header height. E.g. an inner height of
            // 200 with a header height of 30 gives Y + 30 and height 170.
            itemContainerRect.Height -= (height);
            itemContainerRect.Y += (height);
            itemContainerUIElement.Rect = itemContainerRect;
            this.ChildElements.Add(itemContainerUIElement);
		}
		#endregion // PositionChildElements

		#endregion //Base Class Overrides
	}
}
