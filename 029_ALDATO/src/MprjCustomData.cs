using System;
using System.Xml;
using System.Linq;
using System.Reflection;
using ALDATO.Dialogs;
using ALDATO.Design;
using ALDATO.PluginDefs;
using ALDATO.ProjectPanels.Helpers;
using ALDATO.Properties;

namespace ALDATO
  {
    /// <summary>
    /// Represents the content of one custom data element
    /// </summary>
    internal class MprjCustomData
      {
        #region member variables

        /// <summary>
        /// The customdata element containing the data of one reader plugin.
        /// If the corresponding reader plugin is not loaded, no problem because content is stored here independently from plugin.
        /// Rest of data in the element is rest data / content for the associated reader plugin.
        /// </summary>
        private XmlElement _eltCustomData;

        /// <summary>
        /// Scope attribute value of _eltCustomData.
        /// </summary>
        private string _scope;

        /// <summary>
        /// Reference to associated plugin, null=plugin is not loaded.
        /// </summary>
        private ICustomDataPlugin _plugin;

        /// <summary>
        /// Template for the tag of MprjCustomData object.
        /// </summary>
        public const string tplMprjCustomData = "MprjCustomData_{0}";

        /// <summary>
        /// Counter for generation of unique tags for MprjCustomData objects.
        /// </summary>
        private static int _customDataIndex = 0;

        /// <summary>
        /// Tag of this object to be used when linking tree nodes.
        /// </summary>
        private string tagMprjCustomData;

        /// <summary>
        /// The data returned by the CreateNew and ReadData methods.
        /// </summary>
        private object _data;

        /// <summary>
        /// Manages the External Components
        /// </summary>
        private ExternalComponentCollection externalComponentCollection;
        #endregion

        #region constructors

        /// <summary>
        /// Can only be called from within the class.
        /// </summary>
        private MprjCustomData(MprjDocument owner)
          {
            // Every instance gets a distinct tag from a process-wide counter; it links tree nodes
            // and groups output messages. The increment is not interlocked.
            this.tagMprjCustomData = Protection.StringTable.fx(6400)._(++_customDataIndex);
            this.externalComponentCollection = new ExternalComponentCollection(owner);
          }
        #endregion

        #region properties

        /// <summary>
        /// Gets the element containing the custom data.
        /// </summary>
        /// <value>
        /// Custom data element.
        /// </value>
        public XmlElement EltCustomData
          {
            get
              {
                return _eltCustomData;
              }
          }

        /// <summary>
        /// Gets the scope attribute value of EltCustomData.
        /// </summary>
        /// <value>
        /// The scope.
        /// </value>
        public string Scope
          {
            get
              {
                return _scope;
              }
          }

        /// <summary>
        /// Gets the plugin for this object.
        /// </summary>
        /// <value>
        /// The plugin.
        /// </value>
        public ICustomDataPlugin Plugin
          {
            get
              {
                return _plugin;
              }
          }

        /// <summary>
        /// Gets the tag of this object to be used when linking tree nodes.
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        public string Tag
          {
            get
              {
                return tagMprjCustomData;
              }
          }

        /// <summary>
        /// Gets the data returned from the CreateNew or ReadData method.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public object Data
          {
            get
              {
                return _data;
              }
          }

        /// <summary>
        /// Gets the external components.
        /// </summary>
        /// <value>
        /// The external components.
        /// </value>
        internal ExternalComponentCollection ExternalComponentCollection
          {
            get
              {
                return this.externalComponentCollection;
              }
          }
        #endregion

        /// <summary>
        /// Creates and initializes the object with the plugin for the given element.
        /// </summary>
        /// <param name="eltCustomData">The element containing the custom data.</param>
        /// <param name="nsmgr">Namespace manager for the project file.</param>
        /// <param name="outputPanel">The output panel.</param>
        /// <param name="owner">The owner.</param>
        /// <returns>
        /// A new MprjCustomData object.
        /// </returns>
        internal static MprjCustomData Create(XmlElement eltCustomData, XmlNamespaceManager nsmgr, IOutputPanel outputPanel, MprjDocument owner)
          {
            // Builds a fresh custom-data section: the scope attribute picks the plugin, which
            // creates initial data and may register external components.
            MprjCustomData mprjCustomData = new MprjCustomData(owner);
            mprjCustomData._eltCustomData = eltCustomData;

            // Note: If CreateNew is called for a GDML file creation, mprj file is not parsed yet -> project elements not available!

            // Create message group for output
            MessageLine grp = outputPanel.GetMessageLine(mprjCustomData.tagMprjCustomData, MessageType.Information, Resources.MSG_ReadCustomData);
            // The finally drops the message group when nothing was logged, so a clean create
            // leaves no empty entry in the output panel.
            try
              {
                ICustomDataPlugin plugin = null;
                mprjCustomData._scope = eltCustomData.GetAttribute(Protection.StringTable.fx(6274));
                // Without a scope no plugin can be matched; the object comes back with no plugin
                // and no data, and the error stays in the group.
                if (String.IsNullOrEmpty(mprjCustomData._scope))
                  {
                    outputPanel.AddMessage(null, owner, grp, MessageType.Error, mprjCustomData, null, Resources.MSG_InvalidCustomData);
                    return mprjCustomData;
                  }

                // An unknown scope is not an error: the element is kept as is, so its content
                // survives saving even without its plugin.
                if (!Program.pluginsDict.TryGetValue(mprjCustomData._scope, out plugin))
                  {
                    return mprjCustomData;
                  }

                // Now access to the corresponding plugin is estabished.
                mprjCustomData._plugin = plugin;

                // Let the plugin create empty implementations,
                // it should add the data to eltCustomData so that plugin's and user-defined child elements are visible in project file.
                // The user can typically insert references to external component files where the user's model or selection set data is stored.
                mprjCustomData._data = plugin.CreateNew(eltCustomData, nsmgr, mprjCustomData.externalComponentCollection, outputPanel, grp, owner);

                // External components are written out only when the plugin returned data and the
                // element has exactly one child node; any other count means the element already
                // holds more content and nothing is added.
                if (mprjCustomData._data != null)
                  {
                    // Serialize all external components
                    if (eltCustomData.ChildNodes.Count == 1)
                      {
                        foreach (ExternalComponent comp in mprjCustomData.ExternalComponentCollection)
                          {
                            XmlElement eltElab = eltCustomData.OwnerDocument.CreateElement(Protection.StringTable.fx(6285), nsmgr.LookupNamespace(Protection.StringTable.fx(6324)));

                            if (!string.IsNullOrEmpty(comp.Name))
                              {
                                eltElab.SetAttribute(Protection.StringTable.fx(6327), comp.Name);
                              }

                            eltElab.SetAttribute(Protection.StringTable.fx(6336), comp.FilePath);

                            // The type attribute is omitted for the default type, so readers must
                            // treat a missing type as undefined.
                            if (comp.Type != ExternalComponentType.undefined)
                              {
                                eltElab.SetAttribute(Protection.StringTable.fx(6353), comp.Type.ToString());
                              }

                            XmlNode n = eltCustomData.AppendChild(eltElab);
                          }
                      }
                  }
              }
            finally
              {
                if (grp.Count == 0)
                    outputPanel.RemoveMessagesByTag(mprjCustomData.tagMprjCustomData);
              }

            return mprjCustomData;
          }

        /// <summary>
        /// Retrieves an MprjCustomData object from an XML element.
        /// </summary>
        /// <param name="eltCustomData">Element container for the custom data.</param>
        /// <param name="nsmgr">Namespace manager for the project file.</param>
        /// <param name="outputPanel">The output panel.</param>
        /// <param name="owner">The owner.</param>
        /// <returns>
        /// MprjCustomData object.
        /// </returns>
        internal static MprjCustomData Read(XmlElement eltCustomData, XmlNamespaceManager nsmgr, IOutputPanel outputPanel, MprjDocument owner)
          {
            // Loads an existing section. Unlike Create, the plugin is attached only after reading
            // and component collection succeed, so an exception leaves Plugin null.
            MprjCustomData mprjCustomData = new MprjCustomData(owner);
            mprjCustomData._eltCustomData = eltCustomData;

            // Create message group for output
            MessageLine grp = outputPanel.GetMessageLine(mprjCustomData.tagMprjCustomData, MessageType.Information, Resources.MSG_ReadCustomData);
            try
              {
                ICustomDataPlugin plugin = null;
                mprjCustomData._scope = eltCustomData.GetAttribute(Protection.StringTable.fx(6274));
                // Same handling as Create: a missing scope is logged and an empty object returned.
                if (String.IsNullOrEmpty(mprjCustomData._scope))
                  {
                    outputPanel.AddMessage(null, owner, grp, MessageType.Error, mprjCustomData, null, Resources.MSG_InvalidCustomData);
                    return mprjCustomData;
                  }

                // Unknown plugin: data and external components are left unread, and the raw
                // element is kept.
                if (!Program.pluginsDict.TryGetValue(mprjCustomData._scope, out plugin))
                  {
                    return mprjCustomData;
                  }

                // Let the plugin read the data
                mprjCustomData._data = plugin.ReadData(eltCustomData, nsmgr, outputPanel, grp, owner);

                if (mprjCustomData._data != null)
                  {
                    // Looked up by reflection, so plugins need no shared interface for their
                    // version; data without the property is taken as current.
                    PropertyInfo pi = mprjCustomData._data.GetType().GetProperty(Protection.StringTable.fx(6362));
                    if (pi != null)
                      {
                        // Data written by an older plugin version: mark the project as modified
                        if ((Version) pi.GetValue(mprjCustomData.Data) < Version.Parse(Protection.StringTable.fx(6393)))
                          {
                            // Marks the project dirty so the user is asked to save, which rewrites
                            // the section in the current format.
                            owner.IsModified = true;
                          }
                      }
                  }

                // External components are always rebuilt from the element's children, whether or
                // not the plugin returned data.
                foreach (XmlElement eltExt in eltCustomData.SelectNodes(Protection.StringTable.fx(6285), nsmgr))
                  ((System.Collections.Generic.ICollection<IExternalComponent>)mprjCustomData.ExternalComponentCollection).Add(new ExternalComponent(eltExt));

                mprjCustomData._plugin = plugin;
              }
            finally
              {
                // Drops the message group when reading produced no messages.
                if (grp.Count == 0)
                    outputPanel.RemoveMessagesByTag(mprjCustomData.tagMprjCustomData);
              }

            return mprjCustomData;
          }
      }
  }
