using System;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
    /// \addtogroup node

    /// <summary>
    ///  component reference node
    /// 
    ///  Component reference nodes are nodes that have machine definition files embedded as
    ///  children. This way machine elements cam be referenced in a machine structure.
    ///  
    ///  The loaded machine needs an NCControllerFilePathResolver for resolving the reference
    ///  file.
    /// 
    ///  The reference file is given by a semicolon separated list of directories and file names.
    /// </summary>
    public partial class MachineNodeComponentReference : MachineNodeParentBase
    {
        /// <summary> returns the handle type associated with the handle. </summary>
        public override EHandleType HandleType
        {
            // This reports MACHINE_NODE, the same handle type as the other machine nodes, so
            // callers cannot tell the node kind from this value alone.
            get { return EHandleType.MACHINE_NODE; }
        }

        /// <summary>   Creates a new bsMachine_MachineNodeComponentReference. </summary>
        /// <returns>   null if it fails, else the new bsMachine_MachineNodeComponentReference. </returns>
        public static MachineNodeComponentReference XCreate()
        {
            EResult res;
            MachineNodeComponentReference newObject = null;
            // Create reports its status through its return value. Only SUCCESS hands back the new
            // node; anything else throws, so this method never returns null.
            res = MachineNodeComponentReference.Create(out newObject);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return newObject;
        }
        
        /// <summary>
        ///  component reference node
        /// 
        ///  Component reference nodes are nodes that have machine definition files embedded as
        ///  children. This way machine elements cam be referenced in a machine structure.
        ///  
        ///  The loaded machine needs an NCControllerFilePathResolver for resolving the reference
        ///  file.
        /// 
        ///  The reference file is given by a semicolon separated list of directories and file names.
        /// </summary>
        public string Id
        {
            // Reads go to the native node each time and throw SimNCException on failure.
            get{ return XGetId(); }

            set {  XSetId(value); }
        }

        /// <summary> Gets the component reference id. </summary>
        /// <returns> The component reference id. </returns>
        public string XGetId()
        {
            EResult res;
            string id = null;
            // Starts as null. On success the id comes from the native side.
            res = GetId(out id);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return id;
        }

        /// <summary> Gets or sets the component reference. </summary>
        [Obsolete]
        public string Reference
        {
            // Both accessors call the obsolete X methods. Use ReferenceFile for the file path of
            // the embedded machine.
            get{ return XGetReference(); }

            set {  XSetReference(value); }
        }

        /// <summary> Gets the component reference. </summary>
        /// <returns> The component reference. </returns>
        [Obsolete]
        public string XGetReference()
        {
            EResult res;
            string reference = null;
            res = GetReference(out reference);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return reference;
        }

        /// <summary> Gets the string path of the file with the machine definition. </summary>
        /// <remarks>
        /// The path is relative to the file where the current
        /// referencing machine is defined.
        ///
        /// The path consists of directory and file names separated by '/'.
        /// .. refers to a parent directory.
        /// If the string begins with a '/', the path is absolute, i.e., relative to the file system
        /// root.
        ///
        /// You can as well use different path resolvers to define relative paths.
        /// /// \subsection usage_NCControllerFilePathResolver The NCControllerFilePathResolver - a structured way to define file search paths ///
        ///  Some NCController parameters refer to files. To have this files preconfigured relative
        ///  to the NCSimulation installation, the NCControllerFilePathResolver can be used. You can
        ///  define names for relative directories and then have the lookup for the file be
        ///  done in all these directories. First existing file with a given path wins. \n
        ///  Use this class if you want to take machine elements with a fixed relative path and reuse them
        ///  in different versions of NCSimulation machine tools without relativly moving the path
        ///  support files. \n
        ///  Refer to NCSimulation/Configuration/NCApi/GlobalStructure/PathResolvers.ncf as an example
        ///  for a suggested use of NCControllerFilePathResolver.\n
        ///
        ///  <see cref="MachineNodeComponentReference.SetReferenceFile(string)"/>
        /// </remarks>
        public string ReferenceFile
        {
            // The path is relative to the file of the referencing machine unless it begins with
            // '/'. Resolving it needs an NCControllerFilePathResolver on the loaded machine.
            get{ return XGetReferenceFile(); }

            // Assigning goes through XSetReferenceFile, so a path that is rejected throws instead
            // of being stored.
            set {  XSetReferenceFile(value); }
        }

        /// <summary> Gets the string path of the file with the machine definition. </summary>
        /// <remarks>
        /// The path is relative to the file where the current
        /// referencing machine is defined.
        ///
        /// The path consists of directory and file names separated by '/'.
        /// .. refers to a parent directory.
        /// If the string begins with a '/', the path is absolute, i.e., relative to the file system
        /// root.
        ///
        /// You can as well use different path resolvers to define relative paths.
        /// /// \subsection usage_NCControllerFilePathResolver The NCControllerFilePathResolver - a structured way to define file search paths ///
        ///  Some NCController parameters refer to files. To have this files preconfigured relative
        ///  to the NCSimulation installation, the NCControllerFilePathResolver can be used. You can
        ///  define names for relative directories and then have the lookup for the file be
        ///  done in all these directories. First existing file with a given path wins. \n
        ///  Use this class if you want to take machine elements with a fixed relative path and reuse them
        ///  in different versions of NCSimulation machine tools without relativly moving the path
        ///  support files. \n
        ///  Refer to NCSimulation/Configuration/NCApi/GlobalStructure/PathResolvers.ncf as an example
        ///  for a suggested use of NCControllerFilePathResolver.\n
        ///
        ///  <see cref="MachineNodeComponentReference.SetReferenceFile(string)"/>
        /// </remarks>
        /// <returns>   The reference file. </returns>
        public string XGetReferenceFile()
        {
            EResult res;
            string referenceFile = null;
            // The string is returned as stored. It is not resolved against the path resolvers
            // here.
            res = GetReferenceFile(out referenceFile);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return referenceFile;
        }

        /// <summary> Sets the component reference id. </summary>
        /// <param name="i_id"> The New id. </param>
        public void XSetId(string i_id)
        {
            // Any status other than SUCCESS throws. Whether null or duplicate ids are allowed is
            // decided on the native side.
            EResult res = SetId(i_id);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary> Sets the component reference. </summary>
        /// <param name="i_reference"> The reference. </param>
        [Obsolete]
        public void XSetReference(string i_reference)
        {
            EResult res = SetReference(i_reference);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary>   Sets the string path of the file with the machine definition. </summary>
        /// <param name="i_file">   The file. </param>
        public void XSetReferenceFile(string i_file)
        {
            // Only the path string is passed on here. Loading the referenced machine and resolving
            // the path happen on the native side, and any failure comes back as the status.
            EResult res = SetReferenceFile(i_file);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
    } // class MachineNodeComponentReference
} // namespace
