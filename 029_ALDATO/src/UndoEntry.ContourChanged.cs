/*
 * Records the profile list of a geometry node before and after a contour edit so the edit can be
 * reverted and reapplied. The constructor copies the node's current profiles as the old state and
 * the editor's profiles as the new state, so it has to be built while the node still holds the
 * unedited profiles, or both states would match. Undo and Redo assign a fresh ObservableCollection
 * built from the matching copy to the node's Profiles property and then call Invalidate on tn.
 * Four node types are handled; any other type throws ApplicationException in the constructor, Undo
 * or Redo.
 */
using System;
using System.Collections.Generic;
using gdml.Nodes.V01_00;
using ALDATO.TreeNodes;
using ALDATO.Design.CE;



namespace ALDATO
{
    /// <summary>
    /// Undoes a change of a profile (2D-shape).
    /// </summary>
    internal class UndoContourChanged : UndoEntry
    {
        #region Fields
        /// <summary>
        /// The node whose Profiles property is replaced; its runtime type picks the branch in every
        /// method.
        /// </summary>
        private _GeometryNodes geo;
        /// <summary>
        /// Copied into new lists so later changes to the node's or the editor's collections do not
        /// alter the recorded states.
        /// </summary>
        private List<_Profile> oldProfiles;
        private List<_Profile> newProfiles;
        private TN tn;
        #endregion Fields

        public UndoContourChanged(IUndoStackOwner uso, TN tn, _GeometryNodes geo, IContourEditor editor)
            : base(uso)
        {
            this.geo = geo;
            this.tn = tn;

            // Each branch casts to one concrete node type to reach its Profiles collection; the
            // two V02_00 types still hold V01_00 profiles. An unlisted type throws before
            // newProfiles is set, so no entry is created.
            if (geo is gdml.Nodes.V01_00.Revolve)
            {
                this.oldProfiles = new List<gdml.Nodes.V01_00._Profile>((geo as gdml.Nodes.V01_00.Revolve).Profiles);
            }
            else if (geo is gdml.Nodes.V01_00.Sweep)
            {
                this.oldProfiles = new List<gdml.Nodes.V01_00._Profile>((geo as gdml.Nodes.V01_00.Sweep).Profiles);
            }
            else if (geo is gdml.Nodes.V02_00.TaperSweep)
            {
                this.oldProfiles = new List<gdml.Nodes.V01_00._Profile>((geo as gdml.Nodes.V02_00.TaperSweep).Profiles);
            }
            else if (geo is gdml.Nodes.V02_00.CylindricalSweep)
            {
                this.oldProfiles = new List<gdml.Nodes.V01_00._Profile>((geo as gdml.Nodes.V02_00.CylindricalSweep).Profiles);
            }
            else
            {
                throw new ApplicationException();
            }

            // The editor's current profiles form the state Redo restores.
            this.newProfiles = new List<gdml.Nodes.V01_00._Profile>(editor.Profiles);
        }

        public override void Undo()
        {
            // A new collection is built each time instead of handing over oldProfiles itself, so
            // edits made to the node's collection after Undo never reach the stored list that a
            // later Undo or Redo uses again.
            if (geo is gdml.Nodes.V01_00.Revolve)
            {
                (geo as gdml.Nodes.V01_00.Revolve).Profiles = new System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00._Profile>(oldProfiles);
            }
            else if (geo is gdml.Nodes.V01_00.Sweep)
            {
                (geo as gdml.Nodes.V01_00.Sweep).Profiles = new System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00._Profile>(oldProfiles);
            }
            else if (geo is gdml.Nodes.V02_00.TaperSweep)
            {
                (geo as gdml.Nodes.V02_00.TaperSweep).Profiles = new System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00._Profile>(oldProfiles);
            }
            else if (geo is gdml.Nodes.V02_00.CylindricalSweep)
            {
                (geo as gdml.Nodes.V02_00.CylindricalSweep).Profiles = new System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00._Profile>(oldProfiles);
            }
            else
            {
                throw new ApplicationException();
            }
            tn.Invalidate();
        }

        public override void Redo()
        {
            if (geo is gdml.Nodes.V01_00.Revolve)
            {
                (geo as gdml.Nodes.V01_00.Revolve).Profiles = new System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00._Profile>(newProfiles);
            }
            else if (geo is gdml.Nodes.V01_00.Sweep)
            {
                (geo as gdml.Nodes.V01_00.Sweep).Profiles = new System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00._Profile>(newProfiles);
            }
            else if (geo is gdml.Nodes.V02_00.TaperSweep)
            {
                (geo as gdml.Nodes.V02_00.TaperSweep).Profiles = new System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00._Profile>(newProfiles);
            }
            else if (geo is gdml.Nodes.V02_00.CylindricalSweep)
            {
                (geo as gdml.Nodes.V02_00.CylindricalSweep).Profiles = new System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00._Profile>(newProfiles);
            }
            else
            {
                throw new ApplicationException();
            }
            tn.Invalidate();
        }

        #region IDisposable implementation
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                geo = null;
                newProfiles.Clear();
                oldProfiles.Clear();
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
