using System;
using System.Drawing;
using System.Xml;

namespace ALDATO.PluginDefs
{
    /// <summary>
    /// Interface of a plug-in handling custom data of a project
    /// </summary>
    public interface ICustomDataPlugin
    {
        /// <summary>
        /// Scope of the plug-in
        /// </summary>
        string Scope { get; }

        /// <summary>
        /// Title of the plug-in
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Xml namespace of the custom data
        /// </summary>
        string XmlNamespace { get; }

        /// <summary>
        /// Small icon
        /// </summary>
        Image Icon16 { get; }

        /// <summary>
        /// Large icon
        /// </summary>
        Image Icon32 { get; }

        /// <summary>
        /// Initialize the plug-in
        /// </summary>
        /// <param name="mainWindowHandle"></param>
        void Initialize(IntPtr mainWindowHandle);

        /// <summary>
        /// Create new custom data in the element
        /// </summary>
        object CreateNew(XmlElement eltCustomData, XmlNamespaceManager nsmgr, IExternalComponentCollection externalComponents, IOutputPanel outputPanel = null, MessageLine parentLine = null, ISelectItem selectItem = null);

        /// <summary>
        /// Read the custom data from the element
        /// </summary>
        object ReadData(XmlElement eltCustomData, XmlNamespaceManager nsmgr, IOutputPanel outputPanel = null, MessageLine parentLine = null, ISelectItem selectItem = null);

        /// <summary>
        /// Validate the custom data
        /// </summary>
        MessageType ValidateData(object id, object data, IOutputPanel outputPanel = null, MessageLine parentLine = null, ISelectItem selectItem = null);

        /// <summary>
        /// Create the data panel
        /// </summary>
        ProjectPanelBase CreatePanel(object id, object data, IExternalComponentCollection externalComponents, IOutputPanel outputPanel = null, ISelectItem selectItem = null);

        /// <summary>
        /// Called when the document is saved
        /// </summary>
        /// <param name="saveFilename"></param>
        void OnSaveDocument(string saveFilename);
    }
}
