using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{

	/// <summary>
	/// UltraGridRows Collection Accessibility object. Information provided by this 
	/// object is used by accessibility applications.
	/// </summary>
	public class RowsCollectionAccessibleObject : Infragistics.Win.AccessibleObjectWrapper
	{
		private RowsCollection rowsCollection = null;

		/// <summary>
		/// Initializes a new instance of the RowsCollectionAccessibleObject class.
		/// </summary>
		/// <param name="rowsCollection">The row collection to get the bounds from.</param>
		public RowsCollectionAccessibleObject(RowsCollection rowsCollection)
		{
			this.rowsCollection = rowsCollection;
		}

		/// <summary>
		/// Gets the bounds of the accessible object.
		/// </summary>
		public override Rectangle Bounds 
		{
			get
			{
				// With no collection or band, this falls through to the base bounds.
				if (null != this.rowsCollection &&
					null != this.rowsCollection.Band)
				{
					DataAreaUIElement dataAreaUIElement = this.rowsCollection.Band.Layout.UIElementInternal.GetDescendant(typeof(DataAreaUIElement)) as DataAreaUIElement ;

					if (null == dataAreaUIElement)
					{
						return Rectangle.Empty;
					}

					System.Windows.Forms.Control control = dataAreaUIElement.Control;

					// A root collection is reported as the whole data area, in screen coordinates.
					if (this.IsRootRowsCollection && control != null)
					{
						return control.RectangleToScreen(dataAreaUIElement.ClipRect);
					}
					else if (false == this.IsRootRowsCollection)
					{
						// A child collection is the union of its visible header and row elements;
						// rows without a UI element are skipped, and with nothing visible the
						// result stays empty.
						Rectangle unionRect = Rectangle.Empty;

						// Include the headers clip rect in the 
						// calculations so we don't rely on rows being present below
						//
						if( this.rowsCollection.Band.HeadersAreaVisible )
						{
							UIElement headerUIElement = dataAreaUIElement.GetDescendant( typeof(HeaderUIElement ), this.rowsCollection );

							if ( null != headerUIElement )
								unionRect = headerUIElement.ClipRect;
						}

						if (this.rowsCollection.Count > 0)
						{
							// Only start from the first row if the headers didn't already set unionRect
							if (Rectangle.Empty == unionRect)
							{
								UIElement rowUIElement = this.rowsCollection[0].GetUIElement();

								if (null != rowUIElement)
									unionRect = rowUIElement.ClipRect;
							}

							foreach (UltraGridRow row in this.rowsCollection)
							{
								UIElement rowUIElement = row.GetUIElement();

								if (null != rowUIElement)
									unionRect = Rectangle.Union(unionRect, rowUIElement.ClipRect);
							}
						}
						
						// Without a control the union stays in client coordinates.
						if (null == control)
						{
							return unionRect;
						}

						return control.RectangleToScreen(unionRect);
					}
				}

				return base.Bounds;

			}
		}

		/// <summary>
		/// Retrieves the specified child of the accessibility object. 
		/// </summary>
		/// <param name="index">The zero-based index of the child control to retrieve.</param>
		/// <returns>An AccessibleObject representing the child control.</returns>
		public override AccessibleObject GetChild(int index)
		{
			// added support for column headers
			//
			if ( this.rowsCollection.Band.HeadersAreaVisible )
			{
				if (index == 0)
					return this.rowsCollection.Band.ColHeadersAccessibilityObject;

				// Each optional slot that is present shifts the index down by one, so later slots
				// are relative. For example, with visible headers, a top template row and 3 rows,
				// index 4 becomes row 2.
				index--;
			}

			TemplateAddRowLocation	templateRowLocation = this.rowsCollection.TemplateRowLocationDefault;

			if (templateRowLocation == TemplateAddRowLocation.Top)
			{
				if (index == 0)
					return this.rowsCollection.TemplateAddRow.AccessibilityObject;

				index--;
			}

			// get the count of regular rows in the collection
			//
			int						rowCount = this.rowsCollection.Count;

			if ( -1 < index && index < rowCount )
				return this.rowsCollection[index].AccessibilityObject;

			// decremnt the index so it will be relative to the 
			// add new row element if any
			//
			index -= rowCount;

			if (templateRowLocation == TemplateAddRowLocation.Bottom)
			{
				if (index == 0)
					return this.rowsCollection.TemplateAddRow.AccessibilityObject;

				index--;
			}

			// otherwise check the cards scroll bar object
			//
			int						sortedBandCount = this.rowsCollection.Layout.SortedBands.Count;

			// Each sorted band with a card scrollbar takes one slot, in sorted band order.
			if (0 < sortedBandCount)
			{
				for ( int i = 0; i < sortedBandCount; i++ )
				{
					AccessibleObject scrollObj = this.rowsCollection.Layout.SortedBands[ i ].CardScrollbarAccessibilityObject;
					if ( scrollObj != null )
					{
						if ( index == 0 )
							return scrollObj;

						index--;
					}
				}
			}

			// Provide the accessibility information for the scrollbars.
			//
			if ( this.IsRootRowsCollection )
			{
				// These lookups repeat the ones in GetChildCount, so the two methods agree on
				// which scrollbars exist.
				ColScrollRegion csr = this.Grid.ActiveColScrollRegion;
				UIElement cdae;
				RowScrollRegion rsr;
				if ( null != csr && null != ( cdae = this.Grid.DisplayLayout.UIElement.GetDescendant( typeof( DataAreaUIElement ) ) ) )
				{
					// Horizontal scrollbar.
					// 
					UIElement hscrollbarUIElem = cdae.GetDescendant( typeof( ColScrollbarUIElement ), csr );
					if ( null != hscrollbarUIElem )
					{
						if ( index == 0 )
							return hscrollbarUIElem.AccessibilityInstanceResolved;

						index--;
					}

					// Vertical scrollbar.
					// 
					rsr = this.Grid.ActiveRowScrollRegion;
					if ( null != rsr )
					{
						UIElement vertscrollbarUIElem = cdae.GetDescendant( typeof( RowScrollbarUIElement ), rsr );
						if ( null != vertscrollbarUIElem )
						{
							if ( index == 0 )
								return vertscrollbarUIElem.AccessibilityInstanceResolved;
							else
								index--;
						}
					}
				}
			}

			// Indices beyond every known slot are passed to the base class.
			return base.GetChild(index);
		}

		/// <summary>
		/// Returns the number of child controls parented to this control.
		/// </summary>
		/// <returns>The number of child control parented to the control.</returns>
		public override int GetChildCount() 
		{
			int						childCount = 0;
			
			// Add in count for headers row
			//
			if ( this.rowsCollection.Band.HeadersAreaVisible )
				childCount++;

			// add in the row count
			//
			childCount += this.rowsCollection.Count;

			// check for the presence of the add new row element
			//
			if (this.rowsCollection.TemplateRowLocationDefault != TemplateAddRowLocation.None)
				childCount++;

			// Every sorted band in the layout counts here, not only this collection's band.
			BandEnumerator			enumerator = (BandEnumerator)this.rowsCollection.Layout.SortedBands.GetEnumerator();

			while (enumerator.MoveNext())
			{
				UltraGridBand				band = enumerator.Current;

				if (null != band.CardScrollbarAccessibilityObject)
					childCount++;
			
			}

			// Provide the accessibility information for the scrollbars.
			//
			if ( this.IsRootRowsCollection )
			{
				ColScrollRegion csr = this.Grid.ActiveColScrollRegion;
				UIElement cdae;
				RowScrollRegion rsr;
				if ( null != csr && null != ( cdae = this.Grid.DisplayLayout.UIElement.GetDescendant( typeof( DataAreaUIElement ) ) ) )
				{
					if ( null != cdae.GetDescendant( typeof( ColScrollbarUIElement ), csr ) )
						childCount++;

					rsr = this.Grid.ActiveRowScrollRegion;
					if ( null != rsr )
					{
						if ( null != cdae.GetDescendant( typeof( RowScrollbarUIElement ), rsr ) )
							childCount++;
					}
				}
			}

			return childCount;
		}

		/// <summary>
		/// Returns the control used to marshal calls to the UI thread.
		/// </summary>
		protected override Control GetMarshallingControl()
		{
			if (null == this.rowsCollection)
				return null;

			return this.rowsCollection.Layout.Grid;
		}

		/// <summary>
		/// Performs a hit test and returns the Accessible object if there is one at that point.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <returns>An AccessibleObject representing the given point, if there is one, or a null reference (Nothing in Visual Basic) if there is not.</returns>
		public override AccessibleObject HitTest(int x, int y)
		{
			// Children are tested in child order, so the first match wins, and overlapping bounds
			// resolve to the earlier child.
			for (int i = 0, count = this.GetChildCount(); i < count; i++)
			{
				AccessibleObject child = this.GetChild(i);

				if (null != child)
				{
					if (child.Bounds.Contains(x, y))
						return child;
				}

				// For an expanded row, the collection of each child band is also tested, so a
				// point inside nested rows can resolve to that nested collection.
				UltraGridRow.RowAccessibleObject rowAccessibleObj = 
                    AccessibleObjectWrapper.FromAccessibleObject(child) as UltraGridRow.RowAccessibleObject; 
                
                if (child != null && rowAccessibleObj != null && rowAccessibleObj.Row.IsExpanded)
				{
					ChildBandsCollection bands = rowAccessibleObj.Row.ChildBands;

					foreach ( UltraGridChildBand band in bands )
					{
						if (band.RowsCollectionAccessibilityObject.Bounds.Contains(x, y))
							return band.RowsCollectionAccessibilityObject;
					}
				}
			}

			return base.HitTest (x, y);
		}

		/// <summary>
		/// Gets or sets the name of the accessibility object.
		/// </summary>
		public override string Name
		{
			get
			{
				string name = base.Name;

				// A name set explicitly takes precedence. After that the band key is used, and if
				// it is empty the grid's accessible name.
				if (!string.IsNullOrEmpty(name))
					return name;

				name = this.rowsCollection.Band.Key;

				if ( string.IsNullOrEmpty(name) )
					return this.Grid.AccessibleName;

				return name;
			}

			set
			{
				base.Name = value;
			}
		}

		/// <summary>
		/// Gets or sets the parent of an accessible object.
		/// </summary>
		public override AccessibleObject Parent
		{
			get 
			{
				// A child collection reports its parent row, so assistive tools can walk up the
				// row hierarchy.
				if (!this.IsRootRowsCollection)
					return this.rowsCollection.ParentRow.AccessibilityObject;
				
				return ((Control)this.Grid).AccessibilityObject; 
			}
		}

		/// <summary>
		/// Gets the accessible role.
		/// </summary>
		public override AccessibleRole Role
		{
			get { return AccessibleRole.Table; }
		}

		/// <summary>
		/// Gets the grid whose band is being accessed.
		/// </summary>
		public UltraGridBase Grid
		{
			get 
			{ 
				if (null == this.rowsCollection)
					return null;

				return this.rowsCollection.Layout.Grid; 
			}
		}
		
		/// <summary>
		/// Gets whether the RowsCollection for which this object has been created 
		/// is a root level collection or child band's rows.
		/// </summary>
		public bool IsRootRowsCollection
		{
			get
			{
				// Collections with no parent row are treated as root. Bounds, child layout and
				// Parent all branch on this.
				return null == this.rowsCollection.ParentRow;
			}
		}

	}
}
