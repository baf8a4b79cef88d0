/*
 * Adds a property grid tab that, while an UltraToolbarsManager is customizing, shows the
 * properties of the object its customize dialog has selected rather than the manager's own.
 * GetProperties wraps that object's descriptors in SurrogatePropertyDescriptor, which keeps the
 * manager as the grid's component and redirects each value operation to the dialog's current
 * selection at call time. Converters and UI type editors from those descriptors are wrapped too,
 * so each call they receive gets a SurrogateTypeDescriptorContext pointing at the selected object
 * and the unwrapped descriptor. Nothing caches the selection; it is read from the manager again on
 * every call.
 */
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing.Design;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars.Design
{
    /// <summary>
    /// As a PropertyTab it gives the grid an icon, a caption and property lists; its only state is
    /// the icon, and every list is built from the component passed in.
    /// </summary>
    internal class SelectedObjectPropertyTab : PropertyTab
    {
        /// <summary>
        /// Icon loaded once in the constructor and owned by this tab; Dispose releases it and
        /// clears the field, so Bitmap returns null afterwards.
        /// </summary>
        private Bitmap bitmap;

        public SelectedObjectPropertyTab()
        {
            // Reads the embedded PNG resource, scoped to UltraToolbarsManager's namespace, from
            // the assembly that defines that type.
            System.IO.Stream resourceStream = typeof(UltraToolbarsManager).Module.Assembly.GetManifestResourceStream(typeof(UltraToolbarsManager), "ToolboxBitmaps.CLR2.UltraToolbarsManager.png");
            Image image = Image.FromStream(resourceStream);

            // The 'as' cast leaves the field null if the decoded image is not a Bitmap, and the
            // Bitmap property then returns null.
            this.bitmap = image as Bitmap;
        }

        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the bitmap; clearing the field means a second call
            // skips the release.
            if (disposing && this.bitmap != null)
            {
                this.bitmap.Dispose();
                this.bitmap = null;
            }

            base.Dispose(disposing);
        }

        public override Bitmap Bitmap
        {
            get { return this.bitmap; }
        }

        public override string TabName
        {
            get { return SR.GetString("CustomizeDlgSelectObjectPropertyTab"); }
        }

        public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
        {
            // Passes a null context, so the other overload takes the manager from component.
            return this.GetProperties(null, component, attributes);
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object component, Attribute[] attributes)
        {
            #region Refactored

            // The manager's own properties are never listed here; the grid gets the dialog
            // selection's properties instead, bound back to the manager through surrogate
            // descriptors.
            if (component is UltraToolbarsManager)
            {
                // Prefers the context's Instance over component when a context exists; if that
                // instance is not a manager, manager is null, GetSelectedObject returns null and
                // the tab lists nothing.
                UltraToolbarsManager manager = (context != null ? context.Instance : component) as UltraToolbarsManager;
                object selectedObject = GetSelectedObject(manager);
                // Returns null rather than an empty collection when not customizing or when
                // nothing is selected.
                if (selectedObject == null)
                    return null;

                TypeConverter converter = TypeDescriptor.GetConverter(selectedObject);
                
                // Uses the selected object's own converter with no context but with the caller's
                // attribute filter, so the list matches what that object's converter exposes.
                PropertyDescriptorCollection originalDescriptors = converter.GetProperties(null, selectedObject, attributes);

                List<PropertyDescriptor> surrogateDescriptors = new List<PropertyDescriptor>();
                foreach (PropertyDescriptor descriptor in originalDescriptors)
                {
                    AttributeCollection attributesFromDescriptor = descriptor.Attributes;
                    // The PropertyDescriptor base constructor takes an Attribute array, so each
                    // descriptor's attributes are copied into one; the surrogate thus keeps the
                    // original name and attributes.
                    Attribute[] attributesArray = new Attribute[attributesFromDescriptor.Count];
                    attributesFromDescriptor.CopyTo(attributesArray, 0);

                    SurrogatePropertyDescriptor surrogateDescriptor =
                        new SurrogatePropertyDescriptor(descriptor, attributesArray);

                    surrogateDescriptors.Add(surrogateDescriptor);
                }

                PropertyDescriptor[] surrogateArray = surrogateDescriptors.ToArray();
                PropertyDescriptorCollection descriptors = new PropertyDescriptorCollection(surrogateArray);

                return descriptors;
            }

            // Controls other than the manager get no properties on this tab; any other object
            // falls through to its converter or the type descriptor.
            if (component is Control)
                return null;

            // Unlike the manager branch, the caller's context is passed along unchanged here.
            TypeConverter typeConverter = TypeDescriptor.GetConverter(component);
            if (typeConverter != null)
                return typeConverter.GetProperties(context, component, attributes);

            return TypeDescriptor.GetProperties(component, attributes);

            #endregion Refactored
        }

        /// <summary>
        /// Mirrors GetProperties for a manager: the selected object's default property, wrapped so
        /// it resolves against the manager. Unlike GetProperties, component is used directly and no
        /// context is consulted.
        /// </summary>
        public override PropertyDescriptor GetDefaultProperty(object component)
        {
            if (component is UltraToolbarsManager)
            {
                UltraToolbarsManager manager = component as UltraToolbarsManager;
                object selectedObject = GetSelectedObject(manager);
                if (selectedObject == null)
                    return null;

                PropertyDescriptor originalDescriptor = TypeDescriptor.GetDefaultProperty(selectedObject);
                if (originalDescriptor == null)
                    return null;

                // Wrapped with an empty attribute array, so this surrogate reports none of the
                // original descriptor's attributes, though DisplayName still comes from the
                // original.
                return new SurrogatePropertyDescriptor(originalDescriptor, new Attribute[0]);
            }

            return base.GetDefaultProperty(component);
        }

        /// <summary>
        /// Yields the selection only while the manager is customizing and has a dialog; it does not
        /// look at a dialog being exited.
        /// </summary>
        private static object GetSelectedObject(UltraToolbarsManager manager)
        {
            if (manager != null && manager.Customizing && manager.CustomizeDialog != null)
                return manager.CustomizeDialog.SelectedObject;

            return null;
        }

        /// <summary>
        /// Bound to the manager rather than to the selected object: the grid passes the manager as
        /// component, and each member swaps it for the current selection before delegating.
        /// Example: if the dialog's selection changes from object A to object B, this same
        /// descriptor's GetValue(manager) reads from B.
        /// </summary>
        private class SurrogatePropertyDescriptor : PropertyDescriptor
        {
            #region Refactored

            private PropertyDescriptor baseDescriptor;

            /// <summary>
            /// The name comes from the original descriptor and the attributes from the array given,
            /// so callers choose which attributes the surrogate reports.
            /// </summary>
            internal SurrogatePropertyDescriptor(PropertyDescriptor baseDescriptor, Attribute[] attrs)
                : base(baseDescriptor.Name, attrs)
            {
                this.baseDescriptor = baseDescriptor;
            }

            public override bool CanResetValue(object component)
            {
                return this.baseDescriptor.CanResetValue(GetSelectedObject(component));
            }

            public override Type ComponentType
            {
                get { return this.baseDescriptor.ComponentType; }
            }

            /// <summary>
            /// When no selection is found, null is handed to the original descriptor; of the value
            /// members, only ShouldSerializeValue guards that case.
            /// </summary>
            public override object GetValue(object component)
            {
                return this.baseDescriptor.GetValue(GetSelectedObject(component));
            }

            public override bool IsReadOnly
            {
                get { return this.baseDescriptor.IsReadOnly; }
            }

            public override Type PropertyType
            {
                get { return this.baseDescriptor.PropertyType; }
            }

            public override void ResetValue(object component)
            {
                this.baseDescriptor.ResetValue(GetSelectedObject(component));
            }

            public override void SetValue(object component, object value)
            {
                this.baseDescriptor.SetValue(GetSelectedObject(component), value);
            }

            public override bool ShouldSerializeValue(object component)
            {
                object selectedObject = GetSelectedObject(component);
                // With no selection, nothing is reported as needing serialization.
                if (selectedObject == null)
                    return false;

                return this.baseDescriptor.ShouldSerializeValue(selectedObject);
            }

            public override void AddValueChanged(object component, EventHandler handler)
            {
                this.baseDescriptor.AddValueChanged(GetSelectedObject(component), handler);
            }

            public override void RemoveValueChanged(object component, EventHandler handler)
            {
                this.baseDescriptor.RemoveValueChanged(GetSelectedObject(component), handler);
            }

            public override PropertyDescriptorCollection GetChildProperties(object instance, Attribute[] filter)
            {
                return this.baseDescriptor.GetChildProperties(GetSelectedObject(instance), filter);
            }

            /// <summary>
            /// Only UITypeEditor instances are wrapped; an editor of any other base type is
            /// returned as it is.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                object originalEditorObject = this.baseDescriptor.GetEditor(editorBaseType);
                if (originalEditorObject is UITypeEditor)
                    return new SurrogateUITypeEditor(originalEditorObject as UITypeEditor);

                return originalEditorObject;
            }

            public override TypeConverter Converter
            {
                // Each get builds a new wrapper around the original converter, so conversions see
                // the selected object as the context's Instance.
                get { return new SurrogateTypeConverter(this.baseDescriptor.Converter); }
            }

            public override string ToString()
            {
                return this.baseDescriptor.ToString();
            }

            public override string DisplayName
            {
                get { return this.baseDescriptor.DisplayName; }
            }

            /// <summary>
            /// Lets SurrogateTypeDescriptorContext hand the unwrapped descriptor to converters and
            /// editors that read context.PropertyDescriptor.
            /// </summary>
            internal PropertyDescriptor OriginalDescriptor
            {
                get { return this.baseDescriptor; }
            }

            /// <summary>
            /// Hides the outer GetSelectedObject and, unlike it, falls back to
            /// CustomizeDialogBeingExited when the customizing check fails, so that dialog's
            /// selection is still used. A component that is not a manager yields null.
            /// </summary>
            private static object GetSelectedObject(object component)
            {
                UltraToolbarsManager manager = component as UltraToolbarsManager;
                if (manager != null)
                {
                    if (manager.Customizing && manager.CustomizeDialog != null)
                        return manager.CustomizeDialog.SelectedObject;

                    if (manager.CustomizeDialogBeingExited != null)
                        return manager.CustomizeDialogBeingExited.SelectedObject;
                }

                return null;
            }

            #endregion Refactored
        }

        /// <summary>
        /// Forwards each overridden TypeConverter member to the wrapped converter, changing only
        /// the context argument; values, cultures and types pass through untouched.
        /// </summary>
        internal class SurrogateTypeConverter : TypeConverter
        {
            #region Refactored

            private TypeConverter original;

            internal SurrogateTypeConverter(TypeConverter original)
            {
                this.original = original;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return this.original.CanConvertFrom(GetActualContext(context), sourceType);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                return this.original.CanConvertTo(GetActualContext(context), destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                return this.original.ConvertFrom(GetActualContext(context), culture, value);
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                return this.original.ConvertTo(GetActualContext(context), culture, value, destinationType);
            }

            public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
            {
                return this.original.CreateInstance(GetActualContext(context), propertyValues);
            }

            public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
            {
                return this.original.GetCreateInstanceSupported(GetActualContext(context));
            }

            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                return this.original.GetProperties(GetActualContext(context), value, attributes);
            }

            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return this.original.GetPropertiesSupported(GetActualContext(context));
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return this.original.GetStandardValues(GetActualContext(context));
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return this.original.GetStandardValuesExclusive(GetActualContext(context));
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return this.original.GetStandardValuesSupported(GetActualContext(context));
            }

            public override bool IsValid(ITypeDescriptorContext context, object value)
            {
                return this.original.IsValid(GetActualContext(context), value);
            }

            internal static ITypeDescriptorContext GetActualContext(ITypeDescriptorContext context)
            {
                // Builds a fresh wrapper on every call, even around a null context, so the wrapped
                // converter is always handed a non-null context whose members cope with a missing
                // original.
                return new SurrogateTypeDescriptorContext(context);
            }

            #endregion Refactored
        }

        /// <summary>
        /// Adapts a context for a wrapped converter or editor: Instance becomes the dialog's
        /// selected object and PropertyDescriptor the unwrapped original, while change
        /// notifications, Container and services pass through.
        /// </summary>
        private class SurrogateTypeDescriptorContext : ITypeDescriptorContext, IServiceProvider
        {
            #region Refactored

            private ITypeDescriptorContext original;

            internal SurrogateTypeDescriptorContext(ITypeDescriptorContext context)
            {
                this.original = context;
            }

            public void OnComponentChanged()
            {
                if (this.original != null)
                    this.original.OnComponentChanged();
            }

            public bool OnComponentChanging()
            {
                // Without an original context, OnComponentChanging reports false and
                // OnComponentChanged does nothing.
                return this.original != null && this.original.OnComponentChanging();
            }

            public IContainer Container
            {
                get
                {
                    if (this.original == null)
                        return null;

                    return this.original.Container;
                }
            }

            public object Instance
            {
                get { return this.GetActualInstance(); }
            }

            public PropertyDescriptor PropertyDescriptor
            {
                get
                {
                    if (this.original == null)
                        return null;

                    PropertyDescriptor originalDescriptor = this.original.PropertyDescriptor;

                    // Unwraps a surrogate so code reading context.PropertyDescriptor gets the
                    // descriptor made for the selected object's type rather than one bound to the
                    // manager.
                    SurrogatePropertyDescriptor surrogateDescriptor = originalDescriptor as SurrogatePropertyDescriptor;
                    if (surrogateDescriptor != null)
                        return surrogateDescriptor.OriginalDescriptor;

                    return originalDescriptor;
                }
            }

            public object GetService(Type serviceType)
            {
                if (this.original == null)
                    return null;

                return this.original.GetService(serviceType);
            }

            /// <summary>
            /// Returns null without an original context, the dialog's selection when the original
            /// Instance is a customizing manager with a dialog, and otherwise the original
            /// Instance. Unlike SurrogatePropertyDescriptor, this path does not consult the dialog
            /// being exited.
            /// </summary>
            private object GetActualInstance()
            {
                if (this.original != null)
                {
                    UltraToolbarsManager manager = this.original.Instance as UltraToolbarsManager;
                    if (manager != null && manager.Customizing && manager.CustomizeDialog != null)
                        return manager.CustomizeDialog.SelectedObject;
                }
                else
                {
                    return null;
                }

                // Reached when the instance is not a manager, the manager is not customizing, or
                // it has no dialog.
                return this.original.Instance;
            }

            #endregion Refactored
        }

        /// <summary>
        /// Wraps an editor the way SurrogateTypeConverter wraps a converter: each call passes
        /// through with a SurrogateTypeDescriptorContext, while the service provider and value stay
        /// as given.
        /// </summary>
        internal class SurrogateUITypeEditor : UITypeEditor
        {
            #region Refactored

            private UITypeEditor originalTypeEditor;

            internal SurrogateUITypeEditor(UITypeEditor originalTypeEditor)
            {
                this.originalTypeEditor = originalTypeEditor;
            }

            internal static ITypeDescriptorContext GetActualContext(ITypeDescriptorContext context)
            {
                return new SurrogateTypeDescriptorContext(context);
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                return this.originalTypeEditor.EditValue(GetActualContext(context), provider, value);
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return this.originalTypeEditor.GetEditStyle(GetActualContext(context));
            }

            public override bool GetPaintValueSupported(ITypeDescriptorContext context)
            {
                return this.originalTypeEditor.GetPaintValueSupported(GetActualContext(context));
            }

            /// <summary>
            /// PaintValueEventArgs exposes Context only for reading, so new args are built around
            /// the wrapped context while value, graphics and bounds are passed on unchanged.
            /// </summary>
            public override void PaintValue(PaintValueEventArgs e)
            {
                // Do not modify the original event args.
                PaintValueEventArgs actualEventArgs = new PaintValueEventArgs(GetActualContext(e.Context), e.Value, e.Graphics, e.Bounds);

                this.originalTypeEditor.PaintValue(actualEventArgs);
            }

            #endregion Refactored
        }
    }
}
