using System;
using System.Drawing;

namespace ALDATO.PluginDefs
{
    /// <summary>
    /// Callbacks a plug-in supplies for the objects shown in a message line. MessageLine calls
    /// GetObjectUI whenever a node is set to a non-null item while a select item is present. The
    /// callback may replace that node through its ref argument, and its result becomes Link1 or
    /// Link2.
    /// </summary>
    public interface ISelectItem
    {
        /// <summary>
        /// A callback delegate for items in a Message Line.
        /// Optional attribute to a message line: when being selected in the tree / output panel
        /// </summary>
        /// <param name="messageLine"></param>
        /// <param name="item"></param>
        void SelectItem(MessageLine messageLine, object item);


        /// <summary>
        /// A callback delegate for items in a Message Line.
        /// Optional attribute to a message line: when being right clicked
        /// </summary>
        /// <param name="messageLine"></param>
        /// <param name="item"></param>
        void OpenContextMenu(MessageLine[] messageLines, object item);

        /// <summary>
        /// A callback delegate for items in a Message Line.
        /// Get Object UI provides the background icon and the friendlyname (string representation)
        /// of the object. Returns whether double clicking will actually do something (link).
        /// </summary>
        /// <param name="messageLine"></param>
        /// <param name="item"></param>
        /// <param name="icon"></param>
        /// <param name="friendlyName"></param>
        /// <returns></returns>
        bool GetObjectUI(MessageLine messageLine, ref object item, out Image icon, out string friendlyName);
    }
}
