#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// ColorPicker specific implementation of EditorWithTextDropDownControlOwnerBase.
	/// </summary>
	public class ColorPickerControlOwnerInfo : EditorWithTextDropDownControlOwnerBase
	{
		/// <summary>
		/// Initializes a new instance of the ColorPickerControlOwnerInfo class.
		/// </summary>
		/// <param name="control">The control that owns the editor.</param>
		public ColorPickerControlOwnerInfo( EditorWithTextDropDownControlBase control )
			: base( control ) {

        }

		/// <summary>
		/// Holds the control color until a color is stored in edit mode.
		/// </summary>
		private Color lastKnownGoodDisplayColor = SystemColors.Control;

		private Color LastKnownGoodDisplayColor
		{
			get
			{
				return this.lastKnownGoodDisplayColor;
			}
			// Writes are ignored unless the picker's editor is in edit mode, so the stored color
			// only changes while the user is editing.
			set
			{
				if ( this.UltraColorPicker.ControlEditor.IsInEditMode )
					this.lastKnownGoodDisplayColor = value;
			}
		}

		/// <summary>
		/// Resolves to null if the owning control is not an UltraColorPicker, and every member that
		/// uses it would then throw.
		/// </summary>
		private UltraColorPicker UltraColorPicker
		{
			get
			{
				return this.GetControl( this ) as UltraColorPicker;
			}
		}

		/// <summary>
		/// Returns the Color of the UltraColorPicker.
		/// </summary>
		/// <param name="ownerContext">Specifies the context for which to get the value.</param>
		/// <returns>Value of the UltraColorPicker; Color.Empty color is returned if no color is selected.</returns>
		public override object GetValue( object ownerContext )
		{
			// The color is read from the control rather than from the editor's text, so the
			// owner's value is always a Color.
			return this.UltraColorPicker.Color;
		}

		/// <summary>
		/// Implements GetDataType to return Color.
		/// </summary>
		/// <param name="ownerContext">Specifies the context.</param>
		/// <returns>typeof(System.Drawing.Color).</returns>
		public override System.Type GetDataType( object ownerContext )
		{
			return typeof( System.Drawing.Color );
		}

		/// <summary>
		/// Implements MustSelectFromList to return true is 'DropDownStyle' is set to 'DropDownList'.
		/// </summary>
		/// <param name="ownerContext">Specifies the context.</param>
		/// <returns>True if the DropDownStyle is set to DropDownList.</returns>
		public override bool MustSelectFromList( object ownerContext )
		{
			// Only DropDownList restricts input to the list; DropDown and other styles let typed
			// values through.
			return this.UltraColorPicker.DropDownStyle == DropDownStyle.DropDownList;
		}

		/// <summary>
		/// Returns appearance of the editor.
		/// </summary>
		/// <param name="ownerContext">Context of the owner.</param>
		/// <param name="appearance">AppearanceData object that needs to be populated.</param>
		/// <param name="requestedProps">Flags specifying the appearance properties to be resolved.</param>
		/// <param name="area">Embeddable editor area being resolved.</param>
		/// <param name="hotTracking">A boolean value specifying whether the object is hot tracked.</param>
		/// <param name="customArea">Name of the custom area being resolved.</param>
		/// <returns>True if the value for any of the properties specified in the requestedProps variable has been established. Returns false otherwise.</returns>
		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			bool retVal = false;

			// The editor elements ask for the selected text's colors as the "SelectedText" custom
			// area; every other area has no custom name.
			if ( area == EmbeddableEditorArea.Custom && "SelectedText".Equals( customArea ) )
				retVal = this.UltraColorPicker.ResolveSelectedTextAppearance( ref appearance, ref requestedProps );
			else
				retVal = base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );

			return retVal;
		}
	}
}
