/*
 * Lets the date editor embedded in an UltraDateTimeEditor work inside that control.
 * DateTimeEditorOwner answers the editor's questions about value, range, mask, format, styles and
 * appearance straight from the control's properties. UltraDateTimeEditorUIElement is the control's
 * main element: on each layout it reuses or gets the editor's embeddable element and fills the
 * area inside its borders with it. The owner finds that embeddable element again by searching the
 * main element's descendants by type. The element's mouseOver flag, set on enter and cleared on
 * leave, feeds IsMouseOverElement together with the editor element's hot tracking.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
	#region DateTimeEditorOwner

	/// <summary>
	/// Embeddable editor owner of the <see cref="UltraDateTimeEditor"/>: the date, its range, the mask and
	/// the appearances come from the control.
	/// </summary>
	public class DateTimeEditorOwner : EmbeddableEditorOwnerBase
	{
		/// <summary>
		/// Every override in this owner reads its answer from this control; none of them checks it
		/// for null.
		/// </summary>
		private UltraDateTimeEditor control;

		/// <summary>
		/// Initializes a new instance of the DateTimeEditorOwner class for the specified control.
		/// </summary>
		/// <param name="control">The control that owns the editor.</param>
		public DateTimeEditorOwner( UltraDateTimeEditor control )
		{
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
			return this.control.DateTimeEditor;
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			UIElement mainElement = this.control.UIElement;

			// Before the control has built its main element there is nothing to return, so callers
			// get null.
			if ( null == mainElement )
				return null;

			// The editor element is not stored; it is found on each call as the first descendant
			// of the embeddable element type.
			return mainElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
		}

		public override object GetValue( object ownerContext )
		{
			return this.control.Value;
		}

		public override Type GetDataType( object ownerContext )
		{
			// The type stays DateTime even when the control is nullable and Value holds no date.
			return typeof( DateTime );
		}

		public override object GetMinValue( object ownerContext )
		{
			return this.control.MinDate;
		}

		public override object GetMaxValue( object ownerContext )
		{
			return this.control.MaxDate;
		}

		public override bool IsNullable( object ownerContext )
		{
			return this.control.Nullable;
		}

		public override bool GetNullText( object ownerContext, out string nullText )
		{
			// NullText is passed through as it stands, and true is returned whether or not the
			// text is empty.
			nullText = this.control.NullText;
			return true;
		}

		public override bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			// The mask and all three mask modes come from the control, and true is returned for
			// every call.
			mask = this.control.MaskInput;
			dataMode = this.control.MaskDataMode;
			displayMode = this.control.MaskDisplayMode;
			clipMode = this.control.MaskClipMode;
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

		public override bool MustSelectFromList( object ownerContext )
		{
			// True only for DropDownList; every other drop-down style returns false.
			return this.control.DropDownStyle == DropDownStyle.DropDownList;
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
			// Button goes to the button appearance, and Text and NullText go to the control's
			// appearance with the flag set only for NullText. A custom area named "SelectedText"
			// goes to the selected text appearance. Any other area falls through to the base.
			switch ( area )
			{
				case EmbeddableEditorArea.Button:
					this.control.ResolveButtonAppearance( ref appearance, ref requestedProps );
					return true;

				case EmbeddableEditorArea.Text:
				case EmbeddableEditorArea.NullText:
					this.control.ResolveAppearance( ref appearance, ref requestedProps, area == EmbeddableEditorArea.NullText );
					return true;
			}

			// Equals on the literal is case-sensitive, and a null customArea gives false, so the
			// call falls to the base.
			if ( area == EmbeddableEditorArea.Custom && "SelectedText".Equals( customArea ) )
				return this.control.ResolveSelectedTextAppearance( ref appearance, ref requestedProps );

			return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}
	}

	#endregion // DateTimeEditorOwner

	#region UltraDateTimeEditorUIElement

	/// <summary>
	/// Main element of the <see cref="UltraDateTimeEditor"/>: it holds the element of the date editor inside its borders.
	/// </summary>
	public class UltraDateTimeEditorUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Set by OnMouseEnter and cleared by OnMouseLeave; read only through IsMouseOverElement.
		/// </summary>
		private bool mouseOver;

		/// <summary>
		/// Initializes a new instance of the UltraDateTimeEditorUIElement class.
		/// </summary>
		/// <param name="control">The control the element belongs to.</param>
		public UltraDateTimeEditorUIElement( UltraDateTimeEditor control ) : base( control, control )
		{
		}

		protected override void PositionChildElements()
		{
			UltraDateTimeEditor control = (UltraDateTimeEditor)this.Control;

			// The old children are taken out and the collection is cleared, so the next
			// ChildElements access starts empty and only the editor element is added back.
			UIElementsCollection existingElements = this.childElementsCollection;
			this.childElementsCollection = null;

			// An existing element of the editor's type is pulled out so it can be passed on for
			// reuse; otherwise this stays null.
			EmbeddableUIElementBase editorElement = (EmbeddableUIElementBase)UIElement.ExtractExistingElement( existingElements,
				control.DateTimeEditor.GetEmbeddableElementType(), true );

			// Receives the reused element, or null on the first layout, and returns the element to
			// show.
			editorElement = control.DateTimeEditor.GetEmbeddableElement( this, control.Owner, control, true, false, true, editorElement );
			// The editor element covers everything inside the borders, so this element paints only
			// the borders.
			editorElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( editorElement );
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			((UltraDateTimeEditor)this.Control).ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The editor's element draws the back color.
		}

		protected internal override void OnMouseEnter()
		{
			// The flag changes before the children are dirtied, so later hover queries see the new
			// state.
			this.mouseOver = true;
			UltraDateTimeEditor control = (UltraDateTimeEditor)this.Control;

			// Buttons shown on mouse enter appear now.
			if ( ButtonDisplayStyle.OnMouseEnter == control.DropDownButtonDisplayStyle
				|| ButtonDisplayStyle.OnMouseEnter == control.SpinButtonDisplayStyle
				|| control.AlwaysInEditMode )
				this.DirtyChildElements();

			base.OnMouseEnter();
		}

		protected internal override void OnMouseLeave()
		{
			// The same three conditions as on enter, so buttons shown only on hover are laid out
			// again when the mouse leaves.
			this.mouseOver = false;
			UltraDateTimeEditor control = (UltraDateTimeEditor)this.Control;

			if ( ButtonDisplayStyle.OnMouseEnter == control.DropDownButtonDisplayStyle
				|| ButtonDisplayStyle.OnMouseEnter == control.SpinButtonDisplayStyle
				|| control.AlwaysInEditMode )
				this.DirtyChildElements();

			base.OnMouseLeave();
		}

		internal bool IsMouseOverElement
		{
			get
			{
				EmbeddableUIElementBase editorElement = this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				// True if the mouse is over this element or the editor element reports hot
				// tracking; the type search runs on every read.
				return this.mouseOver || ( null != editorElement && editorElement.IsHotTracking );
			}
		}

		public override System.Windows.Forms.Border3DSide BorderSides
		{
			// Borders are drawn on all four sides.
			get { return System.Windows.Forms.Border3DSide.All; }
		}

		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			// Takes the reading direction from the control.
			get { return this.Control.RightToLeft; }
		}
	}

	#endregion // UltraDateTimeEditorUIElement
}
