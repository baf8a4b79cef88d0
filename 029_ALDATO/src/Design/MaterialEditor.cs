/*
 * Edits material properties in the property grid through a modal MaterialEditorDialog and paints a
 * colour swatch beside the value. T selects between two material kinds. A CutMaterial is carried
 * into the dialog as a Material, with transparency hidden and clearing allowed, and the edited
 * Material is turned back into a CutMaterial on OK. A Material is edited directly, with
 * transparency shown, and cannot be cleared.
 */
using ALDATO.Dialogs;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace ALDATO.Design
{
    class MaterialEditor<T> : UITypeEditor where T : gdml.Nodes.IMaterial
    {
        public MaterialEditor()
        {
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Read-only GdmlPropertyDescriptor properties get no editor button; any other
            // descriptor, read-only or not, gets the modal dialog.
            GdmlPropertyDescriptor pd = context.PropertyDescriptor as GdmlPropertyDescriptor;
            if (pd != null)
            {
                if (pd.IsReadOnly)
                    return UITypeEditorEditStyle.None;
            }

            return UITypeEditorEditStyle.Modal;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            gdml.Nodes.IMaterial val = e.Value as gdml.Nodes.IMaterial;

            if (val != null)
            {
                using (SolidBrush brush = new SolidBrush(val.Color))
                    e.Graphics.FillRectangle(brush, e.Bounds);
            }
            else
            {
                // A null material is drawn as a black-and-white diagonal cross hatch so an unset
                // value stays visible.
                using (HatchBrush brush = new HatchBrush(HatchStyle.DiagonalCross, Color.Black, Color.White))
                    e.Graphics.FillRectangle(brush, e.Bounds);
            }
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (MaterialEditorDialog dlg = new MaterialEditorDialog())
            {
                if (typeof(T) == typeof(gdml.Nodes.V01_00.CutMaterial))
                {
                    // A null value starts the dialog from CutMaterial.Default.
                    var material = value == null ? gdml.Nodes.V01_00.CutMaterial.Default : (gdml.Nodes.V01_00.CutMaterial)value;
                    dlg.Material = new gdml.Nodes.V01_00.Material(material.Color, material.Ambient, material.Emissive, material.Shininess, material.SpecularIntensity, 0);
                    dlg.HasTransparency = false;
                    dlg.IsNullable = true;
                }

                if (typeof(T) == typeof(gdml.Nodes.V01_00.Material))
                {
                    dlg.Material = value == null ? gdml.Nodes.V01_00.Material.Default : (gdml.Nodes.V01_00.Material)value;
                    dlg.HasTransparency = true;
                    dlg.IsNullable = false;
                }

                DialogResult res = dlg.ShowDialog();
                // No is the dialog's clear result and sets the property to null, and OK returns
                // the edited material. Any other result, such as Cancel, falls through and keeps
                // the original value.
                if (res == DialogResult.No)
                {
                    return null;
                }
                else if (res == DialogResult.OK)
                {
                    if (typeof(T) == typeof(gdml.Nodes.V01_00.Material))
                    {
                        return dlg.Material;
                    }

                    if (typeof(T) == typeof(gdml.Nodes.V01_00.CutMaterial))
                    {
                        var m = dlg.Material;
                        return new gdml.Nodes.V01_00.CutMaterial(m.Color, m.Ambient, m.Emissive, m.Shininess, m.SpecularIntensity);
                    }
                }
            }
            return value;
        }
    }
}
