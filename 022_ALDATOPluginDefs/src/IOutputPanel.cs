using System.Linq;

namespace ALDATO.PluginDefs
{
    /// <summary>
    /// An interface to the "Output Panel" in the precess tab of a project
    /// </summary>
    public interface IOutputPanel
    {
        /// <summary>
        /// Add a message to the output panel.
        /// </summary>
        /// <param name="tag">Tag of the Message Line for later reference</param>
        /// <param name="selectItem">The part of the module handling the object of the node when selected or displayed</param>
        /// <param name="parent">If null - add the message at the root</param>
        /// <param name="messageType">Gravity of the message line</param>
        /// <param name="node1">the object to display</param>
        /// <param name="node2">Optional for combining aliasname and nodename</param>
        /// <param name="message">Optional message when not using parent and child</param>
        /// <param name="args">Arguments for message</param>
        /// <returns></returns>
        MessageLine AddMessage(
            string tag, 
            ISelectItem selectItem,
            MessageLine parent, 
            MessageType messageType, 
            object node1,
            object node2,
            string message, params object[] args);

        /// <summary>
        /// Add a message to the output panel. Create an "object with node" structure automatically based on an aliasname and a nodename
        /// </summary>
        /// <param name="tag">Tag of the Message Line for later reference</param>
        /// <param name="parent">If null - add the message at the root</param>
        /// <param name="messageType">Gravity of the message line</param>
        /// <param name="message">Optional message when not using parent and child</param>
        /// <param name="aliasName"></param>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        MessageLine AddMessage(
            string tag, 
            MessageLine parent, 
            MessageType messageType, 
            string message, string aliasName, string nodeName);

        /// <summary>
        /// Add a ready made message line as a child to another messageline
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="line"></param>
        void AddMessage(MessageLine parent, MessageLine line);

        /// <summary>
        /// Remove the messages with a certain tag from the output panel
        /// </summary>
        /// <param name="tag"></param>
        void RemoveMessagesByTag(string tag);

        /// <summary>
        /// Get the message line with the tag = tag.
        /// If tag is null search for a message line with equal value.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="messageType"></param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        MessageLine GetMessageLine(string tag, MessageType? messageType = null, string message = null, params object[] args);

        /// <summary>
        /// Clears the output panel
        /// </summary>
        void Clear();

        /// <summary>
        /// Event handler. Call this one if an item is added or removed from the collection.
        /// </summary>
        void OnStructureChanged();

        /// <summary>
        /// Returns the specified text editor of an empty string
        /// </summary>
        /// <returns></returns>
        string GetTextEditor();

        /// <summary>
        /// Don')t bother loading / unloading data.
        /// Simple just mark the document as changed.
        /// </summary>
        void SetDocumentModified();
    }
}
