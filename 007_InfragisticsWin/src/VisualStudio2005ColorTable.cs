namespace Infragistics.Win
{
	/// <summary>
	/// Provides the UI colors for the VisualStudio 2005 theme: the colors of its base table, unchanged.
	/// </summary>
	public sealed class VisualStudio2005ColorTable : VisualStudioBaseColorTable
	{
		#region Constants

		/// <summary>
		/// Index of the luna blue theme in the color arrays.
		/// </summary>
		internal const int BLUE_THEME = 0;

		#endregion

		#region Private Structure

		private static VisualStudio2005ColorTable colors;

		private VisualStudio2005ColorTable()
		{
		}

		#endregion private structure

		#region Colors

		/// <summary>
		/// Returns the shared color table instance. (read-only)
		/// </summary>
		public static VisualStudio2005ColorTable Colors
		{
			get
			{
				if (VisualStudio2005ColorTable.colors == null)
					VisualStudio2005ColorTable.colors = new VisualStudio2005ColorTable();

				return VisualStudio2005ColorTable.colors;
			}
		}

		#endregion Colors
	}
}
