using System;
using System.Configuration;
using System.ComponentModel;

namespace Infragistics.Win
{

	/// <summary>
	/// Abstract base class for wrappers of classes that derive from ApplicationSettingsBase
	/// </summary>
	public abstract class UltraApplicationSettingsBase : ApplicationSettingsBase
	{
		/// <summary>
		/// Component that owns the settings
		/// </summary>
		private IComponent owner;

		/// <summary>
		/// Ctor for the object
		/// </summary>
		/// <param name="owner">Component that owns the settings</param>
		/// <param name="settingsKey">A key that will be used to distinguish between different instances of the settings class that are created at run-time.</param>
		protected UltraApplicationSettingsBase(IComponent owner, string settingsKey)
			: base(owner, settingsKey)
		{
			// The owner is required because DesignMode reads its Site on every failed save.
			if (owner == null)
				throw new ArgumentNullException("owner");

			this.owner = owner;
		}

		/// <summary>
		/// Saves the setting in the object derived from SettingsBase.
		/// </summary>
		public override void Save()
		{
			// Save failures surfaced as ArgumentException are swallowed only while the owner is
			// sited in a designer; at run time they are rethrown unchanged.
			try
			{
				base.Save();
			}
			catch (ArgumentException)
			{
				if (this.DesignMode == false)
					throw;
			}
		}


		private bool DesignMode
		{
			get
			{
				// An owner that has no site is treated as run time, so the exception is rethrown.
				ISite site = this.owner.Site;
				return null != site
					? site.DesignMode
					: false;
			}
		}
	}

}
