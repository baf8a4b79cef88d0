using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// A label that displays formatted text with links. Unlike the
	/// <see cref="UltraFormattedTextEditor"/> it is not edited, takes no focus on a click and has
	/// no border by default; clicking a link raises <see cref="UltraFormattedTextEditorBase.LinkClicked"/>.
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("UltraFormattedLinkLabel")]
	public class UltraFormattedLinkLabel : UltraFormattedTextEditorBase,
		IUltraLicensedComponent
	{
		#region Private Members

		private UltraLicense license;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="UltraFormattedLinkLabel"/> class.
		/// </summary>
		public UltraFormattedLinkLabel()
		{
			try
			{
				// A missing license file is ignored and leaves the license null, as for the
				// other controls of this assembly.
				this.license = LicenseManager.Validate(typeof(UltraFormattedLinkLabel), this) as UltraLicense;
			}
			catch(System.IO.FileNotFoundException)
			{
			}
		}

		#endregion Constructor

		#region UIElement

		/// <summary>
		/// Creates the control UI element.
		/// </summary>
		internal override FormattedTextEditorControlUIElementBase CreateControlUIElement()
		{
			return new FormattedTextEditorControlUIElementBase( this );
		}

		#endregion UIElement

		#region EditorOwner

		/// <summary>
		/// Creates the owner used by the embedded editor.
		/// </summary>
		protected override EmbeddableEditorOwnerBase CreateEditorOwner()
		{
			return new FormattedTextEditorOwnerInfo( this );
		}

		#endregion EditorOwner

		#region Licensing

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion Licensing

		#region ComponentRole

		/// <summary>
		/// Returns the role object associated with this instance.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new Misc.MiscControlRole( this, Misc.StyleUtils.ComponentType.UltraFormattedLinkLabel );
		}

		#endregion ComponentRole
	}
}
