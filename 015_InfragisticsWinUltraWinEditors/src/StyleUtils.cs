/*
 * Links each editor control to its application-styling component role and resolves style-dependent
 * properties through it. A control's WinEditorsControlRole is named from its ComponentType and
 * takes its role names from a copy of ROLE_NAMES, so a Role's integer value passed to GetRole
 * indexes that same list. Cached properties live on the component role in slots numbered by
 * CachedProperty, sized LastValue + 1; without a role, ResolveValueHelper decides from the
 * control's value alone. Border and button styles go through StyleUtilities.CalculateResolvedValue
 * with the role's resolution order, or ResolutionOrder.Default when the control has no role.
 */
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Application styling of the editor controls: their component types and roles, and the helpers that
	/// resolve a property from the control's value and the style's.
	/// </summary>
	internal sealed class StyleUtils
	{
		#region Enums

		/// <summary>
		/// Each member is a distinct bit and All sets all sixteen low bits; a single member's
		/// ToString is its name, which GetComponentName and GetMainRole depend on.
		/// </summary>
		[Flags]
		internal enum ComponentType
		{
			None = 0x0000,
			UltraTextEditor = 0x0001,
			UltraComboEditor = 0x0002,
			UltraNumericEditor = 0x0004,
			UltraCurrencyEditor = 0x0008,
			UltraDateTimeEditor = 0x0010,
			UltraTimeSpanEditor = 0x0020,
			UltraCheckEditor = 0x0040,
			UltraOptionSet = 0x0080,
			UltraColorPicker = 0x0100,
			UltraPictureBox = 0x0200,
			UltraTrackBar = 0x0400,
			UltraCalculator = 0x0800,
			UltraCalculatorDropDown = 0x1000,
			UltraCalculatorDropDownHost = 0x2000,
			All = 0xFFFF
		}

		// The value is the index of the role's name in ROLE_NAMES.
		internal enum Role
		{
			UltraTextEditor,
			UltraComboEditor,
			UltraNumericEditor,
			UltraCurrencyEditor,
			UltraDateTimeEditor,
			UltraTimeSpanEditor,
			UltraCheckEditor,
			UltraOptionSet,
			UltraColorPicker,
			UltraPictureBox,
			UltraTrackBar,
			UltraCalculator,
			UltraCalculatorDropDown,
			UltraCalculatorDropDownHost,
			/// <summary>
			/// From here on the roles have no ComponentType of the same name, so GetMainRole never
			/// returns them.
			/// </summary>
			UltraCalculatorEditArea,
			/// <summary>
			/// Its name in ROLE_NAMES is UIRoleNames.Button, not "PushButton"; only the position
			/// ties the two together.
			/// </summary>
			PushButton,
			CalculatorSendToGridButton,
			CalculatorCancelButton,
		}

		// The properties whose resolved values a control caches on its component role.
		internal enum CachedProperty
		{
			ImageTransparentColor,
			DisplayStyle,
			BorderStyle,
			BorderStyleEditArea,
			GlyphStyle,
			CheckBoxGlyphInfo,
			RadioButtonGlyphInfo,

			/// <summary>
			/// Aliases the last member, so the cache holds LastValue + 1 = 7 slots; a member added
			/// after RadioButtonGlyphInfo needs LastValue moved to it.
			/// </summary>
			LastValue = RadioButtonGlyphInfo,
		}

		#endregion // Enums

		#region Tables

		/// <summary>
		/// Order must match Role exactly, since a role's integer value is its index here; for
		/// example Role.PushButton is 15 and index 15 is UIRoleNames.Button.
		/// </summary>
		private static readonly string[] ROLE_NAMES = new string[]
		{
			"UltraTextEditor",
			"UltraComboEditor",
			"UltraNumericEditor",
			"UltraCurrencyEditor",
			"UltraDateTimeEditor",
			"UltraTimeSpanEditor",
			"UltraCheckEditor",
			"UltraOptionSet",
			"UltraColorPicker",
			"UltraPictureBox",
			"UltraTrackBar",
			"UltraCalculator",
			"UltraCalculatorDropDown",
			"UltraCalculatorDropDownHost",
			"UltraCalculatorEditArea",
			UIRoleNames.Button,
			"CalculatorSendToGridButton",
			"CalculatorCancelButton",
		};

		#endregion // Tables

		/// <summary>
		/// Only static members are used, so no instance is made.
		/// </summary>
		private StyleUtils() { }

		#region Component and roles

		/// <summary>
		/// Returns the name under which a component type is styled.
		/// </summary>
		internal static string GetComponentName( ComponentType componentType )
		{
			// A single flag gives its own name, for example "UltraComboEditor"; All gives "All".
			return componentType.ToString();
		}

		/// <summary>
		/// Returns the role names indexed by <see cref="Role"/>, as the component role caches them.
		/// </summary>
		internal static string[] GetSortedRoleNamesForCaching()
		{
			// The clone keeps callers from changing ROLE_NAMES through the returned array.
			return (string[])ROLE_NAMES.Clone();
		}

		/// <summary>
		/// Returns the role of the control itself: each editor's main role has its component's name.
		/// </summary>
		internal static Role GetMainRole( ComponentType componentType )
		{
			// Parses the component's name as a Role name; None and All have no Role of that name,
			// and Enum.Parse throws ArgumentException for them.
			return (Role)Enum.Parse( typeof( Role ), componentType.ToString() );
		}

		internal static UIRole GetMainRole( UltraControlBase ultraCtrl )
		{
			// Null when there is no control or role, or when the role is another ComponentRole
			// type.
			WinEditorsControlRole componentRole = GetComponentRole( ultraCtrl ) as WinEditorsControlRole;

			if ( null == componentRole )
				return null;

			// For example the UltraComboEditor component gives Role.UltraComboEditor, so
			// GetRole(1) on its role.
			return GetRole( componentRole, GetMainRole( componentRole.ComponentType ) );
		}

		internal static ComponentRole GetComponentRole( UltraControlBase ultraCtrl )
		{
			// Every helper below goes through here, so a null control acts like a control without
			// a component role.
			return null != ultraCtrl ? ultraCtrl.ComponentRole : null;
		}

		internal static ResolutionOrderInfo GetResolutionOrder( UltraControlBase ultraCtrl )
		{
			return ComponentRole.GetResolutionOrderInfo( GetComponentRole( ultraCtrl ) );
		}

		internal static bool UseControlInfo( UltraControlBase ultraCtrl )
		{
			return GetResolutionOrder( ultraCtrl ).UseControlInfo;
		}

		internal static UIRole GetRole( ComponentRole componentRole, Role role )
		{
			// The Role's integer value is the index into the names from
			// WinEditorsControlRole.GetRoleNames.
			return null != componentRole ? componentRole.GetRole( (int)role ) : null;
		}

		internal static UIRole GetRole( UltraControlBase ultraCtrl, Role role )
		{
			return GetRole( GetComponentRole( ultraCtrl ), role );
		}

		internal static UIRole GetRole( UltraControlBase ultraCtrl, Role role, out ResolutionOrderInfo resOrder )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );

			// The resolution order is set before the role lookup, including when componentRole is
			// null.
			resOrder = ComponentRole.GetResolutionOrderInfo( componentRole );
			return GetRole( componentRole, role );
		}

		/// <summary>
		/// Returns true while the mouse is over the enabled control.
		/// </summary>
		internal static bool IsHottracking( System.Windows.Forms.Control ctrl )
		{
			// A missing or disabled control never counts as hot-tracked.
			if ( null == ctrl || !ctrl.Enabled )
				return false;

			// MousePosition is in screen coordinates; it is converted so it can be tested against
			// ClientRectangle.
			Point pt = ctrl.PointToClient( System.Windows.Forms.Control.MousePosition );
			return ctrl.ClientRectangle.Contains( pt );
		}

		#endregion // Component and roles

		#region Cached property values

		/// <summary>
		/// The role's slot (int)prop decides; without a role there is no cached value.
		/// </summary>
		internal static bool GetCachedPropertyVal( UltraControlBase ultraCtrl, CachedProperty prop, out object val )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );

			if ( null != componentRole )
				return componentRole.GetCachedProperty( (int)prop, out val );

			val = null;
			return false;
		}

		internal static void DirtyCachedPropertyVals( UltraControlBase ultraCtrl )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );

			// After clearing, the next CachePropertyValue call resolves the property again.
			if ( null != componentRole )
				componentRole.ClearCachedPropertyValues();
		}

		/// <summary>
		/// Resolves and caches a property from the style's value, when the style sets one, and the control's.
		/// </summary>
		internal static object CachePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );

			if ( null != componentRole )
				return componentRole.CachePropertyValue( (int)prop, prop.ToString(), controlVal, defVal, resolveVal );

			return ResolveValueHelper( controlVal, defVal, resolveVal );
		}

		/// <summary>
		/// Resolves and caches a property from the given style value and the control's.
		/// </summary>
		internal static object CachePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );

			if ( null != componentRole )
				return componentRole.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );

			return ResolveValueHelper( controlVal, defVal, resolveVal );
		}

		internal static object CacheBorderStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			UIRole role = GetRole( ultraCtrl, eRole );
			// Without a role the style value is Default, the same default passed below, so only
			// the control's value counts.
			UIElementBorderStyle styleValue = null != role ? role.BorderStyle : UIElementBorderStyle.Default;

			return CachePropertyValue( ultraCtrl, prop, styleValue, controlVal, UIElementBorderStyle.Default, resolveVal );
		}

		// Without a component role the control's value stands, unless it is the default.
		private static object ResolveValueHelper( object val, object defVal, object resolveVal )
		{
			// Example: val Default, defVal Default, resolveVal Solid returns Solid; val Inset
			// returns Inset unchanged.
			if ( defVal != resolveVal && object.Equals( val, defVal ) )
				return resolveVal;

			return val;
		}

		#endregion // Cached property values

		#region Resolved border and button styles

		internal static UIElementButtonStyle GetResolvedButtonStyle( UltraControlBase ultraCtrl, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );
			// A given role is asked for its button style in the context of the component role;
			// otherwise the component role's own ButtonStyle, and with neither, Default.
			UIElementButtonStyle styleValue = null != role
				? role.GetButtonStyle( componentRole )
				: ( null != componentRole ? componentRole.ButtonStyle : UIElementButtonStyle.Default );

			// Without a component role the default resolution order decides between the style and
			// control values.
			return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue( null != componentRole ? componentRole.ResolutionOrder : ResolutionOrder.Default,
				styleValue, controlVal, UIElementButtonStyle.Default, resolveVal );
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle( UltraControlBase ultraCtrl, Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			// Looks up the UIRole first; a missing role leaves the style's border style at Default
			// in the overload below.
			return GetResolvedBorderStyle( ultraCtrl, GetRole( ultraCtrl, eRole ), controlVal, resolveVal );
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle( UltraControlBase ultraCtrl, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			ComponentRole componentRole = GetComponentRole( ultraCtrl );
			UIElementBorderStyle styleValue = null != role ? role.BorderStyle : UIElementBorderStyle.Default;

			return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue( null != componentRole ? componentRole.ResolutionOrder : ResolutionOrder.Default,
				styleValue, controlVal, UIElementBorderStyle.Default, resolveVal );
		}

		#endregion // Resolved border and button styles
	}

	#region WinEditorsControlRole

	/// <summary>
	/// The component role through which an editor control takes its application style.
	/// </summary>
	public class WinEditorsControlRole : UltraControlRole
	{
		private StyleUtils.ComponentType componentType;
		private string[] cachedRoleNames;

		internal WinEditorsControlRole( UltraControlBase ultraCtrl, StyleUtils.ComponentType componentType )
			: base( ultraCtrl, StyleUtils.GetComponentName( componentType ) )
		{
			this.componentType = componentType;
			// One cache slot per CachedProperty member.
			this.PropertiesCacheCount = (int)StyleUtils.CachedProperty.LastValue + 1;
		}

		internal StyleUtils.ComponentType ComponentType
		{
			get { return this.componentType; }
		}

		protected override string[] GetRoleNames()
		{
			// Built on first request and reused afterwards; the copy keeps the index order of
			// Role.
			if ( null == this.cachedRoleNames )
				this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

			return this.cachedRoleNames;
		}
	}

	#endregion // WinEditorsControlRole
}
