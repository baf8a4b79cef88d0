using System;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Event arguments for the <see cref="UltraTrackBar.ValueChanging"/> event
	/// </summary>
	public class TrackBarValueChangingEventArgs : EventArgs
	{
		#region Member variables

		private object newValue;
		private object oldValue;
		private TrackBarActionSource source;

		#endregion Member variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TrackBarValueChangingEventArgs"/> class. 
		/// </summary>
		/// <param name="newValue">The new value of the <see cref="UltraTrackBar"/>.</param>
		/// <param name="oldValue">The current value of the <see cref="UltraTrackBar"/>.</param>
		/// <param name="source">A <see cref="TrackBarActionSource"/> enum indicating the action that resulted in the  <see cref="UltraTrackBar.ValueChanging"/> event being raised.</param>
		public TrackBarValueChangingEventArgs(object newValue, object oldValue, TrackBarActionSource source)
		{
			// The values are kept as objects with no type checks; NewValue may be replaced by
			// handlers, while OldValue and Source are fixed.
			this.newValue = newValue;
			this.oldValue = oldValue;
			this.source = source;
		}

		#endregion Constructor

		#region Properties

		#region NewValue

		/// <summary>
		/// Gets or sets the new value of the <see cref="UltraTrackBar"/>
		/// </summary>
		/// <remarks>
		/// <para class="body">Assigning a new value to this property will invalidate the value that is being set.</para>
		/// </remarks>
		public object NewValue
		{
			get { return this.newValue; }
			set { this.newValue = value; }
		}

		#endregion NewValue

		#region OldValue

		/// <summary>
		/// Gets the current value of the <see cref="UltraTrackBar"/>
		/// </summary>
		public object OldValue
		{
			get { return this.oldValue; }
		}

		#endregion OldValue

		#region Source

		/// <summary>
		/// Gets an enumeration indicating the action that resulted in the  <see cref="UltraTrackBar.ValueChanging"/> event being raised.
		/// </summary>
		public TrackBarActionSource Source
		{
			get { return this.source; }
		}

		#endregion Source

		#endregion Properties
	}
}
