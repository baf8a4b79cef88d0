using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	#region NestedVersionNumberManager

	/// <summary>
	/// Holds the version counters that cached item and group layout data is compared against;
	/// bumping a counter makes any cache stamped with the old value stale.
	/// </summary>
	internal class UltraListViewVersionNumberManager
	{
		#region Private Constants

		private static readonly int notUsedNumber = UltraListViewItemVersionNumbers.dirtyNumber;

		#endregion // Private Constants

		#region Public members (FOR PERFORMANCE)

		public int ItemTextSizeVersion;
		public int GroupItemsCollectionVersion;
		public int GroupItemsSortCollectionVersion;
		public int SubItemsCollectionVersion;

		/// <summary>
		/// Flag indicates that any update to collections will not need to recalculate Item(s) Rectangles and arranged positions
		/// </summary>
		public bool SuspendCollectionUpdates;

		#endregion Public members

		#region Methods

		/// <summary>
		/// a method that dirties the cached version number
		/// </summary>
		/// <param name="versionNumber"></param>
		public void DirtyVersionNumber(ref int versionNumber )
		{
			// Wraps from int.MaxValue to int.MinValue instead of overflowing, so the counter keeps
			// changing forever.
			if (versionNumber == int.MaxValue)
				versionNumber = int.MinValue;
			else
				versionNumber++;

			// Skips the reserved dirty value so a live counter never equals it; for example, if
			// the increment lands on that value it moves one past it.
			if (versionNumber == notUsedNumber)
				versionNumber++;
		}

		/// <summary>
		/// Dirty all internal version numbers
		/// </summary>
		public void DirtyAll()
		{
			this.DirtyVersionNumber(ref this.ItemTextSizeVersion);
			this.DirtyVersionNumber(ref this.GroupItemsCollectionVersion);
			this.DirtyVersionNumber(ref this.GroupItemsSortCollectionVersion);
			this.DirtyVersionNumber(ref this.SubItemsCollectionVersion);
		}

		#endregion // Methods
	}
	#endregion // NestedVersionNumberManager
}
