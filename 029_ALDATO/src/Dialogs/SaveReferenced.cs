/*
 * Fills a checklist with the current file of each given component reference, checked unless that
 * reference is read-only, and exposes the list and the "always" checkbox state to the caller once
 * the dialog closes.
 */
using ALDATO.TreeNodes.V02_00;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALDATO.Dialogs
{
    internal partial class SaveReferenced : Form
    {
        public SaveReferenced(List<TN_ComponentReference> saveableReferences)
        {
            InitializeComponent();
            foreach (var compRef in saveableReferences)
            {
                // The cast throws InvalidCastException if a reference is not the V01_00
                // ComponentReference type.
                var compFile = ((gdml.Nodes.V01_00.ComponentReference)compRef.ComponentReference).CurrentFile;
                list.Items.Add(compFile, !compRef.ReferenceIsReadOnly);
            }
        }

        public bool AlwaysSave
        {
            // An indeterminate state counts as false.
            get { return cbAlways.CheckState == CheckState.Checked; }
        }

        public CheckedListBox List
        {
            get { return list; }
        }
    }
}
