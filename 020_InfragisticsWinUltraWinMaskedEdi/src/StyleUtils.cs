using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Application styling helpers of the masked edit: the control's roles by name, its resolution
	/// order and the style values it caches on its component role.
	/// </summary>
	internal sealed class StyleUtils
	{
		private StyleUtils()
		{
		}

		/// <summary>
		/// The style values the control caches, one slot each on its component role.
		/// </summary>
		internal enum CachedProperty
		{
			SpinButtonStyle,
			DisplayStyle,
			BorderStyle
		}

		internal static UIRole GetRole( UltraControlBase ultraCtrl, string roleName, out ResolutionOrderInfo order )
		{
			return StyleUtilities.GetRole( ultraCtrl, roleName, out order );
		}

		internal static UIRole GetRole( UltraControlBase ultraCtrl, string roleName )
		{
			ResolutionOrderInfo order;
			return GetRole( ultraCtrl, roleName, out order );
		}

		internal static ResolutionOrderInfo GetResolutionOrder( UltraControlBase ultraCtrl )
		{
			return ComponentRole.GetResolutionOrderInfo( ultraCtrl.ComponentRole );
		}

		/// <summary>
		/// True while the mouse is over the enabled control.
		/// </summary>
		internal static bool IsHottracking( Control ctrl )
		{
			if ( null == ctrl || !ctrl.Enabled )
				return false;

			Point pt = ctrl.PointToClient( Control.MousePosition );
			return ctrl.ClientRectangle.Contains( pt );
		}

		/// <summary>
		/// Resolves the role's state before and after the control's appearance, as the resolution
		/// order asks.
		/// </summary>
		internal static void ResolveAppearance( UltraControlBase ultraCtrl, AppearanceBase controlAppearance, string roleName, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			ResolutionOrderInfo order;
			UIRole role = GetRole( ultraCtrl, roleName, out order );

			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref flags, state );

			if ( order.UseControlInfo && null != controlAppearance )
				controlAppearance.MergeData( ref appData, ref flags );

			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref flags, state );
		}

		internal static UIElementBorderStyle GetRoleBorderStyle( UltraControlBase ultraCtrl, string roleName )
		{
			UIRole role = GetRole( ultraCtrl, roleName );
			return null != role ? role.BorderStyle : UIElementBorderStyle.Default;
		}

		internal static UIElementButtonStyle GetComponentRoleButtonStyle( UltraControlBase ultraCtrl )
		{
			ComponentRole componentRole = ultraCtrl.ComponentRole;
			return null != componentRole ? componentRole.ButtonStyle : UIElementButtonStyle.Default;
		}

		/// <summary>
		/// The button style that goes with a view style; Default where none does.
		/// </summary>
		internal static UIElementButtonStyle ViewStyleToButtonStyle( ViewStyle viewStyle )
		{
			switch ( viewStyle )
			{
				case ViewStyle.Office2003:
					return UIElementButtonStyle.Office2003ToolbarButton;
				case ViewStyle.Office2007:
					return UIElementButtonStyle.Office2007RibbonButton;
				case ViewStyle.Office2010:
					return UIElementButtonStyle.Office2010Button;
				case ViewStyle.Office2013:
					return UIElementButtonStyle.Office2013Button;
				case ViewStyle.VisualStudio2005:
					return UIElementButtonStyle.VisualStudio2005Button;
				case ViewStyle.XP:
					return UIElementButtonStyle.WindowsXPCommandButton;
				case ViewStyle.WindowsVista:
					return UIElementButtonStyle.WindowsVistaButton;
			}

			return UIElementButtonStyle.Default;
		}

		internal static bool GetCachedPropertyVal( UltraControlBase ultraCtrl, CachedProperty prop, out object val )
		{
			ComponentRole componentRole = ultraCtrl.ComponentRole;

			if ( null != componentRole )
				return componentRole.GetCachedProperty( (int)prop, out val );

			val = null;
			return false;
		}

		internal static void DirtyCachedPropertyVals( UltraControlBase ultraCtrl )
		{
			ComponentRole componentRole = ultraCtrl.ComponentRole;

			if ( null != componentRole )
				componentRole.ClearCachedPropertyValues();
		}

		/// <summary>
		/// The style value, the control's value or the resolved default, as the component role's
		/// resolution order picks, cached on the role.
		/// </summary>
		internal static object CachePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole componentRole = ultraCtrl.ComponentRole;

			if ( null != componentRole )
				return componentRole.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );

			return object.Equals( controlVal, defVal ) ? resolveVal : controlVal;
		}
	}
}
