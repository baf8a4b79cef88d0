using System.Windows.Forms;
using System.Security;

namespace Infragistics.Win
{
    public partial class DateTimeEditor
    {
        #region DateTimeEditorAccessibleObject

        /// <summary>
        /// Accessible object for DateTimeEditor.
        /// </summary>
        protected class DateTimeEditorAccessibleObject : EditorWithMaskAccessibleObject
        {
            private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject dropdownButton;

            #region Constructor
            /// <summary>
            /// Creates new instance of DateTimeEditorAccessibleObject.
            /// </summary>
            /// <param name="parent">Usually the accessibility object of the parent object. For example, the accessibility object of the container control of the editor in a grid, is the accessibility object of the row.</param>
            /// <param name="editor">Editor</param>
            /// <param name="owner">Owning object such as editor owner, a grid or something else.</param>
            /// <param name="ownerContext">Typically a row or a column in case of a grid.</param>
            public DateTimeEditorAccessibleObject(AccessibleObject parent, DateTimeEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext) : base(parent, editor, owner, ownerContext) { }

            #endregion // Constructor

            #region Role
            /// <summary>
            /// Returns the ComboBox role.
            /// </summary>
			public override AccessibleRole Role { get { return AccessibleRole.ComboBox; } }

            #endregion // Role

            #region GetChild
            /// <summary>
            /// Gets the specified child
            /// </summary>
            /// <param name="index">child index</param>
            /// <returns>child object</returns>
            public override AccessibleObject GetChild(int index)
            {
                // The button takes index 0 when aligned left, so base indices shift down by one.
                // Otherwise it takes the index just past the last base child.
                bool dropdownButtonAlignedLeft = ((DateTimeEditor)this.Editor).DropDownButtonAlignment == ButtonAlignment.Left;

                if (dropdownButtonAlignedLeft)
                {
                    if (index == 0)
                        return this.DropDownButton;

                    index--;
                }

                int count = base.GetChildCount();
                if (index == count && !dropdownButtonAlignedLeft)
                    return this.DropDownButton;

                return base.GetChild(index);
            }
            #endregion // GetChild

            #region GetChildCount
            /// <summary>
            /// returns the number of children.
            /// </summary>
            /// <returns>The number of children, including the drop down button.</returns>
            public override int GetChildCount()
            {
                // The button is always counted, even when its display style is Never.
                return 1 + base.GetChildCount();
            }
            #endregion // GetChildCount

            #region GetChildUIElement
            /// <summary>
            /// Returns the UIElement associated with the specified child information.
            /// </summary>
            /// <param name="child">Child information such as drop down button.</param>
            /// <returns>UIElement associated with the specified child information.</returns>
            protected internal override Infragistics.Win.UIElement GetChildUIElement(AccessibleObjectWrapper child)
            {
                // Only the lazily created button wrapper matches. Before it exists, every child
                // lookup goes to the base.
                if (null != this.dropdownButton && this.dropdownButton == child)
                {
                    UIElement uiElement = this.UIElement;
                    return null == uiElement ? null : uiElement.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement));
                }

                return base.GetChildUIElement(child);
            }
            #endregion GetChildUIElement

            #region DropDownButton
            private AccessibleObject DropDownButton
            {
                get
                {
                    if (null == this.dropdownButton)
                        this.dropdownButton = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject(this);

                    return this.dropdownButton.AccessibleObject;
                }
            }
            #endregion // DropDownButton
        }
        #endregion // DateTimeEditorAccessibleObject
    }
}
