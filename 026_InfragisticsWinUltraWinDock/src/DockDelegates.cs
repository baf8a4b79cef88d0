using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDock
{
	#region Delegates

	/// <summary>Handles an event that passes a <see cref="PaneEventArgs"/>.</summary>
	public delegate void PaneEventHandler( object sender, PaneEventArgs e );

	/// <summary>Handles an event that passes a <see cref="ControlPaneEventArgs"/>.</summary>
	public delegate void ControlPaneEventHandler( object sender, ControlPaneEventArgs e );

	/// <summary>Handles an event that passes a <see cref="CancelablePaneEventArgs"/>.</summary>
	public delegate void CancelablePaneEventHandler( object sender, CancelablePaneEventArgs e );

	/// <summary>Handles an event that passes a <see cref="PaneButtonEventArgs"/>.</summary>
	public delegate void PaneButtonEventHandler( object sender, PaneButtonEventArgs e );

	/// <summary>Handles an event that passes a <see cref="CancelablePaneButtonEventArgs"/>.</summary>
	public delegate void CancelablePaneButtonEventHandler( object sender, CancelablePaneButtonEventArgs e );

	/// <summary>Handles an event that passes a <see cref="PanesEventArgs"/>.</summary>
	public delegate void PanesEventHandler( object sender, PanesEventArgs e );

	/// <summary>Handles an event that passes a <see cref="CancelablePanesEventArgs"/>.</summary>
	public delegate void CancelablePanesEventHandler( object sender, CancelablePanesEventArgs e );

	/// <summary>Handles an event that passes a <see cref="InitializePaneEventArgs"/>.</summary>
	public delegate void InitializePaneEventHandler( object sender, InitializePaneEventArgs e );

	/// <summary>Handles an event that passes a <see cref="BeforeDockChangeEventArgs"/>.</summary>
	public delegate void BeforeDockChangeEventHandler( object sender, BeforeDockChangeEventArgs e );

	/// <summary>Handles an event that passes a <see cref="CancelableControlPaneEventArgs"/>.</summary>
	public delegate void CancelableControlPaneEventHandler( object sender, CancelableControlPaneEventArgs e );

	/// <summary>Handles an event that passes a <see cref="PaneDisplayedEventArgs"/>.</summary>
	public delegate void PaneDisplayedEventHandler( object sender, PaneDisplayedEventArgs e );

	/// <summary>Handles an event that passes a <see cref="PaneHiddenEventArgs"/>.</summary>
	public delegate void PaneHiddenEventHandler( object sender, PaneHiddenEventArgs e );

	/// <summary>Handles an event that passes a <see cref="BeforeNavigatorDisplayedEventArgs"/>.</summary>
	public delegate void BeforeNavigatorDisplayedHandler( object sender, BeforeNavigatorDisplayedEventArgs e );

	/// <summary>Handles an event that passes a <see cref="InitializeNavigatorItemEventArgs"/>.</summary>
	public delegate void InitializeNavigatorItemHandler( object sender, InitializeNavigatorItemEventArgs e );

	/// <summary>Handles an event that passes a <see cref="InitializeNavigatorItemDescriptionEventArgs"/>.</summary>
	public delegate void InitializeNavigatorItemDescriptionHandler( object sender, InitializeNavigatorItemDescriptionEventArgs e );

	/// <summary>Handles an event that passes a <see cref="AfterNavigatorClosedEventArgs"/>.</summary>
	public delegate void AfterNavigatorClosedHandler( object sender, AfterNavigatorClosedEventArgs e );

	#endregion Delegates

	#region Navigator Events

	/// <summary>
	/// Event arguments for the event fired before the pane navigator is shown; setting Cancel keeps it closed.
	/// </summary>
	public class BeforeNavigatorDisplayedEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Creates an instance of a BeforeNavigatorDisplayedEventArgs object.
		/// </summary>
		public BeforeNavigatorDisplayedEventArgs()
		{
		}
	}

	/// <summary>
	/// Event arguments for the event fired after the pane navigator closes.
	/// </summary>
	public class AfterNavigatorClosedEventArgs : EventArgs
	{
		/// <summary>
		/// The one instance passed to every handler; the event carries no data.
		/// </summary>
		public static readonly AfterNavigatorClosedEventArgs Instance = new AfterNavigatorClosedEventArgs();

		private AfterNavigatorClosedEventArgs()
		{
		}
	}

	/// <summary>
	/// Event arguments that identify a navigator item being initialized.
	/// </summary>
	public class InitializeNavigatorItemEventArgs : EventArgs
	{
		private ValueListItem item;
		private bool isMdiChildItem;

		/// <summary>
		/// Creates an instance of an InitializeNavigatorItemEventArgs object.
		/// </summary>
		/// <param name="item">The item of the navigator's list.</param>
		/// <param name="isMdiChildItem">True if the item stands for an mdi child form rather than a pane.</param>
		public InitializeNavigatorItemEventArgs( ValueListItem item, bool isMdiChildItem )
		{
			this.item = item;
			this.isMdiChildItem = isMdiChildItem;
		}

		/// <summary>Returns the item being initialized.</summary>
		public ValueListItem Item
		{
			get { return this.item; }
		}

		/// <summary>Returns true if the item stands for an mdi child form rather than a pane.</summary>
		public bool IsMdiChildItem
		{
			get { return this.isMdiChildItem; }
		}
	}

	/// <summary>
	/// Event arguments that identify a navigator item whose description is being initialized.
	/// The description texts are held by the item's <see cref="ValueListItem.Tag"/> and may be changed by a handler.
	/// </summary>
	public class InitializeNavigatorItemDescriptionEventArgs : InitializeNavigatorItemEventArgs
	{
		/// <summary>
		/// Creates an instance of an InitializeNavigatorItemDescriptionEventArgs object.
		/// </summary>
		/// <param name="item">The item of the navigator's list.</param>
		/// <param name="isMdiChildItem">True if the item stands for an mdi child form rather than a pane.</param>
		public InitializeNavigatorItemDescriptionEventArgs( ValueListItem item, bool isMdiChildItem ) : base( item, isMdiChildItem )
		{
		}
	}

	#endregion Navigator Events
}
