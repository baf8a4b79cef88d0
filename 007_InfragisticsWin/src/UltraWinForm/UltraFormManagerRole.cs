using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinForm;

namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormManagerRole
    /// <summary>
    /// UltraFormManagerRole class
    /// </summary> 
	public class UltraFormManagerRole : ComponentRole
	{
		#region Constants

		internal const string ULTRAFORMMANAGER_ROLE_NAME = "UltraFormManager";

		#endregion

		#region Members

		private UltraFormManager manager;
		private string[] cachedRoleNames;

		#endregion

        #region Constructor

		/// <summary>
        /// UltraFormManagerRole constructor
		/// </summary>
        /// <param name="manager"></param>
		public UltraFormManagerRole(UltraFormManager manager) : base(manager, ULTRAFORMMANAGER_ROLE_NAME)
		{
			this.manager = manager;
			// The properties cache holds one slot per CustomProperty value, so the count is
			// LastValue + 1; with only Style (0) defined that is 1 slot. Adding a property without
			// moving LastValue leaves its index outside the cache.
			base.PropertiesCacheCount = (int)UltraFormStyleUtils.CustomProperty.LastValue + 1;
		}
		#endregion

		#region Public

		#region Manager

		/// <summary>
		/// Gets the control whose appearance properties are being resolved
		/// </summary>
		public UltraFormManager Manager
		{
			get
			{
				return this.manager;
			}
		}
		#endregion

		#endregion

		#region Protected

		#region GetRoleNames

		protected override string[] GetRoleNames()
		{
			if ( this.cachedRoleNames == null )
			{
				// Built once per instance and reused, because the base class may ask for role
				// names repeatedly; the array is indexed by Role value.
				this.cachedRoleNames = UltraFormStyleUtils.GetSortedRoleNamesForCaching();
			}

			return this.cachedRoleNames;
		}

		#endregion

		#region OnStyleChanged

		protected override void OnStyleChanged()
		{
			// Dirty any cached property values.
			if ( this.Manager.HasFormStyleSettings )
				this.Manager.FormStyleSettings.DirtyAllMetrics();

			// Elements are dirtied after the metrics so that the next paint uses metrics
			// recomputed under the new style.
			this.Manager.DirtyAllElements();
		}

		#endregion

		#region SynchronizingObject

		protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject
		{
			get
			{
				// Style notifications are marshalled through the managed form, so the manager must
				// have its Form before style changes arrive.
				return this.Manager.Form;
			}
		}

		#endregion

		#region OnStyleCachedCleared

		/// <summary>
		/// Method called once the Role has cleared its cached role and property values.
		/// </summary>
		protected override void OnStyleCachedCleared()
		{
			// Runs after the role and property caches are emptied, so the toolbar border style is
			// re-read from freshly resolved values.
			this.manager.SynchronizeToolbarFormBorderStyle();
		}

		#endregion

		#endregion
	}
	#endregion
}
