/*
 * Opens a modal contour dialog for the profiles of a revolve or sweep geometry and writes the
 * edited profiles back. EditValue picks the dialog's purpose and sweep vector from the geometry's
 * runtime type and fills the dialog with clones of the current profiles, so cancelling leaves the
 * geometry untouched. Apply runs on OK or from the dialog's Apply event. It records an undo entry,
 * replaces the geometry's profiles with the dialog's and invalidates the tree node. The editor
 * field carries the dialog from EditValue to Apply.
 */
using gdml.Nodes.V01_00;
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using ALDATO.TreeNodes;
using System.Windows.Forms;
using ALDATO.Design.CE;

namespace ALDATO.Design
{
    class ContourEditor : UITypeEditor
    {
        private TN__ShapeBase tnshape;
        private gdml.Nodes.V01_00._GeometryNodes geometry;

        private IContourEditor editor;

        /// <summary>
        /// Each instance is tied to one shape node and its geometry; the edited value itself is not
        /// used to find them.
        /// </summary>
        internal ContourEditor(TN__ShapeBase tnshape, _GeometryNodes geometry)
        {
            this.tnshape = tnshape;
            this.geometry = geometry;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // A modal style makes the grid show a button that opens the dialog.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {

            var edit = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            // Cleared on each call so a dialog from an earlier edit is not reused.
            editor = null;
            DialogResult result = DialogResult.None;
            try
            {
                if (geometry is Revolve)
                {
                    editor = new GCodeEditor(ContourPurpose.Revolve);
                    foreach (var pr in (geometry as Revolve).Profiles)
                    {
                        // Profiles are cloned, so the dialog works on copies until Apply replaces
                        // the originals.
                        editor.Profiles.Add(((gdml.Nodes.__Node)pr).Clone() as _Profile);
                    }
                }
                else if (geometry is Sweep)
                {
                    editor = new GCodeEditor(ContourPurpose.Sweep);
                    editor.SetSweepVector((MVector3)(geometry as Sweep).SweepVector);
                    foreach (var pr in (geometry as Sweep).Profiles)
                    {
                        editor.Profiles.Add(((gdml.Nodes.__Node)pr).Clone() as _Profile);
                    }
                }
                else if (geometry is gdml.Nodes.V02_00.TaperSweep)
                {
                    // TaperSweep and CylindricalSweep have no vector of their own; they sweep
                    // along Z by their thickness. For example, a thickness of 5 gives (0, 0, 5).
                    editor = new GCodeEditor(ContourPurpose.Sweep);
                    editor.SetSweepVector(new MVector3(0, 0, (geometry as gdml.Nodes.V02_00.TaperSweep).Thickness));
                    foreach (var pr in (geometry as gdml.Nodes.V02_00.TaperSweep).Profiles)
                    {
                        editor.Profiles.Add(((gdml.Nodes.__Node)pr).Clone() as _Profile);
                    }
                }
                else if (geometry is gdml.Nodes.V02_00.CylindricalSweep)
                {
                    editor = new GCodeEditor(ContourPurpose.Sweep);
                    editor.SetSweepVector(new MVector3(0, 0, (geometry as gdml.Nodes.V02_00.CylindricalSweep).Thickness));
                    foreach (var pr in (geometry as gdml.Nodes.V02_00.CylindricalSweep).Profiles)
                    {
                        editor.Profiles.Add(((gdml.Nodes.__Node)pr).Clone() as _Profile);
                    }
                }


                // A read-only property still opens the dialog for viewing, but nothing is hooked
                // to Apply.
                editor.SetReadOnly(context.PropertyDescriptor.IsReadOnly);

                if (!context.PropertyDescriptor.IsReadOnly)
                {
                    // The Apply event lets changes be written while the dialog stays open.
                    editor.Apply += editor_Apply;
                }

                result = edit.ShowDialog(editor as Form);


            }
            finally
            {
                // The dialog is disposed even if building or showing it throws.
                if (editor != null)
                {
                    editor.Dispose();
                }
            }

            if (result == DialogResult.OK)
            {
                if (!context.PropertyDescriptor.IsReadOnly)
                {
                    Apply();
                }
            }

            // The profiles are changed in place on geometry, so the base editor hands back the
            // original value object.
            return base.EditValue(context, provider, value);
        }

        private void Apply()
        {
            if (geometry is Revolve)
            {
                // The undo entry is recorded before the old profiles are cleared.
                UndoStack.RecordContourChanged(tnshape.Owner, tnshape, geometry, editor);
                (geometry as Revolve).Profiles.Clear();
                foreach (var pr in editor.Profiles)
                {
                    (geometry as Revolve).Profiles.Add(pr);
                }
            }
            else if (geometry is Sweep)
            {
                UndoStack.RecordContourChanged(tnshape.Owner, tnshape, geometry, editor);
                (geometry as Sweep).Profiles.Clear();
                foreach (var pr in editor.Profiles)
                {
                    (geometry as Sweep).Profiles.Add(pr);
                }
            }
            else if (geometry is gdml.Nodes.V02_00.TaperSweep)
            {
                UndoStack.RecordContourChanged(tnshape.Owner, tnshape, geometry, editor);
                (geometry as gdml.Nodes.V02_00.TaperSweep).Profiles.Clear();
                foreach (var pr in editor.Profiles)
                {
                    (geometry as gdml.Nodes.V02_00.TaperSweep).Profiles.Add(pr);
                }
            }
            else if (geometry is gdml.Nodes.V02_00.CylindricalSweep)
            {
                UndoStack.RecordContourChanged(tnshape.Owner, tnshape, geometry, editor);
                (geometry as gdml.Nodes.V02_00.CylindricalSweep).Profiles.Clear();
                foreach (var pr in editor.Profiles)
                {
                    (geometry as gdml.Nodes.V02_00.CylindricalSweep).Profiles.Add(pr);
                }
            }

            // Runs after any of the branches, including when the geometry matched none of them.
            tnshape.Invalidate();
        }

        void editor_Apply(object sender, EventArgs e)
        {
            Apply();
        }
    }
}
