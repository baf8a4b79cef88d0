#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinGrid
{
	#region HeadersCollection

	/// <summary>
	/// A collection of <see cref="HeaderBase"/> objects.
	/// </summary>
	public class HeadersCollection : SubObjectsCollectionBase
	{
        /// <summary>
        /// The initial capacity for data.
        /// </summary>
        private int initialCapacity;

		private bool readOnly;

		#region Constructor
		/// <summary>
		/// The capacity is stored here and returned through InitialCapacity, so the base class can
		/// size its list when it creates it.
		/// </summary>
		internal HeadersCollection( int initialCapacity ) 
		{ 
			this.initialCapacity = initialCapacity;
		}
		#endregion Constructor

		#region HeaderCollection Members
		/// <summary>
		/// Indexer used to access <see cref="HeaderBase"/> objects in a <see cref="HeadersCollection"/>
		/// </summary>
		public HeaderBase this[ int index ] 
		{
			get
			{
				return (HeaderBase)this.GetItem( index );
			}
			set
			{
				if ( this.readOnly )
					throw new System.NotSupportedException( SR.GetString( "LE_NotSupportedException_161" ) );
				
				this.List[ index ] = value;
			}
		}
		#endregion HeaderCollection Members

		#region IsReadOnly

		/// <summary>
		/// Returns true if the collection is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return this.readOnly;
			}
		}

		#endregion // IsReadOnly

		#region SetReadOnly (method)

		internal void SetReadOnly( bool readOnly )
		{
			this.readOnly = readOnly;
		}

		#endregion // SetReadOnly (method)

        internal int Capacity
        {
            get
            {
                return this.List.Capacity;
            }
            set
            {
                this.List.Capacity = value;
            }
        }

		internal void Sort( IComparer comparer )
		{
			this.List.Sort( comparer );
		}

		#region FirstVisibleHeader
		/// <summary>
		/// Returns the first visible Header from the HeadersCollection. Returns null if no Headers are found.		
		/// </summary>
		public HeaderBase FirstVisibleHeader
		{
			get
			{
				// Scans from the start, so the lowest visible index wins. A collection that is
				// empty or fully hidden gives null.
				for ( int i = 0; i < this.Count; i ++ )
				{
					if ( !this[i].Hidden )
						return this[i];
				}
				return null;
			}
		}
		#endregion FirstVisibleHeader
				
		#region LastVisibleHeader
		/// <summary>
		/// Returns the last visible Header from the HeadersCollection. Returns null if no Headers are found.		
		/// </summary>
		public HeaderBase LastVisibleHeader
		{
			get
			{
				// Scans backward, so the highest visible index wins. It gives null under the same
				// conditions as FirstVisibleHeader.
				for ( int i = this.Count - 1; i >= 0; i -- )
				{
					if ( !this[i].Hidden )
						return this[i];
				}
				return null;
			}
		}
		#endregion LastVisibleHeader

		#region InternalAdd
		internal int InternalAdd( HeaderBase header )
		{
			return base.InternalAdd( header );
		}
		#endregion InternalAdd

		#region InternalRemove
		internal void InternalRemove( HeaderBase header )
		{
			base.InternalRemove( header );
		}	
		#endregion InternalRemove

		#region InternalInsert
		internal void InternalInsert( int index, HeaderBase header )
		{
			base.InternalInsert( index, header );
		}
		#endregion InternalInsert

		#region InternalClear
		internal void InternalClear()
		{
			base.InternalClear();
		}
		#endregion InternalClear

        #region InitialCapacity
        /// <summary>
        /// Returns the initial capacity of the collection.
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                return this.initialCapacity;
            }
        }
        #endregion // InitialCapacity

		#region Swap
		internal void Swap( HeaderBase header1, HeaderBase header2 )
		{
			// Both headers must already be in this list. If either is missing, nothing is swapped
			// and no change is raised.
			int index1 = this.List.IndexOf( header1 );
			int index2 = this.List.IndexOf( header2 );

			if ( index1 < 0 || index2 < 0 )
				return;

			this.List[index1] = header2;
			this.List[index2] = header1;

			// Both headers raise VisiblePosition after the list holds its final order, so
			// listeners read the swapped positions.
			header1.NotifyPropChange(PropertyIds.VisiblePosition);
			header2.NotifyPropChange(PropertyIds.VisiblePosition);
		}

		#endregion Swap
		
		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator that can iterate through the HeadersCollection.
		/// </summary>
		/// <returns>A HeaderEnumerator for the HeadersCollection.</returns>
		public HeaderEnumerator GetEnumerator() 
		{
			return new HeaderEnumerator( this );
		}
		#endregion GetEnumerator
 
		#region CopyTo
		/// <summary>Copies the HeadersCollection to an array, starting at a particular array index. </summary>
		/// <param name="array">The Array that is the destination of the values copied from this collection.</param>
		/// <param name="index">The index where copying begins.</param>
		public void CopyTo( HeaderBase[] array, int index) 
		{
            base.CopyTo(array, index);
		}
		#endregion CopyTo

		#region HeaderEnumerator class
		/// <summary>
		/// The class used to enumerate items in the collection.
		/// </summary>
		public class HeaderEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new <see cref="HeaderEnumerator"/>
			/// </summary>
			/// <param name="rowScrollRegions">The headers collection to enumerate.</param>
			public HeaderEnumerator(HeadersCollection rowScrollRegions) : base (rowScrollRegions)
			{
			}

			/// <summary>
			/// Gets the current header in the collection being enumerated.
			/// </summary>
			public HeaderBase Current
			{
				get
				{
					// Casts the untyped Current of the base enumerator, so callers can use foreach
					// without a cast.
					return (HeaderBase)((IEnumerator)this).Current;
				}
			}
		}
		#endregion //HeaderEnumerator class

		#region HeadersAccessibleObject class
		/// <summary>
		/// AccessibilityObject for the HeadersCollection.
		/// </summary>
		public class HeadersAccessibleObject : AccessibleObjectWrapper
		{
			/// <summary>
			/// The associated row.
			/// </summary>
			private UltraGridRow row;

			/// <summary>
			/// The associated band.
			/// </summary>
			private UltraGridBand band;

			/// <summary>
			/// The associated childband.
			/// </summary>
			private UltraGridChildBand childBand;

			/// <summary>
			/// The cached accessible objects of the headers.
			/// </summary>
			private AccessibleObject[] headerAccessibleObjects;

			/// <summary>
			/// The cached headers.
			/// </summary>
			private System.Collections.Generic.List<HeaderBase> headersArray;

			/// <summary>
			/// Initializes a new HeadersAccessibleObject.
			/// </summary>
			/// <param name="band">The associated band.</param>
			public HeadersAccessibleObject(UltraGridBand band)
			{
				this.band = band;
			}
			/// <summary>
			/// Initializes a new HeadersAccessibleObject.
			/// </summary>
			/// <param name="row">The associated row.</param>
			public HeadersAccessibleObject(UltraGridRow row)
			{
				// The band comes from the row, so Band is set whichever constructor is used. Later
				// code reads this.band without a null check.
				this.row = row;
				this.band = this.row.Band;
			}

			/// <summary>
			/// Initializes a new HeadersAccessibleObject.
			/// </summary>
			/// <param name="childBand">The associated child band.</param>
			public HeadersAccessibleObject(UltraGridChildBand childBand)
			{
				this.childBand = childBand;
				// A child band supplies both the parent row and the band. Navigation then goes
				// through the row paths.
				this.row = this.childBand.ParentRow;
				this.band = this.childBand.Band;
			}


			/// <summary>
			/// AccessibleObject.Bounds
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					// An off-screen or not-yet-created element gives empty bounds rather than
					// throwing.
					UIElement element = this.UIElement;

					if (element == null)
						return Rectangle.Empty;

					Control containerControl = element.Control;

					if (containerControl == null)
						return Rectangle.Empty;

					// ClipRect is in client coordinates of the hosting control. It is converted to
					// the screen coordinates that accessibility clients expect.
					return containerControl.RectangleToScreen(element.ClipRect);
				}
			}

			/// <summary>
			/// AccessibleObject.DefaultAction
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// AccessibleObject.Description
			/// </summary>
			public override string Description
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// AccessibleObject.DoDefaultAction. This method does nothing on column headers.
			/// </summary>
			public override void DoDefaultAction()
			{
			}

			/// <summary>
			/// AccessibleObject.GetChild
			/// </summary>
			/// <param name="index">Index of the child object.</param>
			/// <returns>The requested accessible object.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// Indexes outside the header list give null. Children are created lazily through
				// GetAccessibleObjectFor.
				if (index >= 0 && index < this.Headers.Count)
					return this.GetAccessibleObjectFor(this.Headers[index]);

				return null;
			}

			/// <summary>
			/// AccessibleObject.GetChildCount
			/// </summary>
			/// <returns>Number of child objects.</returns>
			public override int GetChildCount()
			{
				return this.Headers.Count;
			}

            /// <summary>
            /// AccessibleObject.GetFocused
            /// </summary>
			/// <returns>Always null.</returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			/// <summary>
			/// Returns the associated grid.
			/// </summary>
			/// <returns>The associated grid.</returns>
			protected override Control GetMarshallingControl()
			{
				// Calls are marshalled to the grid's thread, because the accessibility clients may
				// call in from other threads.
				return this.Band.Layout.Grid;
			}

            /// <summary>
            /// AccessibleObject.GetSelected
            /// </summary>
			/// <returns>Always null.</returns>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// AccessibleObject.Help
			/// </summary>
			public override string Help
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// AccessibleObject.Name
			/// </summary>
			public override string Name
			{
				get
				{
					// A name set by the user wins. Only a null or empty name falls back to the
					// localized default.
					string n = base.Name;
					if (null != n && n.Length > 0)
						return n;

					return SR.GetString("AccessibleName_ColumnHeaders");
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// AccessibleObject.Navigate
			/// </summary>
			/// <param name="navdir">Direction to navigate.</param>
			/// <returns>The navigated-to accessible object.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraGridRow siblingRow = null;

				switch (navdir)
				{
					// First and last child come from the base class, which walks the header
					// children.
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						return base.Navigate(navdir);

					case AccessibleNavigation.Down:

						// Headers that belong to a row move to the next visible row relative to
						// that row.
						if (null != this.row)
							siblingRow = this.row.GetNextVisibleRelative(false, true, false);
						else
						{
							// Band-level headers first look for a later band with the same parent
							// band that has a header object. If none is found, they go to the
							// first row in the grid.
							for (int index = this.band.Index + 1; index < this.band.Layout.SortedBands.Count; index++)
							{
								if (this.band.Layout.SortedBands[index].ParentBand == this.band.ParentBand &&
									this.band.Layout.SortedBands[index].ColHeadersAccessibilityObject != null)
								{
									return this.band.Layout.SortedBands[index].ColHeadersAccessibilityObject;
								}
							}

							siblingRow = this.band.Layout.GetFirstOrLastRowInGrid(true);
						}

						break;

					case AccessibleNavigation.Up:

						if (null != this.row)
							siblingRow = this.row.GetPrevVisibleRelative(false, true, false);
						else
						{
							for (int index = this.band.Index - 1; index >= 0; index--)
							{
								if (this.band.Layout.SortedBands[index].ParentBand == this.band.ParentBand &&
									this.band.Layout.SortedBands[index].ColHeadersAccessibilityObject != null)
								{
									return this.band.Layout.SortedBands[index].ColHeadersAccessibilityObject;
								}
							}
						}

						break;

					case AccessibleNavigation.Next:

						if (null != this.row)
							siblingRow = this.row.GetNextVisibleRelative(false, true, false);
						else
						{
							// Next is like Down, except that it accepts any later band, whatever
							// its parent.
							for (int index = this.band.Index + 1; index < this.band.Layout.SortedBands.Count; index++)
							{
								if (this.band.Layout.SortedBands[index].ColHeadersAccessibilityObject != null)
								{
									return this.band.Layout.SortedBands[index].ColHeadersAccessibilityObject;
								}
							}
							siblingRow = this.band.Layout.GetFirstOrLastRowInGrid(true);
						}

						break;

					case AccessibleNavigation.Previous:

						if (null != this.row)
							siblingRow = this.row.GetPrevVisibleRelative(false, true, false);
						else
						{
							for (int index = this.band.Index - 1; index >= 0; index--)
							{
								if (this.band.Layout.SortedBands[index].ColHeadersAccessibilityObject != null)
								{
									return this.band.Layout.SortedBands[index].ColHeadersAccessibilityObject;
								}
							}

							// After the sibling search, the first row in the grid is replaced by
							// the last of its siblings.
							siblingRow = this.band.Layout.GetFirstOrLastRowInGrid(true);

							if (null != siblingRow)
								siblingRow = siblingRow.GetSibling(SiblingRow.Last, false);
						}

						break;
				}

				// Don't fall back to the base implementation here, since it would ask
				// the control again for the object in this direction and loop.
				//
				if ( null != siblingRow )
					return siblingRow.AccessibilityObject;

				return null;
			}

			/// <summary>
			/// AccessibilityObject.Parent.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					// Headers without a row hang directly under the grid. Row headers hang under
					// their row.
					if (null == this.row)
						return this.band.Layout.Grid.AccessibilityObject;
					else
						return this.row.AccessibilityObject;
				}
			}

			/// <summary>
			/// AccessibliObject.Role.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Grouping;
				}
			}

			/// <summary>
			/// AccessibleObject.Select. This method doesn't do anything for HeadersAccessibleObject.
			/// </summary>
			/// <param name="flags">Flag that specifies what action to take place.</param>
			public override void Select(AccessibleSelection flags)
			{
			}

			/// <summary>
			/// AccessibleObject.State.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					return AccessibleStates.ReadOnly;
				}
			}

			/// <summary>
			/// AccessibleObject.Value.
			/// </summary>
			public override string Value
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			/// <summary>
			/// HeadersCollection's band.
			/// </summary>
            public UltraGridBand Band
            {
                get
                {
                    return this.band;
                }
            }

            /// <summary>
            /// HeadersCollection's ChildBand.
            /// </summary>
            public UltraGridChildBand ChildBand
            {
                get
                {
                    return this.childBand;
                }
            }

			/// <summary>
			/// HeadersCollection's row.
			/// </summary>
			public UltraGridRow Row
			{
				get
				{
					return this.row;
				}
			}

			/// <summary>
			/// HeadersCollection's UIElement.
			/// </summary>
			public UIElement UIElement
			{
				get
				{
					// The element is searched for only inside the active row and column scroll
					// regions. Headers in other regions are not found, and the result is null.
					UIElement rowColRegionIntersectionUIElement = 
						this.band.Layout.UIElementInternal.GetDescendant( typeof( RowColRegionIntersectionUIElement ), new object[] {
							this.band.Layout.ActiveRowScrollRegion, this.band.Layout.ActiveColScrollRegion } );

					if ( null == rowColRegionIntersectionUIElement )
						return null;

					// Card view puts headers in a card label area keyed by the rows collection.
					// Otherwise a band headers element is keyed by the row or by the band header.
					if (this.band.CardView)
					{
						CardLabelAreaUIElement cardLabelAreaUIElement = null;

						if (this.ChildBand != null)
						{
							cardLabelAreaUIElement = rowColRegionIntersectionUIElement.GetDescendant(typeof(CardLabelAreaUIElement),
								this.ChildBand.Rows) as CardLabelAreaUIElement;
						}
						else if (this.Row != null)
						{
							// Use the element that holds the row's collection, not the
							// element that contains the row itself.
							// 
							cardLabelAreaUIElement = rowColRegionIntersectionUIElement.GetDescendant(typeof(CardLabelAreaUIElement),
								this.Row.ParentCollection) as CardLabelAreaUIElement;
						}
						else
						{
							cardLabelAreaUIElement = rowColRegionIntersectionUIElement.GetDescendant(typeof(CardLabelAreaUIElement),
								this.band.Layout.Rows) as CardLabelAreaUIElement;
						}

						return cardLabelAreaUIElement;
					}
					else
					{
						BandHeadersUIElement bandHeadersUIElement = null;

						if (this.Row != null)
						{
							bandHeadersUIElement = rowColRegionIntersectionUIElement.GetDescendant(typeof(BandHeadersUIElement),
								this.Row) as BandHeadersUIElement;
						}
						else
						{
							bandHeadersUIElement = rowColRegionIntersectionUIElement.GetDescendant(typeof(BandHeadersUIElement),
								this.band.Header) as BandHeadersUIElement;
						}

						return bandHeadersUIElement;
					}
				}
			}

			/// <summary>
			/// The band, group and column headers, rebuilt when the band's columns change.
			/// </summary>
			internal System.Collections.Generic.List<HeaderBase> Headers
			{
				get
				{
					// The list is rebuilt only when the band's ColumnsVersion has moved, so
					// repeated calls stay cheap. The field starts at -1, so the first call always
					// builds the list.
					if (null != this.headersArray && columnsVersion == this.Band.ColumnsVersion)
						return this.headersArray;

					columnsVersion = this.Band.ColumnsVersion;

					int i;

					System.Collections.Hashtable originalElementObjects = null;
					if (null != this.headersArray && null != this.headerAccessibleObjects)
					{
						// The old accessible objects are kept by header, so headers that survive a
						// rebuild keep the same object even when their index changes.
						originalElementObjects = new System.Collections.Hashtable(this.headersArray.Count);
						for (i = 0; i < this.headerAccessibleObjects.Length && i < this.headersArray.Count; i++)
						{
							if (null != this.headerAccessibleObjects[i])
							{
								originalElementObjects[this.headersArray[i]] = this.headerAccessibleObjects[i];
							}
						}
					}


					if (null != this.headersArray)
						this.headersArray.Clear();
					else
						this.headersArray = new System.Collections.Generic.List<HeaderBase>();

					// The order is fixed: band header first, then group headers (only when groups
					// are shown), then column headers. Child indexes follow this order.
					this.headersArray.Add(this.Band.Header);

					if (this.Band.GroupsDisplayed)
					{
						GroupsCollection groups = this.Band.Groups;
						for (i = 0; i < groups.Count; i++)
							this.headersArray.Add(groups[i].Header);
					}

					ColumnsCollection columns = this.Band.Columns;
					for (i = 0; i < columns.Count; i++)
						this.headersArray.Add(columns[i].Header);

					// This array always has the same length as the header list. Headers that are
					// new since the last build get null, and their object is created on demand.
					this.headerAccessibleObjects = new AccessibleObject[this.headersArray.Count];
					for (i = 0; i < this.headersArray.Count; i++)
						this.headerAccessibleObjects[i] = originalElementObjects != null && originalElementObjects.ContainsKey(this.headersArray[i]) ?
						originalElementObjects[this.headersArray[i]] as AccessibleObject : null;


					return this.headersArray;
				}
			}

			/// <summary>
			/// Returns the AccessibleObject for the header.
			/// </summary>
			/// <param name="header">The header.</param>
			/// <returns>The AccessibleObject.</returns>
			internal AccessibleObject GetAccessibleObjectFor(HeaderBase header)
			{
				// Reading Headers may rebuild both arrays. The index is therefore taken after that
				// call, from the fresh list.
				int index = this.Headers.IndexOf(header);

				if (index >= 0 && index < this.headerAccessibleObjects.Length)
				{
					AccessibleObject element = this.headerAccessibleObjects[index];

					if (null != element)
						return element;

					// Each header kind gets its own wrapper, passed through the grid's
					// CreateAccessibilityInstance. Any other header type stays null and is not
					// cached.
					if (header is ColumnHeader)
						element = this.band.Layout.Grid.CreateAccessibilityInstance(
							new ColumnHeader.ColumnHeaderAccessibleObject((ColumnHeader)header, this));
					else if (header is GroupHeader)
						element = this.band.Layout.Grid.CreateAccessibilityInstance(
							new GroupHeader.GroupHeaderAccessibleObject((GroupHeader)header, this));
					else if (header is BandHeader)
						element = this.band.Layout.Grid.CreateAccessibilityInstance(
							new BandHeader.BandHeaderAccessibleObject((BandHeader)header, this));

					// The created object is stored, so later calls return the same instance for
					// this header.
					return this.headerAccessibleObjects[index] = element;
				}

				return null;
			}

			private int columnsVersion = -1;
		}
		#endregion //HeadersAccessibleObject class
	}
	#endregion HeadersCollection
}
