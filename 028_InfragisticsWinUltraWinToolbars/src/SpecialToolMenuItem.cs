/*
 * SpecialToolMenuItem is an abstract base for menu items whose tool is never made active. It keeps
 * its own activated flag, which Activate sets and Deactivate clears, and DrawAsActive reports only
 * that flag. It always reports itself as enabled, not open, not a popup and not pressed, with no
 * editor and no checkmark. Its default action runs OnClick. ResolveAppearance first sets alignment
 * defaults, then takes a fixed set of properties from popup item styling, and lets the tool
 * resolve the rest.
 */
using System.Drawing;
using Infragistics;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class for menu items that represent special tools which do not activate the underlying tool.
	/// </summary>
	internal abstract class SpecialToolMenuItem : ToolMenuItem
	{
		#region Member Variables

		/// <summary>
		/// This is the only source of DrawAsActive, so highlighting follows this item and not the
		/// manager's active tool.
		/// </summary>
		private bool activated;

		#endregion //Member Variables

		#region Constructor

		protected SpecialToolMenuItem(ToolBase tool)
			: base(tool)
		{
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region Activate

		protected internal override void Activate()
		{
			base.Activate();

			// Enabled and CanActivate both return true in this class, so the flag is set after
			// every base activation unless a subclass overrides them.
			if (this.Enabled && this.CanActivate)
				this.activated = true;
		}

		#endregion //Activate

		#region ActivatesTool

		protected override bool ActivatesTool
		{
			get { return false; }
		}

		#endregion //ActivatesTool

		#region CanActivate

		protected internal override bool CanActivate
		{
			get { return true; }
		}

		#endregion //CanActivate

		#region Deactivate

		protected internal override void Deactivate()
		{
			base.Deactivate();
			this.activated = false;
		}

		#endregion //Deactivate

		#region DefaultAction

		internal override string DefaultAction
		{
			get
			{
				// Returning null when disabled means no default action is reported.
				if (!this.Enabled)
					return null;

				return Infragistics.Shared.SR.GetString("DefaultAction_Item_On_Menu");
			}
		}

		#endregion //DefaultAction

		#region DoDefaultAction

		internal override void DoDefaultAction()
		{
			if (!this.Enabled)
				return;

			// Routing through OnClick means subclass click behavior also runs here, such as
			// AddRemoveToolMenuItem toggling tool visibility.
			this.OnClick();
		}

		#endregion //DoDefaultAction

		#region DrawAsActive

		protected internal override bool DrawAsActive
		{
			get { return this.activated; }
		}

		#endregion //DrawAsActive

		#region DrawAsPressed

		protected internal override bool DrawAsPressed
		{
			get { return false; }
		}

		#endregion //DrawAsPressed

		#region DrawStateUsingCheckmark

		protected internal override bool DrawStateUsingCheckmark
		{
			get { return false; }
		}

		#endregion //DrawStateUsingCheckmark

		#region Editor

		protected internal override EmbeddableEditorBase Editor
		{
			get { return null; }
		}

		#endregion //Editor

		#region Enabled

		protected internal override bool Enabled
		{
			get { return true; }
		}

		#endregion //Enabled

		#region FormattedDescriptionOnMenu

		internal override ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get { return null; }
		}

		#endregion //FormattedDescriptionOnMenu

		#region IncrementClickCount

		protected internal override int IncrementClickCount()
		{
			// Reports zero and records no click.
			return 0;
		}

		#endregion //IncrementClickCount

		#region IsOpen

		protected internal override bool IsOpen
		{
			get { return false; }
		}

		#endregion //IsOpen

		#region IsPopup

		protected internal override bool IsPopup
		{
			get { return false; }
		}

		#endregion //IsPopup

		#region RecentlyUsed

		protected internal override bool RecentlyUsed
		{
			get { return true; }
		}

		#endregion //RecentlyUsed

		#region ResolveAppearance

		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			// Defaults apply only when the property is requested and not already set. Clearing the
			// flag stops later resolvers from overwriting left or middle alignment.
			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Left;

				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;

				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// these properties are taken from the popup item styling
			AppearancePropFlags popupProps = (AppearancePropFlags)0x114010003L;

			// WindowsVista adds further flags to the set taken from popup styling.
			if (this.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista)
				popupProps |= (AppearancePropFlags)0x1000000004L;

			// This copy keeps the original set, because the resolver clears from popupProps each
			// flag it resolves.
			AppearancePropFlags resolvedPopupProps = popupProps;

			if ((requestedProps & popupProps) != 0)
			{
				this.ToolbarsManager.ResolvePopupItemAppearance(null, this.UIRole, ref appearance, ref popupProps, drawAsActive, this);

				// Example: for a set {A, B}, suppose the resolver fills A and leaves popupProps as
				// {B}. Then resolvedPopupProps becomes {A}, and only A is removed from
				// requestedProps, so B still goes to the tool below.
				resolvedPopupProps &= ~popupProps;
				requestedProps &= ~resolvedPopupProps;
			}

			// The tool resolves whatever is still requested.
			this.Tool.ResolveAppearanceHelper(false, true, false, ref appearance, ref requestedProps, drawAsActive, this.DrawAsPressed, false, null, this.UIRole, this);

			ToolbarStyle style = this.ToolbarsManager.StyleResolved;

			switch (style)
			{
				// These styles keep the appearance resolved so far.
				case ToolbarStyle.Office2007:
				case ToolbarStyle.ScenicRibbon:
				case ToolbarStyle.Office2010:
				case ToolbarStyle.Office2013:
					break;

				default:
					if (drawAsActive && this.ToolbarsManager.MSColors != null)
					{
						// Emptying these colors and requesting them again makes the second helper
						// call supply the back and border colors. The gradient, hatch and
						// background images are then cleared so the active highlight is drawn
						// flat.
						appearance.BackColor = Color.Empty;
						appearance.BorderColor = Color.Empty;

						requestedProps |= AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor;

						this.Tool.ResolveAppearanceHelper(true, false, false, ref appearance, ref requestedProps, drawAsActive, this.DrawAsPressed, false, null, this.UIRole, this);

						appearance.BackGradientStyle = GradientStyle.None;
						appearance.BackHatchStyle = BackHatchStyle.None;
						appearance.ImageBackground = null;
						appearance.ImageBackgroundDisabled = null;
					}
					break;
			}
		}

		#endregion //ResolveAppearance

		#endregion //Base Class Overrides
	}
}
