/*
 * Adds an OfficeStyle property to the desktop alert that stores the chosen style and announces
 * each real change through NotifyPropChange.
 */
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	public partial class UltraDesktopAlert
	{
		private OfficeStyle officeStyle = OfficeStyle.Default;

		/// <summary>
		/// Gets or sets the Office application whose colours the alert windows take.
		/// </summary>
		[LocalizedDescription("UltraDesktopAlert_P_OfficeStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(OfficeStyle.Default)]
		public OfficeStyle OfficeStyle
		{
			get { return this.officeStyle; }
			set
			{
				// Assigning the current value returns early, so listeners hear only actual
				// changes.
				if (this.officeStyle == value)
					return;

				this.officeStyle = value;
				this.NotifyPropChange(DesktopAlertPropertyIds.OfficeStyle);
			}
		}

		/// <summary>
		/// Returns the stored field as is; Default is not mapped to another style here.
		/// </summary>
		internal OfficeStyle OfficeStyleResolved
		{
			get { return this.officeStyle; }
		}
	}
}
