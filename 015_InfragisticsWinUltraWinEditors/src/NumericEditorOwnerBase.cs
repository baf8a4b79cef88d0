/*
 * Lets the numeric editor embedded in a control derived from UltraNumericEditorBase answer its
 * questions from that control. NumericEditorOwnerBase passes the control's internal value and
 * range, mask, format, prompt character, states and resolved styles to the editor. It also
 * resolves appearances by area. The editor element comes from the main element's EmbeddableElement
 * property rather than from a search.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
	#region NumericEditorOwnerBase

	/// <summary>
	/// Embeddable editor owner for the controls derived from <see cref="UltraNumericEditorBase"/>: the value,
	/// its range, mask and format come from the control.
	/// </summary>
	public class NumericEditorOwnerBase : EmbeddableEditorOwnerBase
	{
		/// <summary>
		/// The control that owns the editor.
		/// </summary>
		protected UltraNumericEditorBase control;

		/// <summary>
		/// Initializes a new instance of the NumericEditorOwnerBase class for the specified control.
		/// </summary>
		/// <param name="control">The control that owns the editor.</param>
		public NumericEditorOwnerBase( UltraNumericEditorBase control )
		{
			// Kept protected so derived owners read the same control; no override checks it for
			// null.
			this.control = control;
		}

		public override bool DesignMode
		{
			get { return this.control.IsDesignMode; }
		}

		public override Control GetControl( object ownerContext )
		{
			return this.control;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.control.Editor;
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			UltraNumericEditorUIElement mainElement = this.control.UIElement;

			// Null until the control has a main element; after that it is whatever element the
			// main element exposes.
			return null != mainElement ? mainElement.EmbeddableElement : null;
		}

		public override object GetValue( object ownerContext )
		{
			// The value and both range ends come from the control's Internal* members.
			return this.control.InternalValue;
		}

		public override object GetMinValue( object ownerContext )
		{
			return this.control.InternalMinValue;
		}

		public override object GetMaxValue( object ownerContext )
		{
			return this.control.InternalMaxValue;
		}

		public override bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			mask = this.control.MaskInput;
			dataMode = this.control.MaskDataMode;
			displayMode = this.control.MaskDisplayMode;
			clipMode = this.control.MaskClipMode;
			// The mask and all three modes are always handed over, and true is returned for every
			// call.
			return true;
		}

		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format = this.control.FormatString;
			provider = this.control.FormatProvider;
		}

		public override bool GetPromptChar( object ownerContext, out char promptChar )
		{
			promptChar = this.control.PromptChar;
			return true;
		}

		public override bool IsEnabled( object ownerContext )
		{
			return this.control.Enabled;
		}

		public override bool IsReadOnly( object ownerContext )
		{
			return this.control.ReadOnly;
		}

		public override bool IsEditorAlwaysInEditMode( EmbeddableEditorBase editor )
		{
			return this.control.AlwaysInEditMode;
		}

		public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			buttonStyle = this.control.ButtonStyleResolved;
			return true;
		}

		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = this.control.BorderStyleResolved;
			return true;
		}

		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			return this.control.DisplayStyleResolved;
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			// Button takes the button appearance. Text and NullText both take the same control
			// appearance with no null-text flag. Every other area falls to the base.
			if ( area == EmbeddableEditorArea.Button )
			{
				this.control.ResolveButtonAppearance( ref appearance, ref requestedProps );
				return true;
			}

			if ( area == EmbeddableEditorArea.Text || area == EmbeddableEditorArea.NullText )
			{
				this.control.ResolveAppearance( ref appearance, ref requestedProps );
				return true;
			}

			return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}
	}

	#endregion // NumericEditorOwnerBase
}
