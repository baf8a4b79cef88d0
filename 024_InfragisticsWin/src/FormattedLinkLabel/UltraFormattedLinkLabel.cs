using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// A label that shows formatted text with links; clicking a link raises LinkClicked.
	/// </summary>
	[ToolboxItem(true)]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("UltraFormattedLinkLabel")]
	public class UltraFormattedLinkLabel : UltraFormattedTextEditorBase, IUltraLicensedComponent
	{
		private UltraLicense license;

		/// <summary>
		/// Creates a formatted link label.
		/// </summary>
		public UltraFormattedLinkLabel()
		{
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraFormattedLinkLabel), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		internal override FormattedTextEditorControlUIElementBase CreateControlUIElement()
		{
			return new FormattedTextEditorControlUIElement(this);
		}

		/// <summary>
		/// Creates the owner used by the embedded editor.
		/// </summary>
		protected override EmbeddableEditorOwnerBase CreateEditorOwner()
		{
			return new FormattedTextEditorOwnerInfo(this);
		}

		/// <summary>
		/// Returns the role object associated with this instance.
		/// </summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new Misc.MiscControlRole(this, Misc.StyleUtils.ComponentType.UltraFormattedLinkLabel);
		}
	}
}
