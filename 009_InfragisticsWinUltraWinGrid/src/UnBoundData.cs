namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Holds information about the bound data that the grid has just placed into the
	/// cache as well as that which is still in the cache.
	/// </summary>
	internal class UnBoundData
	{
		private object current;
		private object original;


		internal UnBoundData()
		{
			this.Clear();
		}

		internal void Clear()
		{
			this.current = null;
			this.original = null;
		}

		internal object Current
		{
			get	{ return this.current; }
			set
			{
				this.current = value;
			}
		}

		internal object Original
		{
			get { return this.original; }
			set	{ this.original = value;}
		}

		internal void RestoreOriginal()
		{
			// SSP 7/7/04 - NAS 5.2 Selection
			// Added current member variable to track the current underlying data value.
			// When original underlying data value is restored, set current to that
			// value.
			//
			// --------------------------------------------------------------------------
			object origValue = this.Original;
			this.Current = origValue;
			// --------------------------------------------------------------------------
		}

		/// <summary>
		/// A null current value leaves original unchanged.
		/// </summary>
		internal void SaveOriginal()
		{
			// SSP 7/7/04 - NAS 5.2 Selection
			// Only save the current value as the original when there is one.
			//
			if ( null != this.current )
				this.Original = this.current;
		}
	}
}
