using System;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Component role that allows access to UltraToolbarsManager settings and component roles.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The <see cref="UltraToolbarsManagerRole"/> allows access to the various <see cref="ComponentUIRole"/> and <see cref="UIRole"/> settings subordinate to 
	/// the <see cref="UltraToolbarsManager"/>. Its instance is created when the <see cref="UltraToolbarsManager"/> is initialized.</para>
	/// <para class="body"><seealso cref="UltraToolbarsManager"/></para>
	/// </remarks>
	[CLSCompliant(false)]
	public class UltraToolbarsManagerRole : Infragistics.Win.AppStyling.ComponentRole
	{
		#region Constants

		internal const string TOOLBARSMANAGER_ROLE_NAME = "UltraToolbarsManager";

		#endregion Constants

		#region Member Variables

		private UltraToolbarsManager manager;

		// Cache the role names
		private string[] cachedRoleNames;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="manager"></param>
		public UltraToolbarsManagerRole(UltraToolbarsManager manager)
			: base(manager, TOOLBARSMANAGER_ROLE_NAME)
		{
			// The property cache is sized for 16 values.
			this.manager = manager;

			// Set the number of cache values we'll have
			this.PropertiesCacheCount = 16;
		}

		#endregion //Constructor

		#region Properties

		#region Public

		#region Manager

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> associated with this role.
		/// </summary>
		public UltraToolbarsManager Manager
		{
			get { return this.manager; }
		}

		#endregion //Manager
		#endregion //Public

		#endregion //Properties

		#region Methods

		#region Protected/Internal


		#region GetRoleNames


		/// <summary>
        /// Called when subclass needs to provide a list of role names
        /// </summary>
		/// <returns>The names of roles associated with this component role.</returns>
		protected override string[] GetRoleNames()
		{
			// The sorted names are built on first request and the same array is reused on every
			// later call.
			if ( null == this.cachedRoleNames )
				this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

			return this.cachedRoleNames;
		}
		#endregion //GetRoleNames






		#region OnStyleChanged

		/// <summary>
		/// Notifies the role that a user has made style changes to it that need to be propagated through its component.
		/// </summary>
		protected override void OnStyleChanged()
		{
			// Ribbon metrics are cleared before elements are redrawn so that the new layout uses
			// the changed style's sizes.
			if (this.manager.HasRibbon)
				this.manager.Ribbon.DirtyAllMetrics();

			this.manager.DirtyAllElements();
		}
		#endregion //OnStyleChanged

		#region OnStyleCachedCleared
		/// <summary>
		/// Notifies the role that the cached clear operation was performed for this role.
		/// </summary>
		protected override void OnStyleCachedCleared()
		{
			// Re-synchronize the mdi settings
			this.manager.SynchronizeToolbarFormBorderStyle();
		}
		#endregion // OnStyleCachedCleared

		#region SynchronizingObject
		/// <summary>
		/// Indicates the object to which invokes should be marshaled during StyleChanged notifications.
		/// </summary>
		protected override ISynchronizeInvoke SynchronizingObject
		{
			get
			{
				// StyleChanged notifications are marshaled to the container the manager docks
				// within, so handlers run on that control's thread.
				return this.manager.DockWithinContainer;
			}
		}
		#endregion //SynchronizingObject





		#endregion Protected/Internal 
		
		#endregion //Methods
	}


}
