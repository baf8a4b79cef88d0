using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// The button of an MDIList panel for one MDI child form; it is checked while its form is active and activates it when clicked.
	/// </summary>
	public class MDIButtonUIElement : DependentImageAndTextButtonUIElement
	{
		#region Private Vars

		private Form form;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Creates the button of an MDI child form.
		/// </summary>
		public MDIButtonUIElement(bool isActiveForm, IUIElementImageAndTextProvider provider, UIElement parent)
			: base(provider, parent)
		{
			this.ButtonType = UIElementButtonType.StateButton;
			this.InitializeCheckState(isActiveForm);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The MDI child form of the button.
		/// </summary>
		public Form Form
		{
			get { return this.form; }
			set
			{
				if (this.form == value)
					return;

				this.form = value;
				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// The style role of the button.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraStatusPanel panel = this.GetContext(typeof(UltraStatusPanel), true) as UltraStatusPanel;
				return panel != null ? StyleUtils.GetRole(panel, StyleUtils.Role.PanelMdiButton) : null;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Activates the form of the button.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			if (this.form != null && !this.form.IsDisposed)
				this.form.Activate();

			base.OnCheckStateChange();

			// The button stays checked while its form is the active one.
			if (this.form != null && this.form.MdiParent != null)
				this.InitializeCheckState(this.form.MdiParent.ActiveMdiChild == this.form);
		}

		/// <summary>
		/// Creates the UI automation provider of the button.
		/// </summary>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
		{
			return new MDIButtonUIElementUiaProviderStub(this).Provider;
		}

		#endregion Methods

		#region MDIButtonUIElementUiaProviderStub

		/// <summary>
		/// UI automation provider of an MDI button.
		/// </summary>
		public class MDIButtonUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
		{
			/// <summary>
			/// Creates the provider of the button.
			/// </summary>
			public MDIButtonUIElementUiaProviderStub(MDIButtonUIElement element)
				: base(element)
			{
			}

			/// <summary>
			/// The button.
			/// </summary>
			public MDIButtonUIElement MDIButtonUIElement
			{
				get { return (MDIButtonUIElement)this.UIElement; }
			}

			/// <summary>
			/// A button.
			/// </summary>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Button;
			}

			/// <summary>
			/// The button takes no focus.
			/// </summary>
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}
		}

		#endregion MDIButtonUIElementUiaProviderStub
	}
}
