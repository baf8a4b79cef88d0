using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region MaskedEditControlUIElement
	/// <summary>
	/// The root element of an <see cref="UltraMaskedEdit"/>: it draws the control's border and holds
	/// the element of the control's mask editor inside it.
	/// </summary>
	public class MaskedEditControlUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Creates the root element of the control.
		/// </summary>
		public MaskedEditControlUIElement( UltraMaskedEdit maskedEdit ) : base( maskedEdit, maskedEdit )
		{
		}

		private UltraMaskedEdit MaskedEdit
		{
			get { return (UltraMaskedEdit)this.Control; }
		}

		/// <summary>
		/// The border style resolved by the control.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.MaskedEdit.BorderStyleResolved; }
		}

		/// <summary>
		/// The control's right-to-left setting.
		/// </summary>
		public override RightToLeft RightToLeft
		{
			get { return this.Control.RightToLeft; }
		}

		/// <summary>
		/// The control resolves its appearance before the defaults.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MaskedEdit.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Places the mask editor's element inside the borders, reusing the previous one.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraMaskedEdit maskedEdit = this.MaskedEdit;
			UIElementsCollection oldChildElements = this.childElementsCollection;
			this.childElementsCollection = null;

			EmbeddableUIElementBase previous = (EmbeddableUIElementBase)
				UIElement.ExtractExistingElement( oldChildElements, typeof( EditorWithMaskEmbeddableUIElement ), true );

			EmbeddableUIElementBase element = maskedEdit.MaskEditor.GetEmbeddableElement(
				this, maskedEdit.EditorOwnerInfo, maskedEdit, true, false, false, false, previous );

			element.Rect = this.RectInsideBorders;
			this.ChildElements.Add( element );

			// The control edits all the time, so its editor stays in edit mode on this element.
			if ( !maskedEdit.MaskEditor.IsInEditMode )
				maskedEdit.MaskEditor.EnterEditMode( element );
		}
	}
	#endregion // MaskedEditControlUIElement

	#region MaskedEditEmbeddableEditorOwner
	/// <summary>
	/// Answers the mask editor of an <see cref="UltraMaskedEdit"/> from the control's settings: its
	/// value and data type, mask, prompt and pad characters, range, format and appearances.
	/// </summary>
	public class MaskedEditEmbeddableEditorOwner : EditorButtonControlBase.EditorButtonOwnerInfo
	{
		private UltraMaskedEdit control;

		/// <summary>
		/// Creates the owner for the control.
		/// </summary>
		public MaskedEditEmbeddableEditorOwner( UltraMaskedEdit control ) : base( control )
		{
			this.control = control;
		}

		/// <summary>The control edits all the time.</summary>
		public override bool IsEditorAlwaysInEditMode( EmbeddableEditorBase editor )
		{
			return true;
		}

		/// <summary>The value assigned to the control.</summary>
		public override object GetValue( object ownerContext )
		{
			return this.control.GetValue();
		}

		/// <summary>The type the control edits.</summary>
		public override Type GetDataType( object ownerContext )
		{
			return this.control.GetDataType();
		}

		/// <summary>The resolved mask and the control's data, display and clip modes.</summary>
		public override bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			mask = this.control.ResolvedInputMask;
			dataMode = this.control.DataMode;
			displayMode = this.control.DisplayMode;
			clipMode = this.control.ClipMode;
			return true;
		}

		/// <summary>The smallest value the control takes.</summary>
		public override object GetMinValue( object ownerContext )
		{
			return this.control.MinValue;
		}

		/// <summary>The largest value the control takes.</summary>
		public override object GetMaxValue( object ownerContext )
		{
			return this.control.MaxValue;
		}

		/// <summary>The control's prompt character.</summary>
		public override bool GetPromptChar( object ownerContext, out char promptChar )
		{
			promptChar = this.control.PromptChar;
			return true;
		}

		/// <summary>The control's pad character.</summary>
		public override bool GetPadChar( object ownerContext, out char padChar )
		{
			padChar = this.control.PadChar;
			return true;
		}

		/// <summary>The control's format string and culture.</summary>
		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format = this.control.FormatString;
			provider = this.control.CultureInfo;
		}

		/// <summary>Whether the control takes no input.</summary>
		public override bool IsReadOnly( object ownerContext )
		{
			return this.control.ReadOnly;
		}

		/// <summary>Whether the control accepts an empty value.</summary>
		public override bool IsNullable( object ownerContext )
		{
			return this.control.Nullable;
		}

		/// <summary>The text shown for an empty value.</summary>
		public override bool GetNullText( object ownerContext, out string nullText )
		{
			nullText = this.control.NullText;
			return true;
		}

		/// <summary>The border style resolved by the control.</summary>
		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = this.control.BorderStyleResolved;
			return true;
		}

		/// <summary>The display style resolved by the control.</summary>
		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			return this.control.DisplayStyleResolved;
		}

		/// <summary>
		/// Mask literals and prompt characters take their own appearance first; every area then
		/// takes the control's appearance.
		/// </summary>
		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			if ( area == EmbeddableEditorArea.MaskLiterals && this.control.HasMaskLiteralsAppearance )
				this.control.MaskLiteralsAppearance.MergeData( ref appearance, ref requestedProps );
			else if ( area == EmbeddableEditorArea.Prompt && this.control.HasPromptCharacterAppearance )
				this.control.PromptCharacterAppearance.MergeData( ref appearance, ref requestedProps );

			this.control.ResolveAppearance( ref appearance, ref requestedProps );
			return true;
		}
	}
	#endregion // MaskedEditEmbeddableEditorOwner
}
