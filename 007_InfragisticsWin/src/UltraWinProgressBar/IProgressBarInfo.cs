/*
 * Settings that progress bar drawing reads. UltraProgressBar implements this interface, and its
 * static FormatText and appearance helpers accept any implementer. In UltraProgressBar,
 * BorderStyle turns Default into Solid.
 */
using System;

namespace Infragistics.Win.UltraWinProgressBar
{
	public interface IProgressBarInfo
	{
		AppearanceBase Appearance { get; }
		UIElementBorderStyle BorderStyle { get; }
		AppearanceBase FillAppearance { get; }
		IFormatProvider FormatInfo { get; }
		string Label { get; }
		int Maximum { get; }
		int Minimum { get; }
		System.Windows.Forms.Orientation Orientation { get; }
		string PercentFormat { get; }
		Infragistics.Win.AppStyling.ResolutionOrder ResolutionOrder { get; }
		/// <summary>
		/// UltraProgressBar merges the current percent setting, then Appearance, then system
		/// defaults. Each value that gets filled has its flag cleared from requestedProps.
		/// </summary>
		void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		int SegmentWidth { get; }
		bool ShowLabel { get; }
		ProgressBarStyle Style { get; }
		Infragistics.Win.AppStyling.UIRole UIRole { get; }
		Infragistics.Win.AppStyling.UIRole UIRoleFillArea { get; }
		int Value { get; }
	}
}
