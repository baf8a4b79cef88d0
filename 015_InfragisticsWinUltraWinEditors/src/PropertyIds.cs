using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Identifiers for all properties on the RadioButtonGroupManager
	/// </summary>
	public enum RadioButtonGroupManagerPropertyIds
	{
		/// <summary>
		/// The <see cref="UltraRadioButtonsGroupManager.AllowAllUp"/> property.
		/// </summary>
		AllowAllUp,

		/// <summary>
		/// The <see cref="UltraRadioButtonsGroupManager.Appearance"/> property.
		/// </summary>
		Appearance,

		/// <summary>
		/// The <see cref="UltraRadioButtonsGroupManager.HotTrackingAppearance"/> property.
		/// </summary>
		HotTrackingAppearance,

		/// <summary>
		/// The <see cref="UltraRadioButtonsGroupManager.CheckedAppearance"/> property.
		/// </summary>
		CheckedAppearance
	}

	/// <summary>
	/// Identifiers for all properties on the RadioButtonGroup
	/// </summary>
	public enum RadioButtonPropertyIds
	{
		/// <summary>
		/// The <see cref="UltraRadioButton.GroupManager"/> property.
		/// </summary>
		GroupManager
	}

	/// <summary>
	/// Identifiers for all properties on the UltraPictureBox
	/// </summary>
	public enum UltraPictureBoxPropertyIds
	{
		/// <summary>
		/// The <see cref="UltraPictureBox.Image"/> property.
		/// </summary>
		Image,

		/// <summary>
		/// The <see cref="UltraPictureBox.Appearance"/> property.
		/// </summary>
		Appearance,

		/// <summary>
		/// The <see cref="UltraPictureBox.DrawBorderShadow"/> property.
		/// </summary>
		DrawBorderShadow,

		/// <summary>
		/// The <see cref="UltraPictureBox.BorderStyle"/> property.
		/// </summary>
		BorderStyle,

		/// <summary>
		/// The <see cref="UltraPictureBox.BorderShadowColor"/> property.
		/// </summary>
		BorderShadowColor,

		/// <summary>
		/// The <see cref="UltraPictureBox.BorderShadowDepth"/> property.
		/// </summary>
		BorderShadowDepth,

		/// <summary>
		/// The <see cref="UltraPictureBox.MaintainAspectRatio"/> property.
		/// </summary>
		MaintainAspectRatio,

		/// <summary>
		/// The <see cref="UltraPictureBox.ScaleImage"/> property.
		/// </summary>
		ScaleImage,

		/// <summary>
		/// The <see cref="UltraPictureBox.AutoSize"/> property.
		/// </summary>
		AutoSize,

		/// <summary>
		/// The <see cref="UltraPictureBox.ImageTransparentColor"/> property.
		/// </summary>
		ImageTransparentColor,

		/// <summary>
		/// The <see cref="UltraPictureBox.Padding"/> property.
		/// </summary>
		Padding,

		/// <summary>
		/// The <see cref="UltraPictureBox.DefaultImage"/> property.
		/// </summary>
		DefaultImage
	}

	/// <summary>
	/// Event Ids for each event. Used in your AddEventHandlers method
	/// </summary>
	public enum UltraRadioButtonGroupManagerEventIds
	{
		/// <summary>
		/// The <see cref="UltraRadioButtonGroupManagerEventArgs.SelectionChanged"/> event.
		/// </summary>
		SelectionChanged,

		/// <summary>
		/// The last event id.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		LastEventId = SelectionChanged
	}

	/// <summary>
	/// Enum that lists the different event groups for this control.
	/// </summary>
	public enum UltraRadioButtonGroupManagerEventGroups
	{
		/// <summary>
		/// All events for this control.
		/// </summary>
		AllEvents
	}

	/// <summary>
	/// Identifiers of the color palette properties that the color picker reports as changed
	/// </summary>
	public enum ColorPalettePropertyIds
	{
		/// <summary>
		/// The <see cref="UltraColorPicker.PaletteInfo"/> property
		/// </summary>
		PaletteInfo
	}
}
