/*
 * Draws one of the calculator drop-down host's buttons. It remembers whether it is the OK or the
 * Cancel button and uses that to pick the host's matching appearance, the host's OK/Cancel
 * defaults and its style role.
 */
#region Using directives
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolTip;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// CalcDropDownHostButtonUIElement => UI Element for the CalcDropDownHostButton.
	/// </summary>
	public class CalcDropDownHostButtonUIElement : ButtonUIElement
	{
		#region Private Members

		/// <summary>
		/// Set once in the constructor and read by every appearance and role lookup below.
		/// </summary>
		private CalcDropDownHostButtonType dropDownHostButtonType;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public CalcDropDownHostButtonUIElement( CalcDropDownHostUIElement element, CalcDropDownHostButtonType type )
			: base( element )
		{
			this.dropDownHostButtonType = type;
		}

		#endregion Constructor

		#region InitControlAppearance

		/// <summary>
		/// Initializes an instance of the AppearanceData.
		/// </summary>
		/// <param name="appData">
		/// Appearance data to be initialized.</param>
		/// <param name="flags">
		/// AppearanceProps flags.</param>
		protected override void InitControlAppearance(
			ref Infragistics.Win.AppearanceData appData,
			ref AppearancePropFlags flags)
		{
			CalcDropDownHost cv = this.CalcDropDownHostUIElement.CalcDropDownHost;
			// Only OK and Cancel get an appearance from the host; any other button type merges
			// only what the base supplies.
			if ( this.dropDownHostButtonType == CalcDropDownHostButtonType.OK )
			{
					cv.OKButtonAppearance.MergeData(ref appData, ref flags);
			}
			else if ( CalcDropDownHostButtonType.Cancel == this.dropDownHostButtonType )
			{
					cv.CancelButtonAppearance.MergeData(ref appData, ref flags);
			}

			// The host's button appearance is merged before the base call, so its values are in
			// appData and flags before the base contributes its own.
			base.InitControlAppearance( ref appData, ref flags );
		}
		#endregion InitControlAppearance
		
		#region InitializeDefaultAppearance

		protected override void InitializeDefaultAppearance(
			ref Infragistics.Win.AppearanceData appData,
			ref Infragistics.Win.AppearancePropFlags flags
			)
		{
			if ( this.dropDownHostButtonType == CalcDropDownHostButtonType.OK ||
				 CalcDropDownHostButtonType.Cancel == this.dropDownHostButtonType )
			{
				// The host supplies the shared defaults for both OK and Cancel before the base
				// defaults are applied.
				this.CalcDropDownHostUIElement.CalcDropDownHost.ResolveOkCancelAppearanceDefaults(
					ref appData, ref flags );
			}

			base.InitializeDefaultAppearance( ref appData, ref flags );
		}
		#endregion InitializeDefaultAppearance

		#region CalcDropDownHostUIElement

		private CalcDropDownHostUIElement CalcDropDownHostUIElement
		{
			// The parent element is the host element given to the constructor; this is null if the
			// parent is of another type.
			get { return this.parentElement as CalcDropDownHostUIElement; }
		}

		#endregion CalcDropDownHostUIElement

		#region UIRole

		/// <summary>
		/// Returns the appropriate element from which the role should be resolved.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				// Any button type other than OK resolves to the Cancel role.
				return StyleUtils.GetRole( this.GetComponentRole(), this.dropDownHostButtonType == CalcDropDownHostButtonType.OK
					? StyleUtils.Role.CalculatorSendToGridButton
					: StyleUtils.Role.CalculatorCancelButton );
			}
		}

		#endregion //UIRole
	}
}
