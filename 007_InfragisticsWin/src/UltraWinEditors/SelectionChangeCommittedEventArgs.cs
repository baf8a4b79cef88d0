using System;

namespace Infragistics.Win.UltraWinEditors
{

	/// <summary>
	/// Event arguments for the SelectionChangeCommitted event
	/// </summary>
	public class SelectionChangeCommittedEventArgs : EventArgs
	{
		private SelectionChangeCommittedTrigger trigger;

		/// <summary>
		/// Returns an instance of SelectionChangeCommittedEventArgs
		/// </summary>
		/// <param name="trigger">The SelectionChangeCommittedTrigger from the current selection commit</param>
		public SelectionChangeCommittedEventArgs( SelectionChangeCommittedTrigger trigger )
		{
			this.trigger = trigger;
		}

		/// <summary>
		/// The SelectionChangeCommittedTrigger from the current selection commit
		/// </summary>
		public SelectionChangeCommittedTrigger Trigger
		{
			get { return this.trigger; }
		}

	}
}
