using System;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	#region VisibleGroupsCollection Class 

	/// <summary>
	/// Represents a collection of visible groups in the list.
	/// </summary>
	internal class VisibleGroupsCollection : System.Collections.CollectionBase
	{
		#region Private Variables

		// Private Variables
		//
		private bool			isDirty				= true;
		/// <summary>
		/// The owning list view. It supplies the groups and the suspend flag.
		/// </summary>
		private UltraListView	listView			= null;
		/// <summary>
		/// Reentrancy guard, as in the columns collection. A nested verify returns false instead of
		/// clearing the list being filled.
		/// </summary>
		private bool			isVerifying			= false;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="VisibleGroupsCollection"/> instance.
		/// </summary>
		/// <param name="listView">The <see cref="UltraListView"/> instance.</param>
		internal VisibleGroupsCollection( UltraListView listView )
		{
			this.listView = listView;
		}

		#endregion // Constructor

		#region Methods	
	
		#region Public Methods

		#region this
		/// <summary>
		/// Indexer
		/// </summary>
		public UltraListViewGroup this[ int index ]
		{
			get
			{
				return this.List[ index ] as UltraListViewGroup;
			}
		}

		#endregion // this

		#region First

		/// <summary>
		/// Returns the first visible item or null if there aren't any.
		/// </summary>
		public UltraListViewGroup First
		{
			get
			{
				// Returns null when the list is empty, rather than letting the indexer throw.
				if ( this.Count == 0 )
					return null;
				else
					return this[ 0 ];
			}
		}

		#endregion // First

		#region Last

		/// <summary>
		/// Returns the last visible item or null if there aren't any.
		/// </summary>
		public UltraListViewGroup Last
		{
			get
			{
				if ( this.Count == 0 )
					return null;
				else
					return this[ this.Count - 1 ];
			}
		}

		#endregion // Last

		#region IsDirty

		/// <summary>
		/// Gets or sets whether this collection needs to be updated.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				return this.isDirty;
			}
			set
			{
				this.isDirty = value;
			}
		}

		#endregion // IsDirty

		#region VerifyCollection

		/// <summary>
		/// Verifies the contents of the collections are up to date. Returns true if
		/// the collection was verified and returns false if reentrancy wasn't
		/// preserved.
		/// </summary>
		/// <returns>True if the collection was verified, false otherwise.</returns>
		public bool VerifyCollection()
		{
			// A nested call during a populate returns false and leaves the list as it is.
			if ( this.isVerifying )
				return false;

			// If we are in suspend collection update mode then don't verify the collection. 
			//
			if ( this.listView.versionNumberManager.SuspendCollectionUpdates )
				return true;

			if (!this.isDirty)
				return true;

			try
			{
				this.isVerifying	= true;
				// Cleared before populating, so a dirty mark set during PopulateList is kept for
				// the next verify.
				this.isDirty		= false;

				this.List.Clear( );

				this.PopulateList( );

				return true;
			}
			finally
			{
				// Always cleared, so an exception during populate does not block later verifies.
				this.isVerifying = false;
			}
		}

		#endregion // VerifyCollection

		#endregion // Public Methods

		#region Private/Internal Methods

		// This method will populate the list
		internal void PopulateList()
		{
			UltraListView listView = this.listView;

			// When groups are not shown, the list stays empty.
			if ( listView.ShowGroupsResolved )
			{
				UltraListViewGroupsCollection groups = listView.Groups;

				int count = groups.Count;

				for ( int i = 0; i < count; i++ )
				{
					UltraListViewGroup group = groups[i];

					if ( group.VisibleResolved )
						this.List.Add( group );
				}
			}
		}
		
		/// <summary>
		/// Compares with List.IndexOf. Returns -1 if the group is not visible.
		/// </summary>
		public int IndexOf( UltraListViewGroup group )
		{
			return this.List.IndexOf( group );
		}

		#endregion // Private/Internal Methods

		#endregion // Methods
	}

	#endregion // VisibleGroupsCollection Class 
}
