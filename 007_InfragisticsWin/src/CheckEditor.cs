namespace Infragistics.Win
{
    using System;

    using Infragistics.Shared;
    using System.Windows.Forms;

using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;


    /// <summary>
	/// Represents an editor that displays a Check Button and an optional Text Button.
	/// </summary>
	public class CheckEditor : ToggleEditorBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CheckEditor"/> class.
		/// </summary>
        public CheckEditor( )
            : this( null )
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="CheckEditor"/> class.
		/// </summary>
		/// <param name="defaultOwner">The EmbeddableEditorOwnerBase that will own this EmbeddableEditorBase</param>
		public CheckEditor( EmbeddableEditorOwnerBase defaultOwner ) 
            : base( GlyphType.CheckBox, defaultOwner )
		{
		}

		#region AccessibleObject implementation

		/// <summary>
		/// Retrieves an AccessibleObject representing an editor's UIElement.
		/// </summary>
		/// <param name="parent">The parent AccessibleObject.</param>
		/// <param name="owner">The owner context of the editor.</param>
		/// <param name="ownerContext">The EmbeddableEditorOwnerBase of the editor.</param>
		/// <returns>An AccessibleObject wrapper for the editor's UIElement.</returns>
        public override AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			// The wrapper builds the accessible object; only its AccessibleObject is handed back.
			return new CheckEditorAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
		}
		#endregion // AccessibleObject implementation

		/// <summary>
		/// Returns an EmbeddableEditorBase instance which is a clone of this one.
		/// </summary>
		/// <returns>A clone of this EmbeddableEditorBase instance.</returns>
        /// <param name="defaultOwner">The <see cref="EmbeddableEditorOwnerBase"/> that will own the cloned editor.</param>
        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			CheckEditor editor = new CheckEditor( defaultOwner );
			// Settings are copied onto a fresh editor with the new owner.
			editor.InitializeFrom( this );
			return editor;
		}

		/// <summary>
		/// Returns the type of element the editor associates with
		/// </summary>
		/// <returns>An element type</returns>
		public override Type GetEmbeddableElementType()
		{
			return typeof( EmbeddableCheckUIElement );
		}

		/// <summary>
		/// Gets the element as dictated by the editor
		/// </summary>
		/// <param name="parentElement"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <param name="includeEditElements"></param>
		/// <param name="reserveSpaceForEditElements"></param>
		/// <param name="drawOuterBorders"></param>
		/// <param name="isToolTip"></param>
		/// <param name="previousElement"></param>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, 
			EmbeddableEditorOwnerBase owner, 
			object ownerContext, 
			bool includeEditElements,
			bool reserveSpaceForEditElements, 
			bool drawOuterBorders, 
			bool isToolTip,
			EmbeddableUIElementBase previousElement )
		{
            EmbeddableCheckUIElement checkElement = null;

			// A previous element is reused only if it is exactly this type, not a subclass.
			if ( previousElement != null &&
				previousElement.GetType() == typeof( EmbeddableCheckUIElement ) )
			{
				checkElement = previousElement as EmbeddableCheckUIElement;
			}

			// The element being edited is kept even under a different parent, so editing is not
			// interrupted.
			if ( previousElement != null && ElementBeingEdited == previousElement )
			{
                // The element doesn't need to be recreated, but the 
                // borders may change, so we need to reinitialize the element.
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement as EmbeddableCheckUIElement;
			}

			// Otherwise reuse needs the same parent; anything else gets a new element.
			if ( previousElement != null &&
				null != checkElement &&
				checkElement.Parent == parentElement &&
				previousElement is EmbeddableCheckUIElement )
			{
                // The element doesn't need to be recreated, but the 
                // borders may change, so we need to reinitialize the element.
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement as EmbeddableCheckUIElement;
			}

			return new EmbeddableCheckUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}
		

		#region Base class overrides

		// ThreeState is needed for shared editors to work properly.
		// 
		internal override bool IsThreeState
		{
			get
			{
				return this.ThreeState;
			}
		}

		#endregion // Base class overrides

		#region Properties
		internal override string SharedObjectName
		{
			// Identifies this editor kind to the shared-object machinery.
			get
			{
				return "CheckEditor";
			}
		}

		/// <summary>
		/// Provides the ability to handle the state
		/// between checked and unchecked
		/// </summary>
		public bool ThreeState
		{
			get { return this.threeState; }
			set { this.threeState = value; }
		}
		#endregion


        #region EmbeddableEditorBaseUIAutomationProviderStub Implementation

		/// <summary>
		/// Creates a UI Automation provider for the editor.
		/// </summary>
		public override EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext ) 
        {
            return new CheckEditorUIAutomationProviderStub(parent, fragmentRoot, this, owner, ownerContext);
        }
        #endregion //EmbeddableEditorBaseUIAutomationProviderStub Implementation

        #region CheckEditorAccessibleObject class

        /// <summary>
		/// The accessible object for this editor type
		/// </summary>
		protected class CheckEditorAccessibleObject : ToggleEditorAccessibleObjectBase
		{
			/// <summary>
			/// Initializes a new <see cref="CheckEditorAccessibleObject"/>
			/// </summary>
			/// <param name="parent">The accessible parent</param>
			/// <param name="editor">The editor</param>
			/// <param name="owner">The owner</param>
			/// <param name="ownerContext">The owner context</param>
			public CheckEditorAccessibleObject( AccessibleObject parent, CheckEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext )
				: base( parent, editor, owner, ownerContext )
			{
			}

			/// <summary>
			/// Gets the object role.
			/// </summary>
			/// <value>
			/// Accessibility roles in Windows Forms are the same as those defined by Active Accessibility in Microsoft Win32 programming.
			/// </value>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get { return AccessibleRole.CheckButton; }
			}
		}

        #endregion //CheckEditorAccessibleObject class

        #region CheckEditorUIAutomationProviderStub

        /// <summary>
        /// Implementation of <see cref="EmbeddableEditorBase.EmbeddableEditorUIAProviderStub"/> for <see cref="CheckEditor"/>-s.
        /// </summary>
        protected class CheckEditorUIAutomationProviderStub : ToggleEditorBase.ToggleEditorBaseUIAutomationProviderStub
        {
            internal CheckEditorUIAutomationProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, CheckEditor editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext)
                : base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext)
            {
            }

            /// <summary>
            /// Gets the <see cref="CheckEditor"/>.
            /// </summary>
            public CheckEditor CheckEditor { get { return (CheckEditor)this.ToggleEditorBase; } }

            /// <summary>
            /// Returns the control type for the element that is underneath the specified coordinates.
            /// </summary>
            /// <returns><see cref="System.Windows.Automation.ControlType.CheckBox"/></returns>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.CheckBox;
            }
            #region Base class overrides

            
            #region SetValue

            /// <summary>
            /// Sets the value of the editor from the name of a check state.
            /// </summary>
            /// <param name="value">The name of the check state.</param>
            protected override void SetValue(string value)
            {
                // Initial value is only an out placeholder; the editor changes only when parsing
                // succeeds.
                CheckState newValue = CheckState.Indeterminate;

                // Parsing is case-sensitive and also accepts numeric strings, so text such as "1"
                // or out-of-range numbers parse too.
                if (Enum.TryParse<CheckState>(value, out newValue))
                    this.Editor.Value = newValue;
            }
            #endregion SetValue
            #endregion Base class overrides
        } 
        #endregion //CheckEditorUIAutomationProviderStub

        
    }
}
