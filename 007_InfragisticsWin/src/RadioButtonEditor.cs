using System;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that shows its value as a radio button: checked for true, unchecked for false.
	/// Unlike <see cref="CheckEditor"/> it has no third state.
	/// </summary>
	public class RadioButtonEditor : ToggleEditorBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RadioButtonEditor"/> class.
		/// </summary>
		public RadioButtonEditor()
			: this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RadioButtonEditor"/> class.
		/// </summary>
		/// <param name="defaultOwner">The owner used when no other owner is given.</param>
		public RadioButtonEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( GlyphType.RadioButton, defaultOwner )
		{
		}

		/// <summary>
		/// Returns an accessible object for an element of the editor.
		/// </summary>
		public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new RadioButtonEditorAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
		}

		/// <summary>
		/// Returns a copy of the editor for <paramref name="defaultOwner"/>.
		/// </summary>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			RadioButtonEditor editor = new RadioButtonEditor( defaultOwner );
			editor.InitializeFrom( this );
			return editor;
		}

		/// <summary>
		/// The editor's elements are <see cref="EmbeddableRadioButtonUIElement"/>s.
		/// </summary>
		public override Type GetEmbeddableElementType()
		{
			return typeof( EmbeddableRadioButtonUIElement );
		}

		/// <summary>
		/// Returns the element for the owner, reusing <paramref name="previousElement"/> when it is
		/// the element being edited or a radio button element of the same parent.
		/// </summary>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip,
			EmbeddableUIElementBase previousElement )
		{
			EmbeddableRadioButtonUIElement radioElement = previousElement != null &&
				previousElement.GetType() == typeof( EmbeddableRadioButtonUIElement )
				? (EmbeddableRadioButtonUIElement)previousElement
				: null;

			if ( radioElement != null && ( this.ElementBeingEdited == previousElement || radioElement.Parent == parentElement ) )
			{
				// Kept as it is; only the borders and owner settings may have changed.
				radioElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return radioElement;
			}

			return new EmbeddableRadioButtonUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>
		/// A radio button has no indeterminate state.
		/// </summary>
		internal override bool IsThreeState
		{
			get { return false; }
		}

		internal override string SharedObjectName
		{
			get { return "RadioButtonEditor"; }
		}

		/// <summary>
		/// Creates a UI Automation provider for the editor.
		/// </summary>
		public override EmbeddableEditorUIAProviderStub CreateUIAutomationProvider( FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new RadioButtonEditorUIAutomationProviderStub( parent, fragmentRoot, this, owner, ownerContext );
		}

		/// <summary>
		/// The accessible object of the editor's elements.
		/// </summary>
		protected class RadioButtonEditorAccessibleObject : ToggleEditorAccessibleObjectBase
		{
			/// <summary>
			/// Initializes a new instance for an element of <paramref name="editor"/>.
			/// </summary>
			public RadioButtonEditorAccessibleObject( AccessibleObject parent, RadioButtonEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext )
				: base( parent, editor, owner, ownerContext )
			{
			}

			/// <summary>
			/// The element is a radio button.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.RadioButton; }
			}
		}

		/// <summary>
		/// The UI Automation provider of the editor's elements.
		/// </summary>
		protected class RadioButtonEditorUIAutomationProviderStub : ToggleEditorBase.ToggleEditorBaseUIAutomationProviderStub
		{
			internal RadioButtonEditorUIAutomationProviderStub( FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, RadioButtonEditor editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext )
				: base( parent, fragmentRoot, editor, editorOwner, editorOwnerContext )
			{
			}

			/// <summary>
			/// The element is a radio button.
			/// </summary>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.RadioButton;
			}

			/// <summary>
			/// "True"/"Checked" check the button; "False"/"Unchecked" clear it.
			/// </summary>
			protected override void SetValue( string value )
			{
				bool isChecked;
				CheckState state;

				if ( bool.TryParse( value, out isChecked ) )
					this.Editor.Value = isChecked;
				else if ( Enum.TryParse<CheckState>( value, out state ) && state != CheckState.Indeterminate )
					this.Editor.Value = state == CheckState.Checked;
			}
		}
	}
}
