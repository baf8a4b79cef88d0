using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region PanelButtonUIElement Class

	/// <summary>
	/// The button element displayed in a button or state button panel.
	/// </summary>
	public class PanelButtonUIElement : DependentImageAndTextButtonUIElement
	{
		#region Constants

		// Button styles whose default appearance is supplied by the base element.
		private const UIElementButtonStyle BaseAppearanceButtonStyleFirst = (UIElementButtonStyle)15;
		/// <summary>
		/// Styles 15 and 16 also get the base element's default appearance before the panel's own
		/// appearance is resolved.
		/// </summary>
		private const UIElementButtonStyle BaseAppearanceButtonStyleSecond = (UIElementButtonStyle)16;

		// Gradient used for the buttons in the Office 2007 view style.
		private const GradientStyle Office2007ButtonGradientStyle = (GradientStyle)26;

		#endregion Constants

		#region Constructor

		/// <summary>
		/// Creates a new PanelButtonUIElement.
		/// </summary>
		/// <param name="provider">Provides the image and text of the button.</param>
		/// <param name="parent">The parent element.</param>
		public PanelButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent)
			: base(provider, parent)
		{
		}

		#endregion Constructor

		#region Panel

		/// <summary>
		/// Returns the panel the button belongs to.
		/// </summary>
		public UltraStatusPanel Panel
		{
			get
			{
				// Looks up the owning panel through the element context; this is null when the
				// element has no panel.
				return this.GetContext(typeof(UltraStatusPanel), true) as UltraStatusPanel;
			}
		}

		#endregion Panel

		#region UIRole

		/// <summary>
		/// Returns the role used to resolve the application style of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraStatusPanel panel = this.Panel;

				if (panel != null)
				{
					// Push buttons and state buttons use different style roles; other panel styles
					// get no role.
					if (panel.Style == PanelStyle.Button)
						return StyleUtils.GetRole(panel, StyleUtils.Role.PanelButtonElement);

					if (panel.Style == PanelStyle.StateButton)
						return StyleUtils.GetRole(panel, StyleUtils.Role.PanelStateButtonElement);
				}

				return null;
			}
		}

		#endregion UIRole

		#region InvokeButtonClickEvent

		private void InvokeButtonClickEvent()
		{
			UltraStatusBar statusBar = this.Control as UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if (statusBar != null && panel != null)
				statusBar.FireEvent(StatusBarEventIds.ButtonClick, new PanelEventArgs(panel));
		}

		#endregion InvokeButtonClickEvent

		#region OnClick

		/// <summary>
		/// Raises the button click event of the status bar for push buttons.
		/// </summary>
		protected internal override void OnClick()
		{
			// The click event is raised only for push buttons the left mouse button pressed and
			// that can be clicked; state buttons report through OnCheckStateChange instead.
			if (this.ButtonType == UIElementButtonType.PushButton && this.leftButtonDown && this.CanClickButton)
				this.InvokeButtonClickEvent();

			base.OnClick();
		}

		#endregion OnClick

		#region OnCheckStateChange

		/// <summary>
		/// Passes the check state of the button on to the panel.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			UltraStatusPanel panel = this.Panel;

			// The panel's Checked value follows the button so the two stay in step.
			if (panel != null)
				panel.Checked = this.IsChecked;

			base.OnCheckStateChange();
		}

		#endregion OnCheckStateChange

		#region InitializeDefaultAppearance

		/// <summary>
		/// Initializes the default appearance of the button from the panel.
		/// </summary>
		/// <param name="appearanceData">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		protected override void InitializeDefaultAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			UIElementButtonStyle buttonStyle = ((ButtonUIElementBase)this).ButtonStyle;

			if (buttonStyle == BaseAppearanceButtonStyleFirst || buttonStyle == BaseAppearanceButtonStyleSecond)
				base.InitializeDefaultAppearance(ref appearanceData, ref requestedProps);

			// Panel appearance is resolved after any base defaults, so it fills only properties
			// those defaults left unresolved.
			this.Panel.ResolveAppearance(ref appearanceData, ref requestedProps);
		}

		#endregion InitializeDefaultAppearance

		#region InitAppearanceInternal

		internal void InitAppearanceInternal(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			this.InitAppearance(ref appearanceData, ref requestedProps);
		}

		#endregion InitAppearanceInternal

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance of the button.
		/// </summary>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraStatusBar statusBar = this.Control as UltraStatusBar;

			// The Office 2007 view style resolves button colours from the bar first, using the
			// button's pressed, hot and checked state; base resolution then fills the rest.
			if (statusBar != null && statusBar.ViewStyleResolved == ViewStyle.Office2007)
			{
				statusBar.ResolveOffice2007PanelButtonAppearance(
					ref appearance,
					ref requestedProps,
					this.Panel,
					this.UIRole,
					((UIElement)this).Enabled,
					this.IsMouseDown,
					this.ButtonType == UIElementButtonType.StateButton,
					this.IsStateButtonDown,
					this.IsMouseOver,
					Office2007ButtonGradientStyle);
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		#endregion InitAppearance
	}

	#endregion PanelButtonUIElement Class
}
