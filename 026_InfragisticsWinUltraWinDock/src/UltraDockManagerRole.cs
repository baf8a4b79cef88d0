using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The application styling role of an <see cref="UltraDockManager"/>: it names the manager's roles and
	/// tells the manager when the application style changes.
	/// </summary>
	public class UltraDockManagerRole : ComponentRole
	{
		#region Members

		private UltraDockManager manager;
		private string[] cachedRoleNames;

		#endregion Members

		#region Constructor

		/// <summary>
		/// UltraDockManagerRole constructor
		/// </summary>
		/// <param name="manager">The dock manager</param>
		public UltraDockManagerRole( UltraDockManager manager ) : base( manager, StyleUtils.UltraDockManagerRoleName )
		{
			this.manager = manager;
			// One cache slot per cached property of StyleUtils.
			base.PropertiesCacheCount = (int)StyleUtils.CachedProperty.LastValue + 1;
		}

		#endregion Constructor

		#region Manager

		/// <summary>
		/// Returns the dock manager whose appearances are resolved.
		/// </summary>
		public UltraDockManager Manager
		{
			get { return this.manager; }
		}

		#endregion Manager

		#region Protected

		/// <summary>
		/// Returns the names of the manager's roles, indexed by <see cref="StyleUtils.Role"/>.
		/// </summary>
		protected override string[] GetRoleNames()
		{
			if ( this.cachedRoleNames == null )
				this.cachedRoleNames = StyleUtils.GetRoleNames();

			return this.cachedRoleNames;
		}

		/// <summary>
		/// Lets the manager recalculate and repaint with the new style.
		/// </summary>
		protected override void OnStyleChanged()
		{
			this.manager.OnAppStyleChanged();
		}

		/// <summary>
		/// Style notifications are marshalled through the manager's host control.
		/// </summary>
		protected override ISynchronizeInvoke SynchronizingObject
		{
			get { return this.manager.HostControl; }
		}

		#endregion Protected
	}
}
