/*
 * Snapshots an UltraDesktopAlert's resolved settings into readonly fields. The constructor reads
 * each setting once, and readonly fields cannot be reassigned afterwards, so a different setting
 * needs a new cache instance.
 */
using System.Drawing;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	/// <summary>
	/// The resolved settings of an <see cref="UltraDesktopAlert"/>, taken when an alert window
	/// opens, so that the window keeps them while it is shown.
	/// </summary>
	internal class UltraDesktopAlertResolvedPropertyCache
	{
		internal readonly bool IsOffice2007Style;
		internal readonly Size FixedSizeResolved;
		internal readonly AnimationStyle AnimationStyleShowResolved;
		internal readonly AnimationStyle AnimationStyleAutoCloseResolved;
		internal readonly Size ImageSizeResolved;
		internal readonly Size ButtonImageSizeResolved;
		internal readonly Size CaptionAreaImageSizeResolved;
		internal readonly bool TileMultipleWindows;
		internal readonly bool AllowMultipleWindows;
		internal readonly float OpacityResolved;
		internal readonly bool DropDownButtonVisibleResolved;
		internal readonly bool CloseButtonVisibleResolved;
		internal readonly bool AutoCloseResolved;
		internal readonly int AutoCloseDelayResolved;
		internal readonly bool TreatCaptionAsLink;
		internal readonly bool TreatTextAsLink;
		internal readonly bool TreatFooterTextAsLink;
		internal readonly UIElementButtonStyle ButtonStyleResolved;

		/// <summary>
		/// desktopAlert must not be null, since each field is read from it here.
		/// </summary>
		internal UltraDesktopAlertResolvedPropertyCache(UltraDesktopAlert desktopAlert)
		{
			this.IsOffice2007Style = desktopAlert.IsOffice2007Style;
			this.FixedSizeResolved = desktopAlert.FixedSizeResolved;
			this.AnimationStyleShowResolved = desktopAlert.AnimationStyleShowResolved;
			this.AnimationStyleAutoCloseResolved = desktopAlert.AnimationStyleAutoCloseResolved;
			this.ImageSizeResolved = desktopAlert.ImageSizeResolved;
			this.ButtonImageSizeResolved = desktopAlert.ButtonImageSizeResolved;
			this.CaptionAreaImageSizeResolved = desktopAlert.CaptionAreaImageSizeResolved;
			this.TileMultipleWindows = desktopAlert.TileMultipleWindows;
			this.AllowMultipleWindows = desktopAlert.AllowMultipleWindows;
			this.OpacityResolved = desktopAlert.OpacityResolved;
			this.DropDownButtonVisibleResolved = desktopAlert.DropDownButtonVisibleResolved;
			this.CloseButtonVisibleResolved = desktopAlert.CloseButtonVisibleResolved;
			this.AutoCloseResolved = desktopAlert.AutoCloseResolved;
			this.AutoCloseDelayResolved = desktopAlert.AutoCloseDelayResolved;
			// The three link flags are stored without the Resolved suffix but hold the alert's
			// resolved values, so a reader of TreatCaptionAsLink gets the resolved setting, not
			// the raw property.
			this.TreatCaptionAsLink = desktopAlert.TreatCaptionAsLinkResolved;
			this.TreatTextAsLink = desktopAlert.TreatTextAsLinkResolved;
			this.TreatFooterTextAsLink = desktopAlert.TreatFooterTextAsLinkResolved;
			this.ButtonStyleResolved = desktopAlert.ButtonStyleResolved;
		}
	}
}
