using System;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinScrollBar;

using Infragistics.Shared;
using Infragistics.Win;
using DisposableObject = Infragistics.Shared.DisposableObject;
using EmbeddableUIElementBase = Infragistics.Win.EmbeddableUIElementBase;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The TabManager class is used internally to support the UltraTabControl in multiple rows and alternate orientation
	/// </summary>
	public partial class TabManager : SubObjectBase, IToolTipItem
	{
		#region TabButtonImage Enum

		/// <summary>
		/// Identifies the button images the manager draws; both plain and Xp variants exist for
		/// each scroll kind.
		/// </summary>
		private enum TabButtonImage
		{
			ScrollItem,
			ScrollPage,
			ScrollMax,
			ScrollItemXp,
			ScrollPageXp,
			ScrollMaxXp,
			DropDown,
			Close,
			DropDownVS2005,
			DropDownNoBarVS2005,
			NewTab,
			Next = ScrollItem,
			NextPage = ScrollPage,
			First = ScrollMax,
			NextXP = ScrollItemXp,
			NextPageXP = ScrollPageXp,
			FirstXP = ScrollMaxXp,
		}

		#endregion // TabButtonImage Enum

        #region TabRole Enum

        /// <summary>
        /// The part of a tab control being laid out or drawn; protected internal so derived
        /// managers can branch on it.
        /// </summary>
        protected internal enum TabRole
        {
            ClientArea,
            ItemArea,
            CloseButton,
            TabListButton,
            SelectedTabItemCloseButton,
            NewTabButton,
            TabItem,
            CloseButtonOfActiveTab = SelectedTabItemCloseButton
        }

        #endregion //TabRole Enum		

        #region TabItemMovedEventHandler
		/// <summary>
		/// Represents the method that will handle the UltraTabControl TabItemMoved event.
		/// </summary>
		public delegate void TabItemMovedEventHandler( object sender, TabManager.TabItemMovedEventArgs e );
		#endregion TabItemMovedEventHandler

		#region TabItemMovingEventHandler
		/// <summary>
		/// Represents the method that will handle the UltraTabControl TabItemMoving event.
		/// </summary>
		public delegate void TabItemMovingEventHandler( object sender, TabManager.TabItemMovingEventArgs e );
		#endregion TabItemMovingEventHandler
	}
}
