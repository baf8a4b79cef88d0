namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides information about the TaskPaneTearawayToolbarCreated event.
	/// </summary>
	public class TearawayToolbarCreatedEventArgs : ToolbarEventArgs 
	{
		/// <summary>
		/// This starts with the value chosen by the raiser and can be overridden by handlers.
		/// </summary>
		private bool destroyOnClose;

		/// <summary>
		/// Creates an instance of the TearawayToolbarCreatedEventArgs class.
		/// </summary>
		public TearawayToolbarCreatedEventArgs( UltraToolbar toolbar, bool destroyOnClose ) : base( toolbar )
		{
			this.destroyOnClose = destroyOnClose;
		}

		/// <summary>
		/// Returns or sets whether to destroy the TaskPaneTearAwayToolbar instance when it is closed.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the <b>DestroyOnClose</b> property is False, the associated TaskPaneTearAway with be hidden
		/// when it is closed. If only one TaskPaneTearAway is created for each TaskPane at design-time, the 
		/// <b>DestroyOnClose</b> property will always be False since all TaskPaneToolbars are preallocated. This event is only
		/// raised when TaskPaneTearAways are created dynamically.</p>
		/// </remarks>
		public bool DestroyOnClose
		{ 
			get { return this.destroyOnClose; }
			// Setting this to false keeps the tearaway alive and hides it on close instead of
			// destroying it.
			set { this.destroyOnClose = value; }
		}
	}
}
