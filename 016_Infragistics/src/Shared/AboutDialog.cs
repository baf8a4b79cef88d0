/*
 * Builds a fixed-size design-time form for a licensed component. Its label lists the component's
 * name, the assembly version, any products it is licensed with and its licence status. An OK
 * button that returns DialogResult.OK closes it.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// Design-time dialog that shows the version and licence state of a licensed component.
	/// </summary>
	internal class AboutDialog : Form
	{
		/// <summary>
		/// Creates the dialog for the specified component.
		/// </summary>
		public AboutDialog( IUltraLicensedComponent component )
		{
			Type type = component.GetType();
			// The lookup passes inherit true, so an attribute declared on a base class also
			// counts. Without any attribute, the type name is shown as the component name.
			UltraLicenseBaseAttribute attribute = (UltraLicenseBaseAttribute)Attribute.GetCustomAttribute( type, typeof( UltraLicenseBaseAttribute ), true );
			UltraLicense license = component.License;

			StringBuilder sb = new StringBuilder();
			sb.AppendLine( attribute != null ? attribute.ComponentName : type.Name );
			sb.AppendLine( SR.GetString( "AboutDialog_Version", AssemblyVersion.Version ) );

			if ( attribute != null )
			{
				UltraProductInfoBase[] products = attribute.GetLicensedWithProducts();

				// A null product array adds no lines.
				if ( products != null )
				{
					foreach ( UltraProductInfoBase product in products )
						sb.AppendLine( product.ProductName );
				}
			}

			// A null License shows the not-licensed text instead of a status.
			sb.AppendLine( license != null
				? SR.GetString( "AboutDialog_LicenseStatus", license.Status )
				: SR.GetString( "AboutDialog_NotLicensed" ) );

			Label label = new Label();
			// The label fills whatever space the bottom-docked OK button leaves.
			label.Dock = DockStyle.Fill;
			label.Padding = new Padding( 8 );
			label.Text = sb.ToString();

			Button okButton = new Button();
			okButton.Text = SR.GetString( "AboutDialog_OK" );
			okButton.DialogResult = DialogResult.OK;
			okButton.Dock = DockStyle.Bottom;

			this.Text = SR.GetString( "AboutDialog_Caption", type.Name );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size( 360, 200 );
			// Enter presses OK.
			this.AcceptButton = okButton;
			this.Controls.Add( label );
			this.Controls.Add( okButton );
		}
	}
}
