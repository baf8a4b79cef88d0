using Microsoft.WindowsAPICodePack.Dialogs;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ALDATO.PluginDefs
{
    /// <summary>
    /// An interface for accessing the MePaDe Mprj (Machine project) 
    /// </summary>
    public interface IMprjDocument : IFileDialogs
    {
        /// <summary>
        /// Create an xml element with a name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        XmlElement CreateXmlElement(string name);
        /// <summary>
        /// Create a new controller element in the project
        /// </summary>
        void CreateControllerElement();
        /// <summary>
        /// Delete the controller element from the project
        /// </summary>
        void DeleteControllerElement();

        /// <summary>
        /// Return .Mprj file base path
        /// </summary>
        string BasePath { get; }

        /// <summary>
        /// Return "Project" element
        /// </summary>
        XmlElement EltProject { get; }

        /// <summary>
        /// Return "Project/ProjectData" element
        /// </summary>
        XmlElement EltProjectData { get; }

        /// <summary>
        /// Return "Project/ProjectData/BaseData" element
        /// </summary>
        XmlElement EltBaseData { get; }

        /// <summary>
        /// Return IOutputPanel interface
        /// </summary>
        IOutputPanel IOutputPanel { get; }

        /// <summary>
        /// Check if the ./Machine element is present
        /// </summary>
        bool HasMachine { get; }

        /// <summary>
        /// Return the MachineObject
        /// </summary>
        object MachineObject { get; }

        /// <summary>
        /// Returns an array of the machine configurations of the machine object
        /// </summary>
        /// <returns></returns>
        string[] MachineConfigurations { get; }

        /// <summary>
        /// Return default view. If view is not present return ""
        /// </summary>
        string MachineDefaultView { get; }

        /// <summary>
        /// Returns an array of all node names
        /// </summary>
        IEnumerable<string> MachineNodeNames { get; }

        /// <summary>
        /// Check if a file exists (filePath can be updated after the call)
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        bool FileExists(ref string filePath);

        /// <summary>
        /// Returns the number of nodes in the machine with a given nodeName
        /// Returns -1 if the machine element is not present.
        /// Returns 0 if the node name does not point to an object in the machine.
        /// Returns >0 the total amount of objects pointed at with the nodeName
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        int NodeNameExists(string nodeName);

        /// <summary>
        /// Updates the IsModified flag. Display a star in the plug-in tab
        /// </summary>
        bool IsModified { set; }
    }
}
