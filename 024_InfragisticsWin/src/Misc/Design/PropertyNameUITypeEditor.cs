/*
 * Offers a drop-down of property names for one ValidationSettings or an array of them.
 * GetListItems gathers the settings from the context, asks GetCommonPropertyList for the names,
 * preselects the current value if it is listed, and returns the names as the items.
 * GetCommonPropertyList takes every property marked bindable on the first settings' Control. It
 * then drops any name that another settings' Control lacks or does not mark bindable. The second
 * overload wraps a single settings object in a list and reuses the same intersection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Shared;

using System.Reflection;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc.Design
{
    /// <summary>
    /// Drop down list editor that offers the bindable property names common to the controls of the edited validation settings.
    /// </summary>
    public sealed class PropertyNameUITypeEditor : UITypeEditorListBase
    {
        /// <summary>
        /// Custom implementation of UITypeEditorListBase.TypeEditor pertinent to the PropertyNameUITypeEditor.
        /// </summary>
        /// <returns>List of the common bindable property names</returns>
        protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
        {
            ArrayList list = new ArrayList();
            ArrayList objCol = new ArrayList();

            // A single ValidationSettings is used on its own; any other instance is cast to an
            // array and each element is read as a ValidationSettings.
            if (context.Instance is ValidationSettings)
            {
                objCol.Add(context.Instance);
            }
            else
            {
                foreach (ValidationSettings vc in (System.Array)context.Instance)
                {
                    objCol.Add(vc);
                }
            }

            list = PropertyNameUITypeEditor.GetCommonPropertyList(objCol);

            // currentEntry is only changed when the value is one of the offered names, so a stale
            // or unknown name leaves it as passed in.
            if (list.Contains(value))
                currentEntry = value;

            return (object[])list.ToArray();
        }

        /// <summary>
        /// override. Validates the edit item.
        /// </summary>
        protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
        {
            // The picked name is returned unchanged, with no further check.
            return selectedEntry;
        }

        internal static ArrayList GetCommonPropertyList(ArrayList validationSettingsArray)
        {
            ArrayList list = new ArrayList();

            // The first element seeds the list, so if it is not a ValidationSettings or has no
            // Control, the result is empty even when later entries have controls.
            ValidationSettings vc = validationSettingsArray[0] as ValidationSettings;
            System.Windows.Forms.Control ctl = vc != null ? vc.Control : null;

            if (null == ctl)
            {
                return list;
            }

            System.ComponentModel.PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(vc.Control);
            foreach (System.ComponentModel.PropertyDescriptor pd in pdc)
            {
                BindableAttribute bindableAttr = pd.Attributes[typeof(BindableAttribute)] as BindableAttribute;
                if (bindableAttr != null && bindableAttr.Bindable)
                    list.Add(pd.Name);
            }


            for (int i = 1; i < validationSettingsArray.Count; i++)
            {
                vc = validationSettingsArray[i] as ValidationSettings;
                ctl = vc != null ? vc.Control : null;
                // Entries without a Control are skipped and do not narrow the list.
                if (null == ctl)
                    continue;

                pdc = System.ComponentModel.TypeDescriptor.GetProperties(ctl);
                // Walking backwards keeps RemoveAt from shifting names not yet checked; with [A,
                // B, C], removing C at index 2 leaves A and B at 0 and 1.
                for (int j = list.Count - 1; j >= 0; j--)
                {
                    // Find ignores case, so a differently cased property still matches and the
                    // first control's spelling is kept.
                    System.ComponentModel.PropertyDescriptor pd = pdc.Find((string)list[j], true);

                    if (null == pd)
                        list.RemoveAt(j);
                    else
                    {
                        BindableAttribute bindableAttr = pd.Attributes[typeof(BindableAttribute)] as BindableAttribute;
                        if (bindableAttr == null || !bindableAttr.Bindable)
                            list.RemoveAt(j);
                    }

                }
            }
            // Names are sorted with the default comparer so the drop-down order does not depend on
            // descriptor order.
            list.Sort();
            return list;

        }

        internal static ArrayList GetCommonPropertyList(ValidationSettings validationSettings)
        {
            ArrayList list = new ArrayList();
            list.Add(validationSettings);

            return PropertyNameUITypeEditor.GetCommonPropertyList(list);
        }

    }
}
