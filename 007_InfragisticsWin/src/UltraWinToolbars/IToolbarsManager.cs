/*
 * Contract of a toolbars manager: its dock container, form activation, display style and border
 * style, each state paired with a change event.
 */
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public interface IToolbarsManager
	{
		event EventHandler Disposed;
		System.Windows.Forms.Control DockWithinContainer { get; }
		event EventHandler FormActivationChanged;
		Infragistics.Win.UltraWinToolbars.FormDisplayStyle FormDisplayStyle { get; }
		event EventHandler FormDisplayStyleChanged;
		/// <summary>
		/// Returns the display style for the given MDI child form.
		/// </summary>
		Infragistics.Win.UltraWinToolbars.FormDisplayStyle GetFormDisplayStyle(System.Windows.Forms.Form mdiCildForm);
		bool IsFormActive { get; }
		bool IsGlassSupported { get; }
		/// <summary>
		/// The message is passed by reference, so an implementer may change it.
		/// </summary>
		bool ProcessPreFilterMessage(ref System.Windows.Forms.Message msg);
		/// <summary>
		/// Fills the appearance and requested flags by reference.
		/// </summary>
		void ResolveFormBorderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		int RoundedFormBorderWidth { get; }
		Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle ToolbarFormBorderStyle { get; }
		event EventHandler ToolbarFormBorderStyleChanged;
	}
}
