using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Shared;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// UltraTabbedMdiManager role
	/// </summary>
	public class UltraTabbedMdiManagerRole : ComponentRole
	{
		/// <summary>
		/// Creates an instance of <see cref="UltraTabbedMdiManagerRole"/> 
		/// </summary>
		/// <param name="mdiManager">The UltraTabbedMdiManager</param>
		public UltraTabbedMdiManagerRole(UltraTabbedMdiManager mdiManager) : base(mdiManager, "UltraTabbedMdiManager")
		{
			this.mdiManager = mdiManager;
			// Cache slots run from 0 through CachedProperty.LastValue, so the count is LastValue +
			// 1; CustomProperty indexes share these slots.
			this.PropertiesCacheCount = (int)StyleUtils.CachedProperty.LastValue + 1;
		}

		/// <summary>
		/// Returns the roles contained in this component role
		/// </summary>
		/// <returns></returns>
		protected override string[] GetRoleNames()
		{
			// The role names come from the same table that builds the role definitions, so the two
			// lists always agree.
			return StyleUtils.GetRoleNames();
		}

		/// <summary>
		/// Called when the style has changed
		/// </summary>
		protected override void OnStyleChanged()
		{
			// Passes the style change on to the manager so it can clear cached values and redraw.
			mdiManager.OnAppStyleChanged();
		}

		/// <summary>
		/// Returns the object to use for synchronization
		/// </summary>
		protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject
		{
			get
			{
				// Style change callbacks are marshalled onto the thread of the MDI parent form.
				return mdiManager.MdiParent;
			}
		}

        private UltraTabbedMdiManager mdiManager;
	}
}
