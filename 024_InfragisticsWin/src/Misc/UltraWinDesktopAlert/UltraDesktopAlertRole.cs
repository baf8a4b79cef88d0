using System;
using System.ComponentModel;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	#region UltraDesktopAlertApplicationStylingRole

	/// <summary>
	/// The application styling roles of the <see cref="UltraDesktopAlert"/>; a role's name is the
	/// member's name.
	/// </summary>
	public enum UltraDesktopAlertApplicationStylingRole
	{
		DesktopAlertControlArea = 0,
		DesktopAlertCaptionArea,
		DesktopAlertGripArea,
		DesktopAlertPinButton,
		DesktopAlertCloseButton,
		DesktopAlertDropDownButton,
		DesktopAlertAlertButton,
		DesktopAlertCaption,
		DesktopAlertText,
		DesktopAlertFooterText
	}

	#endregion // UltraDesktopAlertApplicationStylingRole

	#region UltraDesktopAlertApplicationStylingCustomProperty

	/// <summary>
	/// The custom application styling properties of the <see cref="UltraDesktopAlert"/>; a
	/// property's name is the member's name.
	/// </summary>
	public enum UltraDesktopAlertApplicationStylingCustomProperty
	{
		MainImageAreaBorderColor = 0,
		Style
	}

	#endregion // UltraDesktopAlertApplicationStylingCustomProperty

	#region UltraDesktopAlertRoleInfo

	/// <summary>
	/// Converts the desktop alert's role ids to the index of the role among the component's roles.
	/// </summary>
	internal static class UltraDesktopAlertRoleInfo
	{
		internal static int ToInteger(UltraDesktopAlertApplicationStylingRole roleId)
		{
			return (int)roleId;
		}

		internal static string ToName(UltraDesktopAlertApplicationStylingRole roleId)
		{
			return roleId.ToString();
		}
	}

	#endregion // UltraDesktopAlertRoleInfo

	#region DesktopAlertShared

	/// <summary>
	/// Values shared by the desktop alert's elements.
	/// </summary>
	internal static class DesktopAlertShared
	{
		/// <summary>
		/// The appearance properties that change the size of a link's text.
		/// </summary>
		internal const AppearancePropFlags DesktopAlertLinkMeasurementProperties =
			AppearancePropFlags.FontData | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.TextTrimming;
	}

	#endregion // DesktopAlertShared

	#region UltraDesktopAlertRole

	/// <summary>
	/// The application styling role of an <see cref="UltraDesktopAlert"/>.
	/// </summary>
	public class UltraDesktopAlertRole : ComponentRole
	{
		internal const string UltraDesktopAlertRoleName = "UltraDesktopAlert";

		private static string[] roleNames;
		private UltraDesktopAlert desktopAlert;
		private ISynchronizeInvoke synchronizingObject = DrawUtility.SynchronizingObject;

		/// <summary>
		/// Creates the role of the desktop alert.
		/// </summary>
		public UltraDesktopAlertRole(UltraDesktopAlert desktopAlert) : base(desktopAlert, UltraDesktopAlertRoleName)
		{
			this.desktopAlert = desktopAlert;
		}

		/// <summary>
		/// The desktop alert that owns the role.
		/// </summary>
		public UltraDesktopAlert DesktopAlert
		{
			get { return this.desktopAlert; }
		}

		private static string[] RoleNames
		{
			get
			{
				if (roleNames == null)
					roleNames = Enum.GetNames(typeof(UltraDesktopAlertApplicationStylingRole));

				return roleNames;
			}
		}

		/// <summary>
		/// The role names, in the order of <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </summary>
		protected override string[] GetRoleNames()
		{
			return RoleNames;
		}

		/// <summary>
		/// The object through which style changes are marshalled.
		/// </summary>
		protected override ISynchronizeInvoke SynchronizingObject
		{
			get { return this.synchronizingObject; }
		}

		/// <summary>
		/// Cached values are stale once the style changed; open windows are redrawn.
		/// </summary>
		protected override void OnStyleChanged()
		{
			this.ClearCachedPropertyValues();
		}

		/// <summary>
		/// Returns the styled value of the custom property, or the actual value when the style has none.
		/// </summary>
		internal object GetPropertyValue(UltraDesktopAlertApplicationStylingCustomProperty property, object actualPropertyValue)
		{
			string name = property.ToString();
			return this.HasProperty(name) ? this.GetProperty(name) : actualPropertyValue;
		}

		internal static UltraDesktopAlertApplicationStylingRole ToRoleId(DesktopAlertButtonType buttonType)
		{
			switch (buttonType)
			{
				case DesktopAlertButtonType.CloseButton:
					return UltraDesktopAlertApplicationStylingRole.DesktopAlertCloseButton;
				case DesktopAlertButtonType.PinButton:
					return UltraDesktopAlertApplicationStylingRole.DesktopAlertPinButton;
				case DesktopAlertButtonType.DropDownButton:
					return UltraDesktopAlertApplicationStylingRole.DesktopAlertDropDownButton;
				default:
					return UltraDesktopAlertApplicationStylingRole.DesktopAlertAlertButton;
			}
		}

		internal static UltraDesktopAlertApplicationStylingRole ToRoleId(DesktopAlertLinkType linkType)
		{
			switch (linkType)
			{
				case DesktopAlertLinkType.Caption:
					return UltraDesktopAlertApplicationStylingRole.DesktopAlertCaption;
				case DesktopAlertLinkType.Footer:
					return UltraDesktopAlertApplicationStylingRole.DesktopAlertFooterText;
				default:
					return UltraDesktopAlertApplicationStylingRole.DesktopAlertText;
			}
		}

		internal static RoleState ToRoleState(ButtonUIState state)
		{
			if ((state & ButtonUIState.Pressed) == ButtonUIState.Pressed)
				return RoleState.Pressed;

			if ((state & ButtonUIState.HotTracked) == ButtonUIState.HotTracked)
				return RoleState.HotTracked;

			return RoleState.Normal;
		}

		internal static RoleState ToRoleState(FormattedTextUIState state)
		{
			return (state & FormattedTextUIState.HotTracked) == FormattedTextUIState.HotTracked
				? RoleState.HotTracked
				: RoleState.Normal;
		}

		/// <summary>
		/// The definitions of the desktop alert's roles for the style library.
		/// </summary>
		internal static class Roles
		{
			private static UIRoleDefinition[] definitions;

			internal static UIRoleDefinition[] UIRoleDefinitions
			{
				get
				{
					if (definitions == null)
					{
						string[] names = RoleNames;
						definitions = new UIRoleDefinition[names.Length];
						for (int i = 0; i < names.Length; i++)
						{
							UltraDesktopAlertApplicationStylingRole roleId = (UltraDesktopAlertApplicationStylingRole)i;
							switch (roleId)
							{
								case UltraDesktopAlertApplicationStylingRole.DesktopAlertControlArea:
									definitions[i] = new UIRoleDefinition(names[i], "ControlArea", RoleState.Normal);
									break;
								case UltraDesktopAlertApplicationStylingRole.DesktopAlertPinButton:
								case UltraDesktopAlertApplicationStylingRole.DesktopAlertCloseButton:
								case UltraDesktopAlertApplicationStylingRole.DesktopAlertDropDownButton:
								case UltraDesktopAlertApplicationStylingRole.DesktopAlertAlertButton:
									definitions[i] = new UIRoleDefinition(names[i], "Button", RoleState.Normal | RoleState.HotTracked | RoleState.Pressed);
									break;
								case UltraDesktopAlertApplicationStylingRole.DesktopAlertCaption:
								case UltraDesktopAlertApplicationStylingRole.DesktopAlertText:
								case UltraDesktopAlertApplicationStylingRole.DesktopAlertFooterText:
									definitions[i] = new UIRoleDefinition(names[i], "Base", RoleState.Normal | RoleState.HotTracked);
									break;
								default:
									definitions[i] = new UIRoleDefinition(names[i], "Base", RoleState.Normal);
									break;
							}
						}
					}

					return definitions;
				}
			}
		}

		/// <summary>
		/// Describes the desktop alert's roles to the style library.
		/// </summary>
		internal static ComponentRoleDefinition GetComponentRoleDefinition()
		{
			ComponentRoleDefinition roleDefinition = new ComponentRoleDefinition(UltraDesktopAlertRoleName, typeof(UltraDesktopAlert));
			roleDefinition.RelatedRoles = RoleNames;
			roleDefinition.UsesToolTips = true;
			return roleDefinition;
		}
	}

	#endregion // UltraDesktopAlertRole
}
