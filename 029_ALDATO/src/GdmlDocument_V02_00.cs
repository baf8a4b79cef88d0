using gdml;
using gdml.IO;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using gdml.Visitors;
using ALDATO.Dialogs;
using ALDATO.Properties;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V02_00;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Configuration = gdml.Nodes.V01_00.Configuration;
using KeyNode = gdml.Nodes.V02_00.KeyNode;
using MachineComponent = gdml.Nodes.V02_00.MachineComponent;
using MachineDefinition = gdml.Nodes.V02_00.MachineDefinition;
using GDML = gdml.Nodes.V02_00.GDML;
using ControllerDefinition = gdml.Nodes.V02_00.ControllerDefinition;

namespace ALDATO
{
    /// <summary>
    /// Description of GDMLDocument_V02_00 / GDMLDocument version 02.00.
    /// </summary>
    class GdmlDocument_V02_00 : GdmlDocument
    {
        public GdmlDocument_V02_00()
        {
            // The node classes' own namespace, as the controller document's, for GetNodeType.
            namespaceStack.Insert(0, typeof(gdml.Nodes.V01_00.MachineDefinition).Namespace);
            namespaceStack.Insert(0, Resources.GDML_URI);       // gdml namespace
            namespaceStack.Insert(0, Resources.XSI_NAMESPACE);  // XMLSchemaInstance namespace
        }

        // the root node in our document
        GDML gdmlNode;

        /// <summary>
        /// Gets the root <see cref="GDML"/> node of this document.
        /// </summary>
        /// <remarks>Returns <c>null</c> if no document has been loaded.</remarks>
        public GDML GdmlNode { get { return gdmlNode; } }
        public override __Node RootNode { get { return gdmlNode; } }

        // if filename is pointing to an ARCHIVE, this string contains the name
        // of the actual gdml file in the archive.
        string zipEntryName = null;

        /// <summary>
        /// Gets the name of the gdml file inside the archive, if the document was loaded from an archive.
        /// </summary>
        public string ZipEntryName { get { return zipEntryName; } }

        /// <summary>
        /// Gets the title (= short filename) of the saved gdml file.
        /// [overridden]
        /// </summary>
        // The suffix of an archive entry's title is not part of these sources: none is shown.
        private const string VS_AND_R = "";

        public override string Title
        {
            get { return string.IsNullOrEmpty(zipEntryName) ? base.Title : base.Title + ':' + zipEntryName + VS_AND_R; }
        }

        public override GdmlVersion GdmlVersion { get { return GdmlVersion.V02_00; } }
        public override KeyNode KeyNode
        {
            get { return gdmlNode.Content.KeyNode; }
            set { gdmlNode.Content.KeyNode = value; }
        }

        /// <summary>
        /// Create a new GdmlDocument. - This is the base implementation and should be
        /// executed first in an overriden method in derived classes!
        /// </summary>
        /// <returns><c>true</c> if we successfully created an empty GDML document.</returns>
        public override bool OnNewDocument()
        {
            if (!base.OnNewDocument())
                return false;

            // create root node
            gdmlNode = new GDML();

            return true;
        }

        /// <summary>
        /// A document whose file name is cleared (one made from a template) is new: it has no
        /// archive entry until it is saved.
        /// </summary>
        protected override void OnFilenameChanged()
        {
            if (filename == null)
                zipEntryName = null;
            base.OnFilenameChanged();
        }

        /// <summary>
        /// Open a GDML file.
        /// </summary>
        /// <returns>Whether the document could be successfully loaded.</returns>
        public override bool OnOpenDocument(string loadFileName)
        {
            GdmlFileInfo fi = new GdmlFileInfo(loadFileName);

            if (!fi.Exists)
                throw new FileNotFoundException();

            if (fi.IsFile)
            {
                // this does the All-Important Setting of filename, title and path
                if (!base.OnOpenDocument(loadFileName))
                    return false;
            }
            else
            {
                // An archive path bypasses the base open, so filename, title and path are set here
                // by hand: the title comes from the archive name, not from the entry inside it. A
                // whole archive gets the entry that the load reads.
                filename = loadFileName;
                zipEntryName = fi.PathInArchive;
                title = System.IO.Path.GetFileNameWithoutExtension(fi.ArchivePath);
            }

            // keep xsd errors from popping up in msgbox:
            GdmlFile.ValidationFailed += GdmlFile_ValidationFailed;
            GdmlVersion gv;
            // The version is reported through the out value even when the cast to GDML yields
            // null, so the check below rejects any file that is not 2.0 before the null result is
            // returned.
            // The handler is detached after loading, also when the load is aborted, so validation
            // failures from later loads are not routed to this document.
            try { gdmlNode = GdmlFile.LoadFromFile(fi, out gv) as GDML; }
            finally { GdmlFile.ValidationFailed -= GdmlFile_ValidationFailed; }
            zipEntryName = fi.PathInArchive;

            if (gv != GdmlVersion.V02_00)
                throw new FileFormatException(Resources.PROMPT_UnknownFileType);

            MachineDefinition md = gdmlNode?.Content.KeyNode as MachineDefinition;

            // Alias pairs of every configuration are cleared after loading, so any aliases stored
            // in the file do not survive into the open document.
            if (md?.MachineData != null)
            {
                foreach (Configuration cfg in md.MachineData.Configuration)
                    cfg.Alias.AliasPairs.Clear();
            }

            // A file that loads but whose root is not a GDML node yields false rather than an
            // exception.
            return gdmlNode != null;
        }

        /// <summary>
        /// Save this document.
        /// [overridden]
        /// </summary>
        /// <param name="saveFilename"></param>
        /// <param name="asCopy"></param>
        /// <returns></returns>
        public override bool OnSaveDocument(string saveFilename, bool asCopy)
        {
            // validate machine definition before saving?
            VFind<TN_ComponentReference> findCompRefs = new VFind<TN_ComponentReference>();

            GdmlView gv = ActiveView as GdmlView;

            int cnt = 0, ecnt = 0;

            // if active then gview is not zero
            Find<MachineDefinition> findMachine = new Find<MachineDefinition>();
            // Machine verification runs only when a GDML view is active, the setting is explicitly
            // True and the tree holds a machine definition; any reported errors that CheckResult
            // rejects abort the save.
            if (gv != null && Settings.Default.VerifyBeforeSave_MD == Infragistics.Win.DefaultableBoolean.True)
            {
                if (findMachine.Apply(RootNode, true))
                {
                    gv.VerifyMachine();

                    gv.GetValidationResults(out cnt, out ecnt);

                    if (!CheckResult(cnt, ecnt))
                        return false;
                }
            }

            Find<MachineComponent> findComponent = new Find<MachineComponent>();
            if (gv != null && Settings.Default.VerifyBeforeSave_MC == Infragistics.Win.DefaultableBoolean.True)
            {
                if (findComponent.Apply(RootNode, true))
                {
                    gv.VerifyMachineComponent();

                    gv.GetValidationResults(out cnt, out ecnt);

                    if (!CheckResult(cnt, ecnt))
                        return false;
                }
            }

            List<TN_ComponentReference> referenced = new List<TN_ComponentReference>();

            // Without an active GdmlView there is no tree to search for references and no view
            // for a thumbnail: the document is saved with the preview it has.
            TN tn = gv?.OverviewPanel.Tree.Root.Tag as TN;

            // set thumbnail
            if (gv != null)
                SetPreview();

            DocumentInfo di = gdmlNode.Content.GdmlInfo.MakeDocumentInfo();

            // set publisher from default if not yet set :

            if (string.IsNullOrEmpty(di.Publisher))
                di.Publisher = Settings.Default.Publisher;

            if (string.IsNullOrEmpty(di.Copyright))
                di.Copyright = Settings.Default.Copyright;

            // find all encrypted/(signed) references - no need to check if machine def has encryption - is always encrypted!
            if (tn != null && findCompRefs.Apply(tn))
                foreach (TN_ComponentReference tn_compref in findCompRefs.FoundNodes)
                    if (tn_compref.ComponentReference.MachineComponent is KeyNode)
                    {
                        KeyNode keyn = tn_compref.ComponentReference.MachineComponent as KeyNode;

                        // Components that were encrypted are skipped and never offered for saving;
                        // only references that are neither encrypted nor signed end up in the
                        // list.
                        if (keyn.WasEncrypted)
                        {
                            // referenced are (at the moment) only of this type:
                            // MCs DON'T HAVE TO BE RECOMPILED!
                            continue;
                        }

                        if (!keyn.WasSigned)
                            referenced.Add(tn_compref);
                    }

            // if encryption is now enabled and we have components that were not encrypted,
            // DO NOT BREAK our references - encrypt these mcf's (with key from mdf) and save them to disk
            bool doSave = true;
            SaveReferenced saveRef = null;

            // show refereced-list?
            if (referenced.Count > 0)
                if (!Settings.Default.AlwaysSaveReferences)
                {
                    saveRef = new SaveReferenced(referenced);

                    DialogResult dr = saveRef.ShowDialog(ActiveView);

                    // Cancel returns false without writing anything, so the caller treats the save
                    // as not done.
                    if (dr == DialogResult.Cancel)
                        return false;

                    doSave = dr == DialogResult.Yes;

                    // cache user preference
                    Settings.Default.AlwaysSaveReferences = saveRef.AlwaysSave;
                }

            // setup file, handle archives handle archives save root
            GdmlFileInfo fi = new GdmlFileInfo(saveFilename);

            // When saving into an archive the document keeps its previous entry name inside it.
            if (fi.IsArchive)
                fi.PathInArchive = zipEntryName;

            GdmlFile.SaveToFile(gdmlNode, fi, null);

            if ((saveRef != null || Settings.Default.AlwaysSaveReferences) && referenced.Count > 0 && doSave)
            {
                // Dialog items are matched to the referenced list by index, so the dialog must
                // list them in the same order it received them.
                for (int i = 0; i < referenced.Count; i++)
                {
                    // if user prefs have said saveref = yes, save references ..
                    // else if user wants the reference to save:
                    if (Settings.Default.AlwaysSaveReferences || saveRef.List.GetItemChecked(i))
                    {
                        // set machine filename, warn on connection-conflict
                        TN_ComponentReference tn_compref = referenced[i];

                        // save referenced files :
                        tn_compref.ComponentReference.SaveReferencedFile(BasePath);
                    }
                }
            }

            // certain operations will be skipped when saving copy
            if (!asCopy)
            {
                // document filename will always be the name inside (c) an archive
                filename = Path.Combine(saveFilename, fi.PathInArchive ?? "");
                title = Path.GetFileNameWithoutExtension(saveFilename);
                zipEntryName = fi.PathInArchive;
            }

            return base.OnSaveDocument(saveFilename, asCopy);
        }

        /// <summary>
        /// Store the current view position in the level1 machine definition
        /// </summary>
        public void SetPreview(bool resetView = false)
        {
            // if there isn't an active gdml view (i.e. not a view at all) remove the previews
            GdmlView gv = ActiveView as GdmlView;

            GdmlInfo gi =
                ((((gv.OverviewPanel.Tree.Root.Tag as TN) as TN_GDML)
                .GDML.Content.GdmlInfo));

            // Both preview entries are removed before a new DocumentInfo is made, so only the
            // thumbnail written below remains.
            bool removed1 = gi.Remove(Program.DOCINFO_PREVIEW_MD);
            bool removed2 = gi.Remove(Program.DOCINFO_PREVIEW_CD);

            DocumentInfo di = gi.MakeDocumentInfo();

            // view position of current/active mdf/view
            DefaultView dv = null;

            // use existing defaultview/thumbnail 
            if (resetView || di.DefaultView == null)
            {
                // backup view position
                dv = UnnamedView.FromString<DefaultView>(gv.CurrentViewPosition_V02_00.ToString());

                di.DefaultView = dv;
            }
            else
                // or take reference otherwise
                dv = di.DefaultView;


            gv.SaveThumbnail(di, dv);
        }

        public override Type SelectViewType(Type defaultViewType)
        {
            // Controller definitions open in their own view type; every other key node falls back
            // to the base choice.
            if (gdmlNode.Content.KeyNode is ControllerDefinition)
                return typeof(GdmlView_CD);

            return base.SelectViewType(defaultViewType);
        }

        protected override void Dispose(bool disposing)
        {
            // The root node is disposed only on explicit disposal, not from a finalizer.
            if (disposing && gdmlNode != null)
                gdmlNode.Dispose();

            base.Dispose(disposing);
        }

        internal void ShowFileInfo()
        {
            var finfo = new FileInfoDialog();

            finfo.SetGdmlInfo(this.gdmlNode.Content.GdmlInfo, this.gdmlNode);

            var dr = finfo.ShowDialog(Program.mainForm);
        }

        internal override bool BeforeNodeRename(_Node node, string newName)
        {
            // Renames are delegated to the configuration panel, which can veto them by returning
            // false.
            return this.ConfigurationPanel.BeforeNodeRename(node, newName);
        }
    }
}
