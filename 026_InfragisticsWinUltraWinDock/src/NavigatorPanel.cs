/*
 * Provides the rounded, styled panel that forms the header, footer or main area of a navigator
 * dialog, depending on the role it is given. Appearance is resolved in layers: the app-style role
 * before, then the dock manager's NavigatorSettings appearances for the role, then the app-style
 * role after, then built-in defaults picked by navigator style and role. Drawing goes through a
 * lazily created NavigatorPanelUIElement, whose child elements are dirtied whenever the owning
 * form's selected index changes. In VS2008-style dialogs, header and footer panels get a window
 * region with rounded top or bottom corners, rebuilt after the handle is created and when the size
 * changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	internal class NavigatorPanel : UltraControlBase
	{
		/// <summary>
		/// Created on first access of ControlUIElement, with the form's DockManager as its owning
		/// control.
		/// </summary>
		private NavigatorPanelUIElement controlUIElement;

		/// <summary>
		/// Client rectangle the current region was built for; starting as Empty means a zero-sized
		/// client area never triggers a rebuild.
		/// </summary>
		private Rectangle currentRegionRect = Rectangle.Empty;
		private NavigatorForm navigatorForm;
		private StyleUtils.Role role;

		public NavigatorPanel(NavigatorForm navigatorForm, StyleUtils.Role role)
		{
			this.navigatorForm = navigatorForm;
			this.role = role;
			// A selection change re-lays out this panel's children through
			// navigatorForm_SelectedIndexChanged.
			this.navigatorForm.SelectedIndexChanged += new EventHandler(navigatorForm_SelectedIndexChanged);
		}

		#region Base Class Overrides

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlUIElement == null)
					this.controlUIElement = new NavigatorPanelUIElement(this, navigatorForm.DockManager);
				return this.controlUIElement;
			}
		}

		protected override void CreateHandle()
		{
			base.CreateHandle();
			// SetRoundedBorderRegion returns early until a handle exists, so handle creation is
			// the first point the region can be applied.
			this.SetRoundedBorderRegion();
		}


		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// The rounded region depends on the client rectangle, so it has to follow every
			// resize.
			this.SetRoundedBorderRegion();
		}

		#endregion Base Class Overrides

		public NavigatorForm NavigatorForm
		{
			get { return this.navigatorForm; }
		}

		internal StyleUtils.Role Role
		{
			get { return this.role; }
		}

		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			NavigatorPanel.ResolveAppearance(ref appearance, ref requestedProps, this.navigatorForm.DockManager, this.role);
		}

		/// <summary>
		/// Applies the sources in order: the app-style role when resInfo.UseStyleBefore is set,
		/// then the control's NavigatorSettings when UseControlInfo is set, then the app-style role
		/// again when UseStyleAfter is set, and finally the built-in defaults. requestedProps is
		/// passed by reference through every step, so later steps see what earlier ones left
		/// requested.
		/// </summary>
		internal static void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraDockManager dockManager, StyleUtils.Role role)
		{
			AppStyling.ResolutionOrderInfo resInfo;
			AppStyling.UIRole uiRole = StyleUtils.GetRole(dockManager, role, out resInfo);

			if (resInfo.UseStyleBefore)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			if (resInfo.UseControlInfo)
			{
				NavigatorSettings settings = dockManager.NavigatorSettings;
				switch (role)
				{
					case StyleUtils.Role.NavigatorDialog:
						if (settings.HasAppearance)
							settings.Appearance.MergeData(ref appearance, ref requestedProps);
						break;

					// Header and footer roles merge their own area appearance first and then the
					// shared item-description-area appearance; the NavigatorDialog role uses only
					// Appearance.
					case StyleUtils.Role.NavigatorDialogHeader:
						if (settings.HasHeaderAreaAppearance)
							settings.HeaderAreaAppearance.MergeData(ref appearance, ref requestedProps);
						if (settings.HasItemDescriptionAreaAppearance)
							settings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);
						break;

					case StyleUtils.Role.NavigatorDialogFooter:
						if (settings.HasFooterAreaAppearance)
							settings.FooterAreaAppearance.MergeData(ref appearance, ref requestedProps);
						if (settings.HasItemDescriptionAreaAppearance)
							settings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);
						break;
				}
			}

			if (resInfo.UseStyleAfter)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			NavigatorPanel.ResolveAppearanceDefaults(ref appearance, ref requestedProps, dockManager, role);
		}

		private static void ResolveAppearanceDefaults(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			UltraDockManager dockManager, 
			StyleUtils.Role role)
		{
			// Any style other than the two VS2008 styles takes the VS2005 defaults, and any role
			// other than header or footer takes the dialog defaults.
			switch (dockManager.NavigatorSettings.NavigatorStyleResolved)
			{
				case NavigatorStyle.VisualStudio2005:
				default:
					switch (role)
					{
						case StyleUtils.Role.NavigatorDialog:
						default:
						{
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogVS2005(ref appearance, ref requestedProps);
							return;
						}
						case StyleUtils.Role.NavigatorDialogHeader:
						{
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogHeaderVS2005(ref appearance, ref requestedProps);
							return;
						}
						case StyleUtils.Role.NavigatorDialogFooter:
						{
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogFooterVS2005(ref appearance, ref requestedProps);
							return;
						}
					}

				case NavigatorStyle.VisualStudio2008XP:
				case NavigatorStyle.VisualStudio2008Vista:
					switch (role)
					{
						case StyleUtils.Role.NavigatorDialog:
						default:
						{
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogVS2008(ref appearance, ref requestedProps);
							return;
						}
						case StyleUtils.Role.NavigatorDialogHeader:
						{
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogHeaderVS2008(ref appearance, ref requestedProps);
							return;
						}
						case StyleUtils.Role.NavigatorDialogFooter:
						{
							NavigatorPanel.ResolveAppearanceDefaultsNavigatorDialogFooterVS2008(ref appearance, ref requestedProps);
							return;
						}
					}
			}
		}

		/// <summary>
		/// Every defaults method follows one pattern: a property is filled only when its bit is
		/// still in requestedProps and the appearance has not already set it; the bit is then
		/// cleared so later resolution leaves it alone.
		/// </summary>
		private static void ResolveAppearanceDefaultsNavigatorDialogFooterVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 < (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.ControlLightLight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		private static void ResolveAppearanceDefaultsNavigatorDialogFooterVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 < (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = Color.FromArgb(238, 245, 250);
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		private static void ResolveAppearanceDefaultsNavigatorDialogHeaderVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 < (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.ControlDarkDark;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		private static void ResolveAppearanceDefaultsNavigatorDialogHeaderVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 < (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = Color.FromArgb(13, 82, 143);
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if (0 < (requestedProps & AppearancePropFlags.Image) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				// PositionChildElementsHeader asks only for Image and draws this picture scaled at
				// the right edge of the header.
				appearance.Image = Utilities.CreateImageFromResource("Graphics.NavigatorDialog_VS2008_HeaderImage.png");
				requestedProps &= ~AppearancePropFlags.Image;
			}
		}

		private static void ResolveAppearanceDefaultsNavigatorDialogVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 < (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		private static void ResolveAppearanceDefaultsNavigatorDialogVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 < (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				// The dialog body gets a vertical gradient from BackColor to BackColor2, each part
				// filled only if earlier layers left it open.
				appearance.BackColor = Color.FromArgb(255, 255, 255);
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if (0 < (requestedProps & AppearancePropFlags.BackColor2) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
			{
				appearance.BackColor2 = Color.FromArgb(202, 224, 241);
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}
			if (0 < (requestedProps & AppearancePropFlags.BackGradientStyle) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		/// <summary>
		/// Only header and footer panels in VS2008-style dialogs get a region, and it is rebuilt
		/// only when the client rectangle differs from currentRegionRect. Any other role keeps
		/// whatever region it already has.
		/// </summary>
		private void SetRoundedBorderRegion()
		{
			if (!this.IsHandleCreated)
				return;

			if (this.ClientRectangle.Equals(this.currentRegionRect))
				return;

			// The rectangle is recorded before the try, so a SecurityException is not retried
			// until the size changes again.
			this.currentRegionRect = this.ClientRectangle;

			if (this.navigatorForm.NavigatorSettings.IsVisualStudio2008StyleDialog)
			{
				try
				{
					Region oldRegion = this.Region;

					switch (this.role)
					{
						case StyleUtils.Role.NavigatorDialogFooter:
							this.Region = DrawUtility.CreateBorderRegion(this.currentRegionRect, UIElementBorderStyle.Rounded4, Corners.BottomRight | Corners.BottomLeft);
							break;
						case StyleUtils.Role.NavigatorDialogHeader:
							this.Region = DrawUtility.CreateBorderRegion(this.currentRegionRect, UIElementBorderStyle.Rounded4, Corners.TopRight | Corners.TopLeft);
							break;
					}
					// The replaced region is disposed only when a new Region object was actually
					// assigned, so one that is still in use is never disposed.
					if (null != oldRegion && !object.ReferenceEquals(oldRegion, this.Region))
						oldRegion.Dispose();
				}
				catch (System.Security.SecurityException) { }
			}
		}

		/// <summary>
		/// Dirtying the children makes the header and footer rebuild from the newly selected item's
		/// description at the next layout.
		/// </summary>
		private void navigatorForm_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ControlUIElement.DirtyChildElements();
		}

		/// <summary>
		/// Role used by NavigatorPanelUIElement.UIRole; it is looked up without the
		/// resolution-order info that ResolveAppearance needs.
		/// </summary>
		internal AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(this.navigatorForm.DockManager, this.role);
			}
		}
	}
}
