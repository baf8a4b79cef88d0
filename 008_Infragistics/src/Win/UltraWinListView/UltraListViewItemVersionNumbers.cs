#region Using directives


#endregion // Using directives

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewItemVersionNumbers Class

	/// <summary>
	/// Internal class used to keep track of key information about items that is cached for performance, and 
	/// when such information becomes dirty.
	/// </summary>
	internal class UltraListViewItemVersionNumbers
	{
		#region Private Vars

		/// <summary>
		/// A version equal to this value marks the cached data as stale, so it never matches any
		/// real version and forces a recompute.
		/// </summary>
		internal static readonly int dirtyNumber	= int.MinValue;

		#endregion // Private Vars

		#region Methods

		#region DirtyVersionNumber

		public void DirtyVersionNumber( ref int versionNumber )
		{
			versionNumber = dirtyNumber;
		}

		#endregion // DirtyVersionNumber

		#region DirtyAll

		/// <summary>
		/// Marks both cached values stale at once; the text size and the sort position are then
		/// recalculated on next use.
		/// </summary>
		public void DirtyAll()
		{
			this.DirtyVersionNumber( ref this.TextSizeVersion );
			this.DirtyVersionNumber( ref this.SortedVersion );
		}

		#endregion // DirtyAll

		#endregion // Methods

		#region Properties

		#region TextSizeVersion

		/// <summary>
		/// Starts out dirty, so the text size is always measured on first use.
		/// </summary>
		public int TextSizeVersion = int.MinValue;

		#endregion // TextSizeVersion

		#region SortedVersion

		public int SortedVersion = int.MinValue;

		#endregion // SortedVersion

		#endregion // Properties
	}
	#endregion // UltraListViewItemVersionNumbers Class
}
