using System;
using System.ComponentModel;

using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	#region TabEventArgs

	/// <summary>
	/// Provides data for events that concern a single <see cref="UltraTab"/>.
	/// </summary>
	public class TabEventArgs : EventArgs
	{
		private UltraTab tab;

		/// <summary>
		/// Initializes a new <b>TabEventArgs</b> for the specified tab.
		/// </summary>
		public TabEventArgs( UltraTab tab )
		{
			this.tab = tab;
		}

		/// <summary>
		/// Returns the tab the event concerns.
		/// </summary>
		public UltraTab Tab
		{
			get { return this.tab; }
		}
	}

	#endregion // TabEventArgs

	#region CancelableTabEventArgs

	/// <summary>
	/// Provides data for cancelable events that concern a single <see cref="UltraTab"/>.
	/// </summary>
	public class CancelableTabEventArgs : CancelEventArgs
	{
		private UltraTab tab;

		/// <summary>
		/// Initializes a new <b>CancelableTabEventArgs</b> for the specified tab.
		/// </summary>
		public CancelableTabEventArgs( UltraTab tab )
		{
			this.tab = tab;
		}

		/// <summary>
		/// Returns the tab the event concerns.
		/// </summary>
		public UltraTab Tab
		{
			get { return this.tab; }
		}
	}

	#endregion // CancelableTabEventArgs

	#region SelectedTabChangingEventArgs

	/// <summary>
	/// Provides data for the SelectedTabChanging event; <see cref="CancelableTabEventArgs.Tab"/> is the tab about to be selected.
	/// </summary>
	public class SelectedTabChangingEventArgs : CancelableTabEventArgs
	{
		/// <summary>
		/// Initializes a new <b>SelectedTabChangingEventArgs</b>.
		/// </summary>
		public SelectedTabChangingEventArgs( UltraTab tab ) : base( tab )
		{
		}
	}

	#endregion // SelectedTabChangingEventArgs

	#region SelectedTabChangedEventArgs

	/// <summary>
	/// Provides data for the SelectedTabChanged event; <see cref="TabEventArgs.Tab"/> is the newly selected tab.
	/// </summary>
	public class SelectedTabChangedEventArgs : TabEventArgs
	{
		private UltraTab previousSelectedTab;

		/// <summary>
		/// Initializes a new <b>SelectedTabChangedEventArgs</b>.
		/// </summary>
		public SelectedTabChangedEventArgs( UltraTab tab, UltraTab previousSelectedTab ) : base( tab )
		{
			this.previousSelectedTab = previousSelectedTab;
		}

		/// <summary>
		/// Returns the tab that was selected before the change.
		/// </summary>
		public UltraTab PreviousSelectedTab
		{
			get { return this.previousSelectedTab; }
		}
	}

	#endregion // SelectedTabChangedEventArgs

	#region ActiveTabChangingEventArgs

	/// <summary>
	/// Provides data for the ActiveTabChanging event; <see cref="CancelableTabEventArgs.Tab"/> is the tab about to become active.
	/// </summary>
	public class ActiveTabChangingEventArgs : CancelableTabEventArgs
	{
		/// <summary>
		/// Initializes a new <b>ActiveTabChangingEventArgs</b>.
		/// </summary>
		public ActiveTabChangingEventArgs( UltraTab tab ) : base( tab )
		{
		}
	}

	#endregion // ActiveTabChangingEventArgs

	#region ActiveTabChangedEventArgs

	/// <summary>
	/// Provides data for the ActiveTabChanged event; <see cref="TabEventArgs.Tab"/> is the new active tab.
	/// </summary>
	public class ActiveTabChangedEventArgs : TabEventArgs
	{
		private UltraTab previousActiveTab;

		/// <summary>
		/// Initializes a new <b>ActiveTabChangedEventArgs</b>.
		/// </summary>
		public ActiveTabChangedEventArgs( UltraTab tab, UltraTab previousActiveTab ) : base( tab )
		{
			this.previousActiveTab = previousActiveTab;
		}

		/// <summary>
		/// Returns the tab that was active before the change.
		/// </summary>
		public UltraTab PreviousActiveTab
		{
			get { return this.previousActiveTab; }
		}
	}

	#endregion // ActiveTabChangedEventArgs

	#region TabMovingEventArgs

	/// <summary>
	/// Provides data for the TabMoving event.
	/// </summary>
	public class TabMovingEventArgs : CancelableTabEventArgs
	{
		private UltraTab relativeTab;
		private RelativePosition relativePosition;

		/// <summary>
		/// Initializes a new <b>TabMovingEventArgs</b>.
		/// </summary>
		public TabMovingEventArgs( UltraTab tab, UltraTab relativeTab, RelativePosition relativePosition ) : base( tab )
		{
			this.relativeTab = relativeTab;
			this.relativePosition = relativePosition;
		}

		/// <summary>
		/// Returns the tab that the moving tab is positioned against.
		/// </summary>
		public UltraTab RelativeTab
		{
			get { return this.relativeTab; }
		}

		/// <summary>
		/// Returns whether the tab goes before or after the <see cref="RelativeTab"/>.
		/// </summary>
		public RelativePosition RelativePosition
		{
			get { return this.relativePosition; }
		}
	}

	#endregion // TabMovingEventArgs

	#region TabMovedEventArgs

	/// <summary>
	/// Provides data for the TabMoved event.
	/// </summary>
	public class TabMovedEventArgs : TabEventArgs
	{
		private UltraTab relativeTab;
		private RelativePosition relativePosition;

		/// <summary>
		/// Initializes a new <b>TabMovedEventArgs</b>.
		/// </summary>
		public TabMovedEventArgs( UltraTab tab, UltraTab relativeTab, RelativePosition relativePosition ) : base( tab )
		{
			this.relativeTab = relativeTab;
			this.relativePosition = relativePosition;
		}

		/// <summary>
		/// Returns the tab that the moved tab was positioned against.
		/// </summary>
		public UltraTab RelativeTab
		{
			get { return this.relativeTab; }
		}

		/// <summary>
		/// Returns whether the tab went before or after the <see cref="RelativeTab"/>.
		/// </summary>
		public RelativePosition RelativePosition
		{
			get { return this.relativePosition; }
		}
	}

	#endregion // TabMovedEventArgs

	#region TabClosingEventArgs

	/// <summary>
	/// Provides data for the TabClosing event.
	/// </summary>
	public class TabClosingEventArgs : CancelableTabEventArgs
	{
		/// <summary>
		/// Initializes a new <b>TabClosingEventArgs</b>.
		/// </summary>
		public TabClosingEventArgs( UltraTab tab ) : base( tab )
		{
		}
	}

	#endregion // TabClosingEventArgs

	#region TabClosedEventArgs

	/// <summary>
	/// Provides data for the TabClosed event.
	/// </summary>
	public class TabClosedEventArgs : TabEventArgs
	{
		/// <summary>
		/// Initializes a new <b>TabClosedEventArgs</b>.
		/// </summary>
		public TabClosedEventArgs( UltraTab tab ) : base( tab )
		{
		}
	}

	#endregion // TabClosedEventArgs

	#region TabDataInitializedEventArgs

	/// <summary>
	/// Provides data for the TabDataInitialized event of the <see cref="UltraTabStripControl"/>.
	/// </summary>
	public class TabDataInitializedEventArgs : TabEventArgs
	{
		private bool reInitialize;

		/// <summary>
		/// Initializes a new <b>TabDataInitializedEventArgs</b>.
		/// </summary>
		public TabDataInitializedEventArgs( UltraTab tab, bool reInitialize ) : base( tab )
		{
			this.reInitialize = reInitialize;
		}

		/// <summary>
		/// Returns true when the tab had been initialized from its list object before.
		/// </summary>
		public bool ReInitialize
		{
			get { return this.reInitialize; }
		}
	}

	#endregion // TabDataInitializedEventArgs

	#region TabPageResizedEventArgs

	/// <summary>
	/// Provides data for the TabPageResized event.
	/// </summary>
	public class TabPageResizedEventArgs : EventArgs
	{
		private UltraTabPageControl tabPage;

		/// <summary>
		/// Initializes a new <b>TabPageResizedEventArgs</b>.
		/// </summary>
		public TabPageResizedEventArgs( UltraTabPageControl tabPage )
		{
			this.tabPage = tabPage;
		}

		/// <summary>
		/// Returns the tab page that was resized.
		/// </summary>
		public UltraTabPageControl TabPage
		{
			get { return this.tabPage; }
		}
	}

	#endregion // TabPageResizedEventArgs

	#region PerformingActionEventArgs

	/// <summary>
	/// Provides data for the PerformingAction event.
	/// </summary>
	public class PerformingActionEventArgs : CancelEventArgs
	{
		private UltraTabControlAction action;

		/// <summary>
		/// Initializes a new <b>PerformingActionEventArgs</b>.
		/// </summary>
		public PerformingActionEventArgs( UltraTabControlAction action )
		{
			this.action = action;
		}

		/// <summary>
		/// Returns the action about to be performed.
		/// </summary>
		public UltraTabControlAction Action
		{
			get { return this.action; }
		}
	}

	#endregion // PerformingActionEventArgs

	#region PerformedActionEventArgs

	/// <summary>
	/// Provides data for the PerformedAction event.
	/// </summary>
	public class PerformedActionEventArgs : EventArgs
	{
		private UltraTabControlAction action;

		/// <summary>
		/// Initializes a new <b>PerformedActionEventArgs</b>.
		/// </summary>
		public PerformedActionEventArgs( UltraTabControlAction action )
		{
			this.action = action;
		}

		/// <summary>
		/// Returns the action that was performed.
		/// </summary>
		public UltraTabControlAction Action
		{
			get { return this.action; }
		}
	}

	#endregion // PerformedActionEventArgs
}
