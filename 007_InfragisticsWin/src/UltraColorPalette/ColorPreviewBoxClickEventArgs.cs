using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// Contains event parameters for events that occur when the <see cref="UltraColorPalette.ColorPreviewBox"/> is clicked by the user.
	/// </summary>
	/// <remarks>
	/// <para class="body">By default the action is <b>ColorPickerDropdown</b> for the primary color and <b>ShowDialog</b> for the secondary color. Set <see cref="ColorPreviewBoxClickAction"/> to change the action taken for the click.</para>
	/// </remarks>
	/// <seealso cref="ColorPreviewBoxEventArgs"/>	
	public class ColorPreviewBoxClickEventArgs : ColorPreviewBoxEventArgs 
	{
		#region Private Variables

		private ColorPreviewBoxClickAction colorPreviewBoxClickAction;

		#endregion // Private Variables

		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="ColorPreviewBoxClickEventArgs"/> class.
		/// </summary>
		/// <param name="color"></param>
		/// <param name="isPrimary"></param>
		public ColorPreviewBoxClickEventArgs( Color color, bool isPrimary ) : base( color, isPrimary )
		{
			// The default action depends on the side: the primary color drops down the picker and
			// the secondary opens the dialog. Handlers may change it.
			this.colorPreviewBoxClickAction = isPrimary ? ColorPreviewBoxClickAction.ColorPickerDropdown : ColorPreviewBoxClickAction.ShowDialog;
		}
		#endregion // Constructor

		#region Properties
		/// <summary>
		/// Gets/sets the <see cref="ColorPreviewBoxClickAction"/> value that determines the action taken for the click.
		/// <seealso cref="ColorPreviewBoxClickAction"/>
		/// </summary>
		public ColorPreviewBoxClickAction ColorPreviewBoxClickAction
		{
			get { return this.colorPreviewBoxClickAction; }
			set { this.colorPreviewBoxClickAction = value; }
		}
		#endregion // Properties
	}
}
