/*
 * Extends the GdmlView form with small nested helpers and defines the document class for version
 * 01_00 GDML files. ShowWireInfo pairs a master and a slave cutter shape with a visibility flag.
 * AlignDistCalcFilter lets an Infragistics editor show numeric owner values as length text through
 * a LengthConverter. GdmlDocument_V01_00 owns one V01_00 GDML root node: it creates it for a new
 * document, loads it on open and rejects files of any other version. On save it writes it
 * directly, packed, or as a copy optionally converted to V02_00, and it disposes the node with the
 * document.
 */
using Aga.Controls.Tree;
using ALDATO.Document_Panels;
using ALDATO.MDI;
using ALDATO.Properties;
using ALDATO.TreeNodes.V01_00;
using ALDATO.PluginDefs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ALDATO
{
    public partial class GdmlView : MDIView, ITreeModelImplementation, ITreeModel, IGdmlView, IVirtualALDATOView, ISelectItem
    {
        /// <summary>
        /// Pairs a master and a slave cutter shape with a flag for whether their wire is shown.
        /// </summary>
        private class ShowWireInfo
        {
            public TN_CutterShape wireMaster;
            public TN_CutterShape wireSlave;
            public bool show;
        }
        /// <summary>
        /// Converts between the numeric values held by a grid or editor owner and the length
        /// strings the user edits.
        /// </summary>
        private class AlignDistCalcFilter : Infragistics.Win.IEditorDataFilter
        {
            /// <summary>
            /// Each filter instance has its own converter; both conversion directions below go
            /// through it.
            /// </summary>
            System.ComponentModel.TypeConverter tc = new Design.LengthConverter();

            public AlignDistCalcFilter()
            {
            }

            #region IEditorDataFilter members

            public object Convert(Infragistics.Win.EditorDataFilterConvertArgs e)
            {

                // Only the owner-side directions are handled; display conversions keep the
                // editor's default behaviour.
                switch (e.Direction)
                {
                    case Infragistics.Win.ConversionDirection.EditorToDisplay:
                    case Infragistics.Win.ConversionDirection.DisplayToEditor:
                        // Handled is false, so the editor applies its own conversion to the
                        // unchanged value.
                        e.Handled = false;
                        return e.Value;
                    case Infragistics.Win.ConversionDirection.OwnerToEditor:
                        try
                        {
                            e.Handled = true;
                            double d = System.Convert.ToDouble(e.Value);
                            return tc.ConvertTo(d, typeof(string));
                        }
                        catch (Exception)
                        {
                            e.IsValid = false;
                            return null;
                        }
                    case Infragistics.Win.ConversionDirection.EditorToOwner:
                        try
                        {
                            e.Handled = true;
                            // Parses the edited text back into a length value; text the converter
                            // rejects marks the entry invalid instead of throwing.
                            return tc.ConvertFrom(e.Value);
                        }
                        catch (Exception)
                        {
                            e.IsValid = false;
                            return null;
                        }
                    default:
                        return null;
                }
            }
            #endregion
        }

        [Flags]
        public enum UpdateCodes
        {
            /// <summary>
            /// This member has the value 0, so it means no bits are set, and OR-ing it into a
            /// combination changes nothing.
            /// </summary>
            ConfigurationChanged = 0
        }
    }
    public class GdmlDocument_V01_00 : GdmlDocument
    {
        /// <summary>
        /// Root of the loaded or newly created document; it stays null until OnNewDocument or
        /// OnOpenDocument succeeds.
        /// </summary>
        private gdml.Nodes.V01_00.GDML gdmlNode;

        public GdmlDocument_V01_00()
        {
            // Inserted at index 0, so this entry comes before any entries the base class already
            // placed in the list.
            namespaceStack.Insert(0, A.j.fx(2447));
        }

        public gdml.Nodes.V01_00.GDML GdmlNode { get { return gdmlNode; } }
        public override gdml.Nodes.__Node RootNode => gdmlNode;
        public override gdml.IO.GdmlVersion GdmlVersion => gdml.IO.GdmlVersion.V01_00;
        public override gdml.Nodes.V02_00.KeyNode KeyNode
        {
            // A cast, so a MachineDefinition that is not a V02_00 KeyNode throws here.
            get => (gdml.Nodes.V02_00.KeyNode)gdmlNode.MachineDefinition;
            // Uses as, so a value that is not a V01_00 MachineDefinition stores null.
            set => gdmlNode.MachineDefinition = value as gdml.Nodes.V01_00.MachineDefinition;
        }
        public override bool OnNewDocument()
        {
            // The root node is replaced only after the base class accepts the new document.
            if (!base.OnNewDocument())
                return false;

            gdmlNode = new gdml.Nodes.V01_00.GDML();
            return true;
        }
        public override bool OnOpenDocument(string loadFileName)
        {
            if (!base.OnOpenDocument(loadFileName))
                return false;

            // Load File --------------------------------------------
            gdml.IO.GdmlVersion fileType;
            gdmlNode = gdml.IO.GdmlFile.LoadFromFile(loadFileName, out fileType) as gdml.Nodes.V01_00.GDML;
            // The version is checked after loading, so any non-V01_00 file ends in a
            // FileFormatException even if it loaded.
            if (fileType != gdml.IO.GdmlVersion.V01_00)
                throw new FileFormatException(Resources.PROMPT_UnknownFileType);

            // return
            return gdmlNode != null;
        }
        public override bool OnSaveDocument(string saveFilename, bool asCopy)
        {
            // Saving as a copy asks the user whether to convert; Yes converts, No saves unchanged,
            // Cancel aborts.
            if (asCopy)  // als Kopie speichern: in Version 2 umwandeln und mit neuem Namen speichern
            {
                DialogResult result = MessageBox.Show(
                        Resources.PROMPT_Convert,
                        Resources.AppName,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);

                switch (result)
                {
                    case DialogResult.Cancel:
                        // Returning here skips base.OnSaveDocument, so nothing is written and the
                        // base save step is not run.
                        return true;
                    case DialogResult.No:
                        // FileMode.Create truncates an existing file; FileShare.Read lets others
                        // read it while it is written.
                        using (FileStream fs = File.Open(saveFilename, FileMode.Create,
                                                                       FileAccess.Write, FileShare.Read))
                        {
                            gdml.IO.GdmlFile.SaveToStream(gdmlNode, fs);
                            break;
                        }
                    case DialogResult.Yes: // convert
                        // Conversion can split one document into several; each entry is keyed by a
                        // string.
                        Dictionary<string, gdml.Nodes.V02_00.GDML> dict = gdml.IO.GdmlIO.Convert(gdmlNode);
                        // Several converted documents can only be written together, so the user
                        // must accept saving an archive.
                        if (dict.Count > 1)
                        {
                            result = MessageBox.Show(
                                        Resources.PROMT_SaveAsArchive,
                                        Resources.AppName,
                                        MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1);
                            switch (result)
                            {
                                case DialogResult.OK:
                                    // The name is changed before saving, and the changed name is
                                    // what reaches base.OnSaveDocument.
                                    saveFilename = Path.ChangeExtension(saveFilename, A.j.fx(2249));
                                    using (FileStream fs = File.Open(saveFilename, FileMode.Create,
                                                                                   FileAccess.Write, FileShare.Read))
                                    {
                                        gdml.IO.GdmlFile.SaveToStream(dict, fs);
                                    }
                                    break;
                                case DialogResult.Cancel:
                                    return true;
                                default:
                                    // nichts
                                    break;
                            }
                        }
                        else
                        {
                            using (FileStream fs = File.Open(saveFilename, FileMode.Create,
                                                                           FileAccess.Write, FileShare.Read))
                            {
                                // With a single entry its document is saved under the chosen name;
                                // an empty dictionary makes First throw.
                                gdml.IO.GdmlFile.SaveToStream(dict.Values.First(), fs);
                                break;
                            }
                        }
                        break;
                }
            }
            else
            {
                // A file whose extension matches this value, compared without case, is written
                // packed; any other extension is written as plain GDML.
                if (Path.GetExtension(saveFilename).Equals(A.j.fx(16517), StringComparison.InvariantCultureIgnoreCase))
                {
                    // Passed by ref, so the saver can change the name that is later given to the
                    // base class.
                    new gdml.IO.GdmlSaver(gdmlNode) { IsPacked = true }.SaveToFile(ref saveFilename);
                }
                else
                    using (FileStream fs = File.Open(saveFilename, FileMode.Create,
                                                                       FileAccess.Write, FileShare.Read))
                    {
                        gdml.IO.GdmlFile.SaveToStream(gdmlNode, fs);
                    }
            }
            return base.OnSaveDocument(saveFilename, asCopy);
        }

        protected override void Dispose(bool disposing)
        {
            // The node is disposed only on explicit disposal, not on the finalizer path; the base
            // class is disposed in both cases.
            if (disposing)
                if (gdmlNode != null)
                    gdmlNode.Dispose();
            base.Dispose(disposing);
        }
    }

}
