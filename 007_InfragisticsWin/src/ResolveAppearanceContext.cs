using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// Carries one appearance resolution through the levels that may fill it: the kind of object
	/// being resolved, the properties still unset, the style role and its resolution order, and
	/// the state of the item (active, selected, in edit, card, fixed and the rest) that decides
	/// which appearances apply. Each level clears from UnresolvedProps what it fills.
	/// </summary>
	internal struct ResolveAppearanceContext
	{
		internal Type ObjectType;
		internal AppearancePropFlags UnresolvedProps;
		internal UIRole Role;
		internal ResolutionOrderInfo ResolutionOrder;
		internal bool ResolveDefaultColors;

		internal bool IsActiveRow;
		internal bool IsActiveCell;
		internal bool IsSelected;
		internal bool IsAlternate;
		internal bool IsCard;
		internal bool IsCellOnly;
		internal bool IsRowPreview;
		internal bool IsInEdit;
		internal bool IsFormulaError;
		internal bool IsFixedHeader;
		internal bool IsFixedColumn;
		internal bool IsGroupByColumn;
		internal bool IsGroupByColumnHeader;
		internal bool IsNoDataSourceMessageText;
		internal bool IsNoRowsInDataSourceMessageText;
		internal bool IsNoVisibleRowsMessageText;

		/// <summary>
		/// Starts a resolution of the requested properties for an object of the given type, with
		/// default colors resolved and control-level appearances in force.
		/// </summary>
		internal ResolveAppearanceContext( Type objectType, AppearancePropFlags requestedProps ) : this()
		{
			this.ObjectType = objectType;
			this.UnresolvedProps = requestedProps;
			this.ResolveDefaultColors = true;
			this.ResolutionOrder = ResolutionOrderInfo.ControlOnly;
		}
	}
}
