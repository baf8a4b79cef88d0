using System;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlEventManager

	/// <summary>
	/// Keeps the enabled state and the in-progress count of each <see cref="UltraTabControlEventId"/> of a tab control.
	/// </summary>
	public class UltraTabControlEventManager : EventManagerBase
	{
		#region Private Vars

		private UltraTabControlBase tabControl;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new event manager for the specified tab control.
		/// </summary>
		public UltraTabControlEventManager( UltraTabControlBase tabControl )
			: base( (int)UltraTabControlEventId.NextEventId )
		{
			if ( null == tabControl )
				throw new ArgumentNullException( "tabControl" );

			this.tabControl = tabControl;
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Returns true if the event is enabled. An event in progress can be raised again.
		/// </summary>
		public bool CanFireEvent( UltraTabControlEventId eventId )
		{
			return this.IsEnabled( (int)eventId );
		}

		internal void IncrementInProgress( UltraTabControlEventId eventId )
		{
			base.IncrementInProgress( (int)eventId );
		}

		internal void DecrementInProgress( UltraTabControlEventId eventId )
		{
			base.DecrementInProgress( (int)eventId );
		}

		#endregion Methods
	}

	#endregion UltraTabControlEventManager
}
