#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Win;

#endregion

namespace Infragistics.Win.UIActionNotification
{
	#region UIActionEventArgs

	/// <summary>
	/// Implementation of the EventArgs class that exposes the <see cref="UIAction"/>.
	/// </summary>
	public class UIActionEventArgs : EventArgs, IUIActionEventArgs
	{
		/// <summary>
		/// The action is stored as given, without validation.
		/// </summary>
		private UIAction action;

		/// <summary>
		/// Initializes a new instance of the <see cref="UIActionEventArgs"/> with the specified action.
		/// </summary>
		/// <param name="action"><see cref="UIAction"/>Instance representing the current action</param>
		public UIActionEventArgs( UIAction action )
		{
			this.action = action;
		}

		/// <summary>
		/// Returns the <see cref="UIAction"/> associated with the event
		/// </summary>
		public UIAction Action
		{
			get{ return this.action; }
		}

		/// <summary>
		/// The explicit interface implementation forwards to the public property, so both return
		/// the same instance.
		/// </summary>
		UIAction IUIActionEventArgs.Action
		{
			get{ return this.Action; }
		}
	}

	#endregion UIActionEventArgs

	#region UIActionCancelableEventArgs

	/// <summary>
	/// Implementation of the <see cref="System.ComponentModel.CancelEventArgs"/> class that exposes the <see cref="UIAction"/>.
	/// </summary>
	public class UIActionCancelableEventArgs : CancelEventArgs, IUIActionEventArgs
	{
		/// <summary>
		/// This matches UIActionEventArgs, but it derives from CancelEventArgs so handlers can set
		/// Cancel. Cancel starts out false.
		/// </summary>
		private UIAction action;

		/// <summary>
		/// Initializes a new instance of the <see cref="UIActionCancelableEventArgs"/> with the specified action.
		/// </summary>
		/// <param name="action"><see cref="UIAction"/>Instance representing the current action</param>
		public UIActionCancelableEventArgs( UIAction action ) : base()
		{
			this.action = action;
		}

		/// <summary>
		/// Returns the <see cref="UIAction"/> associated with the event
		/// </summary>
		public UIAction Action
		{
			get{ return this.action; }
		}

		UIAction IUIActionEventArgs.Action
		{
			get{ return this.Action; }
		}
	}
	
	#endregion UIActionCancelableEventArgs

}
