using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	#region EditorWithTextDropDownControlOwnerBase

	/// <summary>
	/// Embeddable editor owner for the controls derived from <see cref="EditorWithTextDropDownControlBase"/>:
	/// adds the drop down button and the drop down style to what <see cref="TextEditorControlOwnerBase"/> answers.
	/// </summary>
	public class EditorWithTextDropDownControlOwnerBase : TextEditorControlOwnerBase
	{
		private EditorWithTextDropDownControlBase dropDownControl;

		/// <summary>
		/// Initializes a new instance of the EditorWithTextDropDownControlOwnerBase class for the specified control.
		/// </summary>
		/// <param name="control">The control that owns the editor.</param>
		public EditorWithTextDropDownControlOwnerBase( EditorWithTextDropDownControlBase control ) : base( control )
		{
			this.dropDownControl = control;
		}

		public override object GetValue( object ownerContext )
		{
			return this.dropDownControl.Value;
		}

		public override Type GetDataType( object ownerContext )
		{
			return typeof( object );
		}

		public override bool MustSelectFromList( object ownerContext )
		{
			return this.dropDownControl.DropDownStyle == DropDownStyle.DropDownList;
		}

		public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			buttonStyle = this.dropDownControl.ButtonStyleResolved;
			return true;
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			if ( area == EmbeddableEditorArea.Button )
			{
				this.dropDownControl.ResolveButtonAppearance( ref appearance, ref requestedProps );
				return true;
			}

			return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}
	}

	#endregion // EditorWithTextDropDownControlOwnerBase

	#region EditorWithTextDropDownControlUIElementBase

	/// <summary>
	/// Main element of the controls derived from <see cref="EditorWithTextDropDownControlBase"/>: it holds the
	/// element of the control's editor inside its borders.
	/// </summary>
	public class EditorWithTextDropDownControlUIElementBase : ControlUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of the EditorWithTextDropDownControlUIElementBase class.
		/// </summary>
		/// <param name="control">The control the element belongs to.</param>
		public EditorWithTextDropDownControlUIElementBase( EditorWithTextDropDownControlBase control ) : base( control, control )
		{
		}

		protected override void PositionChildElements()
		{
			EditorWithTextDropDownControlBase control = (EditorWithTextDropDownControlBase)this.Control;

			UIElementsCollection existingElements = this.childElementsCollection;
			this.childElementsCollection = null;

			EmbeddableUIElementBase editorElement = (EmbeddableUIElementBase)UIElement.ExtractExistingElement( existingElements,
				control.ControlEditor.GetEmbeddableElementType(), true );

			bool newlyCreated = null == editorElement;

			editorElement = control.ControlEditor.GetEmbeddableElement( this, control.Owner, control, true, false, true, editorElement );
			editorElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( editorElement );

			if ( newlyCreated )
				control.HookIntoEditorMouseEvents( editorElement );
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			((EditorWithTextDropDownControlBase)this.Control).ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The editor's element draws the back color.
		}

		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get { return System.Windows.Forms.Border3DSide.All; }
		}

		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get { return this.Control.RightToLeft; }
		}
	}

	#endregion // EditorWithTextDropDownControlUIElementBase
}
