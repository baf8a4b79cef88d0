using System;
using System.Collections.Generic;

namespace ALDATO.PluginDefs
{
    /// <summary>
    /// Type of the external component
    /// </summary>
    public enum ExternalComponentType
    {
        /// <summary>
        /// no type
        /// </summary>
        undefined,
        /// <summary>
        /// Graphical definitio file type
        /// </summary>
        gdml,
        /// <summary>
        /// NC code file type
        /// </summary>
        nc,
        /// <summary>
        /// Post processor file type
        /// </summary>
        pp
    }

    /// <summary>
    /// List of external components in an project
    /// </summary>
    public interface IExternalComponentCollection : ICollection<IExternalComponent>
    {
        /// <summary>
        /// Start updating the list of external components (no OnChange event will be fired)
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// End updating the list
        /// </summary>
        /// <param name="updateNow"></param>
        void EndUpdate(bool updateNow);

        /// <summary>
        /// Add a file to the collection
        /// </summary>
        /// <param name="name"></param>
        /// <param name="filePath"></param>
        /// <param name="type"></param>
        void Add(string name, string filePath, ExternalComponentType type);
    }

    /// <summary>
    /// One file entry of an IExternalComponentCollection. FilePath may be relative or absolute, so
    /// don't assume it can be opened as is. Type defaults to undefined, the enum's zero value, when
    /// it is never set. Name is documented as unique within the project.
    /// </summary>
    public interface IExternalComponent
    {
        /// <summary>
        /// Name of the external component (unique name)
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Relative or absolute filename
        /// </summary>
        string FilePath { get; set; }

        /// <summary>
        /// Type of the component
        /// </summary>
        ExternalComponentType Type { get; set; }
    }
}
