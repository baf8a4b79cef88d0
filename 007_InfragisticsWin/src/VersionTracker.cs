/*
 * Tracks staleness with two counters that start unequal, so a new tracker is dirty. Dirty advances
 * the current version, wrapping at int.MaxValue, Clean marks it verified, and IsDirty compares the
 * two.
 */
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Verion Tracker Utility Class
	/// </summary>
	internal class VersionTracker
	{
		private int currentVersion = int.MinValue;
		private int verifiedVersion = int.MaxValue;

		public bool IsDirty
		{
			get { return this.currentVersion != this.verifiedVersion; }
		}

		public void Dirty()
		{
			this.currentVersion = (this.currentVersion < int.MaxValue) ? this.currentVersion + 1 : int.MinValue;
		}

		public void Clean()
		{
			this.verifiedVersion = this.currentVersion;
		}
	}
}
