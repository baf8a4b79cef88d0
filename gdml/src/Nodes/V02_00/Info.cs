/*
 * Models the header of a schema 2 document. GdmlInfo holds one node each for document, machine,
 * controller and component information, plus a list of annotations; DocumentInfo holds the file's
 * metadata, authorship and default view. Each child is assigned through Adopt or added to a
 * NodeList, so its Parent points at the owning node. The Make methods create a missing child on
 * first call, and DocumentInfo.Touch records the library's current editor as the last modifier.
 */
using System;
using System.Collections.ObjectModel;
using V1 = gdml.Nodes.V01_00;

namespace gdml.Nodes.V02_00
{
    /// <summary>
    /// The header of a schema 2 document: document, machine, controller and component
    /// information, annotations, and further named values (<see cref="GdmlInfoNames"/>).
    /// </summary>
    [Serializable]
    public class GdmlInfo : __Node, V1.IAnnotated
    {
        /// <summary>
        /// Child nodes live in fields, and ChildNodes, Clone and the XML code all work in field
        /// order, so reordering these fields reorders the children.
        /// </summary>
        private DocumentInfo documentInfo;
        private MachineInfo machineInfo;
        private ControllerInfo controllerInfo;
        private ComponentInfo componentInfo;
        private readonly NodeList<V1.Annotation> annotations;

        /// <summary>
        /// The list must be made here because the field is readonly and Clone relies on it: CopyTo
        /// takes the list that the new instance's constructor made, clears it and fills it with
        /// copies.
        /// </summary>
        public GdmlInfo() { annotations = Children<V1.Annotation>(); }

        /// <summary>
        /// Adopt sets the new value's Parent to this header; null passes through and clears the
        /// child.
        /// </summary>
        public DocumentInfo DocumentInfo { get => documentInfo; set => documentInfo = Adopt(value); }
        public MachineInfo MachineInfo { get => machineInfo; set => machineInfo = Adopt(value); }
        public ControllerInfo ControllerInfo { get => controllerInfo; set => controllerInfo = Adopt(value); }
        public ComponentInfo ComponentInfo { get => componentInfo; set => componentInfo = Adopt(value); }
        public ObservableCollection<V1.Annotation> Annotations => annotations;

        /// <summary>
        /// The new node is stored through the property so that it is adopted; later calls return
        /// that same instance instead of replacing it.
        /// </summary>
        public DocumentInfo MakeDocumentInfo() => DocumentInfo ?? (DocumentInfo = new DocumentInfo());
        public MachineInfo MakeMachineInfo() => MachineInfo ?? (MachineInfo = new MachineInfo());
        public ControllerInfo MakeControllerInfo() => ControllerInfo ?? (ControllerInfo = new ControllerInfo());
        public ComponentInfo MakeComponentInfo() => ComponentInfo ?? (ComponentInfo = new ComponentInfo());

        /// <summary>
        /// The enum member's name is the key, so a member and the string of its name address the
        /// same extra attribute; reading one that was never set gives null.
        /// </summary>
        public string this[GdmlInfoNames name] { get => this[name.ToString()]; set => this[name.ToString()] = value; }
        public bool TryGetValue(GdmlInfoNames name, out string value) => TryGetValue(name.ToString(), out value);
        public bool Remove(GdmlInfoNames name) => Remove(name.ToString());
    }

    [Serializable]
    public class Application : __Node
    {
        private string version;

        /// <summary>
        /// Name is the node name itself, so it is written as the name attribute and appears in
        /// FullNodeName.
        /// </summary>
        public string Name { get => NodeName; set => NodeName = value; }
        public string Version { get => version; set => version = value; }

        /// <summary>Lets the host application process its pending messages.</summary>
        public static void DoEvents() => System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>Who made or changed a document.</summary>
    [Serializable]
    public abstract class _By : __Node
    {
        private string organization;

        public string Name { get => NodeName; set => NodeName = value; }
        public string Organization { get => organization; set => organization = value; }
    }

    /// <summary>
    /// CreatedBy and ModifiedBy add no state, but as distinct types they get distinct element
    /// names, because the element name is the type name.
    /// </summary>
    [Serializable]
    public class CreatedBy : _By { }

    [Serializable]
    public class ModifiedBy : _By { }

    [Serializable]
    public class DocumentInfo : __Node, V1.IAnnotated
    {
        /// <summary>The version of the document format the library writes.</summary>
        public const string CurrentFileVersion = "2.2";

        /// <summary>
        /// FileVersion has no setter, so a newly constructed DocumentInfo reports
        /// CurrentFileVersion; a value read from a file reaches the field directly, because the
        /// reader works on fields.
        /// </summary>
        private string title, fileId, fileRevision, fileVersion = CurrentFileVersion, keyNode;
        private string copyright, publisher, summary, thumbnail;
        /// <summary>
        /// Defaults to the local time of construction. A clone keeps the source's time: the
        /// initializer runs when Clone creates the instance, and then CopyTo overwrites the field.
        /// </summary>
        private DateTime? created = DateTime.Now;
        private DateTime? modified;
        private Application application;
        private CreatedBy createdBy;
        private ModifiedBy modifiedBy;
        private DefaultView defaultView;
        private readonly NodeList<V1.Annotation> annotations;

        public DocumentInfo() { annotations = Children<V1.Annotation>(); }

        public string Title { get => title; set => title = value; }
        public string FileId { get => fileId; set => fileId = value; }
        public string FileRevision { get => fileRevision; set => fileRevision = value; }
        public string FileVersion => fileVersion;
        /// <summary>The element name of the document's key node, e.g. <see cref="KeyNode.MachineDefinition"/>.</summary>
        public string KeyNode { get => keyNode; set => keyNode = value; }
        public string Copyright { get => copyright; set => copyright = value; }
        public string Publisher { get => publisher; set => publisher = value; }
        public string Summary { get => summary; set => summary = value; }
        /// <summary>A picture of the document's content (base 64).</summary>
        public string Thumbnail { get => thumbnail; set => thumbnail = value; }
        public DateTime? Created { get => created; set => created = value; }
        /// <summary>
        /// Read-only here; within this class only Touch sets modified and modifiedBy.
        /// </summary>
        public DateTime? Modified => modified;
        public Application Application { get => application; set => application = Adopt(value); }
        public CreatedBy CreatedBy { get => createdBy; set => createdBy = Adopt(value); }
        public ModifiedBy ModifiedBy => modifiedBy;
        public DefaultView DefaultView { get => defaultView; set => defaultView = Adopt(value); }
        public ObservableCollection<V1.Annotation> Annotations => annotations;

        /// <summary>Stamps the document as changed now by <see cref="GdmlLibrary.Editor"/>.</summary>
        internal void Touch()
        {
            // Each call replaces the modifier with a new node built from the library's current
            // editor and organization. createdBy is filled in only when the document has none, and
            // Created is never changed here.
            modified = DateTime.Now;
            modifiedBy = Adopt(new ModifiedBy { Name = GdmlLibrary.Editor, Organization = GdmlLibrary.Organization });
            if (createdBy == null) CreatedBy = new CreatedBy { Name = GdmlLibrary.Editor, Organization = GdmlLibrary.Organization };
        }
    }

    /// <summary>Maker data of the machine, controller or component a document describes.</summary>
    [Serializable]
    public abstract class _ProductInfo : __Node
    {
        private string manufacturer, model, series;

        public string Manufacturer { get => manufacturer; set => manufacturer = value; }
        public string Model { get => model; set => model = value; }
        public string Series { get => series; set => series = value; }
    }

    [Serializable]
    public class MachineInfo : _ProductInfo
    {
        private MachineType machineType;
        public MachineType MachineType { get => machineType; set => machineType = value; }
    }

    [Serializable]
    public class ControllerInfo : _ProductInfo { }

    [Serializable]
    public class ComponentInfo : _ProductInfo
    {
        private ComponentType componentType;
        public ComponentType ComponentType { get => componentType; set => componentType = value; }
    }
}
