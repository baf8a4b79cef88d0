namespace Infragistics.Win.UltraWinToolbars
{
	internal abstract class MenuItemMenuAgentBase : MenuAgentBase
	{
		protected MenuItemMenuAgentBase( UltraToolbarsManager toolbarsManager ) : base( toolbarsManager ) { }

#region PopupWidthChanged

		/// <summary>
		/// The popup width includes the padding on both sides, so the items get newWidth less twice
		/// the padding; with a padding of 3, a 200 pixel popup leaves 194 for the items.
		/// </summary>
		internal override void OnPopupWidthChanged( int newWidth )
		{
			// the width is the width of the items plus 2x the padding
			base.OnPopupWidthChanged( newWidth - 2 * this.Metrics.PaddingAroundMenuitem );
		}

#endregion PopupWidthChanged
	}
}
