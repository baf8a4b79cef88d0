using Infragistics.Win;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Fallback values used when item settings are left at Default.
	/// </summary>
	internal class ItemUltimateDefaults
	{
		/// <summary>
		/// Ultimate default for <see cref="UltraListViewIconicViewSettingsBase.MaxLines"/>
		/// </summary>
		public static readonly int MaxLines = 1;

		/// <summary>
		/// Ultimate default for <see cref="UltraListViewItemSettings.AllowEdit"/>
		/// </summary>
		public static readonly bool AllowEdit = false;

		/// <summary>
		/// Ultimate default for <see cref="UltraListViewItemSettings.SelectionType"/>
		/// </summary>
		public static readonly SelectionType SelectionType = SelectionType.Extended;
	}
}
