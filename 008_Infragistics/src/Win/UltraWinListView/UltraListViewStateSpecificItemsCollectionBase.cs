using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// A specialized <see cref="ICollection"/> that contains instances of the <see cref="UltraListViewItem"/> class.
    /// </summary>
    /// <remarks>
    /// <seealso cref="IList"/>
    /// <seealso cref="ICollection"/>
    /// <seealso cref="IEnumerable"/>
    /// </remarks>
    public abstract class UltraListViewStateSpecificItemsCollectionBase :
        KeyedSubObjectsCollectionBase, IEnumerable<UltraListViewItem>
    {
        #region Member Variables

        private UltraListView listView;
        /// <summary>
        /// Starts dirty so the first access checks the contents.
        /// </summary>
        private bool isDirty = true;

        #endregion //Member Variables

        #region Constructor
        /// <summary>
        /// Creates a new instance of the <see cref="UltraListViewStateSpecificItemsCollectionBase"/> class.
        /// </summary>
        internal UltraListViewStateSpecificItemsCollectionBase(UltraListView listView)
        {
            this.listView = listView;
        }
        #endregion //Constructor

        #region Properties

        #region IsFixedSize
		/// <summary>
		/// Gets a value indicating if the collection has a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get { return false; }
		}
		#endregion IsFixedSize

        #region InitialCapacity
        /// <summary>
        /// Returns the initial capacity of the list. 
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int InitialCapacity
        {
            get { return 50; }
        }
        #endregion //InitialCapacity

        #region IsReadOnly
        /// <summary>
        /// Returns true since this collection is read only and cannot be explicitly added or modified.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool IsReadOnly
        {
            get { return true; }
        }
        #endregion //IsReadOnly

        #region IsDirty
        /// <summary>
        /// Gets or sets a value indicating whether the collection needs to be checked on the next access.
        /// </summary>
        internal bool IsDirty
        {
            get { return this.isDirty; }
            set { this.isDirty = value; }
        }
        #endregion // IsDirty

        #region ListView
        internal UltraListView ListView
        {
            get { return this.listView; }
        }
        #endregion // ListView

        #endregion //Properties	
    
        #region Indexer(s)

        #region Indexer[String key]
        /// <summary>
        /// Returns the item from the collection that has the specified key.
        /// </summary>
        /// <param name="key">String key used to identify the item</param>
        /// <returns>UltraListViewItem object</returns>
        public UltraListViewItem this[string key]
        {
            get
            {
                this.VerifyCollection();

                return this.GetItem(key) as UltraListViewItem;
            }
        }
        #endregion //Indexer[String key]

        #region Indexer[int index]

        /// <summary>
		/// Returns the item from the collection that has the specified index.
		/// </summary>
		/// <param name="index">Integer value used to identify the item</param>
		/// <returns>UltraListViewItem object</returns>
		public UltraListViewItem this[int index]
		{
			get
			{
				this.VerifyCollection();

				return this.GetItem(index) as UltraListViewItem;
			}
		}
		#endregion //Indexer[int index]
	
		#endregion //Indexer(s)

        #region Methods

        #region VerifyCollection

        internal protected virtual void VerifyCollection()
        {
            if (this.isDirty)
            {
                // The flag is cleared first so the check runs once until something dirties it
                // again.
                this.isDirty = false;

                // if we have items in this collection validate
                // that none have been removed from their parent
                // collection
                for (int i = this.List.Count-1; i >= 0; i--)
                {
                    UltraListViewItem item = this.List[i] as UltraListViewItem;

                    // Entries that are null or whose item no longer has a control are dropped.
                    if (item == null || item.Control == null)
                        this.List.Remove(item);
                }
            }
        }
        #endregion //VerifyCollection

        #region GetEnumerator
        /// <summary>
		/// Returns a Enumerator-like object used to iterator through the items in the collection.
		/// </summary>
		/// <returns>UltraListViewItem object.</returns>
		public new UltraListViewItemEnumerator GetEnumerator()
		{
			this.VerifyCollection();

			return new UltraListViewItemEnumerator(this);
		}
		#endregion //GetEnumerator

        #region UltraListViewItemEnumerator Class

        /// <summary>
		/// Specialized <b>Enumerator</b>-like object used to access the members of the <see cref="UltraListViewStateSpecificItemsCollectionBase"/>.
		/// </summary>
		/// <remarks>
		/// <para>
		/// An instance of the <see cref="UltraListViewItemEnumerator"/> is created by any enumerable class that 
		/// implements the <see cref="System.Collections.IEnumerator"/> interface. The <see cref="UltraListViewItemEnumerator"/> 
		/// is returned from the <see cref="UltraListViewStateSpecificItemsCollectionBase.GetEnumerator"/> method.
		/// </para>
		/// </remarks>
		public class UltraListViewItemEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Creates a new instance of the <see cref="UltraListViewItemEnumerator"/>
			/// </summary>
			internal UltraListViewItemEnumerator(UltraListViewStateSpecificItemsCollectionBase items) : base(items) { }
	        
			#region Current
			/// <summary>
			/// Returns the current item
			/// </summary>
			public UltraListViewItem Current
			{
				get { return (UltraListViewItem)((System.Collections.IEnumerator)this).Current; }
			}
			#endregion Current
		}
		#endregion UltraListViewItemEnumerator

        #region OnDispose
		protected override void OnDispose()
		{
			base.OnDispose();
		}
		#endregion //OnDispose

		#region GetEnumerator<UltraListViewItem> Members

	    ///<summary>
	    ///Returns a strongly typed enumerator of the parent control's <see cref="UltraListViewItem"/>s that meets a particular state.
	    ///</summary>
	    ///<returns>An <see cref="IEnumerator{T}"/> used to iterate the items of this collection</returns>
        IEnumerator<UltraListViewItem> IEnumerable<UltraListViewItem>.GetEnumerator()
		{
			// Uses the typed enumerator of this class, so the generic form yields the same items
			// in the same order.
			foreach (UltraListViewItem item in this)
			{
				yield return item;
			}
		}

		#endregion

		#endregion //Methods
	}
}
