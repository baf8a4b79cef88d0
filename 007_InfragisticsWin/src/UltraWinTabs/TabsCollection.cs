using System.Collections;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The list of tab items a <see cref="TabManager"/> displays; changing it dirties the manager's tab list.
	/// </summary>
	public class TabsCollection : ArrayList
	{
		private TabManager tabManager;

		/// <summary>
		/// Initializes a new <see cref="TabsCollection"/> owned by the specified tab manager.
		/// </summary>
		public TabsCollection( TabManager tabManager )
		{
			this.tabManager = tabManager;
		}

		public override int Add( object value )
		{
			int index = base.Add( value );
			this.OnTabsChanged();
			return index;
		}

		public override void Insert( int index, object value )
		{
			base.Insert( index, value );
			this.OnTabsChanged();
		}

		public override void Remove( object obj )
		{
			base.Remove( obj );
			this.OnTabsChanged();
		}

		public override void RemoveAt( int index )
		{
			base.RemoveAt( index );
			this.OnTabsChanged();
		}

		public override void Clear()
		{
			base.Clear();
			this.OnTabsChanged();
		}

		/// <summary>
		/// Sorts the tabs with the specified comparer and lets the manager lay them out again.
		/// </summary>
		public void SortTabs( IComparer comparer )
		{
			this.Sort( comparer );
			this.OnTabsChanged();
		}

		private void OnTabsChanged()
		{
			if ( null != this.tabManager )
				this.tabManager.Dirty( true, true, false );
		}
	}
}
