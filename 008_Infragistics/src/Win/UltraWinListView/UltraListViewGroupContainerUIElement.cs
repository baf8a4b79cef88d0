using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Infragistics.Shared;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Groups Container UIElement 
	/// </summary>
	public class UltraListViewGroupContainerUIElement : UIElement
	{
		#region Member Variables
        /// <summary>
        /// Cached on the first ListView read that finds an UltraListView; never reset afterwards.
        /// </summary>
        private UltraListView listView;
        #endregion

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="UltraListViewGroupContainerUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		public UltraListViewGroupContainerUIElement(UIElement parent) :base(parent)
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the associated UltraListView
		/// </summary>
		public UltraListView ListView
		{
			get
			{
                // Only a non-null result is cached, so until Control is an UltraListView every
                // read looks it up again.
                if (this.listView == null)
                {
                    this.listView = this.Control as UltraListView;
                }
                return this.listView;
			}
		}

		#endregion

		#region Protected Properties
		/// <summary>
		/// Returns true if this element should clip its children.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns the SelectableItem used for lasso selection hit test 
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get
			{
                UltraListView listView = this.ListView;

                // Returning null keeps lasso hit testing off this element while lasso selection is
                // disabled or there is no list view.
                if (listView == null || listView.LassoSelectEnabled == false)
                    return null;

				return listView.LassoSelectionManager;
			}
		}
		#endregion

		#region Base Class Overrides

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">The AppearanceData to be resolved.</param>
		/// <param name="requestedProps">The properties to be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{

		}

		#endregion

		#region PositionChildElements

		/// <summary>
		/// Responsible for positioning child elements.
		/// Each derived element needs to add certain child elements
		/// using calls to this.ChildElements.Add
		/// </summary>
		protected override void PositionChildElements()
		{
            // The old children are kept so group elements can be reused through
            // ExtractExistingElement; clearing the field makes the next ChildElements access start
            // a new collection.
            UIElementsCollection oldElements = this.ChildElements;
			childElementsCollection = null;

            UltraListView listView = this.ListView;


            UltraListViewStyle view = listView.View;



			Rectangle rectInsideBorders = this.RectInsideBorders;

			ItemSettingsResolved itemSettings = listView.ItemSettingsResolved;

			// The amount that is not visible from past the top.
            Point scrollPos = listView.ScrollManager.ScrollPosition;

			int scrolledPastTop = scrollPos.Y;

			int firstItemOffet = 0;
            // The out value is the offset of that group against the top of the view; it is added
            // to the origin so a partly scrolled group starts above the visible top.
            UltraListViewGroup firstGroup = listView.Metrics.GetFirstVisibleGroupOrItem(
				scrolledPastTop, out firstItemOffet) as UltraListViewGroup;


			// The old children were already dropped above, so when no group is found the container
			// is left with no children and no lasso rectangle.
			if (firstGroup == null)
				return;

			// init the group rect to the innerrect since we'll constantly be adjusting the width
			Point groupChildOrigin = new Point(rectInsideBorders.Left, rectInsideBorders.Top);

			// consider the offset of the first item
			groupChildOrigin.Y += firstItemOffet;

			// Only do this for non-iconic view. Iconic view should have vertical scrolling only.
			//
            if (!listView.IsViewIconic)
				groupChildOrigin.X -= scrollPos.X;

            VisibleGroupsCollection visibleGroups = listView.VisibleGroups;
			int count = visibleGroups.Count;

			Rectangle groupRect = new Rectangle(groupChildOrigin, rectInsideBorders.Size);


			int i = visibleGroups.IndexOf(firstGroup);

			for (int j = i; j < count; j++)
			{
				firstGroup = visibleGroups[j];


				// Any leftover group element is taken regardless of the group it showed before;
				// Initialize rebinds it to the current group.
				UltraListViewGroupUIElement groupUIElement = UIElement.ExtractExistingElement(
                    (ArrayList)oldElements,
					typeof(UltraListViewGroupUIElement), true) as UltraListViewGroupUIElement;

				if (groupUIElement == null)
				{
					groupUIElement = new UltraListViewGroupUIElement(this, firstGroup);
				}
				else
					groupUIElement.Initialize(firstGroup);

                // Groups are stacked with no gap between them, each as tall as the metrics report.
                int height = listView.GroupMetrics.GetGroupHeight(firstGroup);
				Size groupSize = new Size(groupRect.Width, height);

				Rectangle rect = new Rectangle(groupRect.Location, groupSize);

				groupUIElement.Rect = rect;

				this.ChildElements.Add(groupUIElement);

				// Break out if ouside of the visible rectangle
				groupRect.Y += height;

				// The test runs after the group is added, so a group cut off by the bottom is
				// still shown. E.g. with Bottom 300, a group at Y 250 with height 80 is added, and
				// the next Y of 330 ends the loop.
				if (groupRect.Y > rectInsideBorders.Bottom)
					break;
			}


			if (listView != null)
			{
				if (listView.HasLassoSelectionRect || listView.ForceShowLassoSelectionRectangle)
				{
					LassoSelectionManager sm = listView.GetLassoSelectionManager(this);

					if (sm != null)
					{
						Rectangle logicalRect = Rectangle.Empty;

						if (listView.ForceShowLassoSelectionRectangle)
						{
							// The forced rectangle covers the bottom-right quarter of the inner
							// rect: a 200x100 rect at (0,0) gives (100,50,100,50).
							logicalRect = this.RectInsideBorders;
							logicalRect.X += logicalRect.Width / 2;
							logicalRect.Width /= 2;
							logicalRect.Y += logicalRect.Height / 2;
							logicalRect.Height /= 2;
						}

                        // Added after every group element, so it is the last child.
                        this.ChildElements.Add(sm.GetSelectionRectElement(this, logicalRect));
					}
				}
			}
		}
		#endregion

		#region DrawBackColor

		/// <summary>
		/// Draws on the element's DC, the background color of the element
		/// </summary>
		/// <param name="drawParams">An UIElementDrawParams struct that contains
		/// information about the current drawing operation.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// don't fill the background in this case
		}

		#endregion

		#region DrawImageBackground

		/// <summary>
		/// Draws the background image on this element's DC.
		/// </summary>
		/// <param name="drawParams">An UIElementDrawParams struct that contains
		/// information about the current drawing operation.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// don't fill the background and don't try to draw the image
		}

		#endregion

		#endregion

		#region Internal Methods



        /// <summary>
        /// Returns a new list holding one item container per group element; group elements without
        /// an item container descendant are skipped.
        /// </summary>
        internal IEnumerable<UltraListViewItemContainerUIElement> GetItemContainerElements()
        {
            List<UltraListViewItemContainerUIElement> list = new List<UltraListViewItemContainerUIElement>();

            UIElementsCollection groupElems = this.ChildElements;

            foreach (UIElement groupElem in groupElems)
            {
                if ((groupElem as UltraListViewGroupUIElement) is UltraListViewGroupUIElement groupUIElement &&
                    groupUIElement.GetDescendant(typeof(UltraListViewItemContainerUIElement)) as UltraListViewItemContainerUIElement is UltraListViewItemContainerUIElement itemContainerUIElement)
                    list.Add(itemContainerUIElement);
            }

            return list;
        }

        #endregion
	}
}
