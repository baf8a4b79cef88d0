/*
 * Spin arrow element whose parent must be an editor-button spin element. Appearance resolution
 * first lets the parent's resolved button apply its appearance for the current button state, UI
 * role and component role, then lets the base class fill in the rest. The button style always
 * comes from the parent's button, so both arrows follow the style of the spin button that contains
 * them.
 */
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// SpinScrollButtonUIElement class that overrides appearance resolution of the SpinScrollButtonUIElement.
	/// </summary>
	public class EditorButtonSpinScrollButtonUIElement : EditorButtonSpinScrollButtonUIElementBase
	{
		#region Constructors

		public EditorButtonSpinScrollButtonUIElement( EditorButtonSpinButtonUIElement parent,
			System.Windows.Forms.ScrollButton direction,
			int autoRepeatDelay,
			int initialDelay,
			SpinButtonTypes buttonType )
			: base( parent, direction, autoRepeatDelay, initialDelay, buttonType )
		{
		}

		public EditorButtonSpinScrollButtonUIElement( EditorButtonSpinButtonUIElement parent,
			System.Windows.Forms.ScrollButton direction,
			int autoRepeatDelay,
			int initialDelay )
			: base( parent, direction, autoRepeatDelay, initialDelay )
		{
		}
		#endregion //Constructors

		#region InitAppearance

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			EditorButtonSpinButtonUIElement editorButtonSpinButtonUIElement = this.parentElement as EditorButtonSpinButtonUIElement;

			// The resolved button is applied before the base call and uses the same appearance and
			// flag references. It is skipped when the parent is of another type or has no resolved
			// button.
			if ( null != editorButtonSpinButtonUIElement && null != editorButtonSpinButtonUIElement.ButtonResolved )
				editorButtonSpinButtonUIElement.ButtonResolved.ResolveAppearance( this.ButtonState, ref appearance, ref requestedPropFlags, this.UIRole, this.GetComponentRole() );

			base.InitAppearance (ref appearance, ref requestedPropFlags);
		}
		#endregion //InitAppearance
		
		protected override UIElementButtonStyle GetButtonStyle( )
		{
			EditorButtonSpinButtonUIElement editorButtonSpinButtonUIElement = this.parentElement as EditorButtonSpinButtonUIElement;
			// Passes the parent element to the button's style helper, so this arrow uses the same
			// style as its spin button.
			return editorButtonSpinButtonUIElement.Button.GetButtonStyleHelper( editorButtonSpinButtonUIElement );
		}
	}

}
