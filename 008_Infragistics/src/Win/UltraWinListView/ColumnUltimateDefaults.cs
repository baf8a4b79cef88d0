/*
 * Hard-coded last-resort values, used when neither a column nor the control's settings give one.
 * For example, ColumnSettingsResolved returns SubItemTipStyle from here when both the column and
 * the details settings are Default.
 */
namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Holds the default values ( hardcoded ) for properties.
	/// </summary>
	/// 
	internal class ColumnUltimateDefaults
	{
		#region Constructor
		public ColumnUltimateDefaults()
		{
		} 
		#endregion

		#region ColumnHeaderStyle
		public static readonly HeaderStyle				ColumnHeaderStyle		= HeaderStyle.XPThemed;
		#endregion ColumnHeaderStyle

		#region ColumnHeaderBorderStyle
		public static readonly UIElementBorderStyle		ColumnHeaderBorderStyle = UIElementBorderStyle.RaisedSoft;
		#endregion ColumnHeaderBorderStyle

		#region SubItemTipStyle
		public static readonly SubItemTipStyle			SubItemTipStyle			= Infragistics.Win.UltraWinListView.SubItemTipStyle.ShowIfNeeded;
		#endregion SubItemTipStyle
	}
}
