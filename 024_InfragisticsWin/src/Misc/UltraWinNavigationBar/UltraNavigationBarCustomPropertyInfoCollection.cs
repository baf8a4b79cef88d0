/*
 * Stores custom property metadata objects in a list and finds them in three ways: by the integer
 * value of a styling custom-property enum used as a list position, by plain position, or by a
 * linear scan on property id. Sorting orders entries by identifier through the collection's own
 * comparer, which is what lets the enum value serve as an index. The name and AppStyleProperty
 * arrays are built fresh on each read, in list order.
 */
using System;
using System.Collections;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Enum   = System.Enum;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    #region UltraNavigationBarCustomPropertyInfoCollection
	/// <summary>
	/// Collection used for storing UltraNavigationBarCustomPropertyInfo objects
	/// </summary>
	internal class UltraNavigationBarCustomPropertyInfoCollection : CollectionBase, IComparer
	{
		#region Constructor

		public UltraNavigationBarCustomPropertyInfoCollection() : base()
		{
			this.Populate();
		}

		#endregion // Constructor

		#region Methods

		#region Indexer

			/// <summary>
            /// Retrieves a UltraNavigationBarCustomPropertyInfo via it's enum value.
			/// </summary>
			/// <param name="property"></param>
            /// <returns>UltraNavigationBarCustomPropertyInfo based on the passed in enum value</returns>
			public UltraNavigationBarCustomPropertyInfo this[UltraNavigationBarApplicationStylingCustomProperty property]
			{
				get
				{
					int index = UltraNavigationBarCustomPropertyInfo.ToInteger( property );
					// The enum's integer value is used as the list position, so this finds the
					// right entry only while entries are sorted by identifier and the identifiers
					// run 0, 1, 2 with no gaps. A value past the end throws
					// ArgumentOutOfRangeException from the list.
					return this.InnerList[index] as UltraNavigationBarCustomPropertyInfo;
				}
			}

			/// <summary>
            /// Override for retrieving a UltraNavigationBarCustomPropertyInfo via a normal indexer
			/// </summary>
			public UltraNavigationBarCustomPropertyInfo this[int index]
			{
				get
				{
					return this.InnerList[index] as UltraNavigationBarCustomPropertyInfo;
				}
			}

			public UltraNavigationBarCustomPropertyInfo this[NavigationBarPropertyIds property]
			{
				get
				{
					ArrayList list = this.InnerList;
					int count = list.Count;

					// Linear scan that returns the first entry whose PropertyId matches, or null
					// when none matches, including on an empty list.
					for ( int i = 0; i < count; i++ )
					{
						UltraNavigationBarCustomPropertyInfo info = list[ i ] as UltraNavigationBarCustomPropertyInfo;

						if ( info.PropertyId == property )
							return info;
					}

					return null;
				}
			}
		#endregion // Indexer

		#region Sort

		private void Sort()
		{
			// Passes this collection as the IComparer, so the list ends up in ascending identifier
			// order.
			this.InnerList.Sort( this );
		}

		#endregion // Sort

		#region Populate

		private void Populate()
		{			
		}

	
		#endregion // Populate

		#endregion // Methods

		#region Properties

		#region PropertyNames
		/// <summary>
		/// Returnes an array of the custom names.
		/// </summary>
		/// <returns>custom names array</returns>
		public string[] PropertyNames
		{
			get
			{
				int count = this.Count;
				string[] names = new string[count];

				for ( int i = 0; i < count; i++ )
					names[i] = this[i].Name;

				return names;		
			}
		}
		#endregion // PropertyNames

		#region AppStyleProperties
			/// <summary>
			/// Returns an array of AppStyleProperty objects for all items in the collection
			/// </summary>
			public AppStyleProperty[] AppStyleProperties
			{
				get
				{
					int count = this.Count;
					AppStyleProperty[] appStyleProperties = new AppStyleProperty[count];

					for ( int i = 0; i < count; i++ )
						appStyleProperties[i] = this[i].AppStyleProperty;

					return appStyleProperties;
				}
			}
			#endregion // AppStyleProperties
			
		#endregion // Properties

		#region IComparer interface

        int IComparer.Compare(object x, object y)
        {
            // Typed as IComparable because CompareTo is implemented explicitly on the info class
            // and is reachable only through the interface.
            IComparable itemX = x as UltraNavigationBarCustomPropertyInfo ;
            IComparable itemY = y as UltraNavigationBarCustomPropertyInfo ;

            if (itemX == null || itemY == null)
                return 0;

            return itemX.CompareTo(itemY);
        }

		#endregion // IComparer interface
	}
	#endregion 	//UltraNavigationBarCustomPropertyInfoCollection
}
