namespace Infragistics.Win.UltraWinGrid
{
    using System.Windows.Forms;
    using Infragistics.Shared;
    using System.Security.Permissions;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;
    using System.Drawing.Design;
    using Infragistics.Win.UIAutomation.Stubs;
    using System.Windows.Automation.Provider;

    public partial class UltraCombo
    {
		#region Nested Classes

        /// <summary>
        /// Class which represents the control's UIAutomation provider.
        /// </summary>
        protected class UltraComboUiaProviderStub : EditorControlUIAProviderStub
        {
            /// <summary>
            /// Ctor.
            /// </summary>
            /// <param name="ultraCombo"></param>
            /// <param name="editor"></param>
            /// <param name="editorOwner"></param>
            public UltraComboUiaProviderStub(UltraCombo ultraCombo, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner) 
				: base(ultraCombo, editor, editorOwner)
            {                
            }
        }

        /// <summary>
        /// Defines the format of the accessible object for UltraCombo.
        /// </summary>
        protected class UltraComboAccessibleObject : UltraControlAccessibleObject
        {
            /// <summary>
            /// Lazily created by GetChild(0) and then reused, so every caller sees the same
            /// accessible object for the inner editor.
            /// </summary>
            private AccessibleObject editor;

            /// <summary>
            /// Initializes a new instance of the <see cref="UltraComboAccessibleObject"/> class.
            /// </summary>
            /// <param name="ownerControl">The UltraCombo to create the accessibility object for.</param>
            public UltraComboAccessibleObject(UltraCombo ownerControl)
                : base(ownerControl)
            { }

            /// <summary>
            /// Gets or sets the name of the control. If the name has not explicitly been set, then tries to resolve the name of the inner editor control.
            /// </summary>
            /// <value>The name of the control.</value>
            public override string Name
            {
                get
                {
                    // An explicitly assigned name wins; the editor child's name is used only when
                    // nothing was assigned.
                    string name = base.Name;
                    // GetChildCount always adds one for the editor, so when base.Name is null this
                    // check always passes.
                    if (name == null && this.GetChildCount() > 0)
                        name = this.GetChild(0).Name;
                    return name;
                }
                set
                {
                    base.Name = value;
                }
            }

            /// <summary>
            /// Gets the role of the control. If a specific accessible role has been assigned explicitly then returns the one assigned. 
            /// Otherwise return the role of the underlying editor.
            /// </summary>
            /// <value>The role.</value>
            public override AccessibleRole Role
            {
                get
                {
                    // A role set on the control itself takes precedence over the role reported by
                    // the editor.
                    if (this.Owner.AccessibleRole != AccessibleRole.Default)
                        return this.Owner.AccessibleRole;

                    // GetChildCount is never zero, so this branch always supplies the role and
                    // base.Role is reached only by a subclass that overrides GetChildCount.
                    if (this.GetChildCount() > 0)
                        return this.GetChild(0).Role;

                    return base.Role;
                }
            }

            #region Overrides

            /// <summary>
            /// Overriden. Returns the inner editor's accesibility instance.
            /// </summary>
            /// <param name="index">child index</param>
            /// <returns></returns>
            public override AccessibleObject GetChild(int index)
            {
                // Index 0 is reserved for the inner editor; the remaining children are shifted to
                // make room for it.
                if (index == 0)
                {
                    if (this.editor == null)
                        this.editor = ((UltraCombo)this.Owner).InternalEditor.CreateAccessibilityInstance(this, ((UltraCombo)this.Owner).EditorOwner, this.Owner);

                    return this.editor;
                }

                // Index 1 maps to the selected row, but only while a row is selected.
                index--;
                // The slots taken above are removed before the index is handed to the base
                // class. For example, with a selected row child 3 becomes base child 1; with
                // none, index 1 falls through to base child 0.
                if (((UltraCombo)this.Owner).SelectedRow != null)
                {
                    if (index == 0)
                        return this.GetSelected();

                    index--;
                }
                return base.GetChild(index);
            }

            /// <summary>
            /// Overriden. Adds the inner editor to the child count.
            /// </summary>
            /// <returns>child count</returns>
            public override int GetChildCount()
            {
                // Adds one slot for the editor, plus one for the selected row that GetChild maps
                // while a row is selected.
                return base.GetChildCount() + (((UltraCombo)this.Owner).SelectedRow != null ? 2 : 1);
            }

            /// <summary>
            /// Overriden. Returns the inner editor accessibility object if this child has the
            /// focus else base method.
            /// </summary>
            /// <returns></returns>
            public override AccessibleObject GetFocused()
            {
                // While the control has focus, the focused element is looked up inside the editor,
                // which owns the text box.
                if (this.Owner.Focused)
					return this.GetChild(0).GetFocused();

                return base.GetFocused();
            }

            /// <summary>
            /// Overriden. Returns the selected row in the drop-down.
            /// </summary>
            /// <returns></returns>
            public override AccessibleObject GetSelected()
            {
				// Selection is delegated to the editor's accessible object, which exposes the
				// drop-down's selected row.
				return this.GetChild(0).GetSelected();
            }

            #endregion Overrides
        }
        #endregion // Nested Classes     
    
        #region Overrides
        
        /// <summary>
        /// Creates a new instance of an IRawElementProviderFragment.
        /// </summary>
        /// <param name="context">The context of the provider.  Can be null.  This should be set by the
        /// caller, typically to a specific instance of a layout item (such as a UltraGridRow cell) or
        /// any other object.</param>
        /// <returns>An IRawElementProviderFragment implementation.</returns>
        protected override IRawElementProviderFragment CreateUIAutomationProvider(object context)
        {
            // Only a request for the combo itself gets the combo-specific provider; any other
            // context, such as a cell, uses the base provider.
            if (context == this)
            {
                // Reading InternalEditor creates the editor if needed, so the provider is never
                // built around a null editor while the control is alive.
                EmbeddableEditorBase editor = this.InternalEditor;

                return new UltraComboUiaProviderStub(this, editor,
                    this.EditorOwner).Provider;
            }

            return base.CreateUIAutomationProvider(context);
        }

        #endregion
    }
}
