using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Infragistics.Shared 
{
	/// <summary>
	/// Base class that tracks whether events are enabled and whether they are in progress.
	/// </summary>
	[ComVisible(false)]
	public abstract class EventManagerBase
	{
		#region member vars
		private BitArray eventEnabled;
		private short[] inProgressCount = null;
		#endregion // member vars

		#region constructor 

		/// <summary>
		/// Initializes a new instance of <see cref="EventManagerBase"/>.
		/// </summary>
		protected EventManagerBase(int eventCount)
		{
			// Both arrays share one length, so the range check against inProgressCount also guards
			// eventEnabled.
			this.inProgressCount = new short[eventCount];
			// Every event starts enabled.
			this.eventEnabled = new BitArray(eventCount, true);
		}

		#endregion // constructor

		#region protected methods 

		#region InProgress

		/// <summary>
		/// Returns true if an event is in progress. This method is not thread-safe.
		/// </summary>
		protected bool InProgress(int eventIndex)
		{
			if (eventIndex < 0 || eventIndex >= this.inProgressCount.Length)
			{
				throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_4"), SR.GetString("LE_ArgumentOutOfRangeException_5"));
			}

			// Calls nest, so an event counts as in progress until each increment has a matching
			// decrement.
			return this.inProgressCount[eventIndex] > 0;
		}

		#endregion // InProgress

		#region IncrementInProgress

		/// <summary>
		/// Increments the count of a user event in progress. This method is not thread-safe.
		/// </summary>
		protected void IncrementInProgress(int eventIndex)
		{
			if (eventIndex < 0 || eventIndex >= this.inProgressCount.Length)
			{
				throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_6"), SR.GetString("LE_ArgumentOutOfRangeException_6"));
			}

			// A short counter wraps after 32767 nested increments.
			this.inProgressCount[eventIndex]++;
		}

		#endregion // IncrementInProgress

		#region DecrementInProgress

		/// <summary>
		/// Decrements the count of a user event in progress. This method is not thread-safe.
		/// </summary>
		protected void DecrementInProgress(int eventIndex)
		{
			if (eventIndex < 0 || eventIndex >= this.inProgressCount.Length)
			{
				throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_7"), SR.GetString("LE_ArgumentOutOfRangeException_7"));
			}

			// Unmatched decrements go below zero, and InProgress then reports false until enough
			// increments return it above zero.
			this.inProgressCount[eventIndex]--;
		}

		#endregion // DecrementInProgress

		#region IsEnabled

		/// <summary>
		/// Returns true if the event is enabled. This method is not thread-safe.
		/// </summary>
		protected bool IsEnabled(int eventIndex)
		{
			if (eventIndex < 0 || eventIndex >= this.inProgressCount.Length)
			{
				throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_8"), SR.GetString("LE_ArgumentOutOfRangeException_8"));
			}

			return this.eventEnabled[eventIndex];
		}

		/// <summary>
		/// Return true if all of the events are enabled. This methond is not thread-safe.
		/// </summary>
		protected bool IsEnabled(int[] eventIndexes)
		{
			// Stops at the first disabled index, so an invalid index after it is never checked; a
			// null array throws and an empty one gives true.
			for (int i = 0; i < eventIndexes.Length; ++i)
			{
				if (!this.IsEnabled(eventIndexes[i]))
				{
					return false;
				}
			}

			return true;
		}

		#endregion // IsEnabled

		#region SetEnabled

		/// <summary>
		/// Sets a value indicating wheter a user event is enabled at a specified index. This method is not thread-safe.
		/// </summary>
		protected void SetEnabled(int eventIndex, bool enabled)
		{
			if (eventIndex < 0 || eventIndex >= this.inProgressCount.Length)
			{
				throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_9"), SR.GetString("LE_ArgumentOutOfRangeException_9"));
			}

			this.eventEnabled.Set(eventIndex, enabled);
		}

		/// <summary>
		/// Sets a value indicating wheter a user event is enabled at aspecified index. This method is not thread-safe.
		/// </summary>
		protected void SetEnabled(int[] eventIndexes, bool enabled)
		{
			// Indexes are set in order; an invalid index throws after the earlier ones are already
			// changed.
			for (int i = 0; i < eventIndexes.Length; ++i)
			{
				this.SetEnabled(eventIndexes[i], enabled);
			}
		}

		#endregion // SetEnabled

		#endregion // protected methods 


		#region public properties

		/// <summary>
		/// Gets or sets a value indicating whether all user events are allowed to fire.
		/// </summary>
		public bool AllEventsEnabled 
		{
			get
			{
				// With zero events this gives true.
				for (int i = 0; i < this.eventEnabled.Length; ++i)
				{
					if (!this.eventEnabled.Get(i))
					{
						return false;
					}
				}

				return true;
			}
			set
			{
				this.eventEnabled.SetAll(value);
			}
		}

		#endregion // public properties

	}
}
