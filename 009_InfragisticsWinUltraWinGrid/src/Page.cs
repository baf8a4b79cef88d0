namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A logical print page, by its column (x) and row (y) in the grid of logical pages, both
	/// from zero.
	/// </summary>
	internal class Page
	{
		internal int x;
		internal int y;

		internal Page( int x, int y )
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Goes back to the first page.
		/// </summary>
		internal void Reset( )
		{
			this.x = 0;
			this.y = 0;
		}
	}
}
