using System;
using System.Collections;

using Infragistics.Shared;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Encapsulates a collection of SharedObjectInfo objects.
    /// </summary>
    /// <seealso cref="SharedObjectInfo"/>
    /// <seealso cref="SharedObjectInfoCollection"/>
    public class SharedObjectInfoCollection : DisposableObjectCollectionBase
    {
        #region Constructor

        internal SharedObjectInfoCollection()
            : base()
        {
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Gets the initial capacity of the collection.
        /// </summary>
        protected override int InitialCapacity
        {
            // Small initial capacity; the list still grows as items are added.
            get { return 3; }
        }

        /// <summary>
        /// Gets whether the collection is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            // Read-only to public callers; the internal Add and AddRange write straight to List,
            // bypassing this flag.
            get { return true; }
        }

        /// <summary>
        /// Gets the collection's element at the specified index.
        /// </summary>
        public SharedObjectInfo this[int index]
        {
            get { return this.GetItem(index) as SharedObjectInfo; }
        }

        /// <summary>
        /// Gets the SharedObjectInfo in the collection with the specified name.
        /// </summary>
        public SharedObjectInfo this[string name]
        {
            get
            {
                // Linear search that returns the first match. A null or missing name gives null.
                for (int i = 0, count = this.Count; i < count; i++)
                {
                    if (StyleUtilities.AreEqual(this[i].Name, name))
                    {
                        return this[i];
                    }
                }

                return null;
            }
        }

        #endregion // Public Properties

        #region Internal Methods

        internal int Add(SharedObjectInfo info)
        {
            return this.List.Add(info);
        }

        internal void AddRange(ICollection infos)
        {
            if (null != infos)
            {
                foreach (Object obj in infos)
                {
                    // Null entries are skipped. Non-null entries of another type make the cast
                    // throw InvalidCastException, and any items already added stay in the list.
                    if (null != obj)
                    {
                        this.Add((SharedObjectInfo)obj);
                    }
                }
            }
        }

        internal void Sort()
        {
            this.List.Sort(new ItemComparer());
        }

        #endregion // Internal Methods

        #region Nested Data Structures

        #region ItemComparer
        /// <summary>
        /// An internal class for comparing SharedObjectInfo objects.
        /// </summary>
        private class ItemComparer : IComparer
        {
            #region IComparer Members

            int IComparer.Compare(Object x, Object y)
            {
                SharedObjectInfo soX = x as SharedObjectInfo;
                SharedObjectInfo soY = y as SharedObjectInfo;

                // Orders by name with a culture-sensitive, case-sensitive compare. Null names sort
                // first.
                return String.Compare(soX.Name, soY.Name);
            }

            #endregion
        }
        #endregion // ItemComparer

        #endregion // Nested Data Structures
    }
}
