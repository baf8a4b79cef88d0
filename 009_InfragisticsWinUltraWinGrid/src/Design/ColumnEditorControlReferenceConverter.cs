using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;


using System.ComponentModel.Design.Serialization;

using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid.Design
{
    /// <summary>
    /// TypeConverter class for UltraWinGrid's ColumnEditorControls property of type
    /// Hashtable. The values are controls and, in the property window, this converter is
    /// used to display them as references to the UI element controls.
    /// </summary>
    public class ColumnEditorControlReferenceConverter : ComponentConverter
    {
        /// <summary>
        /// Creates an instance of the ControlReferenceConverter for a
        /// ColumnEditorControl value.
        /// </summary>
        public ColumnEditorControlReferenceConverter( Type type )
            : base( type )
        {
        }

        /// <summary>
        /// Determines if the specified value can be used by the converter.
        /// </summary>
        /// <param name="context">The type descriptor context.</param>
        /// <param name="value">The control to test.</param>
        /// <returns>True if the value is valid; false otherwise.</returns>
        protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
        {
            UltraGridColumn column = context == null ? null : context.Instance as UltraGridColumn;
            if ( column != null )
            {
                // Null is allowed so the editor control can be cleared.
                if ( value == null )
                    return true;

                IProvidesEmbeddableEditor provEditor = value as IProvidesEmbeddableEditor;
                // Only controls that provide an editor the column considers appropriate are
                // offered.
                if ( provEditor != null && provEditor.Editor != null && column.IsEditorAppropriate( provEditor.Editor ) )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets a value indicating whether this object supports properties.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a formatting context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetProperties()"></see> should be called to find the properties of this object; otherwise, false.
        /// </returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning false keeps the property grid from expanding the referenced control's
            // properties.
            return false;
        }
    }
}
