using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win
{
	/// <summary>
	/// Design-time editor of <see cref="ImageBackgroundStretchMargins"/>: a dialog with the four
	/// margins and a preview of the appearance's background image stretched with them.
	/// </summary>
	public class ImageBackgroundStretchMarginsTypeEditor : UITypeEditor
	{
		/// <summary>
		/// The margins are edited in a modal dialog.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Shows the dialog; returns the new margins, or <paramref name="value"/> when cancelled.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			IWindowsFormsEditorService service = provider != null
				? provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService
				: null;

			ImageBackgroundStretchMargins margins = value as ImageBackgroundStretchMargins ?? ImageBackgroundStretchMargins.Empty;
			AppearanceBase appearance = context != null ? context.Instance as AppearanceBase : null;
			Image image = appearance != null ? appearance.ImageBackground : null;

			using ( ImageBackgroundStretchMarginsTypeEditorForm form = new ImageBackgroundStretchMarginsTypeEditorForm( image, margins ) )
			{
				DialogResult result = service != null ? service.ShowDialog( form ) : form.ShowDialog();

				return result == DialogResult.OK ? form.Margins : value;
			}
		}
	}
}
