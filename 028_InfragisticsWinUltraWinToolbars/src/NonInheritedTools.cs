using System;
using System.Collections;
using Infragistics.Shared;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides a collection of non-inherited tools from the specified tools collection. 
	/// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
	public class NonInheritedTools : ICollection 
	{
		/// <summary>
		/// All reads go to this collection at call time, so the view follows changes to it; only
		/// Count is cached.
		/// </summary>
		private ToolsCollectionBase tools;

		/// <summary>
		/// Initializes a new NonInheritedTools object for the specified collection.
		/// </summary>
		/// <param name="tools">The ToolsCollection to extract non-inherited items from.</param>
		public NonInheritedTools( ToolsCollectionBase tools )
		{
			this.tools = tools;
		}

		/// <summary>
		/// Copies the items to the specified array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( Array array, int index )
		{
			for ( int i = 0, count = this.tools.Count; i < count; i++ )
			{
				ToolBase tool = this.tools[i];

				if ( ! tool.IsInstanceInherited )
				{
					// Writes one slot per non-inherited tool from index on, so the array needs
					// room for Count items after index.
					array.SetValue( tool, index++ );
				}
			}
		}

		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				// If the collection is changed then we need to refresh the count since
				// it may have been changed.
				//
				if (this.cachedCountVersion != tools.Version)
				{
					// The count is recomputed whenever the version differs from the one stored.
					this.cachedCount = 0;

					for ( int i = 0, count = this.tools.Count; i < count; i++ )
						if ( ! this.tools[i].IsInstanceInherited )
							this.cachedCount++;
				}

				return this.cachedCount;	
			}
		}

		private int cachedCount;
		private int cachedCountVersion = -1;

		/// <summary>
		/// Returns true if the collection is synchronized for thread safety.
		/// </summary>
		public bool IsSynchronized
		{
			get{ return ((ICollection)this.tools).IsSynchronized; }	
		}

		/// <summary>
		/// Returns the object to be used in providing thread safety for the collection.
		/// </summary>
		public object SyncRoot
		{
			get{ return ((ICollection)this.tools).SyncRoot; }	
		}

		/// <summary>
		/// Returns an enumerator for the collection of non-inherited items.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			return new NonInheritedToolEnumerator( this );
		}

		/// <summary>
		/// Adds the specified tool array to the collection.
		/// </summary>
		/// <param name="tools"></param>
		public void AddRange( ToolBase [] tools )
		{
			// The tools go straight into the underlying collection.
			this.tools.AddRange( tools );
		}

		/// <summary>
		/// Removes all non-inherited items from the collection.
		/// </summary>
		public void Clear()
		{
			// Goes from the end backward so removals do not shift tools not yet checked.
			for ( int i = this.tools.Count - 1; i >= 0; i-- )
			{
				if ( ! this.tools[i].IsInstanceInherited )
					this.tools.RemoveAt(i);
			}
		}

		/// <summary>
		/// Returns the item at the specified index.
		/// </summary>
		public ToolBase this[ int index ]
		{
			get
			{
				// Walks the collection each time, counting only non-inherited tools, so a lookup
				// takes linear time. An index out of range returns null rather than throwing.
				for ( int i = 0, count = this.tools.Count; i < count; i++ )
				{
					ToolBase tool = this.tools[i];

					if ( ! tool.IsInstanceInherited )
					{
						if ( index == 0 )
							return tool;

						index--;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// A class used to enumerator non-inherited items in a tools collection.
		/// </summary>
		private class NonInheritedToolEnumerator : IEnumerator
		{
			private NonInheritedTools collection;
			private int collectionVersion;
			private int currentIndex = -1;

			/// <summary>
			/// Initializes a new NonInheritedToolsEnumerator.
			/// </summary>
			/// <param name="collection"></param>
			public NonInheritedToolEnumerator( NonInheritedTools collection )
			{
				this.collection = collection;
				// The stored version is refreshed by Reset.
				this.collectionVersion = this.collection.tools.Version;
			}

			/// <summary>
			/// Returns the current item.
			/// </summary>
			public object Current
			{
				get 
				{ 
					int collectionVersion = this.collectionVersion; 
					int collectionCount = this.collection.tools.Version;

					if (currentIndex == -1)
						return null;

					return this.collection[currentIndex];
				}
			}

			/// <summary>
			/// Advances to the next item in the enumeration.
			/// </summary>
			/// <returns></returns>
			public bool MoveNext()
			{
				int collectionVersion = this.collectionVersion; 
				int collectionCount = this.collection.tools.Version;		

				// Count is read again on every step, so the range follows the collection as it
				// changes.
				if ( currentIndex < this.collection.Count - 1 )
				{
					this.currentIndex++;
					return true;
				}
							
				return false;
			}

			/// <summary>
			/// Sets the state of the enumerator back to the start.
			/// </summary>
			public void Reset()
			{
				this.currentIndex = -1;
				this.collectionVersion = this.collection.tools.Version;			
			}
		}

	}
}
